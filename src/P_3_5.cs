/*
 * Uses the P_3_base setup unchanged; only the short name differs.
 */
namespace DranoZa
{
    public class P_3_5 : P_3_base
    {
        public override string ShortName => "SP 300/600";
    }
}
