using System;

namespace DranoZa
{
    /// <summary>
    /// Adds one new module to the MSHEV central.
    /// </summary>
    public class AddModule : RelocalizableForm
    {
        public AddModule() => throw new NotImplementedException();
    }
}
