using System;

namespace DranoZa
{
    /// <summary>
    /// Functions of the ZI100's digital inputs.
    /// </summary>
    public static class ComboPrio
    {
        public static string Din2str(byte din) => throw new NotImplementedException();
    }
}
