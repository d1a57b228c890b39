/*
 * Three variants of P_955, each keeping its base configuration and then calling set_stroke with
 * its own value (600, 750 or 1000), with a matching ShortName.
 */
namespace DranoZa
{
    public class P_955_178 : P_955
    {
        public override string ShortName => "EA230-K50/600";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(600);
        }
    }

    public class P_955_179 : P_955
    {
        public override string ShortName => "EA230-K50/750";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(750);
        }
    }

    public class P_955_180 : P_955
    {
        public override string ShortName => "EA230-K50/1000";
        protected override void Configurables()
        {
            base.Configurables();
            set_stroke(1000);
        }
    }
}
