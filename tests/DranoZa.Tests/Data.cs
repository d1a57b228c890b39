using System;
using System.IO;

namespace DranoZa.Tests
{
    static class Data
    {
        /// <summary>The stand-ins' data files, stubs/FTD2XX_NET/data (CodeBase: the runner shadow-copies the assembly).</summary>
        public static readonly string Dir = Path.GetFullPath(Path.Combine(
            new Uri(typeof(Data).Assembly.CodeBase).LocalPath, "..", "..", "..", "..", "..", "..", "stubs", "FTD2XX_NET", "data"));
    }
}
