/*
 * Product 1 + version 1 = old Sbus protocol 
 */

using System.Collections.Generic;

namespace DranoZa
{
    /// <summary>
    /// Test product using the old Sbus protocol.
    /// </summary>
    public class P_1_1 : ProductSbus
    {
        public override string LongName => ShortName;

        public override string ShortName => "Sbus Test with a very very very very long name";

        protected override void Configurables()
        {
            base.Configurables();

            cat_param.required_table.AddRange(new[] { Sl.SLDATA.CONFSTR, Sl.SLDATA.CONF8, Sl.SLDATA.CONFBOOL });
            // This parameter list is rebuilt from device data, unlike P_3_50.
            cat_param.dynamic = true;

            ((DtString)cat_param.Add(new DtLongString(Sl.SLPTR.STR_NAME))).SetDefault("default1 default2 default3 default4 default5");
            cat_param.Add(new DtBoolDirection(Sl.SLPTR.DIRECTION));

            // Status needs the COUNTERS table to be read.
            cat_status.required_table.Add(Sl.SLDATA.COUNTERS);
            cat_status.dynamic = true;
            cat_status.autorefresh = true;
        }
    }
}
