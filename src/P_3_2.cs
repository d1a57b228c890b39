/*
 * Keeps the P_3_base setup, then sets var_tnot's maximum to 3600 and its default to 1800.
 */
namespace DranoZa
{
    //compact control units with binary addressing
    public class P_3_2 : P_3_base
    {
        public override string ShortName { get { return "SHEV 2 HM"; } }

        protected override void Configurables()
        {
            base.Configurables();

            var_tnot.SetMax(3600);
            var_tnot.def = 1800;
        }
    }
}
