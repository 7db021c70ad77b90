/*
 * Unit tests for the Real type and its static functions. Each fact builds values from strings,
 * integers or doubles and checks parsing, formatting, rounding, arithmetic, special values and the
 * gamma, beta and sine-integral families. Results that come out exactly are compared with ==.
 * Series-based or inexact results go through the Near helper, whose bound is absolute, with a
 * default of 1E-60 loosened per call. The expected strings show the 81-digit mantissa and
 * exponent, so they must match that layout digit for digit.
 */
using Xunit;
using static Math63.Tests.Assertions;

namespace Math63.Tests
{
    public class RealTests
    {
        /// <summary>
        /// Reference values to about 70 digits: the square root of pi, Si(1), Si(150) and sin(1).
        /// </summary>
        const string SqrtPi = "1.772453850905516027298167483341145182797549456122387128213807789852911";
        const string Si1 = "0.9460830703671830149413533138231796578123379547381117904714547735666870";
        const string Si150 = "1.566166832722520837513584502546791943981856142689301731988245747126684";
        const string Sin1 = "0.8414709848078965066525023216302989996225630607983710656727517099919104";

        [Fact]
        public void ParsesAndFormats()
        {
            Real x = new Real("-1.25E3");
            Assert.Equal("-1.250E3", Real.RealToScientific(x));
            // The plain form writes all 81 mantissa digits, padded with leading zeros, then the
            // exponent: 1250 × 10^0.
            Assert.Equal("-" + new string('0', 77) + "1250E0", Real.RealToString(x));
            // Positive values get an explicit plus sign, and the rounded form of pi keeps 72
            // significant digits.
            Assert.Equal("+3.14159265358979323846264338327950288419716939937510582097494459230781641E0",
                Real.RealToScientificRound(Constants.realPi));
            Assert.True(new Real(new Real(5UL)) == Constants.realFive);

            // The RealFrom* methods write into the Real passed first, so c is reused and each call
            // overwrites it; 0.375 is exact in binary, so the double converts without error.
            Real c = new Real();
            Real.RealFromString(c, "-0.125");
            Assert.True(c == new Real("-125E-3"));
            Real.RealFromInt(c, -2000000001);
            Assert.True(c == new Real("-2000000001"));
            Real.RealFromLong(c, -9000000000000000000L);
            Assert.True(c == new Real("-9E18"));
            Real.RealFromUlong(c, 18446744073709551615UL);
            Assert.True(c == new Real("18446744073709551615"));
            Real.RealFromDouble(c, 0.375);
            Assert.True(c == new Real("0.375"));

            // Rounding down keeps the digits; rounding up adds one unit in the last kept digit.
            Assert.True(Real.RealToRealRound(new Real("123456"), 2) == new Real("1.2E5"));
            // Kept to 3 digits, 2.71 is followed by an 8, so it rounds up to 2.72.
            Assert.True(Real.RealToRealRound(new Real("2.71828"), 3) == new Real("2.72"));
            Assert.True(Real.RealToRealRound(new Real("271.828"), 3) == new Real(272));
            // With one digit kept, the next digit 7 lifts 2 to 3.
            Assert.True(Real.RealToRealRound(new Real("2.71828"), 1) == Constants.realThree);
            // A negative value rounds in magnitude, mirroring the positive case.
            Assert.True(Real.RealToRealRound(new Real("-2.71828"), 3) == new Real("-2.72"));
            // The rounded result is an ordinary Real and takes part in further arithmetic: 272 + 1
            // = 273.
            Assert.True(Real.RealToRealRound(new Real("271.828"), 3) + Constants.realOne == new Real(273));
        }

        [Fact]
        public void ParsingRules()
        {
            // Exponent notation and a leading plus sign parse to the same values as the plain
            // decimal and integer forms.
            Assert.True(new Real("1.5E-3") == new Real("0.0015"));
            Assert.True(new Real("+25E2") == new Real(2500));

            // Past 81 digits the dropped digits round the kept ones half up.
            Assert.True(new Real("1." + new string('9', 90)) == Constants.realTwo);
            // Here the 82nd digit is a 4, so the tail is dropped. The parsed value exceeds 1
            // followed by 72 fours by about 4.4E-73, which is inside the 1E-72 bound.
            Near("1." + new string('4', 72), new Real("1." + new string('4', 90)), "1E-72");

            // Every spelling of zero, including a negative zero and a zero with an exponent, must
            // give signZero, both through the constructor and through RealFromString.
            foreach (string zero in new[] { "0.0", "0.000", "00", "-0.0", "0E5" })
            {
                Assert.Equal(Constants.signZero, new Real(zero).Sign);
                Real c = new Real();
                Real.RealFromString(c, zero);
                Assert.Equal(Constants.signZero, c.Sign);
            }
        }

        [Fact]
        public void InternalTextFormRoundTrips()
        {
            Real x = new Real("-2.5");
            string s = Real.RealToStringInternal(x);
            // S holds the sign, B the 81-digit mantissa and E the exponent, so the value is
            // -2500000000 × 10^-9 = -2.5.
            Assert.Equal("<R<S-1S><B" + new string('0', 71) + "2500000000B><E-9E>R>", s);
            Real c = new Real();
            // RealFromString accepts the internal text form as well as decimal notation, so the
            // round trip restores an equal value.
            Real.RealFromString(c, s);
            Assert.True(c == x);

            // A sign before the text form is applied to the value.
            Real.RealFromString(c, "-" + Real.RealToStringInternal(Constants.realPi));
            Assert.True(c == -Constants.realPi);

            Real.RealFromString(c, Constants.sinternalNaN);
            Assert.Equal(Constants.signNaN, c.Sign);
        }

        [Fact]
        public void ArithmeticAndComparison()
        {
            Real a = new Real("2.5");
            Real b = new Real(-4);
            Assert.True(a + b == new Real("-1.5"));
            Assert.True(a - b == new Real("6.5"));
            Assert.True(a * b == new Real(-10));
            // Division is not exact in general, so -4 / 2.5 = -1.6 is checked with Near.
            Near("-1.6", b / a);
            // One third is cut off at 81 digits, so multiplying by 3 lands just below 1 and needs
            // a tolerance.
            Near(Constants.realOne, Constants.realOne / Constants.realThree * Constants.realThree);
            Assert.True(new Real(7) % new Real(3) == Constants.realOne);
            // The remainder of -1.5 by 1 comes out as +0.5, not the -0.5 that C#'s own % gives for
            // doubles.
            Assert.True(new Real("-1.5") % Constants.realOne == Constants.realFiveOverTen);
            Assert.True(-a == new Real("-2.5"));

            // i starts as a copy of a; each ++ or -- steps it by one: 2.5 to 3.5, then back to
            // 1.5.
            Real i = new Real(a);
            i++;
            Assert.True(i == new Real("3.5"));
            i--;
            i--;
            Assert.True(i == new Real("1.5"));

            Assert.True(b < a && a > b && b <= new Real(-4) && a >= new Real("2.5") && b != a);
            Assert.True(Constants.realZero < a && b < Constants.realZero && new Real(-5) < b);
            // Equals compares by value, so a trailing zero in 2.50 makes no difference.
            Assert.True(a.Equals(new Real("2.50")) && !a.Equals(b));

            // Operands too far apart to share the 81 digits leave the larger one; a smaller
            // minus a larger borrows into a negative result.
            Assert.True(new Real("1E100") + Constants.realOne == new Real("1E100"));
            // Both operands fit within 81 digits, so the difference is exact: thirty nines after
            // the point.
            Assert.True(new Real("1E-30") - Constants.realOne == new Real("-0.999999999999999999999999999999"));

            // A carry out of the top limb drops the lowest limb, which rounds the limb above it;
            // each partial product's carry is counted once.
            Real sum = new Real("999999999" + new string('0', 63) + "600000000") + new Real("1E72");
            // The top limb 999999999 plus the 1 from 1E72 carries out to 10^81. Dropping the
            // lowest limb, 600000000, rounds the zero limb above it up to 1, giving 10^81 + 10^9.
            Assert.Equal("+000000001" + new string('0', 71) + "1E9", Real.RealToString(sum));
            Real nines = new Real(new string('9', 81));
            // (10^81 - 1)^2 = 10^162 - 2·10^81 + 1. Its top 81 digits are eighty nines and an 8.
            // The rest, 80 zeros and a 1, is dropped, leaving exponent 81.
            Assert.Equal("+" + new string('9', 80) + "8E81", Real.RealToString(nines * nines));
        }

        [Fact]
        public void SpecialValues()
        {
            // 0/0 and infinity minus infinity give an uncertainty sign, and any nonzero value over
            // zero gives infinity. Out-of-domain inputs give NaN, and the sine of 1E72 gives
            // uncertainty rather than a value.
            Assert.Equal(Constants.signUncertainty, (Constants.realZero / Constants.realZero).Sign);
            Assert.Equal(Constants.signInfinity, (new Real(-7) / Constants.realZero).Sign);
            Real infinity = Constants.realOne / Constants.realZero;
            Assert.Equal(Constants.signUncertainty, (infinity - infinity).Sign);
            Assert.Equal(Constants.signZero, (Constants.realTwo / infinity).Sign);
            Assert.Equal(Constants.signNaN, new SolnoTia.LnDec(Constants.realMinusOne).Y.Sign);
            Assert.Equal(Constants.signNaN, new SolnoTia.AsinDec(Constants.realTwo).Y.Sign);
            Assert.Equal(Constants.signUncertainty, new SolnoTia.SinDec(new Real("1E72")).Y.Sign);
            // Infinity formats as the sInfinity string, not as digits.
            Assert.Equal(Constants.sInfinity, Real.RealToScientificRound(infinity));
        }

        [Fact]
        public void IntegerFractionFloorFactorialAbsSign()
        {
            Real x = new Real("-13.238113");
            Real c = new Real();
            // IntegerPart cuts toward zero and FractionPart keeps the sign, so -13.238113 splits
            // into -13 and -0.238113. A value as large as 1E100 has no fraction left.
            Real.IntegerPart(c, x);
            Assert.True(c == new Real(-13));
            Real.FractionPart(c, x);
            Assert.True(c == new Real("-0.238113"));
            Real.FractionPart(c, new Real("1E100"));
            Assert.Equal(Constants.signZero, c.Sign);

            // Floor moves toward negative infinity: -13.238113 gives -14 and -0.3 gives -1, while
            // integers stay as they are.
            Assert.True(Real.Floor(x) == new Real(-14));
            Assert.True(Real.Floor(new Real("2.5")) == Constants.realTwo);
            Assert.True(Real.Floor(new Real(-5)) == new Real(-5));
            Assert.True(Real.Floor(new Real("-0.3")) == Constants.realMinusOne);
            Assert.True(new Real("-0.5") % Constants.realOne == Constants.realFiveOverTen);

            // 25! has 26 digits, which fits within the mantissa, so it is compared exactly.
            Real.Factorial(c, new Real(25));
            Assert.True(c == new Real("15511210043330985984000000"));
            Real.Abs(c, x);
            Assert.True(c == new Real("13.238113"));
            // Signfunction gives -1 for a negative input, and for zero a result whose sign is
            // signZero.
            Real.Signfunction(c, x);
            Assert.True(c == Constants.realMinusOne);
            Real.Signfunction(c, Constants.realZero);
            Assert.Equal(Constants.signZero, c.Sign);
        }

        [Fact]
        public void ExponentSinhCoshFunctions()
        {
            Near(Constants.realNumE, Real.ExponentFunction(Constants.realOne), "1E-70");
            // Near's bound is absolute, so at 3.7E-44 a bound of 1E-70 checks about 26 significant
            // digits.
            Near("3.7200759760208359629596958038631183373588922923767819671206138766632905E-44",
                Real.ExponentFunction(new Real(-100)), "1E-70");
            // sinh(ln 2) = 3/4 and cosh(ln 2) = 5/4.
            Near("0.75", Real.SinhFunction(Constants.realLn2));
            Near("1.25", Real.CoshFunction(Constants.realLn2));
        }

        [Fact]
        public void GammaFamily()
        {
            // Gamma(5) = 4! = 24 and Gamma(1/2) = sqrt(pi). PiFunction(2.5) must equal 2.5 × 1.5 ×
            // 0.5 × sqrt(pi), which is Gamma(3.5).
            Near(new Real(24), Real.Gamma(Constants.realFive), "1E-50");
            Near(SqrtPi, Real.Gamma(Constants.realFiveOverTen), "1E-50");
            Near(new Real(SqrtPi) * new Real("1.875"), Real.PiFunction(new Real("2.5")), "1E-50");

            // For a = 1 the lower and upper incomplete gamma are 1 - e^-x and e^-x.
            string eMinus2 = "0.1353352832366126918939994949724844034076315459095758814681588726540734";
            Near(Constants.realOne - new Real(eMinus2), Real.LIGamma(Constants.realOne, Constants.realTwo), "1E-50");
            Near(eMinus2, Real.UIGamma(Constants.realOne, Constants.realTwo), "1E-50");
            // For a = 1/2 the regularised ones are erf(sqrt x) and erfc(sqrt x).
            Near("0.8427007929497148693412206350826092592960669979663029084599378978347173",
                Real.PGamma(Constants.realFiveOverTen, Constants.realOne), "1E-50");
            // The regularised values P and Q must add up to 1.
            Near("0.1572992070502851306587793649173907407039330020336970915400621021652827",
                Real.QGamma(Constants.realFiveOverTen, Constants.realOne), "1E-50");
        }

        [Fact]
        public void BetaFamily()
        {
            // Gamma path: B(5/2, 3/2) = pi / 16; whole-number paths: B(2, 3) = 1/12, B(3, 3/2) = 16/105.
            Near(Constants.realPi / new Real(16), Real.Beta(new Real("2.5"), new Real("1.5")), "1E-50");
            Near(Constants.realOne / new Real(12), Real.Beta(Constants.realTwo, Constants.realThree), "1E-50");
            Near(new Real(16) / new Real(105), Real.Beta(Constants.realThree, new Real("1.5")), "1E-50");
            // The integral from 0 to 1/2 of t(1-t)^2 is 1/8 - 1/12 + 1/64 = 11/192. Dividing by
            // B(2, 3) = 1/12 gives the regularised 0.6875.
            Near(new Real(11) / new Real(192), Real.IBeta(Constants.realFiveOverTen, Constants.realTwo, Constants.realThree), "1E-50");
            Near("0.6875", Real.RIBeta(Constants.realFiveOverTen, Constants.realTwo, Constants.realThree), "1E-50");
            // An upper limit of 2.5, outside 0 to 1, gives an uncertainty sign.
            Assert.Equal(Constants.signUncertainty, Real.IBeta(Constants.realTwo, Constants.realTwo, new Real("2.5")).Sign);
        }

        [Fact]
        public void SincAndSineIntegral()
        {
            // Sa(1) equals sin 1 and Sa(0) is exactly 1. NSa(1/2) = sin(pi/2)/(pi/2) = 2/pi, so
            // NSa scales its argument by pi.
            Near(Sin1, Real.Sa(Constants.realOne));
            Assert.True(Real.Sa(Constants.realZero) == Constants.realOne);
            Near(Constants.realTwo / Constants.realPi, Real.NSa(Constants.realFiveOverTen));
            Assert.True(Real.NSa(Constants.realZero) == Constants.realOne);

            Near(Si1, Real.Si(Constants.realOne));
            Near("-" + Si1, Real.Si(Constants.realMinusOne));
            // LSi(1) is expected to be Si(1) - pi/2.
            Near(new Real(Si1) - Constants.realPiOverTwo, Real.LSi(Constants.realOne));

            // Past |z| = 100 the asymptotic series take over; Si is odd.
            Near(Si150, Real.Si(new Real(150)), "1E-55");
            Near("-" + Si150, Real.Si(new Real(-150)), "1E-55");
        }
    }
}
