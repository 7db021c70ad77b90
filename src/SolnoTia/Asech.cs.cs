/*
 * Computes the inverse hyperbolic secant of a Real, defined on (0, 1], by turning it into
 * acosh(1/x) in AsechDec. Asech wraps that class and records X, Y and the string YS.
 */
using Math63;

namespace SolnoTia
{
    public class Asech
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Asech(Real x)
        {
            Real.RealFromReal(X, x);
            AsechDec asech = new AsechDec(x);
            Real.RealFromReal(this.Y, asech.Y);
            this.YS = Real.RealToStringInternal(asech.Y);
        }
    }

    public class AsechDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AsechDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // Zero is checked before the domain test, so it yields an infinity sign rather than
            // NaN.
            if (x == Constants.realZero)
            {
                this.Y.Sign = Constants.signInfinity;
                return;
            }

            if (x == Constants.realOne)
            {
                Real.RealFromReal(this.Y, Constants.realZero);
                return;
            }

            // After these checks only 0 < x < 1 reaches the division, which makes 1/x greater than
            // one and so inside the acosh domain.
            if (x < Constants.realZero || x > Constants.realOne)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // x = 0.5 gives acosh(2) ≈ 1.317.
            AcoshDec acosh = new AcoshDec(Constants.realOne / x);
            Real.RealFromReal(this.Y, acosh.Y);
        }
    }
}
