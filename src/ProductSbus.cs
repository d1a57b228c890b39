/*
 * Specialises TProduct with a Pio_SBus IO object, a timeout flag that repaints the list grid, and
 * an estimate of the device start time taken from its uptime variable. PostConfigurables
 * subscribes EstimateStart to that variable's load event once the configuration steps have had the
 * chance to set var_uptime.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using static DranoZa.Misc;

namespace DranoZa
{
    public class ProductSbus : TProduct
    {
        bool _timeout = false;
        protected internal DtInt var_uptime = null;
        protected internal uint estimated_start_uptime = 0;
        protected internal List<VarDesc> rt_vars = null, init_vars = null;

        private void EstimateStart()
        {
            uint now = Date2epoch(DateTime.Now);
            uint up;
            try
            {
                up = (uint)var_uptime.current_value;
            }
            catch (Exception)
            {
                return;
            }

            // The start is now minus uptime in epoch seconds; an uptime larger than now gives 0.
            // If the value can't be read as uint, the previous estimate stays.
            estimated_start_uptime = now > up ? now - up : 0;
        }

        protected internal bool Timeout
        {
            set
            {
                // Repaints only when the value really changes.
                if (_timeout == value)
                    return;
                _timeout = value;
                list_grid.Invalidate();
            }
            get
            {
                return _timeout;
            }
        }

        protected override void SetupPIO()
        {
            this.io = new Pio_SBus();
        }

        protected override void Configurables()
        {
            base.Configurables();
        }

        protected override void PostConfigurables()
        {
            base.PostConfigurables();
            if (var_uptime != null)
                var_uptime.EventVarLoaded += EstimateStart;
        }
    }
}
