/*
 * Computes the hyperbolic secant of a Real as 1/cosh x from CoshDec, with NaN and zero handled
 * first. Sech wraps SechDec and also records the result as text in YS.
 */
using Math63;

namespace SolnoTia
{
    public class Sech
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Sech(Real x)
        {
            Real.RealFromReal(X, x);
            SechDec sech = new SechDec(x);
            Real.RealFromReal(this.Y, sech.Y);
            this.YS = Real.RealToStringInternal(sech.Y);
        }
    }

    public class SechDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public SechDec(Real x)
        {
            Real.RealFromReal(X, x);


            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // cosh 0 = 1, so zero gives exactly 1 without calling CoshDec.
            if (x == Constants.realZero)
            {
                Real.RealFromReal(this.Y, Constants.realOne);
                return;
            }

            // cosh x is at least 1 for real x, so the divisor is not zero; x = 1 gives 1/1.5431 ≈
            // 0.6481.
            CoshDec coshDec = new CoshDec(x);
            Real.RealFromReal(this.Y, Constants.realOne / coshDec.Y);
        }
    }
}
