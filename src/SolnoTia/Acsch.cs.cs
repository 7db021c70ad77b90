/*
 * Computes the inverse hyperbolic cosecant as asinh(1/x). AcschDec maps NaN to NaN and zero to an
 * infinity sign before dividing. Acsch wraps it, keeping X, Y and the text form YS.
 */
using Math63;

namespace SolnoTia
{
    public class Acsch
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Acsch(Real x)
        {
            Real.RealFromReal(X, x);
            AcschDec acsch = new AcschDec(x);
            Real.RealFromReal(this.Y, acsch.Y);
            this.YS = Real.RealToStringInternal(acsch.Y);
        }
    }

    public class AcschDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AcschDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            if (x == Constants.realZero)
            {
                this.Y.Sign = Constants.signInfinity;
                return;
            }

            // Any nonzero x reaches this division; x = 2 gives asinh(0.5) ≈ 0.4812.
            AsinhDec asinhDec = new AsinhDec(Constants.realOne / x);
            Real.RealFromReal(this.Y, asinhDec.Y);
        }
    }
}
