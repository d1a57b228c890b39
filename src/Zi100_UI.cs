using System;

namespace DranoZa
{
    /// <summary>
    /// Configuration page of the ZI100 central.
    /// </summary>
    public class Zi100_UI : MmConfig
    {
        public override void Reload() => throw new NotImplementedException();
    }
}
