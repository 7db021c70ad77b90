/*
 * Computes the hyperbolic sine of a Real in SinhDec, in the same staged way as CoshDec. Zero
 * returns zero, and |x| up to realExponentRange goes to Real.SinhFunction. Inputs in [-1, 1] past
 * that test sum a Taylor series, and the rest use (e^x - e^-x)/2 through PowerDec. Sinh wraps
 * SinhDec and stores the result as text in YS.
 */
using Math63;

namespace SolnoTia
{
    public class Sinh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Sinh(Real x)
        {
            Real.RealFromReal(X, x);

            SinhDec sinh = new SinhDec(x);
            Real.RealFromReal(this.Y, sinh.Y);
            this.YS = Real.RealToStringInternal(sinh.Y);
        }
    }

    public class SinhDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public SinhDec(Real x)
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

            Real absX = new Real();
            // absX only selects the route; x itself, with its sign, is what gets passed on.
            Real.Abs(absX, x);

            if (absX <= Constants.realExponentRange)
            {
                Real sinh = Real.SinhFunction(x);
                Real.RealFromReal(this.Y, sinh);
                return;
            }

            if (x >= Constants.realMinusOne && x <= Constants.realOne)
            {
                // Sums x^(2n+1)/(2n+1)!, starting with the term x. Each step multiplies the last
                // term by x²/(part1·part2), with part1 and part2 running 2,3 then 4,5, which gives
                // x³/6, x⁵/120 and so on.
                Real firstAdd = new Real(x);
                Real series = new Real(x);
                Real multiplicator = new Real();
                ulong part1 = 0;
                ulong part2 = 1;

                // For |x| ≤ 1 the terms shrink, and the loop stops once the latest term is within
                // ±RealPracticalZero.
                while (firstAdd < -Constants.RealPracticalZero || firstAdd > Constants.RealPracticalZero)
                {
                    part1 = part1 + 2;
                    part2 = part2 + 2;
                    Real.Multiply(multiplicator, x, x);
                    Real.DivideRealByUlong(multiplicator, multiplicator,
                        part1 * part2);
                    Real.Multiply(firstAdd, firstAdd, multiplicator);
                    Real.Add(series, series, firstAdd);
                }

                Real.RealFromReal(this.Y, series);
                return;
            }

            //y = (expx - exp-x) / 2
            PowerDec power1 = new PowerDec(Constants.realNumE, x);
            PowerDec power2 = new PowerDec(Constants.realNumE, -x);

            // Multiplying the difference by realFiveOverTen halves it; the result is negative
            // whenever x is.
            Real operation = new Real((power1.Y - power2.Y) * Constants.realFiveOverTen);
            Real.RealFromReal(this.Y, operation);
        }
    }
}
