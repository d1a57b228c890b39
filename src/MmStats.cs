using System;

namespace DranoZa
{
    /// <summary>
    /// Statistics page of the module manager: the module's own counters or its bus counters.
    /// </summary>
    public class MmStats : MmPane
    {
        public enum Mode { bus, intern }

        public Mode Runmode { get; set; }

        public override void Reload() => throw new NotImplementedException();
    }
}
