/*
 * Unit tests for the SolnoTia function classes. Each class is built from Real arguments and its
 * result is read from Y. Plain classes are checked at textbook values where the answer is known in
 * closed form. The Dec-suffixed classes are checked at branch edges, at domain errors that must
 * yield NaN, infinity or uncertainty signs, and at points where the result comes out exact.
 * Tolerances come from Near, with a default of 1E-60.
 */
using SolnoTia;
using Xunit;
using static Math63.Tests.Assertions;

namespace Math63.Tests
{
    public class SolnoTiaTests
    {
        const string Ln3 = "1.098612288668109691395245236922525704647490557822749451734694333637494";
        const string AtanHalf = "0.4636476090008061162142562314612144020285370542861202638109330887201979";
        /// <summary>
        /// Shared by all facts. Pi over six and pi over three come from Real division, so
        /// comparisons against them go through Near.
        /// </summary>
        static readonly Real Half = Constants.realFiveOverTen;
        static readonly Real PiOverSix = Constants.realPi / Constants.realSix;
        static readonly Real PiOverThree = Constants.realPi / Constants.realThree;

        [Fact]
        public void Power()
        {
            // With a whole exponent, 2^10 comes out exactly as 1024.
            Assert.True(new Power(Constants.realTwo, Constants.realTen).Y == new Real(1024));
            Real c = new Real();
            // PowS returns the result as text, which RealFromString parses back.
            Real.RealFromString(c, SolnoTia.Power.PowS(Constants.realTwo, Constants.realTen));
            Assert.True(c == new Real(1024));
            Near("1.414213562373095048801688724209698078569671875376948073176679737990732",
                new PowerDec(Constants.realTwo, Half).Y);
            // A non-integer power of a non-integer base is held to the looser 1E-58 bound.
            Near("29.67413253642085448085222160669751499849115718664684948135139371870949",
                PowerDec.Pow(new Real("2.5"), new Real("3.7")), "1E-58");
        }

        [Fact]
        public void PowerBranches()
        {
            // Even though 1/3 is cut off at 81 digits, a negative base still yields the real cube
            // root -2.
            Near(new Real(-2), new PowerDec(new Real(-8), Constants.realOne / Constants.realThree).Y);
            // For a negative base with a whole exponent, the sign follows parity: -8 for the cube,
            // 16 for the fourth power. A half power has no real result and gives NaN.
            Assert.True(new PowerDec(new Real(-2), Constants.realThree).Y == new Real(-8));
            Assert.True(new PowerDec(new Real(-2), Constants.realFour).Y == new Real(16));
            Assert.Equal(Constants.signNaN, new PowerDec(new Real(-2), Half).Y.Sign);
            // 0^0 gives uncertainty, 0^-1 gives infinity and 0^2 gives zero.
            Assert.Equal(Constants.signUncertainty, new PowerDec(Constants.realZero, Constants.realZero).Y.Sign);
            Assert.Equal(Constants.signInfinity, new PowerDec(Constants.realZero, Constants.realMinusOne).Y.Sign);
            Assert.Equal(Constants.signZero, new PowerDec(Constants.realZero, Constants.realTwo).Y.Sign);
            // 0.25^-0.5 = 2 and 0.25^0.5 = 0.5.
            Near(Constants.realTwo, new PowerDec(new Real("0.25"), -Half).Y);
            Near(Half, new PowerDec(new Real("0.25"), Half).Y);
            // At a magnitude of 1E15, the absolute 1E-50 bound still checks about 65 digits.
            Near(new Real("1E15"), new PowerDec(new Real("1E30"), Half).Y, "1E-50");
            Near(Constants.realOne / Constants.realNumE, new PowerDec(Constants.realNumE, Constants.realMinusOne).Y);
        }

        [Fact]
        public void LnAndLog10()
        {
            Near(Ln3, new Ln(Constants.realThree).Y);
            // ln 1000 = 3 ln 10 and ln 0.5 = -ln 2; LnDec at zero gives an infinity sign.
            Near(Constants.realThree * Constants.realLn10, new Ln(new Real(1000)).Y);
            Near(-Constants.realLn2, new Ln(Half).Y);
            Assert.Equal(Constants.signInfinity, new LnDec(Constants.realZero).Y.Sign);

            Near("0.3010299956639811952137388947244930267681898814621085413104274611271081",
                new Log10(Constants.realTwo).Y);
            // Exact powers of ten map to whole logarithms, 3 and -3.
            Near(Constants.realThree, new Log10(new Real(1000)).Y);
            Near(-Constants.realThree, new Log10(new Real("0.001")).Y);
        }

        [Fact]
        public void Trigonometric()
        {
            Real piOverFour = Constants.realPiOverFour;
            // Standard angles: sin pi/6 = cos pi/3 = 1/2, tan and ctg of pi/4 = 1, and sec pi/3 =
            // csc pi/6 = 2.
            Near(Half, new Sin(PiOverSix).Y);
            Near(Half, new Cos(PiOverThree).Y);
            Near(Constants.realOne, new Tan(piOverFour).Y);
            Near(Constants.realOne, new Ctg(piOverFour).Y);
            Near(Constants.realTwo, new Sec(PiOverThree).Y);
            Near(Constants.realTwo, new Csc(PiOverSix).Y);
            // Past 2 pi the argument is reduced first; sine is odd.
            Near("-0.8268795405320025602558874291092181412127249678477883209081232758194929",
                new Sin(new Real(-1000)).Y, "1E-65");
        }

        [Fact]
        public void SinAndCosAreExactAtMultiplesOfHalfPi()
        {
            // The Dec classes return exact results at multiples of pi/2, so these are checked with
            // == or by sign rather than Near. Tangent at pi/2 gives an infinity sign.
            Assert.Equal(Constants.signZero, new SinDec(Constants.realPi).Y.Sign);
            Assert.True(new SinDec(Constants.realPiOverTwo).Y == Constants.realOne);
            Assert.True(new SinDec(Constants.realThreePiOverTwo).Y == Constants.realMinusOne);
            Assert.Equal(Constants.signZero, new SinDec(Constants.realTwoPi).Y.Sign);
            Assert.True(new CosDec(Constants.realZero).Y == Constants.realOne);
            Assert.Equal(Constants.signZero, new CosDec(Constants.realPiOverTwo).Y.Sign);
            Assert.True(new CosDec(-Constants.realPi).Y == Constants.realMinusOne);
            Assert.Equal(Constants.signZero, new CosDec(Constants.realThreePiOverTwo).Y.Sign);
            Assert.Equal(Constants.signInfinity, new TanDec(Constants.realPiOverTwo).Y.Sign);
        }

        [Fact]
        public void InverseTrigonometric()
        {
            Near(PiOverSix, new Asin(Half).Y);
            Near(PiOverThree, new Acos(Half).Y);
            Near(AtanHalf, new Atan(Half).Y);
            // ctg^-1(2) = atan(1/2), sec^-1(2) = acos(1/2) = pi/3 and csc^-1(2) = asin(1/2) =
            // pi/6.
            Near(AtanHalf, new Actg(Constants.realTwo).Y);
            Near(PiOverThree, new Asec(Constants.realTwo).Y);
            Near(PiOverSix, new Acsc(Constants.realTwo).Y);

            // Branches: asin past 0.7, the edge at -1, atan between 0.7 and 1 and below -1.
            Near("0.9272952180016122324285124629224288040570741085722405276218661774403957",
                new AsinDec(new Real("0.8")).Y);
            // At -1, asin returns exactly -pi/2.
            Assert.True(new AsinDec(Constants.realMinusOne).Y == -Constants.realPiOverTwo);
            Near("0.6747409422235526630565209736098136150740062548407124231209217049693089",
                new AtanDec(new Real("0.8")).Y);
            // atan(-2) = atan(1/2) - pi/2, since the arctangents of 2 and 1/2 sum to pi/2.
            Near(new Real(AtanHalf) - Constants.realPiOverTwo, new AtanDec(new Real(-2)).Y);
            // ActgDec(-2) is the negative of atan(1/2), so its result here is negative rather than
            // in the second quadrant.
            Near("-" + AtanHalf, new ActgDec(new Real(-2)).Y);
            // An argument of 1/2 lies inside (-1, 1), outside the domain of both acsc and asec, so
            // both give NaN.
            Assert.Equal(Constants.signNaN, new AcscDec(Half).Y.Sign);
            Assert.Equal(Constants.signNaN, new AsecDec(Half).Y.Sign);
        }

        [Fact]
        public void Hyperbolic()
        {
            // At ln 2: sinh 3/4, cosh 5/4, tanh 3/5.
            Real x = Constants.realLn2;
            Near("0.75", new Sinh(x).Y);
            Near("1.25", new Cosh(x).Y);
            Near("0.6", new Tanh(x).Y);
            // These are the reciprocals: ctgh = 5/3, sech = 4/5 and csch = 4/3.
            Near(new Real(5) / Constants.realThree, new Ctgh(x).Y);
            Near("0.8", new Sech(x).Y);
            Near(new Real(4) / Constants.realThree, new Csch(x).Y);

            // Past realExponentRange both go through e^x and e^-x.
            Real sinh500 = new Real("7.017961089264187053698851664204560410903010577827727125127821844447776E216");
            // sinh(500) is about 7E216, far too large for an absolute bound, so the ratio to the
            // reference is compared with 1. It is negated because the argument is -500.
            Near(Constants.realOne, new SinhDec(new Real(-500)).Y / -sinh500);
            Near(Constants.realOne, new CoshDec(new Real(-500)).Y / sinh500);
            // TanhDec(-80) returns exactly -1.
            Assert.True(new TanhDec(new Real(-80)).Y == Constants.realMinusOne);
            // csch and ctgh at zero give an infinity sign.
            Assert.Equal(Constants.signInfinity, new CschDec(Constants.realZero).Y.Sign);
            Assert.Equal(Constants.signInfinity, new CtghDec(Constants.realZero).Y.Sign);
        }

        [Fact]
        public void InverseHyperbolic()
        {
            Real ln2 = Constants.realLn2;
            // Inverting the values above recovers ln 2. actgh(1.25) = atanh(0.8) = ½ ln 9 = ln 3,
            // and acsch(0.75) = asinh(4/3) = ln 3.
            Near(ln2, new Asinh(new Real("0.75")).Y);
            Near(ln2, new Acosh(new Real("1.25")).Y);
            Near(ln2, new Atanh(new Real("0.6")).Y);
            Near(Ln3, new Actgh(new Real("1.25")).Y);
            Near(ln2, new Asech(new Real("0.8")).Y);
            Near(Ln3, new Acsch(new Real("0.75")).Y);

            // Below 0.1 asinh runs its own series; it is odd.
            Near("0.04997919006934866523139496213635678657963845106730083956449663767223548",
                new AsinhDec(new Real("0.05")).Y);
            Near(-ln2, new AsinhDec(new Real("-0.75")).Y);
            // Outside the domains: acosh below 1, actgh inside (-1, 1) and asech above 1 give NaN.
            // atanh(1) and acsch(0) give infinity.
            Assert.Equal(Constants.signNaN, new AcoshDec(Half).Y.Sign);
            Assert.Equal(Constants.signInfinity, new AtanhDec(Constants.realOne).Y.Sign);
            Assert.Equal(Constants.signNaN, new ActghDec(Half).Y.Sign);
            Assert.Equal(Constants.signNaN, new AsechDec(Constants.realTwo).Y.Sign);
            Assert.Equal(Constants.signInfinity, new AcschDec(Constants.realZero).Y.Sign);
        }
    }
}
