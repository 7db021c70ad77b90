/*
 * Computes the inverse cotangent of a Real from AtanDec, choosing the branch by the sign of x so
 * that the result keeps the sign of x.
 */
using Math63;

namespace SolnoTia
{
    public class ActgDec
    {
        public Real X = new Real();
        public Real Y = new Real();

        public ActgDec(Real x)
        {
            Real.RealFromReal(X, x);

            if (x.Sign == Constants.signNaN)
            {
                this.Y.Sign = Constants.signNaN;
                return;
            }

            // An infinite input returns here with Y left as it was constructed.
            if (x.Sign == Constants.signInfinity)
            {
                return;
            }

            // Zero is flagged with signUncertainty rather than given a numeric value.
            if (x == Constants.realZero)
            {
                this.Y.Sign = Constants.signUncertainty;
                return;
            }

            AtanDec atanDec = new AtanDec(x);
            // x = 1 gives π/2 - π/4 = π/4, and x = -1 gives -π/2 + π/4 = -π/4.
            if (x > Constants.realZero)
            {
                Real.RealFromReal(this.Y, Constants.realPiOverTwo - atanDec.Y);
            }
            else
            {
                Real.RealFromReal(this.Y, -Constants.realPiOverTwo - atanDec.Y);
            }
        }
    }
}
