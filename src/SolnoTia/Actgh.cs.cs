/*
 * Computes the inverse hyperbolic cotangent of a Real, defined only for |x| > 1. ActghDec answers
 * NaN, ±1 and the interval (-1, 1) directly and otherwise uses a logarithm. Actgh wraps it and
 * adds the text form YS.
 */
using Math63;

namespace SolnoTia
{
    public class Actgh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Actgh(Real x)
        {
            Real.RealFromReal(X, x);
            ActghDec actgh = new ActghDec(x);
            Real.RealFromReal(this.Y, actgh.Y);
            this.YS = Real.RealToStringInternal(actgh.Y);
        }
    }

    public class ActghDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public ActghDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // At x = 1 the ratio (x+1)/(x-1) would divide by zero, and at x = -1 it would be zero
            // under the logarithm, so both get an infinity sign first.
            if (x == Constants.realMinusOne || x == Constants.realOne)
            {
                this.Y.Sign = Constants.signInfinity;
                return;
            }

            if (x > Constants.realMinusOne && x < Constants.realOne)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // Uses acoth x = ½ ln((x+1)/(x-1)); x = 3 gives ½ ln 2 ≈ 0.3466.
            LnDec ln = new LnDec((x + Constants.realOne) / (x - Constants.realOne));
            this.Y = Constants.realOne / Constants.realTwo * ln.Y;
        }
    }
}
