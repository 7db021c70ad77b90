/*
 * Computes the inverse cosecant of a Real by reducing it to asin(1/x) in AcscDec. Acsc runs
 * AcscDec, keeps the input and result, and stores the result as text in YS. NaN inputs, and inputs
 * strictly between -1 and 1, give NaN.
 */
using Math63;

namespace SolnoTia
{
    public class Acsc
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Acsc(Real x)
        {
            Real.RealFromReal(X, x);
            AcscDec acsc = new AcscDec(x);
            Real.RealFromReal(this.Y, acsc.Y);
            this.YS = Real.RealToStringInternal(acsc.Y);
        }
    }

    public class AcscDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AcscDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // x = 1 and x = -1 are answered directly with ±π/2 instead of going through the
            // division and the arcsine.
            if (x == Constants.realOne)
            {
                Real.RealFromReal(this.Y, Constants.realPiOverTwo);
                return;
            }

            if (x == Constants.realMinusOne)
            {
                this.Y = -Constants.realPiOverTwo;
                return;
            }

            if (x > Constants.realMinusOne && x < Constants.realOne)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // For |x| > 1, 1/x lies inside (-1, 1), the arcsine domain; x = 2 gives asin(0.5) =
            // π/6.
            AsinDec asinDec = new AsinDec(Constants.realOne / x);
            Real.RealFromReal(this.Y, asinDec.Y);
        }
    }
}
