/*
 * Uses the P_3_base setup unchanged; only the short name differs.
 */
namespace DranoZa
{
    public class P_3_3 : P_3_base
    {
        public override string ShortName => "SHEV 3/6";
    }
}
