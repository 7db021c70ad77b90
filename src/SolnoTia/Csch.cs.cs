/*
 * Computes the hyperbolic cosecant of a Real as 1/sinh x from SinhDec. NaN is mapped to NaN and
 * zero to an infinity sign before the division, so it never divides by sinh 0. Csch wraps CschDec
 * and stores the result as text in YS.
 */
using Math63;

namespace SolnoTia
{
    public class Csch
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Csch(Real x)
        {
            Real.RealFromReal(X, x);
            CschDec csch = new CschDec(x);
            Real.RealFromReal(this.Y, csch.Y);
            this.YS = Real.RealToStringInternal(csch.Y);
        }
    }

    public class CschDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public CschDec(Real x)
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

            // x = 1 gives 1/1.1752 ≈ 0.8509.
            SinhDec sinhDec = new SinhDec(x);
            Real.RealFromReal(this.Y, Constants.realOne / sinhDec.Y);
        }
    }
}
