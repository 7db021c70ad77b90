/*
 * Computes the inverse hyperbolic cosine of a Real. AcoshDec does the work and leaves the result
 * in Y. Acosh runs AcoshDec, keeps its own X and Y, and also stores the result as text in YS. NaN
 * gives NaN, exactly one gives zero, and inputs below one give NaN.
 */
using Math63;

namespace SolnoTia
{
    public class Acosh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Acosh(Real x)
        {
            Real.RealFromReal(X, x);

            AcoshDec acosh = new AcoshDec(x);
            Real.RealFromReal(this.Y, acosh.Y);
            this.YS = Real.RealToStringInternal(acosh.Y);
        }
    }

    public class AcoshDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AcoshDec(Real x)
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

            if (x < Constants.realOne)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // Uses acosh x = ln(x + sqrt(x² - 1)), with the square root taken as a power of 0.5 by
            // PowerDec; for x = 2 this is ln(2 + 1.732) ≈ 1.317.
            PowerDec power = new PowerDec(x * x - Constants.realOne,
                Constants.realFiveOverTen);
            LnDec ln = new LnDec(x + power.Y);
            this.Y = ln.Y;
        }
    }
}
