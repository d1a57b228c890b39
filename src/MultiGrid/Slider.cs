using System;

namespace DranoZa.MultiGrid
{
    /// <summary>
    /// Row that sets a current with a slider.
    /// </summary>
    public class Slider : VarBase
    {
        public Slider(Dt _var) : base(_var) => throw new NotImplementedException();
    }
}
