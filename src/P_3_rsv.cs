namespace DranoZa
{
    //compact control units with binary addressing
    public class P_3_rsv : P_3_base
    {
        protected override void Configurables()
        {
            base.Configurables();

            // Raises the default to 3600 s, which is also the base maximum.
            var_tnot.def = 3600;
        }
    }
}
