/*
 * Computes the hyperbolic tangent of a Real as sinh x / cosh x from SinhDec and CoshDec, after
 * handling NaN, zero and large inputs directly. Tanh wraps TanhDec and keeps X, Y and the text
 * form YS.
 */
using Math63;

namespace SolnoTia
{
    public class Tanh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Tanh(Real x)
        {
            Real.RealFromReal(X, x);
            TanhDec tanh = new TanhDec(x);
            Real.RealFromReal(this.Y, tanh.Y);
            this.YS = Real.RealToStringInternal(tanh.Y);
        }
    }

    public class TanhDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public TanhDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            if (x == Constants.realZero)
            {
                Real.RealFromReal(this.Y, Constants.realZero);
                return;
            }

            // myMax is 7·10 = 70. Beyond it 1 - tanh|x| is about 2e^-140, so ±1 is returned
            // without computing two very large exponentials.
            Real myMax = new Real(Constants.realSeven * Constants.realTen);

            if (x > myMax)
            {
                Real.RealFromReal(this.Y, Constants.realOne);
                return;
            }

            if (x < -myMax)
            {
                Real.RealFromReal(this.Y, Constants.realMinusOne);
                return;
            }

            SinhDec sinhDec = new SinhDec(x);
            CoshDec coshDec = new CoshDec(x);
            Real.RealFromReal(this.Y, sinhDec.Y / coshDec.Y);
        }
    }
}
