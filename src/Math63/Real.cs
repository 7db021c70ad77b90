/*
 * Implements a decimal floating-point number as a sign code, a fixed array of nBody limbs and a
 * decimal exponent. The value is the limbs read as one base-ulBase integer, most significant limb
 * in Body[0] and each limb holding nBaseE decimal digits, times ten to the Exponent. Constructors
 * and string readers build instances. The arithmetic operators work on aligned copies of the limbs
 * with carry, borrow and one-limb rounding, and the comparisons reduce to the sign of a
 * difference. Division builds a reciprocal from a geometric series, and the special functions are
 * built from these operators and the helpers that write into a target object.
 */
using System;

namespace Math63
{
    /// <summary>
    /// Instances are mutable and passed by reference. Static helpers such as Add, Multiply and
    /// RealFromReal write into a target object the caller already created, so one object can serve
    /// as both an operand and the result.
    /// </summary>
    public class Real
    {
        /// <summary>
        /// Holds one of the Constants sign codes: signZero, signPlus, signMinus, or the special
        /// signInfinity, signNaN and signUncertainty. For the special codes the operators never
        /// read Body or Exponent. Multiplication and division multiply two of these codes together
        /// to get the result's code.
        /// </summary>
        public int Sign;

        /// <summary>
        /// Limb array, most significant limb first. Constructors fill it from index nBody - 1
        /// upward with value % ulBase, and the parser cuts digit text into nBaseE-character groups
        /// from the right, so every limb holds nBaseE decimal digits and must stay below ulBase.
        /// AlignLeft moves limbs one place while changing Exponent by exactly nBaseE, which keeps
        /// this reading consistent.
        /// </summary>
        public ulong[] Body = new ulong[Constants.nBody];

        /// <summary>
        /// Exponent is always a multiple of Constants.nBaseE.
        /// </summary>
        public int Exponent;

        // CONSTRUCTORS

        public Real()
        {
            // Sign, every limb and the exponent are cleared. Callers often build this blank value
            // and then fill it through RealFromReal or an operator.
            Sign = Constants.int0;
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                Body[i] = Constants.ulong0;
            }
            Exponent = Constants.int0;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Real(Real a)
        {
            // Limb values are copied into this object's own Body array, so later changes to the
            // copy never reach a. The operators rely on this when they shift aLeft and bLeft in
            // place without touching their inputs.
            Sign = a.Sign;
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                Body[i] = a.Body[i];
            }
            Exponent = a.Exponent;
        }

        /// <summary>
        /// Whole number constructor.
        /// </summary>
        public Real(ulong a)
        {
            // An unsigned input can only produce the zero or plus code. The loop peels limbs from
            // the least significant end: a value of ulBase + 1 leaves 1 in Body[nBody - 1] and 1
            // in Body[nBody - 2], with Exponent zero.
            if (a == Constants.ulong0)
            {
                Sign = Constants.signZero;
            }
            if (a > Constants.ulong0)
            {
                Sign = Constants.signPlus;
            }
            for (int i = Constants.nBody - Constants.int1; i >= Constants.int0; i--)
            {
                Body[i] = a % Constants.ulBase;
                a = a / Constants.ulBase;
            }
            Exponent = Constants.int0;
        }

        /// <summary>
        /// Constructor for an int. Used frequently in the calculations.
        /// </summary>
        public Real(int a)
        {
            // A negative input records signMinus, flips a to its magnitude and fills the limbs in
            // base nBase, the same way as the non-negative path below. Both paths end with
            // Exponent zero, so the result is a whole number.
            if (a < Constants.int0)
            {
                Sign = Constants.signMinus;
                a = -a;
                for (int i = Constants.nBody - Constants.int1; i >= Constants.int0; i--)
                {
                    Body[i] = (ulong)(a % Constants.nBase);
                    a = a / Constants.nBase;
                }
                Exponent = Constants.int0;
                return;
            }
            if (a == Constants.int0)
            {
                Sign = Constants.signZero;
            }
            if (a > Constants.int0)
            {
                Sign = Constants.signPlus;
            }
            for (int i = Constants.nBody - Constants.int1; i >= Constants.int0; i--)
            {
                Body[i] = (ulong)(a % Constants.nBase);
                a = a / Constants.nBase;
            }
            Exponent = Constants.int0;
        }

        /// <summary>
        /// Constructor taking a string.
        /// </summary>
        public Real(string s)
        {
            // Empty text and the plain spellings of zero are caught here. The parsing below reads
            // the first character unconditionally and would fail on an empty string; other
            // spellings of zero keep their last digit and reach the zero check at the end.
            if (s == string.Empty || s == "0" || s == "+0" || s == "-0")
            {
                RealFromReal(this, Constants.realZero);
                return;
            }

            // Input text always uses '.' for the decimal point. When the configured separator sDot
            // is different, the text is rewritten so that the IndexOf(sDot) search below can find
            // the point.
            if (Constants.sDot != ".")
            {
                s = s.Replace(".", Constants.sDot);
            }

            string sa, sb, sc, sd;
            string sround;
            // roundDigit stays empty unless digits are dropped for precision. It then holds the
            // leading digit of the last group dropped, and only that digit decides the rounding
            // further down.
            string roundDigit = string.Empty;
            string end;
            int nFractional = 0;

            // Sign

            if (s.Substring(0, 1) == Constants.sMinus)
            {
                // A leading sign character is removed, so only digits, the point and the exponent
                // part remain. Text without a sign character is taken as positive.
                Sign = Constants.signMinus;
                s = s.Substring(1);
            }
            else if (s.Substring(0, 1) == Constants.sPlus)
            {
                Sign = Constants.signPlus;
                s = s.Substring(1);
            }
            else
            {
                Sign = Constants.signPlus;
            }

            // Decimal point - applies only to BASE 10

            int n = s.IndexOf(Constants.sDot);

            // Exponent, applies only to BASE 10

            int m = s.IndexOf(Constants.sE);

            // Break up Real into sd = integer part, 
            // and Exponent.

            if (n == -1 && m == -1)
            {
                // Four layouts are handled: plain digits, digits with an exponent, digits with a
                // point, and both. In every case sd becomes the digits with the point removed, and
                // Exponent absorbs the point's position. For example "12.5e3" gives sa "12", sb
                // "5", sd "125" and Exponent 3 - 1 = 2, since 125 × 10^2 is 12500.
                sd = s;
                Exponent = Constants.int0;
            }
            else if (n == -1 && m > -1)
            {
                sd = s.Substring(0, m);
                sc = s.Substring(m + 1);
                // Convert.ToInt32 throws on exponent text that is not an integer, for example an
                // empty exponent after a trailing sE.
                Exponent = Convert.ToInt32(sc);
            }
            else if (n > -1 && m == -1)
            {
                sa = s.Substring(0, n);
                sb = s.Substring(n + 1);
                nFractional = sb.Length;
                sd = sa + sb;
                Exponent = -nFractional;
            }
            else
            {
                // The exponent text is taken before s is cut at the exponent marker. The point
                // must come before that marker, because otherwise Substring(0, n) on the shortened
                // s throws.
                sc = s.Substring(m + 1);
                s = s.Substring(0, m);
                sa = s.Substring(0, n);
                sb = s.Substring(n + 1);
                nFractional = sb.Length;
                sd = sa + sb;
                Exponent = Convert.ToInt32(sc) - nFractional;
            }

            // Take out any leading zeroes

            sround = sd.Substring(0, 1);
            // At least one character is always kept, so "000" shrinks to "0" rather than to empty
            // text. The body loop and the zero check below can both handle that single zero.
            while (sround == Constants.sZero && sd.Length > 1)
            {
                sd = sd.Substring(1);
                sround = sd.Substring(0, 1);
            }

            // Make sure Exponent is a multiple of nBaseE

            int nExcess = Exponent % Constants.nBaseE;
            // C# % keeps the sign of the dividend, so a negative exponent needs this correction.
            // Exponent -1 gives -1 % nBaseE = -1, so nExcess becomes nBaseE - 1 and Exponent drops
            // to -nBaseE. Appending nBaseE - 1 zero digits then leaves the value unchanged.
            if (nExcess < 0) nExcess += Constants.nBaseE;
            Exponent -= nExcess;
            for (int i = 0; i < nExcess; i++) sd += Constants.sZero;

            // If sd string is longer than the number of
            // digits we can store, we need to
            // throw out some digits but keep the multiple
            // of nBaseE Exponent.

            while (sd.Length > Constants.nPrecision)
            {
                // Each pass drops a whole group of nBaseE digits and raises Exponent by nBaseE,
                // keeping the multiple-of-nBaseE rule. roundDigit takes the first digit of the
                // group just dropped, so after several passes only the last dropped group's
                // leading digit counts for rounding.
                roundDigit = sd.Substring(sd.Length - Constants.nBaseE, 1);
                sd = sd.Substring(0, sd.Length - Constants.nBaseE);
                Exponent += Constants.nBaseE;
            }

            // Construct Body of the number. 

            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                // Limbs are filled from the right. Each pass moves the last nBaseE digits into the
                // next limb up from Body[nBody - 1], a shorter remainder goes into one limb, and
                // limbs past the end of the text become zero. Convert.ToUInt64 throws on text it
                // cannot read as an unsigned number.
                if (sd.Length > Constants.nBaseE)
                {
                    end = sd.Substring(sd.Length - Constants.nBaseE);
                    sd = sd.Substring(0, sd.Length - Constants.nBaseE);
                    Body[Constants.nBody - i - Constants.int1] = Convert.ToUInt64(end);
                }
                else if (sd.Length > 0)
                {
                    Body[Constants.nBody - i - Constants.int1] = Convert.ToUInt64(sd);
                    sd = Constants.sEmpty;
                }
                else
                {
                    Body[Constants.nBody - i - Constants.int1] = Constants.ulong0;
                }
            }

            // Round the Real

            if (roundDigit == Constants.sFive || 
                roundDigit == Constants.sSix || 
                roundDigit == Constants.sSeven ||
                roundDigit == Constants.sEight ||
                roundDigit == Constants.sNine)
            {
                // The rounding unit is a Real with 1 in its lowest limb and this number's sign and
                // exponent. Adding it raises the magnitude by one in the last kept limb: if the
                // dropped group starts with 7, a lowest limb of 41 becomes 42. operator + returns
                // a new object, so the sum is copied back into this one.
                Real a;
                Real b = new Real();
                b.Sign = Sign;
                b.Exponent = Exponent;
                b.Body[Constants.nBody - 1] = Constants.ulong1;
                a = this + b;
                RealFromReal(this, a);
            }

            // Check for zero value

            bool valueZero = true;
            // The operators' zero shortcuts test only Sign, never the limbs. An all-zero body that
            // kept signPlus or signMinus would therefore be handled as a nonzero number, so it
            // gets signZero here.
            for (int i = 0; i < Constants.nBody; i++)
            {
                if (Body[i] != Constants.ulong0)
                {
                    valueZero = false;
                    break;
                }
            }

            if (valueZero)
            {
                Sign = Constants.signZero;
            }
        }

        // OPERATORS

        /// <summary>
        /// Equal to
        /// </summary>
        public static bool operator ==(Real a, Real b)
        {
            // The same reference, or two nulls, are equal, and exactly one null is unequal. The
            // sign codes must match, so a zero never equals a nonzero value. Two values sharing a
            // special code compare equal without their limbs being read.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            if (a.Sign != b.Sign)
            {
                return false;
            }
            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                return true;
            }
            if (a.Sign == Constants.signNaN && b.Sign == Constants.signNaN)
            {
                return true;
            }
            if (a.Sign == Constants.signUncertainty && b.Sign == Constants.signUncertainty)
            {
                return true;
            }
            if (a.Sign == Constants.signZero && b.Sign == Constants.signZero)
            {
                return true;
            }

            // OK, this might seem very roundabout, but clever.
            // Calculate a - b, and see if the sign is 0.
            Real c = new Real(a - b);

            // With both signs plus or both minus, subtraction realigns the exponents. Equal values
            // stored with different limb layouts, such as a limb-shifted copy with a matching
            // exponent change, therefore still give a difference whose Sign is signZero.
            if (c.Sign == Constants.signZero)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unequal to
        /// </summary>
        public static bool operator !=(Real a, Real b)
        {
            // Defined as the negation of ==, so it shares all of that operator's null and
            // special-sign rules.
            return !(a == b);
        }

        /// <summary>
        /// Equal to
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to Real return false.
            Real a = obj as Real;
            if ((object)a == null)
            {
                return false;
            }

            // Follows the same rules as operator ==, with this as the left operand. The checks
            // above make a null or any non-Real argument unequal.
            if (Sign != a.Sign)
            {
                return false;
            }
            if (Sign == Constants.signInfinity && a.Sign == Constants.signInfinity)
            {
                return true;
            }
            if (Sign == Constants.signNaN && a.Sign == Constants.signNaN)
            {
                return true;
            }
            if (Sign == Constants.signUncertainty && a.Sign == Constants.signUncertainty)
            {
                return true;
            }
            if (Sign == Constants.signZero && a.Sign == Constants.signZero)
            {
                return true;
            }


            // OK, this might seem very roundabout, but clever.
            // Calculate a - b, and see if the sign is 0.
            Real b = new Real(this - a);

            if (b.Sign == Constants.signZero)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Comparison >=
        /// </summary>
        public static bool operator >=(Real a, Real b)
        {
            // Matching special codes and two zeros count as greater-or-equal. The sign table below
            // settles every mix of plus, minus and zero without any arithmetic.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                return true;
            }
            if (a.Sign == Constants.signNaN && b.Sign == Constants.signNaN)
            {
                return true;
            }
            if (a.Sign == Constants.signUncertainty && b.Sign == Constants.signUncertainty)
            {
                return true;
            }
            if (a.Sign == Constants.signZero && b.Sign == Constants.signZero)
            {
                return true;
            }

            // Plus greater than Minus
            if (a.Sign == Constants.signPlus && b.Sign == Constants.signMinus)
            {
                return true;
            }
            // Minus less than Plus
            if (a.Sign == Constants.signMinus && b.Sign == Constants.signPlus)
            {
                return false;
            }

            // Positive greater than zero
            if (a.Sign == Constants.signPlus && b.Sign == Constants.signZero)
            {
                return true;
            }
            // Zero less than positive
            if (a.Sign == Constants.signZero && b.Sign == Constants.signPlus)
            {
                return false;
            }

            // Negative less than zero
            if (a.Sign == Constants.signMinus && b.Sign == Constants.signZero)
            {
                return false;
            }
            // Zero greater than negative
            if (a.Sign == Constants.signZero && b.Sign == Constants.signMinus)
            {
                return true;
            }

            // Pairs the sign table does not settle reach the subtraction: two positives, two
            // negatives, or a special code against a number. Only a signMinus difference answers
            // false, so any other difference code answers true.
            Real c = new Real(a - b);
            if (c.Sign == Constants.signMinus)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Comparison <=
        /// </summary>
        public static bool operator <=(Real a, Real b)
        {
            // Mirror of operator >=. Every answer in the sign table is inverted except for the
            // equal cases.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                return true;
            }
            if (a.Sign == Constants.signNaN && b.Sign == Constants.signNaN)
            {
                return true;
            }
            if (a.Sign == Constants.signUncertainty && b.Sign == Constants.signUncertainty)
            {
                return true;
            }
            if (a.Sign == Constants.signZero && b.Sign == Constants.signZero)
            {
                return true;
            }

            // Plus greater than Minus
            if (a.Sign == Constants.signPlus && b.Sign == Constants.signMinus)
            {
                return false;
            }
            // Minus less than Plus
            if (a.Sign == Constants.signMinus && b.Sign == Constants.signPlus)
            {
                return true;
            }

            // Positive greater than zero
            if (a.Sign == Constants.signPlus && b.Sign == Constants.signZero)
            {
                return false;
            }
            // Zero less than positive
            if (a.Sign == Constants.signZero && b.Sign == Constants.signPlus)
            {
                return true;
            }

            // Negative less than zero
            if (a.Sign == Constants.signMinus && b.Sign == Constants.signZero)
            {
                return true;
            }
            // Zero greater than negative
            if (a.Sign == Constants.signZero && b.Sign == Constants.signMinus)
            {
                return false;
            }

            // Here the rule is reversed: only a signPlus difference means a is above b and answers
            // false.
            Real c = new Real(a - b);
            if (c.Sign == Constants.signPlus)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Comparison <
        /// </summary>
        public static bool operator <(Real a, Real b)
        {
            // Negation of >=, so every case, including null and special-sign operands, gets the
            // opposite of the answer >= gives.
            return !(a >= b);
        }

        /// <summary>
        /// Comparison >
        /// </summary>
        public static bool operator >(Real a, Real b)
        {
            // Negation of <=, with the same consequence for null and special-sign operands.
            return !(a <= b);
        }

        /// <summary>
        /// Addition +
        /// </summary>
        public static Real operator +(Real a, Real b)
        {
            // rShift is reused as the rounding unit in every branch below. It is refilled from
            // realOneForRounding before each use.
            Real r = new Real();
            ulong segment = Constants.ulong0;
            Real rShift = new Real();

            // Check for values that are not numbers

            if (a.Sign == Constants.signNaN || b.Sign == Constants.signNaN)
            {
                // NaN takes precedence over every other code, then uncertainty. Infinity plus
                // infinity is reported as uncertainty, and infinity plus a number stays infinity.
                r.Sign = Constants.signNaN;
                return r;
            }
            if (a.Sign == Constants.signUncertainty || b.Sign == Constants.signUncertainty)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity || b.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signInfinity;
                return r;
            }
            if (a.Sign == Constants.signZero)
            {
                // A zero operand makes the other operand the result as the very same object, not a
                // copy. A caller that then changes the result also changes that operand.
                r = b;
                return r;
            }
            if (b.Sign == Constants.signZero)
            {
                r = a;
                return r;
            }

            // Positive plus positive

            if (a.Sign == Constants.signPlus && b.Sign == Constants.signPlus)
            {
                ulong carry = Constants.ulong0;
                r.Sign = Constants.signPlus;

                // Both operands are copied first, because alignment shifts their limbs and changes
                // their exponents in place.
                Real aLeft = new Real(a);
                Real bLeft = new Real(b);

                if (aLeft.Exponent != bLeft.Exponent)
                {
                    // When the exponents differ, both copies are moved to the left first. This
                    // puts significant digits in Body[0] so the limb shift below loses as little
                    // as possible. With equal exponents the limbs already line up and are added
                    // directly.
                    AlignLeft(aLeft);
                    AlignLeft(bLeft);
                }

                // Align the Real Bodies

                if (aLeft.Exponent >= bLeft.Exponent)
                {
                    // nExcess counts whole limbs between the two exponents, and it is exact
                    // because every Exponent is a multiple of nBaseE. If the smaller operand lies
                    // more than nBody limbs below, it cannot reach any kept limb, and the aligned
                    // larger operand is returned as the sum.
                    int nExcess = (aLeft.Exponent - bLeft.Exponent) / Constants.nBaseE;
                    if (nExcess > Constants.nBody)
                    {
                        return aLeft;
                    }
                    r.Exponent = aLeft.Exponent; 
                    if (nExcess > 0)
                    {
                        // segment saves Body[nBody - nExcess], the most significant limb about to
                        // be pushed out of the bottom, before the shift overwrites it; it decides
                        // rounding. For nExcess 2, Body[nBody - 2] is saved, limbs 0..nBody-3 move
                        // to 2..nBody-1, and Body[0] and Body[1] become zero.
                        segment = bLeft.Body[Constants.nBody - nExcess];
                        for (int i = Constants.nBody - nExcess - 1; i >= 0; i--)
                        {
                            bLeft.Body[i + nExcess] = bLeft.Body[i];
                        }
                        for (int i = 0; i < nExcess; i++)
                        {
                            bLeft.Body[i] = Constants.ulong0;
                        }
                        // Shifting right by nExcess limbs is balanced by raising the exponent by
                        // nExcess × nBaseE, so bLeft now has the same exponent as aLeft.
                        bLeft.Exponent = bLeft.Exponent + nExcess * Constants.nBaseE;

                        // A dropped limb above ulRoundSection rounds the result up.
                        // realOneForRounding is copied into rShift at bLeft's new exponent and
                        // added, which goes through this same operator recursively.
                        if (segment > Constants.ulRoundSection)
                        {
                            RealFromReal(rShift, Constants.realOneForRounding);
                            rShift.Exponent = bLeft.Exponent;
                            bLeft = bLeft + rShift;
                        }
                    }

                }
                else
                {
                    // Mirror of the branch above with the roles swapped. aLeft is shifted down to
                    // bLeft's exponent and rounded from its dropped limb, or bLeft is returned
                    // alone when aLeft lies more than nBody limbs below.
                    int nExcess = (bLeft.Exponent - aLeft.Exponent) / Constants.nBaseE;
                    if (nExcess > Constants.nBody)
                    {
                        return bLeft;
                    }
                    r.Exponent = bLeft.Exponent;
                    if (nExcess > 0)
                    {
                        segment = aLeft.Body[Constants.nBody - nExcess];
                        for (int i = Constants.nBody - nExcess - 1; i >= 0; i--)
                        {
                            aLeft.Body[i + nExcess] = aLeft.Body[i];
                        }
                        for (int i = 0; i < nExcess; i++)
                        {
                            aLeft.Body[i] = Constants.ulong0;
                        }
                        aLeft.Exponent = aLeft.Exponent + nExcess * Constants.nBaseE;

                        if (segment > Constants.ulRoundSection)
                        {
                            RealFromReal(rShift, Constants.realOneForRounding);
                            rShift.Exponent = aLeft.Exponent;
                            aLeft = aLeft + rShift;
                        }
                    }

                }

                // Perform the addition

                for (int i = Constants.nBody - Constants.int1; i >= Constants.int0; i--)
                {
                    // Schoolbook addition from the lowest limb; the division and subtraction split
                    // each sum into a quotient and remainder by ulBase. If two limbs plus the
                    // carry reach ulBase + 5, carry becomes 1 and the limb keeps 5. Since every
                    // limb is below ulBase, the carry is always 0 or 1.
                    r.Body[i] = aLeft.Body[i] + bLeft.Body[i] + carry;
                    carry = r.Body[i] / Constants.ulBase;
                    r.Body[i] = r.Body[i] - carry * Constants.ulBase;
                }
                // A carry out of Body[0] makes the sum one limb longer than Body can hold. All
                // limbs move one place right, the carry becomes the new top limb and the exponent
                // rises by nBaseE. The limb pushed out of the bottom decides rounding, as in the
                // alignment step.
                if (carry > Constants.ulong0)
                {
                    segment = r.Body[Constants.nBody - 1];

                    for (int i = Constants.nBody - 1; i > 0; i--)
                    {
                        r.Body[i] = r.Body[i - 1];
                    }
                    r.Body[0] = carry;
                    r.Exponent += Constants.nBaseE;

                    if (segment > Constants.ulRoundSection)
                    {
                        RealFromReal(rShift, Constants.realOneForRounding);
                        rShift.Exponent = r.Exponent;
                        r = r + rShift;
                    }
                }

                return r;
            }

            // Positive plus negative

            if (a.Sign == Constants.signPlus && b.Sign == Constants.signMinus)
            {
                // Mixed signs become a subtraction of magnitudes: with b negative, a + b equals a
                // - |b|, and unary minus supplies |b| as a positive copy.
                r = a - (-b);
                return r;
            }

            // Negative plus positive

            if (a.Sign == Constants.signMinus && b.Sign == Constants.signPlus)
            {
                // Here a is the negative operand, so the sum is b - |a|.
                r = b - (-a);
                return r;
            }

            // Negative plus negative

            if (a.Sign == Constants.signMinus && b.Sign == Constants.signMinus)
            {
                // Both operands are negative: their magnitudes are added on the positive path and
                // the result negated, so -2 + -3 becomes -(2 + 3).
                r = -(-a + (-b));
                return r;
            }

            // Reached only when a sign code matches none of the cases above, and then returns the
            // blank Real built at the start.
            return r;
        }

        /// <summary>
        /// Prefix ++
        /// </summary>
        public static Real operator ++(Real a)
        {
            // Returns a new Real one greater than a. C# assigns the operator's result back to the
            // variable, so a loop using kOdd++, as in Si, gets a fresh object at each step.
            Real r = new Real(a + Constants.realOne);
            return r;
        }

        /// <summary>
        /// Subtraction -
        /// </summary>
        public static Real operator -(Real a, Real b)
        {
            // sum and borrow are signed 64-bit values so that a limb difference can go below zero.
            // borrow is always 0 or -1 and flows from the lowest limb upward.
            Real r = new Real();
            Real rShift = new Real();
            ulong segment = 0;
            Int64 sum = 0;
            Int64 borrow = 0;

            // Check for unequal results

            if (a.Sign == Constants.signNaN || b.Sign == Constants.signNaN)
            {
                // Special codes follow the same order as in operator +: NaN first, then
                // uncertainty. Infinity minus infinity gives uncertainty, and any single infinity
                // gives infinity.
                r.Sign = Constants.signNaN;
                return r;
            }
            if (a.Sign == Constants.signUncertainty || b.Sign == Constants.signUncertainty)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity || b.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signInfinity;
                return r;
            }
            if (a.Sign == Constants.signZero)
            {
                // 0 - b is the negation of b, built as a new object by unary minus. a - 0 returns
                // a itself, the same object.
                r = -b;
                return r;
            }
            if (b.Sign == Constants.signZero)
            {
                r = a;
                return r;
            }

            // Positive minus Positive

            if (a.Sign == Constants.signPlus && b.Sign == Constants.signPlus)
            {
                // Positive minus positive uses the same copy-and-align steps as operator +. The
                // result sign starts as plus and is corrected below if a turns out to be the
                // smaller value.
                r.Sign = Constants.signPlus;
                Real aLeft = new Real(a);
                Real bLeft = new Real(b);

                if (aLeft.Exponent != bLeft.Exponent)
                {
                    AlignLeft(aLeft);
                    AlignLeft(bLeft);
                }

                // Align the number Bodies

                if (aLeft.Exponent >= bLeft.Exponent)
                {
                    // When b lies more than nBody limbs below a, it is too small to change any
                    // kept limb, and aligned a is returned.
                    int nExcess = (aLeft.Exponent - bLeft.Exponent) / Constants.nBaseE;
                    if (nExcess > Constants.nBody)
                    {
                        return aLeft;
                    }
                    r.Exponent = aLeft.Exponent;
                    if (nExcess > 0)
                    {
                        segment = bLeft.Body[Constants.nBody - nExcess];
                        for (int i = Constants.nBody - nExcess - 1; i >= 0; i--)
                        {
                            bLeft.Body[i + nExcess] = bLeft.Body[i];
                        }
                        for (int i = 0; i < nExcess; i++)
                        {
                            bLeft.Body[i] = Constants.ulong0;
                        }
                        bLeft.Exponent = bLeft.Exponent + nExcess * Constants.nBaseE;

                        if (segment > Constants.ulRoundSection)
                        {
                            RealFromReal(rShift, Constants.realOneForRounding);
                            rShift.Exponent = bLeft.Exponent;
                            bLeft = bLeft + rShift;
                        }
                    }
                }
                else
                {
                    int nExcess = (bLeft.Exponent - aLeft.Exponent) / Constants.nBaseE;
                    if (nExcess > Constants.nBody)
                    {
                        // Here a is the negligible operand, so the difference is -b, built by
                        // unary minus from the aligned copy.
                        return -bLeft;
                    }
                    r.Exponent = bLeft.Exponent;
                    if (nExcess > 0)
                    {
                        segment = aLeft.Body[Constants.nBody - nExcess];
                        for (int i = Constants.nBody - nExcess - 1; i >= 0; i--)
                        {
                            aLeft.Body[i + nExcess] = aLeft.Body[i];
                        }
                        for (int i = 0; i < nExcess; i++)
                        {
                            aLeft.Body[i] = Constants.ulong0;
                        }
                        aLeft.Exponent = aLeft.Exponent + nExcess * Constants.nBaseE;

                        if (segment > Constants.ulRoundSection)
                        {
                            RealFromReal(rShift, Constants.realOneForRounding);
                            rShift.Exponent = aLeft.Exponent;
                            aLeft = aLeft + rShift;
                        }
                    }
                }

                // Perform the subtraction

                for (int i = Constants.int1; i <= Constants.nBody; i++)
                {
                    // Each limb difference includes the borrow from the limb below. A negative sum
                    // borrows one from the next limb up: 3 - 8 gives -5, so the limb becomes
                    // ulBase - 5 and borrow becomes -1.
                    sum = ((Int64)aLeft.Body[Constants.nBody - i] - (Int64)bLeft.Body[Constants.nBody - i]) + borrow;
                    if (sum < 0)
                    {
                        borrow = -1;
                        segment = (ulong)(-sum);
                        r.Body[Constants.nBody - i] = Constants.ulBase - segment;
                    }
                    else
                    {
                        borrow = 0;
                        segment = (ulong)sum;
                        r.Body[Constants.nBody - i] = segment;
                    }
                }

                // if a<b then do negative stuff.

                if (borrow == -1)
                {
                    // A borrow left over after Body[0] means a had the smaller magnitude, and the
                    // limbs now hold a wrapped value. The subtraction is redone the other way
                    // round and negated, so 2 - 5 becomes -(5 - 2).
                    r = -(bLeft - aLeft);
                    return r;
                }

                if (r.Body[0] >= Constants.ulBase)
                {

                    segment = aLeft.Body[Constants.nBody - 1];

                    for (int i = Constants.nBody - 1; i > 0; i--)
                    {
                        r.Body[i] = r.Body[i - 1];
                    }
                    r.Body[1] = r.Body[1] % Constants.ulBase;
                    r.Body[0] = r.Body[0] - r.Body[1];

                    if (segment > Constants.ulRoundSection)
                    {
                        RealFromReal(rShift, Constants.realOneForRounding);
                        rShift.Exponent = r.Exponent;
                        r = r + rShift;
                    }

                }

                // See if the number =0

                bool bValueZero = true;
                // Equal inputs leave every limb zero while Sign is still signPlus. Resetting it to
                // signZero is what lets operator == and the comparisons detect equality.
                for (int i = 0; i < Constants.nBody; i++)
                {
                    if (r.Body[i] > Constants.ulong0)
                    {
                        bValueZero = false;
                    }
                }
                if (bValueZero)
                {
                    r.Sign = Constants.signZero;
                }
                return r;
            }

            // Positive minus negative

            if (a.Sign == Constants.signPlus && b.Sign == Constants.signMinus)
            {
                // Subtracting a negative adds its magnitude: a - b equals a + |b|.
                r = a + -b;
                return r;
            }

            // Negative minus positive

            if (a.Sign == Constants.signMinus && b.Sign == Constants.signPlus)
            {
                // Negative minus positive: the magnitudes add and the result is negative, so -2 -
                // 3 becomes -(2 + 3).
                r = -(-a + b);
                return r;
            }

            // Negative minus negative

            if (a.Sign == Constants.signMinus && b.Sign == Constants.signMinus)
            {
                // Negative minus negative: with x and y the magnitudes, -x - (-y) equals -(x - y),
                // so the positive path decides the sign of the inner difference.
                r = -(-a - -b);
                return r;
            }

            return r;
        }

        /// <summary>
        /// This is a unary prefix -
        /// </summary>
        public static Real operator -(Real a)
        {
            // Works on a copy, so a is unchanged. Only plus and minus swap; zero and the special
            // codes pass through unchanged.
            Real r = new Real(a);

            if (a.Sign == Constants.signPlus)
            {
                r.Sign = Constants.signMinus;
            }
            if (a.Sign == Constants.signMinus)
            {
                r.Sign = Constants.signPlus;
            }

            return r;
        }

        /// <summary>
        /// Prefix --
        /// </summary>
        public static Real operator --(Real a)
        {
            // Returns a new Real one less than a. Factorial's loop uses this operator through i--.
            Real r = new Real(a - Constants.realOne);
            return r;
        }

        /// <summary>
        /// Multiplication *
        /// </summary>
        public static Real operator *(Real a, ulong b)
        {
            // r is replaced further down and is used here only to carry the special results.
            Real r = new Real();

            // Check to see if answer unequal

            if (a.Sign == Constants.signNaN)
            {
                r.Sign = Constants.signNaN;
                return r;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            // Infinity times a nonzero factor stays infinity, and infinity times zero is
            // uncertainty. A zero a is returned as the same object.
            if (a.Sign == Constants.signInfinity && b != Constants.ulong0)
            {
                r.Sign = Constants.signInfinity;
                return r;
            }
            if (a.Sign == Constants.signInfinity && b == Constants.ulong0)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signZero)
            {
                r = a;
                return r;
            }
            if (b == Constants.ulong0)
            {
                r.Sign = Constants.signZero;
                return r;
            }

            // Let r (result) = a to start

            r = a;
            ulong carry = Constants.ulong0;
            // rInner starts as a copy of a, keeping its sign and exponent. Its limbs are then
            // overwritten from the lowest upward with a.Body[i] × b plus the carry from the limb
            // below.
            Real rInner = new Real(r);

            // Do the Calc.

            for (int i = Constants.nBody - 1; i >= Constants.int0; i--)
            {
                // The quotient and remainder by ulBase split each limb product: the remainder
                // stays in the limb and the quotient is carried up. If a limb product plus carry
                // equals 2 × ulBase + 7, the limb keeps 7 and 2 is carried.
                rInner.Body[i] = a.Body[i] * b + carry;
                carry = rInner.Body[i] / Constants.ulBase;

                rInner.Body[i] = rInner.Body[i] - carry * Constants.ulBase;
            }

            // A carry left after the top limb shifts all limbs one place right, puts the carry in
            // Body[0] and raises the exponent by nBaseE. The lowest limb is dropped without the
            // rounding step that operator + applies.
            if (carry > Constants.ulong0)
            {
                for (int i = Constants.nBody - 1; i > Constants.int0; i--)
                {
                    rInner.Body[i] = rInner.Body[i - 1];
                }
                rInner.Body[Constants.int0] = carry;
                rInner.Exponent = rInner.Exponent + Constants.nBaseE;
            }

            r = rInner;
            return r;
        }

        /// <summary>
        /// Multiplication *
        /// </summary>
        public static Real operator *(Real a, Real b)
        {
            Real r = new Real();
            Real rShift = new Real();
            ulong segment = Constants.ulong0;
            ulong carry = Constants.ulong0;
            int nShift = 0;

            // Special-code table: NaN first, then uncertainty. Infinity with infinity, or with a
            // nonzero number, gives infinity; infinity with zero gives uncertainty. A zero operand
            // is returned as the same object.
            if (a.Sign == Constants.signNaN || b.Sign == Constants.signNaN)
            {
                r.Sign = Constants.signNaN;
                return r;
            }
            if (a.Sign == Constants.signUncertainty || b.Sign == Constants.signUncertainty)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signInfinity;
                return r;
            }
            if ((a.Sign == Constants.signInfinity && (b.Sign == Constants.signPlus || b.Sign == Constants.signMinus)) ||
                (b.Sign == Constants.signInfinity && (a.Sign == Constants.signPlus || a.Sign == Constants.signMinus)))
            {
                r.Sign = Constants.signInfinity;
                return r;
            }
            if ((a.Sign == Constants.signInfinity && b.Sign == Constants.signZero) ||
                (b.Sign == Constants.signInfinity && a.Sign == Constants.signZero))
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signZero)
            {
                r = a;
                return r;
            }
            if (b.Sign == Constants.signZero)
            {
                r = b;
                return r;
            }

            // Signs are multiplied as +1 and -1, so plus times minus gives minus. The same
            // exponent sum is added to product at the end.
            r.Sign = a.Sign * b.Sign;
            r.Exponent = a.Exponent + b.Exponent;
            ulong nTransient = Constants.ulong0;
            carry = Constants.ulong0;

            // product accumulates the running sum of partial products, and partial holds a times
            // one limb of b. Both start with exponent zero; a.Exponent + b.Exponent, kept in r, is
            // added to product only at the very end.
            Real product = new Real();
            product.Sign = r.Sign;
            Real partial = new Real();
            partial.Sign = r.Sign;

            // nShift is the exponent given to each new partial product, and it grows by nBaseE per
            // limb of b. The partial from Body[nBody - 1] sits at exponent 0, the next at nBaseE,
            // and so on.
            nShift = 0;

            // Limbs of b are taken from least to most significant, as in long multiplication by
            // hand.
            for (int i = Constants.nBody - 1; i >= Constants.int0; i--)
            {
                for (int j = Constants.int0; j < Constants.nBody; j++)
                {
                    partial.Body[j] = Constants.ulong0;
                }
                partial.Sign = r.Sign;
                // A zero limb of b leaves partial all zero, so no multiplication is done and the
                // zero checks below skip the addition. The exponent shift for the next limb still
                // advances.
                if (b.Body[i] == Constants.ulong0)
                {
                    partial.Exponent = product.Exponent;
                }
                else
                {
                    carry = Constants.ulong0;
                    for (int j = Constants.nBody - 1; j >= Constants.int0; j--)
                    {
                        // Multiplies every limb of a by the single limb b.Body[i], using the same
                        // quotient-and-remainder carry as operator * with a ulong factor.
                        partial.Body[j] = a.Body[j] * b.Body[i] + carry;
                        carry = partial.Body[j] / Constants.ulBase;
                        partial.Body[j] = partial.Body[j] - carry * Constants.ulBase;
                    }

                    // A final carry widens the partial product by one limb: limbs move right, the
                    // carry becomes Body[0] and the exponent rises by nBaseE. The dropped lowest
                    // limb rounds up through operator + when it exceeds ulRoundSection.
                    if (carry > Constants.ulong0)
                    {
                        nTransient = partial.Body[Constants.nBody - 1];
                        for (int j = Constants.nBody - 1; j > Constants.int0; j--)
                        {
                            partial.Body[j] = partial.Body[j - 1];
                        }
                        partial.Body[Constants.int0] = carry;
                        partial.Exponent = partial.Exponent + Constants.nBaseE;

                        if (nTransient > Constants.ulRoundSection)
                        {
                            RealFromReal(rShift, Constants.realOneForRounding);
                            rShift.Exponent = partial.Exponent;
                            partial = partial + rShift;
                        }
                    }
                }

                // See if the number = 0

                bool partialValueZero = true;
                // The zero checks on partial and product choose among three cases below. Both are
                // added when both are nonzero, partial alone is taken while product is still
                // empty, and product is left unchanged when partial is zero.
                for (int j = Constants.int0; j < Constants.nBody; j++)
                {
                    if (partial.Body[j] != Constants.ulong0)
                    {
                        partialValueZero = false;
                        break;
                    }
                }
                if (partialValueZero == true)
                {
                    partial.Sign = Constants.signZero;
                }

                bool productValueZero = true;
                for (int j = 0; j < Constants.nBody; j++)
                {
                    if (product.Body[j] != Constants.ulong0)
                    {
                        productValueZero = false;
                        break;
                    }
                }
                if (productValueZero == true)
                {
                    product.Sign = Constants.signZero;
                }

                // Adds the partial product into the running total, using the same align-and-carry
                // steps as operator +. This is inlined so that the carry variable can be
                // reused here.
                if (partialValueZero == false && productValueZero == false)
                {
                    // The copies are aligned to the left so the exponent gap can be measured in
                    // whole limbs. aLeftPlusbLeft starts as a copy of r, and its limbs and
                    // exponent are then replaced by the sum.
                    Real aLeft = new Real(product);
                    Real bLeft = new Real(partial);
                    bLeft.Sign = r.Sign;
                    Real aLeftPlusbLeft = new Real(r);
                    AlignLeft(aLeft);
                    AlignLeft(bLeft);

                    // Align the Bodies

                    if (aLeft.Exponent >= bLeft.Exponent)
                    {
                        // Same limb-gap rule as in operator +. A gap of more than nBody limbs
                        // returns the aligned larger operand straight out of the multiplication.
                        // Otherwise the smaller operand is shifted down, and its top dropped limb
                        // is used for rounding.
                        int nExcess = (aLeft.Exponent - bLeft.Exponent) / Constants.nBaseE;
                        if (nExcess > Constants.nBody)
                        {
                            return aLeft;
                        }
                        aLeftPlusbLeft.Exponent = aLeft.Exponent; 
                        if (nExcess > 0)
                        {
                            segment = bLeft.Body[Constants.nBody - nExcess];
                            for (int j = Constants.nBody - nExcess - 1; j >= 0; j--)
                            {
                                bLeft.Body[j + nExcess] = bLeft.Body[j];
                            }
                            for (int j = 0; j < nExcess; j++)
                            {
                                bLeft.Body[j] = Constants.ulong0;
                            }
                            bLeft.Exponent = bLeft.Exponent + nExcess * Constants.nBaseE;

                            if (segment > Constants.ulRoundSection)
                            {
                                RealFromReal(rShift, Constants.realOneForRounding);
                                rShift.Exponent = bLeft.Exponent;
                                bLeft = bLeft + rShift;
                            }
                        }
                    }
                    else
                    {
                        int nExcess = (bLeft.Exponent - aLeft.Exponent) / Constants.nBaseE;
                        if (nExcess > Constants.nBody)
                        {
                            return bLeft;
                        }
                        aLeftPlusbLeft.Exponent = bLeft.Exponent;
                        if (nExcess > 0)
                        {
                            segment = aLeft.Body[Constants.nBody - nExcess];
                            for (int j = Constants.nBody - nExcess - 1; j >= 0; j--)
                            {
                                aLeft.Body[j + nExcess] = aLeft.Body[j];
                            }
                            for (int j = 0; j < nExcess; j++)
                            {
                                aLeft.Body[j] = Constants.ulong0;
                            }
                            aLeft.Exponent = aLeft.Exponent + nExcess * Constants.nBaseE;

                            if (segment > Constants.ulRoundSection)
                            {
                                RealFromReal(rShift, Constants.realOneForRounding);
                                rShift.Exponent = aLeft.Exponent;
                                aLeft = aLeft + rShift;
                            }
                        }
                    }

                    // Perform the addition
                    carry = Constants.ulong0;

                    // Limb addition with carry, exactly as in operator +. A carry out of the top
                    // limb shifts the sum right and rounds from the dropped limb.
                    for (int j = Constants.nBody - Constants.int1; j >= Constants.int0; j--)
                    {
                        aLeftPlusbLeft.Body[j] = aLeft.Body[j] + bLeft.Body[j] + carry;
                        carry = aLeftPlusbLeft.Body[j] / Constants.ulBase;
                        aLeftPlusbLeft.Body[j] = aLeftPlusbLeft.Body[j] - carry * Constants.ulBase;
                    }
                    if (carry > Constants.ulong0)
                    {
                        segment = aLeftPlusbLeft.Body[Constants.nBody - 1];

                        for (int j = Constants.nBody - 1; j > 0; j--)
                        {
                            aLeftPlusbLeft.Body[j] = aLeftPlusbLeft.Body[j - 1];
                        }
                        aLeftPlusbLeft.Body[0] = carry;
                        aLeftPlusbLeft.Exponent = aLeftPlusbLeft.Exponent + Constants.nBaseE;

                        if (segment > Constants.ulRoundSection)
                        {
                            RealFromReal(rShift, Constants.realOneForRounding);
                            rShift.Exponent = aLeftPlusbLeft.Exponent;
                            aLeftPlusbLeft = aLeftPlusbLeft + rShift;
                        }
                    }

                    // The sum is copied limb by limb into product, so product remains the same
                    // object across iterations.
                    product.Sign = aLeftPlusbLeft.Sign;
                    for (int k = Constants.int0; k < Constants.nBody; k++)
                    {
                        product.Body[k] = aLeftPlusbLeft.Body[k];
                    }
                    product.Exponent = aLeftPlusbLeft.Exponent;
                }
                if (partialValueZero == false)
                {
                    if (productValueZero == true)
                    {
                        // The first nonzero partial product becomes the running product directly,
                        // together with its own exponent.
                        product.Sign = partial.Sign;
                        for (int k = Constants.int0; k < Constants.nBody; k++)
                        {
                            product.Body[k] = partial.Body[k];
                        }
                        product.Exponent = partial.Exponent;
                    }
                }
                // partial is cleared and given Exponent nShift, so the next partial product is one
                // limb (nBaseE digits) higher than this one.
                RealFromReal(partial, Constants.realZero);
                nShift = nShift + Constants.nBaseE;
                partial.Exponent = nShift;

                carry = Constants.ulong0;
            }

            // The running product was built as if both exponents were zero, so the sum of the
            // input exponents kept in r.Exponent is added now. For example, inputs with exponents
            // -nBaseE and 0 lower the final exponent by nBaseE. The sign code also comes from r.
            product.Sign = r.Sign;
            product.Exponent = product.Exponent + r.Exponent;
            return product;
        }

        /// <summary>
        /// Division /
        /// </summary>
        public static Real operator /(Real a, ulong b)
        {
            Real r = new Real();
            ulong x;
            ulong r1;

            // Start with boundaries.

            if (a.Sign == Constants.signNaN)
            {
                // Special codes pass through: NaN and uncertainty stay, and infinity divided by
                // anything stays infinity. A nonzero number over zero becomes infinity, zero over
                // zero becomes uncertainty, and zero over a nonzero divisor is zero.
                r.Sign = Constants.signNaN;
                return r;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signInfinity;
                return r;
            }
            if (b == Constants.ulong0)
            {
                if (a.Sign == Constants.signPlus || a.Sign == Constants.signMinus)
                {
                    r.Sign = Constants.signInfinity;
                    return r;
                }
            }
            if (b == Constants.ulong0 && a.Sign == Constants.signZero)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signZero)
            {
                if (b > Constants.ulong0 || b < Constants.ulong0)
                {
                    r.Sign = Constants.signZero;
                    return r;
                }
            }

            // Initialize locally used variables

            x = Constants.ulong0;
            // The dividend is copied and aligned left so that Body[0] is nonzero. quotient starts
            // as its copy, inheriting its sign and exponent, and the long division overwrites its
            // limbs.
            ulong q = b;
            Real dividend = new Real(a);
            AlignLeft(dividend);
            Real quotient = new Real(dividend);

            // Find an initial segment of the dividend so that we have a reasonably hefty dividend

            int nLo = 0;
            // Long division needs the first working value x to be at least q where possible. If
            // Body[0] alone is big enough it is used. Otherwise the top two limbs are joined as
            // Body[0] × ulBase + Body[1], and the quotient's exponent drops by nBaseE because each
            // quotient limb now lines up one limb lower.
            if (dividend.Body[0] >= q)
            {
                x = dividend.Body[nLo];
                nLo++;
            }
            else
            {
                x = dividend.Body[nLo] * Constants.ulBase + dividend.Body[nLo + 1];
                nLo += 2;
                quotient.Exponent -= Constants.nBaseE;
            }

            // Now calculate the quotient

            for (int i = 0; i < Constants.nBody; i++)
            {
                // Each step yields one quotient limb and a remainder, and the next x brings down
                // the next dividend limb, or zero once the limbs run out. With limbs 7 and 3 and q
                // = 2, the step gives 3 remainder 1, and x becomes 1 × ulBase + 3.
                quotient.Body[i] = x / q;
                r1 = x - quotient.Body[i] * q;
                if (nLo < Constants.nBody)
                {
                    x = r1 * Constants.ulBase + dividend.Body[nLo];
                }
                else
                {
                    x = r1 * Constants.ulBase;
                }
                nLo++;
            }

            return quotient;
        }

        /// <summary>
        /// Division /
        /// </summary>
        public static Real operator /(Real a, Real b)
        {
            Real r = new Real();

            // Unequal results

            if (a.Sign == Constants.signNaN || b.Sign == Constants.signNaN)
            {
                // Special-code table: NaN, then uncertainty. Infinity over infinity and zero over
                // zero give uncertainty, and infinity over a number or zero gives infinity.
                // Anything finite over infinity gives zero, zero over a nonzero finite value gives
                // zero, and a nonzero value over zero gives infinity.
                r.Sign = Constants.signNaN;
                return r;
            }
            if (a.Sign == Constants.signUncertainty || b.Sign == Constants.signUncertainty)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity && b.Sign == Constants.signInfinity)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signZero && b.Sign == Constants.signZero)
            {
                r.Sign = Constants.signUncertainty;
                return r;
            }
            if (a.Sign == Constants.signInfinity)
            {
                if (b.Sign == Constants.signPlus || b.Sign == Constants.signMinus || b.Sign == Constants.signZero)
                {
                    r.Sign = Constants.signInfinity;
                    return r;
                }
            }
            if (b.Sign == Constants.signInfinity)
            {
                if (a.Sign == Constants.signPlus || a.Sign == Constants.signMinus || a.Sign == Constants.signZero)
                {
                    r.Sign = Constants.signZero;
                    return r;
                }
            }
            if (a.Sign == Constants.signZero)
            {
                if (b.Sign == Constants.signPlus || b.Sign == Constants.signMinus || b.Sign == Constants.signInfinity)
                {
                    r.Sign = Constants.signZero;
                    return r;
                }
            }
            if (b.Sign == Constants.signZero)
            {
                if (a.Sign == Constants.signPlus || a.Sign == Constants.signMinus || a.Sign == Constants.signInfinity)
                {
                    r.Sign = Constants.signInfinity;
                    return r;
                }
            }

            // Initialize local variables

            Real dividend = new Real(a);
            Real divisor = new Real(b);

            // Divide out the ulBase from both the dividend and divisor.

            AlignLeft(dividend);
            // Both copies are aligned left so that Body[0] holds their leading digits. The result
            // sign is fixed from the two sign codes before Abs makes both magnitudes positive for
            // the rest of the work.
            AlignLeft(divisor);

            r.Sign = dividend.Sign * divisor.Sign;
            Abs(dividend, dividend);
            Abs(divisor, divisor);

            // Initial estimate is the dividend

            Real quotient = new Real(dividend);

            // Result

            Real result = new Real(r);

            // Local variable

            Real divisorOriginal = new Real(divisor);

            // divisorMagnitude is the rescaled divisor. quotient starts as the dividend and
            // receives every scaling the divisor gets, so quotient / divisorMagnitude keeps the
            // magnitude of a / b.
            Real divisorMagnitude = new Real(divisor);

            // Whatever the divisor's exponent E, subtracting E + nPrecisionShow leaves
            // divisorMagnitude.Exponent at -nPrecisionShow. The quotient's exponent drops by the
            // same E + nPrecisionShow.
            int nExponentMagnitude = divisorMagnitude.Exponent + Constants.nPrecisionShow;
            divisorMagnitude.Exponent = divisorMagnitude.Exponent - nExponentMagnitude;

            quotient.Exponent = quotient.Exponent - nExponentMagnitude;

            // This is the old algorithm, fast but inaccurate, serviceable for small b

            if (divisorOriginal.Body[0] == 1)
            {
                // With a leading limb of 1, both values are divided by 3 and then doubled when the
                // divisor is at or below realForDivision1. Otherwise both are divided by that
                // leading limb and then by 2. Every step applies one factor to both sides, so
                // their ratio never changes.
                DivideRealByUlong(divisorMagnitude, divisorMagnitude, 3);
                DivideRealByUlong(quotient, quotient, 3);
                if (divisorMagnitude <= Constants.realForDivision1)
                {
                    divisorMagnitude = divisorMagnitude * 2;
                    quotient = quotient * 2;
                }
            }
            else
            {

                DivideRealByUlong(divisorMagnitude, divisorMagnitude, divisorOriginal.Body[0]);
                DivideRealByUlong(quotient, quotient, divisorOriginal.Body[0]);

                DivideRealByUlong(divisorMagnitude, divisorMagnitude, 2);
                DivideRealByUlong(quotient, quotient, 2);

            }

            // Gives progressively better results on repeated iterations for large b

            if (divisorMagnitude <= Constants.realForDivision2)
            {
                // Each of these two identical passes multiplies both values by 5/4, dividing by 4
                // and then multiplying by 5, while the divisor is at or below realForDivision2. A
                // larger divisorMagnitude leaves a smaller err = one - divisorMagnitude below.
                DivideRealByUlong(divisorMagnitude, divisorMagnitude, 4);
                divisorMagnitude = divisorMagnitude * 5;
                DivideRealByUlong(quotient, quotient, 4);
                quotient = quotient * 5;
            }

            if (divisorMagnitude <= Constants.realForDivision2)
            {
                DivideRealByUlong(divisorMagnitude, divisorMagnitude, 4);
                divisorMagnitude = divisorMagnitude * 5;
                DivideRealByUlong(quotient, quotient, 4);
                quotient = quotient * 5;
            }

            // one keeps its leading digits in Body[0] after left alignment and is then given the
            // exponent divisorMagnitude.Exponent + nBaseE. err = one - divisorMagnitude is the gap
            // that the series below turns into the reciprocal.
            Real one = new Real(Constants.realOne);
            AlignLeft(one);
            one.Exponent = divisorMagnitude.Exponent + Constants.nBaseE;

            Real err = new Real(one - divisorMagnitude);

            AlignLeft(err);
            AlignLeft(quotient);

            // nDown sets err's exponent to exactly -(nBaseE × nBody), so the left-aligned limbs
            // read as a fraction just after the point, below one. For example, if err.Exponent is
            // -nBaseE, nDown is -nBaseE × (nBody - 1). quotient takes the same shift so the pair
            // stays in step.
            int nDown = -(Constants.nBaseE * Constants.nBody) - err.Exponent;

            err.Exponent += nDown;
            quotient.Exponent += nDown;

            // Prepare to develop the reciprocal

            Real preciser = new Real(err);

            // Sufficient precision to calculate the result

            Real prec = new Real(Constants.realPrecisionForDividing);

            // The reciprocal will be finalized here.

            Real divisorReciprocal = new Real(Constants.realOne);

            // Sums 1 + err + err^2 + ..., the geometric series for 1 / (1 - err). preciser holds
            // the current power, and the loop stops once it is no longer above
            // realPrecisionForDividing. For err = 0.5 the partial sums run 1, 1.5, 1.75, ...
            // toward 2.
            while (preciser > prec)
            {
                Add(divisorReciprocal, divisorReciprocal, preciser);
                Multiply(preciser, preciser, err);
            }

            // realOneForRounding is added to the reciprocal, and the scaled quotient times this
            // reciprocal is the answer. The sign saved in r is put back at the end, because the
            // work was done on positive magnitudes.
            Real almost = new Real(divisorReciprocal + Constants.realOneForRounding);

            // Almost answer

            Multiply(result, quotient, almost);

            result.Sign = r.Sign;
            return result;
        }

        /// <summary>
        /// Modulus %
        /// </summary>
        public static Real operator %(Real a, Real b)
        {
            // Computes a - floor(a / b) × b, so the remainder follows Floor. 7 % 3 gives
            // floor(2.33...) = 2 and 7 - 6 = 1. -7 % 3 gives floor(-2.33...) = -3 and -7 + 9 = 2.
            Real x = new Real(a / b);
            Real intX = Floor(x);
            Real intXtimesB = new Real(intX * b);
            Real minus = new Real(a - intXtimesB);
            Real test = new Real(b - minus);
            Abs(test, test);
            // A remainder within RealPracticalZero of b comes from a quotient that landed just
            // below a whole number. For example, 6 / 3 may give 1.999..., so floor gives 1 and the
            // remainder is nearly 3. That case returns a blank new Real instead.
            if (test < Constants.RealPracticalZero)
            {
                Real zero = new Real();
                return zero;
            }
            return minus;
        }

        // UTILITIES

        /// <summary>
        /// Returns the integer part of a, as a Real.
        /// </summary>
        public static void IntegerPart(Real c, Real a)
        {
            // Works on a copy d and writes the answer into c at the end, so c may be the same
            // object as a. For the special codes only c's Sign is set, and c's limbs are left as
            // they were.
            Real d = new Real(a);
            if (a.Sign == Constants.signNaN)
            {
                c.Sign = Constants.signNaN;
                return;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                c.Sign = Constants.signUncertainty;
                return;
            }
            if (a.Sign == Constants.signInfinity)
            {
                c.Sign = Constants.signInfinity;
                return;
            }
            if (d.Sign == Constants.signMinus || d.Sign == Constants.signPlus)
            {
                // After left alignment the top limb is nonzero, and nPoint = (nPrecision +
                // Exponent) / nBaseE is taken as the number of leading limbs before the decimal
                // point. Limbs from nPoint to the end hold fraction digits and are cleared. With
                // Exponent at or below -nPrecision every digit is fractional, and the result is
                // realZero.
                AlignLeft(d);
                if (d.Exponent > -Constants.nPrecision)
                {
                    int nPoint = (Constants.nPrecision + d.Exponent) / Constants.nBaseE;
                    if (nPoint < Constants.nBody)
                    {
                        for (int i = nPoint; i < Constants.nBody; i++)
                        {
                            d.Body[i] = Constants.ulong0;
                        }
                    }
                }
                else
                {
                    RealFromReal(d, Constants.realZero);
                }
            }
            RealFromReal(c, d);
        }

        /// <summary>
        /// Returns the fractional part of a, as a Real.
        /// </summary>
        public static void FractionPart(Real c, Real a)
        {
            Real d = new Real(a);
            if (a.Sign == Constants.signNaN)
            {
                c.Sign = Constants.signNaN;
                return;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                c.Sign = Constants.signUncertainty;
                return;
            }
            if (a.Sign == Constants.signInfinity)
            {
                c.Sign = Constants.signInfinity;
                return;
            }
            if (d.Sign == Constants.signMinus || d.Sign == Constants.signPlus)
            {
                // The reverse of IntegerPart: the first nPoint limbs, which hold the integer
                // digits, are cleared and the fraction limbs are kept. With Exponent at or below
                // -nPrecision nothing is cleared, because the whole value is a fraction.
                AlignLeft(d);
                if (d.Exponent > -Constants.nPrecision)
                {
                    int nPoint = (Constants.nPrecision + d.Exponent) / Constants.nBaseE;
                    if (nPoint > Constants.int0)
                    {
                        for (int i = Constants.int0; i < nPoint && i < Constants.nBody; i++)
                        {
                            d.Body[i] = Constants.ulong0;
                        }
                    }
                }
            }
            // If no limb survives, as for a whole number, the result is marked signZero with
            // exponent zero. Callers such as Beta can then compare it with realZero.
            int lPoint = Constants.int0;
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                if (d.Body[i] != Constants.ulong0)
                {
                    lPoint = Constants.int1;
                    break;
                }
            }
            if (lPoint == Constants.int0)
            {
                d.Sign = Constants.signZero;
                d.Exponent = Constants.int0;
            }
            RealFromReal(c, d);
        }

        /// <summary>
        /// Returns the floor of a. For example: floor(2.5)=2, floor(-1.2) = -2
        /// </summary>
        public static Real Floor(Real a)
        {

            // IntegerPart truncates toward zero, so a negative value with a fraction needs one
            // more step down. For -1.2 the integer part -1 differs from a, so the result is -2,
            // while -3 stays -3.
            Real c = new Real();
            IntegerPart(c, a);
            if (a.Sign == Constants.signMinus && c != a)
            {
                Real d = new Real(c - Constants.realOne);
                return d;
            }
            return c;
        }

        /// <summary>
        /// Returns the factorial of a.
        /// </summary>
        public static void Factorial(Real c, Real a)
        {
            // Infinity has no factorial here and gives uncertainty; NaN and uncertainty pass
            // through unchanged.
            if (a.Sign == Constants.signNaN)
            {
                c.Sign = Constants.signNaN;
                return;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                c.Sign = Constants.signUncertainty;
                return;
            }
            if (a.Sign == Constants.signInfinity)
            {
                c.Sign = Constants.signUncertainty;
                return;
            }

            Real i = new Real();
            Real product = new Real(Constants.realOne);
            // Only the integer part is used, so 4.7 gives 4! = 24, computed as 1 × 4 × 3 × 2 while
            // i counts down. Any value at or below one, negatives included, gives 1.
            IntegerPart(i, a);

            if (i > Constants.realOne)
            {
                for (; i > Constants.realOne; i--)
                {
                    Multiply(product, product, i);
                }
            }

            RealFromReal(c, product);
        }

        /// <summary>
        /// Sets c = a + b
        /// </summary>
        public static void Add(Real c, Real a, Real b)
        {
            // The sum is finished in d before c is touched, so c may also be a or b, as in
            // Add(sum, sum, term). Subtract, Multiply, Divide and the ulong and long division
            // helpers follow the same pattern.
            Real d = new Real(a + b);
            RealFromReal(c, d);
        }

        /// <summary>
        /// Sets c = a - b
        /// </summary>
        public static void Subtract(Real c, Real a, Real b)
        {
            Real d = new Real(a - b);
            RealFromReal(c, d);
        }

        // SIMPLE OPERATIONS

        /// <summary>
        /// This ChangeSigns the sign of a.
        /// </summary>
        public static void ChangeSign(Real a)
        {

            // Flips the sign of a in place; zero and the special codes are left as they are.
            if (a.Sign == Constants.signPlus)
            {
                a.Sign = Constants.signMinus;
                return;
            }
            if (a.Sign == Constants.signMinus)
            {
                a.Sign = Constants.signPlus;
            }
        }

        /// <summary>
        /// Sets c = a * b
        /// </summary>
        public static void Multiply(Real c, Real a, Real b)
        {
            Real d = new Real(a * b);
            RealFromReal(c, d);
        }

        /// <summary>
        /// Sets c = a / b
        /// </summary>
        public static void Divide(Real c, Real a, Real b)
        {
            Real d = new Real(a / b);
            RealFromReal(c, d);
        }

        /// <summary>
        /// Sets c = a / b
        /// </summary>
        public static void DivideRealByUlong(Real c, Real a, ulong b)
        {
            Real d = new Real(a / b);
            RealFromReal(c, d);
        }

        /// <summary>
        /// Sets c = a / b
        /// </summary>
        public static void DivideRealByLong(Real c, Real a, long b)
        {
            // operator / takes only an unsigned divisor, so a negative divisor is divided by its
            // magnitude and the quotient negated.
            if (b >= 0)
            {
                ulong l = (ulong)b;
                Real d = new Real(a / l);
                RealFromReal(c, d);
            }
            else
            {
                ulong l = (ulong)(-b);
                Real d = new Real(a / l);
                RealFromReal(c, -d);
            }
        }

        /// <summary>
        /// Aligns number to the left
        /// </summary>
        public static void AlignLeft(Real c)
        {
            // Only plus and minus values with some nonzero limb are shifted. For an all-zero body
            // the while loop below would never end.
            if (c.Sign != Constants.signPlus && c.Sign != Constants.signMinus)
            {
                return;
            }
            bool bZero = true;
            for (int i = 0; i < Constants.nBody; i++)
            {
                if (c.Body[i] > Constants.ulong0)
                {
                    bZero = false;
                }
            }
            if (bZero)
            {
                return;
            }
            // Moves limbs up one place until Body[0] is nonzero, lowering the exponent by nBaseE
            // per place so the value stays the same. Limbs [0, 0, 5, ...] with exponent E become
            // [5, ..., 0, 0] with exponent E - 2 × nBaseE.
            while (c.Body[0] == Constants.ulong0)
            {
                for (int i = 0; i < Constants.nBody - 1; i++)
                {
                    c.Body[i] = c.Body[i + 1];
                }
                c.Body[Constants.nBody - 1] = Constants.ulong0;
                c.Exponent -= Constants.nBaseE;
            }
        }

        /// <summary>
        /// Aligns number to right
        /// </summary>
        public static void AlignRight(Real c)
        {
            if (c.Sign != Constants.signPlus && c.Sign != Constants.signMinus)
            {
                return;
            }
            bool bZero = true;
            for (int i = 0; i < Constants.nBody; i++)
            {
                if (c.Body[i] > Constants.ulong0)
                {
                    bZero = false;
                }
            }
            if (bZero)
            {
                return;
            }
            // Works in the opposite direction: limbs move down until the last limb is nonzero, and
            // the exponent rises by nBaseE per place, so trailing zero limbs leave the body.
            while (c.Body[Constants.nBody - 1] == Constants.ulong0)
            {
                for (int i = Constants.nBody - 1; i > Constants.int0; i--)
                {
                    c.Body[i] = c.Body[i - 1];
                }
                c.Body[Constants.int0] = Constants.ulong0;
                c.Exponent += Constants.nBaseE;
            }
        }

        /// <summary>
        /// AlignIntegers number.
        /// </summary>
        public static void AlignInteger(Real c)
        {
            if (c.Sign != Constants.signPlus && c.Sign != Constants.signMinus)
            {
                return;
            }
            bool bZero = true;
            for (int i = 0; i < Constants.nBody; i++)
            {
                if (c.Body[i] > Constants.ulong0)
                {
                    bZero = false;
                }
            }
            if (bZero)
            {
                return;
            }
            // Like AlignRight, but stops once the exponent reaches zero, so trailing zero limbs
            // are shed only while the exponent is negative. A whole number stored with exponent -2
            // × nBaseE and two trailing zero limbs ends with exponent zero.
            while (c.Body[Constants.nBody - 1] == Constants.ulong0 && c.Exponent < Constants.int0)
            {
                for (int i = Constants.nBody - 1; i > 0; i--)
                {
                    c.Body[i] = c.Body[i - 1];
                }
                c.Body[0] = Constants.ulong0;
                c.Exponent += Constants.nBaseE;
            }
        }
        
        /// <summary>
        /// Modulo two pi so that errors do not accumulate when doing
        /// trig functions with enormous arguments.
        /// </summary>
        public static void AlignByTwoPi(Real c)
        {
            // Only values at or above realTwoPi are reduced, through operator %. Negative and
            // smaller values are copied back unchanged.
            Real x = new Real(c);
            if (x >= Constants.realTwoPi)
            {
                x = x % Constants.realTwoPi;
            }
            RealFromReal(c, x);
        }

        // CONVERSIONS

        /// <summary>
        /// Converts a Real to a string.
        /// </summary>
        public static string RealToStringInternal(Real a)
        {
            string segment;
            string sReal;

            // Lays out the raw fields between Constants marker strings. The order is the start
            // marker, the numeric sign code between the sign markers, every limb formatted with
            // sInternalFormat inside the body markers, the exponent between its markers, and the
            // end marker. RealFromStringInternal reads this layout back.
            sReal = Constants.sRealStart + Constants.sSignStart + a.Sign.ToString() + 
                Constants.sSignEnd + Constants.sBodyStart;

            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                segment = a.Body[i].ToString(Constants.sInternalFormat);
                sReal += segment;
            }

            sReal += Constants.sBodyEnd + Constants.sExponentStart + 
                Convert.ToString(a.Exponent) + Constants.sExponentEnd +
                Constants.sRealEnd;

            return sReal;
        }

        /// <summary>
        /// Converts a number in internal format to a Real.
        /// </summary>
        public static void RealFromStringInternal(Real a, string s)
        {
            // The outer markers are stripped only when the first sSignStart.Length characters
            // equal sRealStart. Each field is then found by searching for its own start and end
            // markers.
            string checkStart = s.Substring(0, Constants.sSignStart.Length);

            if (checkStart == Constants.sRealStart)
            {
                s = s.Substring(Constants.sRealStart.Length);
                s = s.Substring(0, s.Length - Constants.sRealEnd.Length);
            }

            int start = s.IndexOf(Constants.sSignStart) + Constants.sSignStart.Length;
            int end = s.IndexOf(Constants.sSignEnd) - start;
            string signRealWithPrefix = s.Substring(start, end);
            // Convert.ToInt32 throws when the text between the markers is not a whole number.
            a.Sign = Convert.ToInt32(signRealWithPrefix);

            start = s.IndexOf(Constants.sExponentStart) + Constants.sExponentStart.Length;
            end = s.IndexOf(Constants.sExponentEnd) - start;
            string exponentWithPrefix = s.Substring(start, end);
            a.Exponent = Convert.ToInt32(exponentWithPrefix);

            start = s.IndexOf(Constants.sBodyStart) + Constants.sBodyStart.Length;
            end = s.IndexOf(Constants.sBodyEnd) - start;
            string Body = s.Substring(start, end);

            string segment;
            // The body digits are split into nBaseE-character groups from the right, the same way
            // the string constructor fills limbs, and any missing leading limbs become zero.
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                if (Body.Length > Constants.nBaseE)
                {
                    segment = Body.Substring(Body.Length - Constants.nBaseE);
                    Body = Body.Substring(0, Body.Length - Constants.nBaseE);
                    a.Body[Constants.nBody - i - Constants.int1] = Convert.ToUInt64(segment);
                }
                else if (Body.Length > 0)
                {
                    a.Body[Constants.nBody - i - Constants.int1] = Convert.ToUInt64(Body);
                    Body = Constants.sEmpty;
                }
                else
                {
                    a.Body[Constants.nBody - i - Constants.int1] = Constants.ulong0;
                }
            }
        }

        /// <summary>
        /// Converts a Real to its integer string.
        /// </summary>
        public static string RealToStringInteger(Real a)
        {
            string segment;
            string sReal = Constants.sEmpty;

            if (a.Sign == Constants.signInfinity)
            {
                return Constants.sInfinity;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                return Constants.sUncertainty;
            }
            if (a.Sign == Constants.signNaN)
            {
                return Constants.sNaN;
            }
            if (a.Sign == Constants.signZero)
            {
                return Constants.sZero;
            }

            if (a.Sign == Constants.signPlus)
            {
                sReal = Constants.sPlus;
            }
            if (a.Sign == Constants.signMinus)
            {
                sReal = Constants.sMinus;
            }
            // Joins the sign character and every limb's digits, ignoring Exponent, and then
            // removes zeros directly after the sign. The text is the limb body read as a whole
            // number, which matches the value only when Exponent is zero.
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                segment = a.Body[i].ToString(Constants.sInternalFormat);
                sReal += segment;
            }

            while (sReal.Substring(1, 1) == Constants.sZero)
            {
                sReal = sReal.Substring(0, 1) + sReal.Substring(2);
            }

            return sReal;
        }

        /// <summary>
        /// Converts a Real to a string.
        /// </summary>
        public static string RealToString(Real a)
        {
            string segment;
            string sReal = Constants.sEmpty;

            if (a.Sign == Constants.signInfinity)
            {
                return Constants.sInfinity;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                return Constants.sUncertainty;
            }
            if (a.Sign == Constants.signNaN)
            {
                return Constants.sNaN;
            }
            if (a.Sign == Constants.signZero)
            {
                return Constants.sZero;
            }

            if (a.Sign == Constants.signPlus)
            {
                sReal = Constants.sPlus;
            }
            if (a.Sign == Constants.signMinus)
            {
                sReal = Constants.sMinus;
            }
            // Gives the sign, all limb digits untrimmed, then sE and the exponent. This is the
            // stored form, digits × 10^Exponent, with any leading zeros left in.
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                segment = a.Body[i].ToString(Constants.sInternalFormat);
                sReal += segment;
            }

            sReal += Constants.sE + Convert.ToString(a.Exponent);

            return sReal;
        }

        /// <summary>
        /// Changes Real to a number in scientific notation.
        /// </summary>
        public static string RealToScientific(Real a)
        {
            int power;
            int powerOriginal = a.Exponent;
            string segment;
            string sReal = Constants.sEmpty;

            if (a.Sign == Constants.signInfinity)
            {
                return Constants.sInfinity;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                return Constants.sUncertainty;
            }
            if (a.Sign == Constants.signNaN)
            {
                return Constants.sNaN;
            }
            if (a.Sign == Constants.signZero)
            {
                return Constants.sZero;
            }

            if (a.Sign == Constants.signPlus)
            {
                sReal = Constants.sPlus;
            }
            if (a.Sign == Constants.signMinus)
            {
                sReal = Constants.sMinus;
            }

            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                segment = a.Body[i].ToString(Constants.sInternalFormat);
                sReal += segment;
            }

            // Drops zeros between the sign character and the first significant digit. The loop
            // ends because zero values returned earlier, so some limb digit is nonzero.
            while (sReal.Substring(1, 1) == Constants.sZero)
            {
                sReal = sReal.Substring(0, 1) + sReal.Substring(2);
            }

            // sReal.Length - 2 excludes the sign character and the leading digit.
            power = sReal.Length - 2;
            // Moving the point to after the first digit divides the digits by 10^power, so power
            // is added to the exponent. "+12345" with Exponent -2 becomes "+1.2345" with exponent
            // 2, and both mean 123.45.
            powerOriginal = powerOriginal + power;
            sReal = sReal.Substring(0, 2) + Constants.sDot + sReal.Substring(2);
            sReal += Constants.sE + Convert.ToString(powerOriginal);

            return sReal;
        }

        /// <summary>
        /// The following function prints a Real the same way
        /// that Windows Microsoft Calculator does, for close comparisons.
        /// </summary>
        public static string RealToScientificRound(Real a)
        {
            int power;
            int powerOriginal = a.Exponent;
            string segment, roundDigit, powerAppend;
            string sReal = Constants.sEmpty;

            if (a.Sign == Constants.signInfinity)
            {
                return Constants.sInfinity;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                return Constants.sUncertainty;
            }
            if (a.Sign == Constants.signNaN)
            {
                return Constants.sNaN;
            }
            if (a.Sign == Constants.signZero)
            {
                return Constants.sZero;
            }

            // powerAppend keeps only the exponent part, from sE onward, of the unrounded
            // scientific text. It is appended to the truncated digits when no rounding is needed.
            powerAppend = RealToScientific(a);
            powerAppend = powerAppend.Substring(powerAppend.IndexOf(Constants.sE));

            // Convert the Real to ordinary notation

            Real inner = new Real(a);
            AlignLeft(inner);

            if (inner.Sign == Constants.signPlus)
            {
                sReal = Constants.sPlus;
            }
            if (inner.Sign == Constants.signMinus)
            {
                sReal = Constants.sMinus;
            }
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                segment = inner.Body[i].ToString(Constants.sInternalFormat);
                sReal += segment;
            }

            while (sReal.Substring(1, 1) == Constants.sZero)
            {
                sReal = sReal.Substring(0, 1) + sReal.Substring(2);
            }

            // Clean up Real, and append the original power

            power = sReal.Length - 2;
            powerOriginal = powerOriginal + power;
            sReal = sReal.Substring(0, 2) + Constants.sDot + sReal.Substring(2);

            // Keeps the sign, the first digit, the point and nPrecisionShow - 1 more digits, which
            // is nPrecisionShow significant digits in all. The first dropped digit decides whether
            // to round up.
            if (sReal.Length > Constants.nPrecisionShow + 2)
            {
                segment = sReal.Substring(Constants.nPrecisionShow + 2);
                sReal = sReal.Substring(0, Constants.nPrecisionShow + 2);

                // Round up 4 threshold
                roundDigit = segment.Substring(0, 1);
                if (roundDigit == Constants.sFive ||
                    roundDigit == Constants.sSix ||
                    roundDigit == Constants.sSeven ||
                    roundDigit == Constants.sEight ||
                    roundDigit == Constants.sNine)
                {
                    Real ra;
                    Real rUp = new Real();
                    Real roundUp;

                    // The truncated text is parsed back into a Real, and a value with
                    // Constants.ulong10 in its lowest limb, with the same sign and exponent, is
                    // added. The sum's exponent is then raised by powerOriginal, and the sum is
                    // formatted again by a recursive call.
                    ra = new Real(sReal);
                    rUp.Sign = ra.Sign;
                    rUp.Exponent = ra.Exponent;
                    rUp.Body[Constants.nBody - 1] = Constants.ulong10;
                    roundUp = ra + rUp;

                    // Reset the power

                    roundUp.Exponent += powerOriginal;
                    sReal = RealToScientificRound(roundUp);

                    return sReal;
                }

                // Round down 4 threshold, no rounding

                sReal += powerAppend;
                return sReal;
            }

            sReal += powerAppend;
            return sReal;
        }

        /// <summary>
        /// The following function prints a Real in the form of a regular Real,
        /// not a string, so you can print with something other than ten decimals.
        /// </summary>
        public static Real RealToRealRound(Real a, int signDigits)
        {
            // At full precision or more nothing can be dropped, so a itself is returned. A request
            // for fewer than one digit is treated as one digit.
            if (signDigits >= Constants.nPrecision)
            {
                return a;
            }

            if (signDigits < 1)
            {
                signDigits = 1;
            }

            int power;
            int powerOriginal = a.Exponent;
            string segment, roundDigit, powerAppend;
            string sReal = Constants.sEmpty;

            // Zero and the special codes are returned as the same object.
            if (a.Sign == Constants.signInfinity)
            {
                return a;
            }
            if (a.Sign == Constants.signUncertainty)
            {
                return a;
            }
            if (a.Sign == Constants.signNaN)
            {
                return a;
            }
            if (a.Sign == Constants.signZero)
            {
                return a;
            }

            powerAppend = RealToScientific(a);
            powerAppend = powerAppend.Substring(powerAppend.IndexOf(Constants.sE));

            // Convert the Real to ordinary notation

            Real inner = new Real(a);
            AlignLeft(inner);

            if (inner.Sign == Constants.signPlus)
            {
                sReal = Constants.sPlus;
            }
            if (inner.Sign == Constants.signMinus)
            {
                sReal = Constants.sMinus;
            }

            int i;
            for (i = Constants.int0; i < Constants.nBody; i++)
            {
                segment = inner.Body[i].ToString(Constants.sInternalFormat);
                sReal += segment;
            }

            while (sReal.Substring(1, 1) == Constants.sZero)
            {
                sReal = sReal.Substring(0, 1) + sReal.Substring(2);
            }

            // Clean up Real, and append the original power

            power = sReal.Length - 2;
            powerOriginal = powerOriginal + power;
            sReal = sReal.Substring(0, 2) + Constants.sDot + sReal.Substring(2);

            int j;
            // The kept text is the sign, the first digit, the point and signDigits - 1 further
            // digits. For signDigits 3 and digits 1.2378, it is "+1.23" with "78..." dropped.
            if (sReal.Length > signDigits + 2)
            {
                segment = sReal.Substring(signDigits + 2);
                sReal = sReal.Substring(0, signDigits + 2);

                // Round up 4 threshold
                roundDigit = segment.Substring(0, 1);
                if (roundDigit == Constants.sFive ||
                    roundDigit == Constants.sSix ||
                    roundDigit == Constants.sSeven ||
                    roundDigit == Constants.sEight ||
                    roundDigit == Constants.sNine)
                {
                    string RealRound;
                    Real ra;
                    Real rUp = new Real();
                    Real roundUp;

                    // Builds "0.0...01" (or "1" for one digit) with its 1 at the last kept digit,
                    // to add one unit there for half-up rounding.
                    RealRound = signDigits == 1 ? Constants.sEmpty : "0.";
                    for (j = 2; j < signDigits; j++)
                    {
                        RealRound += Constants.sZero;
                    }
                    RealRound += Constants.sOne;
                    // Both texts carry the same exponent suffix, so rUp is one unit in the last
                    // kept digit at the value's scale. Continuing the example with powerAppend
                    // made of sE and 5, ra is 1.23 × 10^5, rUp is 0.01 × 10^5 and the sum 1.24 ×
                    // 10^5. rUp takes ra's sign, so negative values round away from zero too.
                    ra = new Real(sReal + powerAppend);
                    rUp = new Real(RealRound + powerAppend);
                    rUp.Sign = ra.Sign;
                    roundUp = ra + rUp;

                    return roundUp;
                }

                // Round down 4 threshold, no rounding

                sReal += powerAppend;
                // Without rounding, the truncated digits plus the exponent are parsed into a new
                // Real, and the string constructor regroups them into limbs.
                Real destReal = new Real(sReal);
                return destReal;
            }

            sReal += powerAppend;
            Real finalReal = new Real(sReal);

            return finalReal;
        }

        /// <summary>
        /// Given a string, convert it to a Real
        /// </summary>
        public static void RealFromString(Real c, string s)
        {
            // Empty text gives zero. Text starting with "<", or with a sign character and then
            // "<", and longer than the lengths tested is read in the internal marker format, and a
            // leading "-" flips the sign afterwards. Anything else goes through the decimal string
            // constructor.
            if (s.Length == Constants.int0)
            {
                RealFromReal(c, Constants.realZero);
                return;
            }
            string checkInternal = s.Substring(0, 1);
            if (s.Length > 16 && checkInternal == "<")
            {
                RealFromStringInternal(c, s);
                return;
            }
            if (s.Length > 17)
            {
                string checkInternal2 = s.Substring(0, 2);
                if (checkInternal2 == "+<")
                {
                    s = s.Substring(Constants.int1);
                    RealFromStringInternal(c, s);
                    return;
                }
                if (checkInternal2 == "-<")
                {
                    s = s.Substring(Constants.int1);
                    RealFromStringInternal(c, s);
                    ChangeSign(c);
                    return;
                }
            }
            Real stringReal = new Real(s);
            RealFromReal(c, stringReal);
        }

        /// <summary>
        /// Given an int, convert it to a Real
        /// </summary>
        public static void RealFromInt(Real c, int a)
        {
            // The sign code follows the sign of a, and Math.Abs throws OverflowException for
            // int.MinValue. The limbs are filled in base nBase from the lowest, with exponent
            // zero.
            if (a < Constants.int0)
            {
                c.Sign = Constants.signMinus;
            }
            if (a == Constants.int0)
            {
                c.Sign = Constants.signZero;
            }
            if (a > Constants.int0)
            {
                c.Sign = Constants.signPlus;
            }
            a = Math.Abs(a);
            for (int j = Constants.nBody - Constants.int1; j >= Constants.int0; j--)
            {
                c.Body[j] = (ulong)(a % Constants.nBase);
                a = a / Constants.nBase;
            }
            c.Exponent = Constants.int0;
        }

        /// <summary>
        /// Given a long, convert it to a Real
        /// </summary>
        public static void RealFromLong(Real c, long a)
        {
            // Same steps with long input and base nlongBase; Math.Abs throws OverflowException for
            // long.MinValue.
            if (a < 0)
            {
                c.Sign = Constants.signMinus;
            }
            if (a == 0)
            {
                c.Sign = Constants.signZero;
            }
            if (a > 0)
            {
                c.Sign = Constants.signPlus;
            }
            a = Math.Abs(a);
            for (int j = Constants.nBody - Constants.int1; j >= Constants.int0; j--)
            {
                c.Body[j] = (ulong)(a % Constants.nlongBase);
                a = a / Constants.nlongBase;
            }
            c.Exponent = Constants.int0;
        }

        /// <summary>
        /// Given an ulong, convert it to a Real
        /// </summary>
        public static void RealFromUlong(Real c, ulong a)
        {
            // An unsigned input gives only signZero or signPlus. The limbs are filled in base
            // ulBase from the lowest, like the ulong constructor.
            if (a < Constants.ulong0)
            {
                c.Sign = Constants.signMinus;
            }
            if (a == Constants.ulong0)
            {
                c.Sign = Constants.signZero;
            }
            if (a > Constants.ulong0)
            {
                c.Sign = Constants.signPlus;
            }
            for (int j = Constants.nBody - Constants.int1; j >= Constants.int0; j--)
            {
                c.Body[j] = a % Constants.ulBase;
                a = a / Constants.ulBase;
            }
            c.Exponent = Constants.int0;
        }

        /// <summary>
        /// Create a copy of a Real
        /// </summary>
        public static void RealFromReal(Real b, Real a)
        {
            // Copies into b's own Body array rather than sharing a's, so b and a stay independent
            // afterwards. This is how the void helpers return their results in an existing object.
            b.Sign = a.Sign;
            for (int i = Constants.int0; i < Constants.nBody; i++)
            {
                b.Body[i] = a.Body[i];
            }
            b.Exponent = a.Exponent;
        }

        /// <summary>
        /// Given a double, convert it to a Real.
        /// </summary>
        public static void RealFromDouble(Real b, double a)
        {
            // The text from double.ToString() is parsed by RealFromString, so the Real carries the
            // digits that text shows rather than the exact binary value.
            string s = a.ToString();
            RealFromString(b, s);
        }

        /// <summary>
        /// Make c = |a|
        /// </summary>
        public static void Abs(Real c, Real a)
        {
            // Copies a into c and turns minus into plus, leaving zero and the special codes as
            // they are. c may be the same object as a, as in Abs(test, test).
            RealFromReal(c, a);
            if (c.Sign == Constants.signMinus)
            {
                c.Sign = Constants.signPlus;
            }
        }

        /// <summary>
        /// Make c = sign(a)
        /// </summary>
        public static void Signfunction(Real c, Real a)
        {
            // Writes -1 for negative values and 1 for positive ones, and copies a unchanged for
            // zero and the special codes.
            if (a.Sign == Constants.signMinus)
            {
                Real minusOne = new Real(Constants.realMinusOne);
                RealFromReal(c, minusOne);
                return;
            }
            if (a.Sign == Constants.signPlus)
            {
                Real One = new Real(Constants.realOne);
                RealFromReal(c, One);
                return;
            }
            RealFromReal(c, a);
        }

        // MATH FUNCTIONS

        /// <summary>
        /// Function that calculates the exponential function.
        /// </summary>
        public static Real ExponentFunction(Real x)
        {
            // The terms of a negative x alternate and cancel, so e^x is taken as 1 / e^-x.
            if (x.Sign == Constants.signMinus)
            {
                return Constants.realOne / ExponentFunction(-x);
            }
            // Taylor series 1 + x + x²/2! + ...: each step multiplies the previous term by x / k.
            // For x = 1 the terms run 1, 1/2, 1/6, 1/24 and the sum approaches e. The loop stops
            // when a term lies within RealPracticalZero of zero.
            Real sum = new Real(Constants.realOne);
            Real xValue = new Real(x);
            Real term = new Real(Constants.realOne);
            Real realErrorPositive = new Real(Constants.RealPracticalZero);
            Real realErrorNegative = new Real(-realErrorPositive);
            ulong k = 1;
            while (term < realErrorNegative || term > realErrorPositive)
            {
                Multiply(term, term, xValue / k);
                Add(sum, sum, term);
                k++;
            }
            return sum;
        }

        /// <summary>
        /// Function that calculates the Sinh
        /// </summary>
        public static Real SinhFunction(Real x)
        {
            // Series x + x³/3! + x⁵/5! + ...: value holds the latest term and is multiplied by x²
            // / (zeroEven × oneOdd). The first pass uses 2 × 3 to reach x³/6 and the next uses 4 ×
            // 5 to reach x⁵/120. Terms are added until one lies within RealPracticalZero of zero.
            Real value = new Real(x);
            Real sum = new Real(x);
            Real xxOdd = new Real();
            ulong zeroEven = 0;
            ulong oneOdd = 1;
            while (value < -Constants.RealPracticalZero ||
                value > Constants.RealPracticalZero)
            {
                zeroEven += 2;
                oneOdd += 2;
                Multiply(xxOdd, x, x);
                DivideRealByUlong(xxOdd, xxOdd, zeroEven * oneOdd);
                Multiply(value, value, xxOdd);
                Add(sum, sum, value);
            }
            return sum;
        }

        /// <summary>
        /// Function that calculates the Cosh
        /// </summary>
        public static Real CoshFunction(Real x)
        {
            // Series 1 + x²/2! + x⁴/4! + ...: minusOne runs 1, 3, 5 and zeroEven runs 2, 4, 6. The
            // term is multiplied by x²/2, then x²/12, then x²/30, giving x²/2, x⁴/24 and x⁶/720.
            Real value = new Real(Constants.realOne);
            Real sum = new Real(Constants.realOne);
            Real xxEven = new Real();
            long minusOne = -1;
            long zeroEven = 0;
            while (value < -Constants.RealPracticalZero ||
                value > Constants.RealPracticalZero)
            {
                minusOne += 2;
                zeroEven += 2;
                Multiply(xxEven, x, x);
                DivideRealByLong(xxEven, xxEven, minusOne * zeroEven);
                Multiply(value, value, xxEven);
                Add(sum, sum, value);
            }
            return sum;
        }

        /// <summary>
        /// Function that calculates the approximation of the Gamma function.
        /// </summary>
        public static Real Gamma(Real x)
        {
            // Computes Gamma(x) from shifted = x - 1 as g × (shifted + 50)^(shifted +
            // realFiveOverTen) × realNumE^-(shifted + 50). Here g is spougeC0 plus spougeCk /
            // (shifted + k) for k from 1 to 49.
            Real shifted = new Real();
            Subtract(shifted, x, Constants.realOne);
            Real factor = new Real();
            Real series = new Real();
            RealFromReal(series, shifted);
            Real g = new Real();
            RealFromReal(g, Constants.spougeC0);

            // Each block raises series by one before dividing, so spougeC1 is divided by shifted +
            // 1, spougeC2 by shifted + 2, and so on. The blocks must stay in this order for each
            // coefficient to meet its own denominator.
            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC1, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC2, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC3, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC4, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC5, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC6, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC7, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC8, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC9, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC10, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC11, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC12, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC13, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC14, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC15, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC16, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC17, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC18, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC19, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC20, series);
            Add(g, g, factor);
            
            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC21, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC22, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC23, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC24, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC25, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC26, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC27, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC28, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC29, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC30, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC31, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC32, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC33, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC34, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC35, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC36, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC37, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC38, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC39, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC40, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC41, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC42, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC43, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC44, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC45, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC46, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC47, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC48, series);
            Add(g, g, factor);

            Add(series, series, Constants.realOne);
            Divide(factor, Constants.spougeC49, series);
            Add(g, g, factor);

            // One more step brings series to shifted + 50, which serves as both the base and the
            // exponential offset in the closing factors.
            Add(series, series, Constants.realOne);

            // Each PowerDec is built from a base and a power, and its Y gives the value used. pr
            // uses series and shifted + realFiveOverTen; pr2 uses realNumE and -series.
            SolnoTia.PowerDec pr = new SolnoTia.PowerDec(series, shifted + Constants.realFiveOverTen);
            SolnoTia.PowerDec pr2 = new SolnoTia.PowerDec(Constants.realNumE, -series);

            Real result = pr.Y * pr2.Y;
            Multiply(g, g, result);
            return g;
        }

        /// <summary>
        /// Calculates the Lower Incomplete Gamma Function.
        /// </summary>
        public static Real LIGamma(Real a, Real x)
        {
            // Series for the lower incomplete gamma: the sum of (-1)^k x^(a+k) / (k! (a + k)) from
            // k = 0. The first term, x^a / a, comes from PowerDec. Each later pass multiplies
            // value1 by -x, raises ak to a + k and prod to k!, then divides. For a = 1 the terms
            // are x, -x²/2, x³/6, ..., which sum to 1 - e^(-x).
            Real sum = new Real();
            Real ak = new Real();
            RealFromReal(ak, a);

            Real value1 = new Real();
            SolnoTia.PowerDec pr = new SolnoTia.PowerDec(x, a);
            RealFromReal(value1, pr.Y);

            Divide(sum, value1, ak);

            Real k = new Real();
            RealFromReal(k, Constants.realZero);
            Real prod = new Real();
            RealFromReal(prod, Constants.realOne);
            Real term = new Real();
            Real X1 = new Real();
            Real termPrec = new Real();
            Abs(termPrec, sum);

            // Stops when the magnitude of the term just added falls below
            // realPrecisionForDividing. For large x the alternating terms first grow, and the loop
            // keeps running through that stretch.
            while (termPrec >= Constants.realPrecisionForDividing)
            {
                Multiply(value1, value1, x);
                ChangeSign(value1);

                Add(ak, ak, Constants.realOne);
                Add(k, k, Constants.realOne);
                Multiply(prod, prod, k);
                Multiply(term, prod, ak);
                Divide(X1, value1, term);

                Add(sum, sum, X1);
                Abs(termPrec, X1);
            }

            return sum;
        }

        /// <summary>
        /// Calculates the Upper Incomplete Gamma Function.
        /// </summary>
        public static Real UIGamma(Real a, Real x)
        {
            // Upper incomplete gamma, found as Gamma(a) minus the lower incomplete value from
            // LIGamma.
            Real result = new Real();

            Real gamma = Gamma(a);
            Real lgamma = LIGamma(a, x);

            Subtract(result, gamma, lgamma);

            return result;
        }

        /// <summary>
        /// Calculates the Regularised Lower Incomplete Gamma Function Function.
        /// </summary>
        public static Real PGamma(Real a, Real x)
        {
            // P(a, x) is the lower value divided by Gamma(a). For a = 1, Gamma is 1, so P equals
            // the lower series, 1 - e^(-x).
            Real result = new Real();

            Real gamma = Gamma(a);
            Real lgamma = LIGamma(a, x);

            Divide(result, lgamma, gamma);

            return result;
        }

        /// <summary>
        /// Calculates the Regularised Upper Incomplete Gamma Function Function.
        /// </summary>
        public static Real QGamma(Real a, Real x)
        {
            // Q = 1 - P, so P and Q add to one up to rounding.
            Real result = new Real();

            Real pgamma = PGamma(a, x);

            Subtract(result, Constants.realOne, pgamma);

            return result;
        }

        /// <summary>
        /// Function that calculates an approximation of the Beta function.
        /// </summary>
        public static Real Beta(Real a, Real b)
        {
            // When b is a whole number of at least one, the series in IBeta ends after b terms, so
            // B(a, b) is IBeta at z = 1. Beta is symmetric, so a whole a swaps the roles.
            // Otherwise the Gamma ratio Gamma(a)Gamma(b)/Gamma(a + b) is used.
            Real result = new Real();
            Real ss = new Real();
            RealFromReal(ss, Constants.realOne);
            Real fractionb = new Real();
            FractionPart(fractionb, b);
            if (b >= Constants.realOne && fractionb == Constants.realZero)
            {
                result = IBeta(ss, a, b);
                return result;
            }
            Real fraction2 = new Real();
            FractionPart(fraction2, a);
            if (a >= Constants.realOne && fraction2 == Constants.realZero)
            {
                result = IBeta(ss, b, a);
                return result;
            }
            RealFromReal(result, Gamma(a) * Gamma(b) / Gamma(a + b));
            return result;
        }

        /// <summary>
        /// m and n (a and b) need to be non-negative integers
        /// then using successive integration by parts they can reduce
        /// the Beta function to rational terms to calculate the value.
        /// </summary>
        public static Real IBeta(Real z, Real a, Real b)
        {
            // Initialize local variables

            Real retVal = new Real();

            // Calculate |z|

            Real absz = new Real();
            // A zero z returns the blank new Real at once.
            Abs(absz, z);

            if (absz == Constants.realZero)
            {
                return retVal;
            }

            Real fractionb = new Real();
            FractionPart(fractionb, b);

            // For |z| above one the series is used only when b is a whole number of at least one,
            // since the sum is then finite; otherwise the uncertainty code is returned.
            if ((absz > Constants.realOne &&
                !(b >= Constants.realOne && fractionb == Constants.realZero))
                || absz == Constants.realZero)
            {
                retVal.Sign = Constants.signUncertainty;
                return retVal;
            }

            // This sum has to take place in Real math

            Real sum = new Real();
            // The series is the sum of a (1 - b)_k z^k / ((a + k) k!), times z^a / a at the end.
            // aa runs a, a + 1, ..., aa2 runs a + 1, a + 2, ..., and bb2 runs 1 - b, 2 - b, ....
            // Each pass multiplies term by aa × bb2 × z / (aa2 × iii).
            RealFromReal(sum, Constants.realOne);
            Real k = new Real();
            RealFromReal(k, Constants.realOne);

            // Initialize local variables in Real math

            Real aa = new Real();
            Real aa2 = new Real();

            RealFromReal(aa, a);
            RealFromReal(aa2, aa);
            Add(aa2, aa2, Constants.realOne);

            Real bb2 = new Real();
            Subtract(bb2, Constants.realOne, b);

            Real zz = new Real();
            SolnoTia.PowerDec pr = new SolnoTia.PowerDec(z, a);
            RealFromReal(zz, pr.Y);
            Divide(zz, zz, a);

            ulong iii = 1;
            Real term = new Real();
            RealFromReal(term, Constants.realOne);
            Real termPrec = new Real();
            RealFromReal(termPrec, Constants.realOne);

            // With a whole b, bb2 reaches zero on pass b, which makes term and termPrec zero and
            // ends the loop. For b = 2, pass 1 uses 1 - 2 = -1 and pass 2 uses 0. Otherwise the
            // loop runs until a term is below realPrecisionForDividing or 299 passes are done.
            while (termPrec >= Constants.realPrecisionForDividing && iii < 300)
            {
                Multiply(term, term, aa);
                Multiply(term, term, bb2);
                Divide(term, term, aa2);
                Multiply(term, term, z);
                DivideRealByUlong(term, term, iii);

                iii++;
                Add(aa, aa, Constants.realOne);
                Add(aa2, aa2, Constants.realOne);
                Add(bb2, bb2, Constants.realOne);
                Add(sum, sum, term);
                Abs(termPrec, term);
            }

            // zz is z^a / a from PowerDec. For a = 1, b = 2 and z = 1 the sum is 1 - 1/2, so the
            // result is 1/2, which is B(1, 2).
            Multiply(sum, sum, zz);

            return sum;
        }

        /// <summary>
        /// Returns the value of the regularised incomplete beta function.
        /// </summary>
        public static Real RIBeta(Real z, Real a, Real b)
        {
            // Regularised form: the incomplete value at z divided by the complete Beta(a, b). Both
            // are computed afresh on every call.
            Real returnValue = new Real();
            Divide(returnValue, IBeta(z, a, b), Beta(a, b));
            return returnValue;
        }

        /// <summary>
        /// Pi function for a = x+1
        /// </summary>
        public static Real PiFunction(Real x)
        {
            // Pi(x) equals Gamma(x + 1), so for a whole x it gives x!; for example Pi(3) =
            // Gamma(4) = 6.
            Real d = new Real();
            Add(d, x, Constants.realOne);
            return Gamma(d);
        }

        /// <summary>
        /// Returns the Sinc(a)
        /// </summary>
        public static Real Sa(Real x)
        {
            Real returnValue = new Real();

            // At x = 0 the quotient would divide by zero, so its limit 1 is returned. Elsewhere
            // SinDec is built from x and its Y is divided by x.
            if (x == Constants.realZero)
            {
                RealFromReal(returnValue, Constants.realOne);
                return returnValue;
            }

            SolnoTia.SinDec ps = new SolnoTia.SinDec(x);
            Divide(returnValue, ps.Y, x);

            return returnValue;
        }

        /// <summary>
        /// Returns the Sinc(pi * a)
        /// NSinc stands for Normal Sinc.
        /// </summary>
        public static Real NSa(Real x)
        {
            Real returnValue = new Real();

            // Same as Sa with the argument x × realPi, again giving 1 at zero. x × realPi is
            // computed twice, once for SinDec and once for the divisor.
            if (x == Constants.realZero)
            {
                RealFromReal(returnValue, Constants.realOne);
                return returnValue;
            }

            SolnoTia.SinDec ps = new SolnoTia.SinDec(x * Constants.realPi);
            Divide(returnValue, ps.Y, x * Constants.realPi);

            return returnValue;
        }

        /// <summary>
        /// Sine Integral Si(x).
        /// </summary>
        public static Real Si(Real z)
        {
            // Up to |z| = 100 the power series below is used. Above that an asymptotic form with
            // two truncated series is used, and the sign is restored at the end because Si is odd.
            Real smallLimit = new Real("100");

            // Calculate absolute value of x.

            Real x = new Real();
            Abs(x, z);

            // Define needed product terms.

            ulong AA = 1;
            ulong BB = 1;
            ulong CC = 1;

            // OPERATIONS IF the number IS SMALL
            Real kOddFactorial = new Real();
            RealFromReal(kOddFactorial, z);

            Real zEven = new Real();
            RealFromReal(zEven, z * z);
            ChangeSign(zEven);

            Real FF = new Real();
            RealFromReal(FF, z);

            // Monitor the precision of the calculation

            Real FFMonitor = new Real();
            Abs(FFMonitor, FF);

            Real Value = new Real();
            RealFromReal(Value, z);
            if (z == Constants.realZero)
            {
                return Value;
            }

            // Power series Si(z) = sum of (-1)^k z^(2k+1) / ((2k + 1)(2k + 1)!). kOddFactorial
            // holds (-1)^k z^(2k+1) / (2k + 1)! and moves from z to -z³/3! by multiplying by
            // -z²/(2 × 3). FF then divides it once more by 2k + 1, here 3, before it is added.
            if (x <= smallLimit)
            {
                while (FFMonitor >= Constants.RealPracticalZero)
                {
                    AA++;
                    BB = AA;
                    AA++;
                    CC = AA;

                    Multiply(kOddFactorial, kOddFactorial, zEven);
                    DivideRealByUlong(kOddFactorial, kOddFactorial, BB);
                    DivideRealByUlong(kOddFactorial, kOddFactorial, CC);
                    DivideRealByUlong(FF, kOddFactorial, AA);
                    Add(Value, Value, FF);
                    Abs(FFMonitor, FF);
                }
                return Value;
            }

            // otherwise
            // OPERATIONS IF THE number IS LARGE

            // Get "real" absolute value of x.

            Real absZ = new Real();
            // absZ is |z|. The result is computed for absZ and negated at the end when z is
            // negative.
            RealFromReal(absZ, z);
            if (z < Constants.realZero)
            {
                ChangeSign(absZ);
            }

            Real piOverTwo = new Real();
            RealFromReal(piOverTwo, Constants.realPiOverTwo);

            // xCos and xSin are the CosDec and SinDec values at |z|, each divided by |z|.
            Real xCos = new Real();
            SolnoTia.CosDec pc = new SolnoTia.CosDec(absZ);
            RealFromReal(xCos, pc.Y / absZ);
            Real xSin = new Real();
            SolnoTia.SinDec ps = new SolnoTia.SinDec(absZ);
            RealFromReal(xSin, ps.Y / absZ);

            // First series up to 45.

            Real T1 = new Real();
            ulong kk1 = 0;
            Real kOdd = new Real();

            // OPERATIONS IF x IS NOT SMALL
            RealFromReal(kOddFactorial, Constants.realOne);
            // T1 = 1 - 2!/x² + 4!/x⁴ - ...: kOdd climbs 1, 2, then 3, 4, and kOddFactorial is
            // multiplied by each of these and by -1/x².
            RealFromReal(T1, kOddFactorial);
            RealFromReal(zEven, absZ * absZ);
            ChangeSign(zEven);
            Divide(zEven, Constants.realOne, zEven);
            RealFromReal(FF, Constants.realOne);
            Abs(FFMonitor, FF);

            // This asymptotic series is cut off at 45 terms or when a term falls below
            // RealPracticalZero. With |z| above 100 and kOdd at most 90, each step's factor (2k -
            // 1)(2k)/x² stays below one, since 89 × 90 is under 100².
            while (FFMonitor >= Constants.RealPracticalZero && kk1 < 45)
            {
                kk1++;
                kOdd++;
                Multiply(kOddFactorial, kOddFactorial, kOdd);
                kOdd++;
                Multiply(kOddFactorial, kOddFactorial, kOdd);
                Multiply(kOddFactorial, kOddFactorial, zEven);
                RealFromReal(FF, kOddFactorial);
                Abs(FFMonitor, FF);
                Add(T1, T1, FF);
            }

            // Second series

            Real FC = new Real();
            ulong kk2 = 0;
            Real kk3 = new Real();
            RealFromReal(kk3, Constants.realOne);
            // FC = 1/x - 3!/x³ + 5!/x⁵ - ...: starting at 1/x, kk3 climbs 2, 3, then 4, 5 with the
            // same -1/x² factor, again capped at 45 terms.
            RealFromReal(kOddFactorial, Constants.realOne / absZ);
            RealFromReal(FC, kOddFactorial);
            RealFromReal(zEven, absZ * absZ);
            ChangeSign(zEven);

            Divide(zEven, Constants.realOne, zEven);
            RealFromReal(FF, kOddFactorial);
            Abs(FFMonitor, FF);

            while (FFMonitor >= Constants.RealPracticalZero && kk2 < 45)
            {
                kk2++;
                kk3++;
                Multiply(kOddFactorial, kOddFactorial, kk3);
                kk3++;
                Multiply(kOddFactorial, kOddFactorial, kk3);
                Multiply(kOddFactorial, kOddFactorial, zEven);
                RealFromReal(FF, kOddFactorial);
                Abs(FFMonitor, FF);
                Add(FC, FC, FF);
            }


            // Combines pi/2 with the two series, each weighted by its cosine or sine term, and
            // flips the sign for negative z.
            RealFromReal(Value, piOverTwo - xCos * T1 - xSin * FC);
            if (z < Constants.realZero)
            {
                ChangeSign(Value);
            }

            return Value;
        }

        /// <summary>
        /// Li-Sine Integral Li-Si(x).
        /// </summary>
        public static Real LSi(Real z)
        {
            // Shifts Si down by pi/2, so the result tends to zero for large positive z, where Si
            // approaches pi/2.
            Real retVal = new Real();
            RealFromReal(retVal, Si(z) - Constants.realPiOverTwo);
            return retVal;
        }

    }
}
