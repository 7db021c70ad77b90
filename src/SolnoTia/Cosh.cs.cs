/*
 * Computes the hyperbolic cosine of a Real in CoshDec, choosing a method by the size of x. Zero is
 * answered directly, and inputs with |x| up to realExponentRange go to Real.CoshFunction. Inputs
 * in [-1, 1] that get past that test use a Taylor series, and the rest use (e^x + e^-x)/2 through
 * PowerDec. Cosh wraps CoshDec and also stores the result as text in YS.
 */
using Math63;

namespace SolnoTia
{
    public class Cosh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Cosh(Real x)
        {
            Real.RealFromReal(X, x);
            CoshDec cosh = new CoshDec(x);
            Real.RealFromReal(this.Y, cosh.Y);
            this.YS = Real.RealToStringInternal(cosh.Y);
        }
    }

    public class CoshDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public CoshDec(Real x)
        {
            Real.RealFromReal(X, x);


            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            if (x == Constants.realZero)
            {
                Real.RealFromReal(this.Y, Constants.realOne);
                return;
            }

            Real absX = new Real();
            // absX is compared instead of x so that negative inputs, where cosh(-x) = cosh(x),
            // take the same route as positive ones.
            Real.Abs(absX, x);

            if (absX <= Constants.realExponentRange)
            {
                Real cosh = Real.CoshFunction(x);
                Real.RealFromReal(this.Y, cosh);
                return;
            }

            if (x >= Constants.realMinusOne && x <= Constants.realOne)
            {
                // Sums x^(2n)/(2n)!, starting from the term 1. Each step multiplies the last term
                // by x²/(part1·part2), where part1 and part2 run 1,2 then 3,4, so the terms are
                // x²/2, x⁴/24 and so on.
                Real firstAdd = new Real(Constants.realOne);
                Real series = new Real(Constants.realOne);
                Real multiplicator = new Real();
                long part1 = -1;
                long part2 = 0;

                // The loop ends once the latest term is within ±RealPracticalZero.
                while (firstAdd < -Constants.RealPracticalZero || firstAdd > Constants.RealPracticalZero)
                {
                    part1 = part1 + 2;
                    part2 = part2 + 2;
                    Real.Multiply(multiplicator, x, x);
                    Real.DivideRealByLong(multiplicator, multiplicator, part1 * part2);
                    Real.Multiply(firstAdd, firstAdd, multiplicator);
                    Real.Add(series, series, firstAdd);
                }

                Real.RealFromReal(this.Y, series);
                return;
            }

            //y = (expx + exp-x) / 2
            PowerDec power1 = new PowerDec(Constants.realNumE, x);
            PowerDec power2 = new PowerDec(Constants.realNumE, -x);

            // Multiplying by realFiveOverTen halves the sum of e^x and e^-x.
            Real operation = new Real((power1.Y + power2.Y) * Constants.realFiveOverTen);
            Real.RealFromReal(this.Y, operation);
        }
    }
}
