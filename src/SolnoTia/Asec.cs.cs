/*
 * Computes the inverse secant of a Real as acos(1/x) in AsecDec, settling the endpoints ±1 and the
 * excluded interval (-1, 1) before any division. Asec wraps it, keeping X, Y and the text form YS.
 */
using Math63;

namespace SolnoTia
{
    public class Asec
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Asec(Real x)
        {
            Real.RealFromReal(X, x);

            AsecDec asec = new AsecDec(x);
            Real.RealFromReal(this.Y, asec.Y);
            this.YS = Real.RealToStringInternal(asec.Y);
        }
    }

    public class AsecDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AsecDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            if (x == Constants.realOne)
            {
                Real.RealFromReal(this.Y, Constants.realZero);
                return;
            }

            // x = -1 maps to π and x = 1 maps to 0, the two ends of the arccosine range.
            if (x == Constants.realMinusOne)
            {
                Real.RealFromReal(this.Y, Constants.realPi);
                return;
            }

            if (x > Constants.realMinusOne && x < Constants.realOne)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // x = 2 gives acos(0.5) = π/3, while x = -2 gives acos(-0.5) = 2π/3.
            AcosDec acosDec = new AcosDec(Constants.realOne / x);
            Real.RealFromReal(this.Y, acosDec.Y);
        }
    }
}
