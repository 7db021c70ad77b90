using Xunit;

namespace Math63.Tests
{
    internal static class Assertions
    {
        /// <summary>
        /// Asserts that |actual - expected| is below tolerance, all worked out in Reals.
        /// </summary>
        public static void Near(Real expected, Real actual, string tolerance = "1E-60")
        {
            Real difference = new Real(actual - expected);
            Real.Abs(difference, difference);
            Assert.True(difference < new Real(tolerance),
                "expected " + Real.RealToScientific(expected) + ", got " + Real.RealToScientific(actual));
        }

        public static void Near(string expected, Real actual, string tolerance = "1E-60")
        {
            Near(new Real(expected), actual, tolerance);
        }
    }
}
