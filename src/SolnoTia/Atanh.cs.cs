/*
 * Computes the inverse hyperbolic tangent of a Real. AtanhDec gives NaN outside [-1, 1], an
 * infinity sign at ±1, and otherwise a logarithm. Atanh wraps it, keeping X, Y and the text form
 * YS.
 */
using Math63;

namespace SolnoTia
{
    public class Atanh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Atanh(Real x)
        {
            Real.RealFromReal(X, x);
            AtanhDec atanh = new AtanhDec(x);
            Real.RealFromReal(this.Y, atanh.Y);
            this.YS = Real.RealToStringInternal(atanh.Y);
        }
    }

    public class AtanhDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AtanhDec(Real x)
        {
            Real.RealFromReal(X, x);


            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            if (x < Constants.realMinusOne || x > Constants.realOne)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            if (x == Constants.realMinusOne || x == Constants.realOne)
            {
                this.Y.Sign = Constants.signInfinity;
                return;
            }

            // Uses atanh x = ½ ln((1 + x)/(1 - x)); x = 0.5 gives ½ ln 3 ≈ 0.5493, and a negative
            // x gives a ratio below one and so a negative result.
            LnDec ln = new LnDec((Constants.realOne + x) / (Constants.realOne - x));
            this.Y = Constants.realFiveOverTen * ln.Y;
        }
    }
}
