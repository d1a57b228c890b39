using System;

namespace DranoZa
{
    /// <summary>
    /// Generic page of the module manager: name, type, serial, version, uptime, flags.
    /// </summary>
    public class mm_generic : MmPane
    {
        public override void Reload() => throw new NotImplementedException();
    }
}
