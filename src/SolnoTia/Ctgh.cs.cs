/*
 * Computes the hyperbolic cotangent of a Real as 1/tanh x from TanhDec. CtghDec settles NaN and
 * zero first, and Ctgh wraps it, keeping X, Y and the text form YS.
 */
using Math63;

namespace SolnoTia
{
    public class Ctgh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Ctgh(Real x)
        {
            Real.RealFromReal(X, x);
            CtghDec ctgh = new CtghDec(x);
            Real.RealFromReal(this.Y, ctgh.Y);
            this.YS = Real.RealToStringInternal(ctgh.Y);
        }
    }

    public class CtghDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public CtghDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // tanh 0 = 0, so zero is given an infinity sign before the division.
            if (x == Constants.realZero)
            {
                this.Y.Sign = Constants.signInfinity;
                return;
            }

            // For |x| above 70 TanhDec returns ±1, so the result here is ±1 as well; x = 1 gives
            // 1/0.7616 ≈ 1.313.
            TanhDec tanhDec = new TanhDec(x);
            Real.RealFromReal(this.Y, Constants.realOne / tanhDec.Y);
        }
    }
}
