/*
 * Uses the P_3_rsv setup, which raises var_tnot's default to 3600.
 */
namespace DranoZa
{
    public class P_3_4 : P_3_rsv
    {
        public override string ShortName => "SHEV RSV 3/6";
    }
}
