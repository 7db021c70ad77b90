/*
 * Computes the inverse hyperbolic sine of a Real in AsinhDec by one of three routes. Negative
 * inputs recurse on -x and negate the result. Non-negative inputs below 0.1 sum a power series,
 * and larger ones use a logarithm. Asinh wraps AsinhDec, keeping X, Y and the text form YS.
 */
using Math63;

namespace SolnoTia
{
    public class Asinh
    {
        public string YS;
        public Real X = new Real();
        public Real Y = new Real();

        public Asinh(Real x)
        {
            Real.RealFromReal(X, x);

            AsinhDec asinh = new AsinhDec(x);
            Real.RealFromReal(this.Y, asinh.Y);
            this.YS = Real.RealToStringInternal(asinh.Y);
        }
    }

    public class AsinhDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public AsinhDec(Real x)
        {
            Real.RealFromReal(X, x);


            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // asinh is odd, so asinh(-x) = -asinh(x); after this step every later branch sees x ≥
            // 0.
            if (x < Constants.realZero)
            {
                AsinhDec asinhDec = new AsinhDec(-x);
                Real.RealFromReal(this.Y, -asinhDec.Y);
                return;
            }

            // Near zero the series converges fast: each term is smaller than x² times the one
            // before it, so with x < 0.1 each step shrinks the term more than a hundredfold.
            if (x < Constants.realOneOverTen)
            {
                // The terms follow (-1)^n (2n)! x^(2n+1) / (4^n (n!)² (2n+1)). part1 holds (2n)!,
                // built from part2 = 2n-1 and part3 = 2n; part4 holds 4^n, part5 holds n!, part6
                // holds 2n+1 and part7 holds n. secondMultiplication holds ±x^(2n+1), with the
                // sign flipping each step.
                Real series = new Real(x);
                Real firstAdd = new Real(x);
                Real secondAdd = new Real(x * x);
                Real part1 = new Real(Constants.realOne);
                Real part2 = new Real(Constants.realMinusOne);
                Real part3 = new Real(Constants.realZero);
                Real part4 = new Real(Constants.realOne);
                Real part5 = new Real(Constants.realOne);
                Real part6 = new Real(Constants.realOne);
                Real part7 = new Real(Constants.realZero);
                Real operation = new Real();
                Real secondMultiplication = new Real(x);

                // The loop stops once the latest term lies within ±realPrecisionForDividing; for x
                // = 0 the first term is already zero, so the series stays 0.
                while (firstAdd < -Constants.realPrecisionForDividing ||
                       firstAdd > Constants.realPrecisionForDividing)
                {
                    // For n = 1 this gives part1 = 2 and operation = 4·1·1·3 = 12, so the term is
                    // -2x³/12 = -x³/6; n = 2 gives 24x⁵/320 = 3x⁵/40.
                    part7++;
                    Real.Add(part2, part2, Constants.realTwo);
                    Real.Add(part3, part3, Constants.realTwo);
                    Real.Multiply(part1, part1, part2);
                    Real.Multiply(part1, part1, part3);
                    Real.Multiply(part4, part4, Constants.realFour);
                    Real.Multiply(part5, part5, part7);
                    Real.Add(part6, part6, Constants.realTwo);
                    Real.Multiply(operation, part4, part5);
                    Real.Multiply(operation, operation, part5);
                    Real.Multiply(operation, operation, part6);
                    Real.ChangeSign(secondMultiplication);
                    Real.Multiply(secondMultiplication, secondMultiplication, secondAdd);
                    Real.Multiply(firstAdd, secondMultiplication, part1);
                    Real.Divide(firstAdd, firstAdd, operation);
                    Real.Add(series, series, firstAdd);
                }

                Real.RealFromReal(this.Y, series);
                return;
            }

            // For x ≥ 0.1 this uses asinh x = ln(x + sqrt(x² + 1)); x = 1 gives ln(1 + 1.4142) ≈
            // 0.8814.
            PowerDec power = new PowerDec(x * x + Constants.realOne,
                Constants.realFiveOverTen);
            LnDec ln = new LnDec(x + power.Y);
            Real.RealFromReal(this.Y, ln.Y);
        }
    }
}
