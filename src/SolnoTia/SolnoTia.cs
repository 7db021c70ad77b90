/*
 * Computes powers, natural and decimal logarithms, and trigonometric and inverse trigonometric
 * functions on Math63 Real values. For most functions a ...Dec class does the work in its
 * constructor and leaves the result in Y, flagging special results by setting Y.Sign to NaN,
 * infinity or uncertainty. A wrapper class beside it copies the input and result and renders Y
 * with Real.RealToStringInternal. The Dec classes call one another: PowerDec uses Log10Dec and
 * LnDec and recurses into itself, LnDec hands large arguments to Log10Dec, the tangent family
 * divides SinDec and CosDec results, AsinDec leans on PowerDec and AtanDec, and AcosDec on
 * AsinDec.
 */
#region Using Directives
using System;
using Math63;
#endregion

namespace SolnoTia
{
	// ************************************* Power

	public class Power : object
	{
		/// <summary>
		/// Y of the computation rendered by Real.RealToStringInternal.
		/// </summary>
		public string StrPower;
		/// <summary>
		/// These four take what PowerDec derived from b and e: IntegerExponent is the integer part
		/// of e and RemainderExponent is what is left of e after it.
		/// </summary>
		public Real DecBase = new Real();
		public Real DecExponent = new Real();
		public Real IntegerExponent = new Real();
		public Real RemainderExponent = new Real();
		public Real Y = new Real();
		
		public Power(Real b, Real e)
		{
			// All the work happens in PowerDec; this constructor only copies its fields and
			// formats Y.
			PowerDec p = new PowerDec(b, e);
			DecBase = p.DecBase;
			DecExponent = p.DecExponent;
			IntegerExponent = p.IntegerExponent;
			RemainderExponent = p.RemainderExponent;
			Y = p.Y;
			
			StrPower = Real.RealToStringInternal(p.Y);
		}

		public static string PowS(Real b, Real e)
		{
			Power p = new Power(b, e);
			return p.StrPower;
		}
	}
	
	/// <summary>
	/// The constructor computes b raised to e into Y by a chain of tests. NaN and trivial cases
	/// come first, then sign and range reductions that recurse with a rewritten base or exponent.
	/// The chain ends at b &gt; 1 with either e &gt; 1, done through Log10Dec and powers of ten, or
	/// 0 &lt; e &lt; 1, done through LnDec and an exponential series.
	/// </summary>
	public class PowerDec : object
	{
		public Real DecBase = new Real();
		public Real DecExponent = new Real();
		public Real IntegerExponent = new Real();
		public Real RemainderExponent = new Real();
		public Real Y = new Real();
		
		public PowerDec(Real b, Real e) 
		{
			Real realZero = new Real(Constants.realZero);
			Real realOne = new Real(Constants.realOne);
			
			// The decomposition fields are filled before any early return, so they are set even
			// when Y ends up special; e = 2.75 gives IntegerExponent 2 and RemainderExponent 0.75.
			Real.RealFromReal(DecBase, b);
			Real.RealFromReal(DecExponent, e);
			Real.IntegerPart(IntegerExponent, e);
			Real.RealFromReal(RemainderExponent, e - IntegerExponent);
			
			// NaN in either input wins over every later test, so even 1 raised to a NaN exponent
			// gives NaN.
			if (b.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
		
			if (e.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			// An exponent of exactly 1 returns b unchanged, ahead of the zero-base and
			// negative-base tests, so 0 and negative bases pass through here too.
			if (e == realOne)
			{
				Real.RealFromReal(Y, b);
				return;
			}
			
			if (b == realOne)
			{
				Real.RealFromReal(Y, b);
				return;
			}
				
			// Only a nonzero base gets 1 for e = 0; 0 to the 0 falls through to the uncertainty
			// case below.
			if (e == realZero && b != realZero)
			{
				Real.RealFromReal(Y, realOne);
				return;
			}

			// For a zero base, the sign of e picks the result: negative gives infinity, zero gives
			// uncertainty, positive gives 0.
			if (b == realZero && e < realZero)
			{
				Y.Sign = Constants.signInfinity;
				return;
			}

			if (b == realZero && e == realZero)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}
			
			if (b == realZero && e > realZero)
			{
				Real.RealFromReal(Y, realZero);
				return;
			}

			if (b.Sign == Constants.signUncertainty || 
				e.Sign == Constants.signUncertainty ||
				e.Sign == Constants.signInfinity)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}

			// BigPower is |e|; a base equal to realNumE with |e| within realExponentRange goes
			// straight to Real.ExponentFunction.
			Real BigPower = new Real();
			Real.Abs(BigPower, e);

			if (b == Constants.realNumE && BigPower <= Constants.realExponentRange)
			{
				Real dbY = Real.ExponentFunction(e);
				Real.RealFromReal(Y, dbY);
				return;
			}

			// A negative base with a fractional exponent between -1 and 1 is real only when 1/e is
			// an odd integer. q = |(1/e) mod 2| and Res = |q - 1|, with realTunePower1 as
			// tolerance. For e = 1/3, 1/e = 3, q = 1 and Res = 0, so (-8)^(1/3) becomes -(8^(1/3))
			// = -2. For e = 1/2, q = 0 and Res = 1, giving NaN unless the tolerance exceeds 1.
			if (b < realZero && ((e > realZero && e < realOne) || (e < realZero && e > -realOne)))
			{
				Real q = new Real();
				Real Res = new Real();
				Real TunePower = new Real();
				Real.RealFromReal(TunePower, Constants.realTunePower1);
				
				Real.Abs(q, (realOne / e) % Constants.realTwo);
				Real.Abs(Res, q - realOne);
				
				if (Res < TunePower)
				{
					// Goes through the Power wrapper on the positive base -b and negates its Y.
					Power p = new Power(-b, e);
					Real.RealFromReal(Y, -p.Y);
					return;
				}
				else
				{
					Y.Sign = Constants.signNaN;
					return;
				}
			}

			
			// For |e| >= 1, q = |e mod 2| sorts e into odd (Res under realTunePower2, negated
			// result) or even (q under it, plain result). For e = 3, q = 1 and Res = 0, so the
			// result is negated. For e = -4, q = 0 and Res = 1, so the plain power of -b is used.
			// e = 2.5 gives q = 0.5 and NaN unless the tolerance exceeds 0.5. Abs makes -3
			// classify like 3.
			if (b < realZero && (e >= realOne || e <= -realOne))
			{
				Real q = new Real();
				Real Res = new Real();
				Real TunePower = new Real();
				Real.RealFromReal(TunePower, Constants.realTunePower2);
				
				Real.Abs(q, e % Constants.realTwo);
				Real.Abs(Res, q - realOne);
				if (Res < TunePower)
				{
					PowerDec p = new PowerDec(-b, e);
					Real.RealFromReal(Y, -p.Y);
					return;
				}

				if (q < TunePower)
				{
					PowerDec p = new PowerDec(-b, e);
					Real.RealFromReal(Y, p.Y);
					return;
				}

				Y.Sign = Constants.signNaN;
				return;
			}
			

			// From here the base is positive. b^e = (1/b)^(-e), which moves both into base > 1 and
			// positive exponent; b = 0.5, e = -3 becomes 2^3 = 8.
			if (b < realOne && e < realZero)
			{
				PowerDec p = new PowerDec(realOne / b, -e);
				Real.RealFromReal(Y, p.Y);
				return;
			}
			
			// b^e = 1/(1/b)^e; 0.5^3 becomes 1/2^3 = 1/8.
			if (b < realOne && e > realZero)
			{
				PowerDec p = new PowerDec(realOne / b, e);
				Real.RealFromReal(Y, realOne / p.Y);
				return;
			}

			// b^e = 1/b^(-e) for a base above 1.
			if (b > realOne && e < realZero)
			{
				PowerDec p = new PowerDec(b, -e);
				Real.RealFromReal(Y, realOne / p.Y);
				return;
			}
			
			// Here b > 1 and the result is 10^(e·log10 b). Power = e·log10 b splits into integer q
			// and fraction Rem. 10^Rem comes from a recursive PowerDec (Rem under 1 lands in the
			// fractional branch, Rem = 0 gives 1), and 10^q is built in hl. For b = 2, e = 10:
			// Power ≈ 3.0103, q = 3, 10^Rem ≈ 1.024, result 1024.
			if (e > realOne)
			{
				Log10Dec l = new Log10Dec(b);

				Real Power = new Real(e * l.Y);
				Real q = new Real();
				Real.IntegerPart(q, Power);
				Real Rem = new Real(Power - q);
				
				PowerDec dsPart10 = new PowerDec(Constants.realTen, Rem);
				
				// q is split into LhsInt, the integer part of q / ulBaseE multiplied back by
				// ulBaseE, and Rhs, the integer remainder below ulBaseE.
				Real zz = new Real(Constants.ulBaseE);
				
				Real Lhs = new Real(q / zz);
				Real LhsInt = new Real();
				Real.IntegerPart(LhsInt, Lhs);
				
				Real.Multiply(LhsInt, LhsInt, zz);
				Real Rhs = new Real(q - LhsInt);
				
				Real hl = new Real(Constants.ulong1);
				
				// After AlignRight, LhsInt must have zero Exponent and nothing in the second-last
				// body word; its last body word is then written directly into hl's Exponent. Any
				// other shape marks Y as infinity.
				Real.AlignRight(LhsInt);
				if (LhsInt.Exponent == 0 && LhsInt.Body[Constants.nBody - 2] == Constants.ulong0)
					hl.Exponent = (int)LhsInt.Body[Constants.nBody - 1];
				else
				{
					Y.Sign = Constants.signInfinity;
					return;
				}
				// Multiplies hl by realTen once per remaining unit of q; Rhs = 3 makes hl a
				// thousand times larger.
				while(Rhs > realZero)
				{
					Real.Multiply(hl, hl, Constants.realTen);
					Rhs--;
				}
				
				Real dsPart10_2 = new Real(hl * dsPart10.Y);
				Real.RealFromReal(Y, dsPart10_2);
				return;
			}
			
			// Fractional exponent with b > 1; eBbase is b's Exponent after AlignRight.
			if (e>realZero && e<realOne)
			{
				Real Bbase = new Real(b);
				Real.AlignRight(Bbase);
				int eBbase = Bbase.Exponent;
			
				// When |eBbase| > 20, b is taken as mantissa times ten to eBbase, the power-of-ten
				// reading Log10Dec also gives Exponent. So b^e = mantissa^e · 10^IntegerPower ·
				// 10^RemaindPower, where these two split eBbase·e. For eBbase = 30 and e = 0.5,
				// Power is 15, so the mantissa's square root is scaled by 10^15 and 10^0 = 1.
				if (Math.Abs(eBbase) > 20)
				{
					Real Power = new Real(eBbase);
					Real.Multiply(Power, Power, e);
					Real IntegerPower = new Real();
					Real.IntegerPart(IntegerPower, Power);
					Real RemaindPower = new Real();
					Real.FractionPart(RemaindPower, Power);
				
					Real HMantissaOnly = new Real();
					Real.RealFromReal(HMantissaOnly, Bbase);
					HMantissaOnly.Exponent = 0;
					
					PowerDec p = new PowerDec(HMantissaOnly, e);
					
					Real y1 = new Real();
					Real.RealFromReal(y1, p.Y);
					
					PowerDec p10_1 = new PowerDec(Constants.realTen, IntegerPower);
					Real Expp10_1 = new Real();
					Real.RealFromReal(Expp10_1, p10_1.Y);
				
					PowerDec p10_2 = new PowerDec(Constants.realTen, RemaindPower);					
					Real Expp10_2 = new Real();
					Real.RealFromReal(Expp10_2, p10_2.Y);
					
					Real.Multiply(y1, y1, Expp10_1);
					Real.Multiply(y1, y1, Expp10_2);
					
					Y=y1;
					return;
				}
				
				// Otherwise b^e = exp(e·ln b). ln.Y is scaled by e in place to t, and ExpE sums 1
				// + t + t²/2! + ...; each pass turns c into t^cc/cc! by multiplying by t/cc. The
				// loop stops once |c| <= RealPracticalZero. For b = 4, e = 0.5, t ≈ 0.693 and the
				// sum is ≈ 2.
				LnDec ln = new LnDec(b);
				Real.Multiply(ln.Y, ln.Y, e);
				Real ExpE = new Real(Constants.realOne);

				Real c = new Real(Constants.realOne);
				Real PrecisionForPow = new Real(Constants.RealPracticalZero);
				Real MinPrec = new Real(-PrecisionForPow);
				ulong cc = 1;
				
				while(c<MinPrec || c>PrecisionForPow)
				{	
					Real.Multiply(c, c, ln.Y/cc);
					Real.Add(ExpE, ExpE, c);
					cc++;
				}

				// Adjusts the last body word of the sum: a word under 5000 is cleared; otherwise,
				// when it lies within 5000 of ulBase, the gap um is added as a Real carrying
				// ExpE's sign and exponent.
				if (ExpE.Body[Constants.nBody - 1] < 5000)
				{
					ExpE.Body[Constants.nBody - 1] = Constants.ulong0;
				}
				else
				{
					ulong um = Constants.ulBase - ExpE.Body[Constants.nBody - 1];
					if (um < 5000)
					{
						Real ExtraStep = new Real(um);
						ExtraStep.Sign = ExpE.Sign;
						ExtraStep.Exponent = ExpE.Exponent;
						
						Real.Add(ExpE, ExpE, ExtraStep);
					}
				}
				
				
				Y = ExpE;				
				
				return;
			}
		}

		/// <summary>
		/// Returns PowerDec's Y without the string rendering that Power does.
		/// </summary>
		public static Real Pow(Real b, Real e)
		{
			PowerDec p = new PowerDec(b, e);
			return p.Y;
		}
	}
	
	// ************************************* Ln
	
	public class Ln : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		/// <summary>
		/// Copies x, takes Y from LnDec and renders it into YS.
		/// </summary>
		public Ln(Real x)
		{
			Real.RealFromReal(X, x);
			
			LnDec ln = new LnDec(x);
			Real.RealFromReal(Y, ln.Y);
			
			YS = Real.RealToStringInternal(ln.Y);
		}
	}
	
	/// <summary>
	/// The constructor computes the natural logarithm of x into Y. It reduces x to [1, realNumE) by
	/// dividing out realNumE and then sums a series around realLn2; arguments above ten are handed
	/// to Log10Dec.
	/// </summary>
	public class LnDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public LnDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}

			// Negative input gives NaN; zero and infinity both give infinity, so the sign of the
			// result is not told apart; uncertainty passes through.
			if (x < Constants.realZero)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			if (x.Sign == Constants.signZero || x.Sign == Constants.signInfinity)
			{
				Y.Sign = Constants.signInfinity;
				return;
			}
			
			if (x.Sign == Constants.signUncertainty)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}

			if (x == Constants.realOne)
			{
				Real.RealFromReal(Y, Constants.realZero);
				return;
			}

			// ln x = -ln(1/x) moves inputs below 1 above 1.
			if (x < Constants.realOne)
			{
				LnDec lnrev = new LnDec(Constants.realOne / x);
				Y = -lnrev.Y;
				return;
			}

			// Above ten, ln x = log10 x · realLn10 through Log10Dec.
			if (x > Constants.realTen)
			{
				Log10Dec l = new Log10Dec(x);
				Real.RealFromReal(Y, l.Y * Constants.realLn10);
				return;
			}

			// Divides by realNumE until BigIt drops below it, counting in LnCount, so ln x =
			// LnCount + ln BigIt; x = 8 takes two divisions, leaving BigIt ≈ 1.083.
			Real BigIt = new Real(x);
			Real LnCount = new Real(Constants.realZero);
			while(BigIt >= Constants.realNumE)
			{
				Real.Divide(BigIt, BigIt, Constants.realNumE);
				LnCount++;
			}
			
			// When the divisions leave exactly 1, the count is the whole answer.
			if (BigIt == Constants.realOne)
			{
				Real.RealFromReal(Y, LnCount);
				return;
			}
			

			// ln BigIt = realLn2 + Σ (-1)^(k+1) t^k / k, with t = (BigIt -
			// realTwo)·realFiveOverTen. i flips sign each pass, so the first term is positive;
			// ChangingFragment1 holds t^k and cch is k. ChangingFragment2 starts at 1 so at least
			// one pass runs, and the loop stops once a term is within realPrecisionForLnLog.
			Real ln2 = new Real(Constants.realLn2);
			Real i = new Real(Constants.realMinusOne);
			Real ChangingFragment1 = new Real(Constants.realOne);
			Real ChangingFragment2 = new Real(Constants.realOne);
			ulong cch = 1;
			while(ChangingFragment2<-Constants.realPrecisionForLnLog || ChangingFragment2>Constants.realPrecisionForLnLog)
			{
				Real.ChangeSign(i);
				Real.Multiply(ChangingFragment1, ChangingFragment1, (BigIt - Constants.realTwo) * Constants.realFiveOverTen);
				Real.RealFromReal(ChangingFragment2, i*ChangingFragment1/cch);  // Division by cch cannot be replaced with Real.Divide or other fast function because ChangingFragment2 approaches Zero.
				Real.Add(ln2, ln2, ChangingFragment2);
				cch++;
			}
			
			Real.RealFromReal(Y, LnCount + ln2);
		}
	}

	// ************************************* Log10

	public class Log10 : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Log10(Real x)
		{
			// Copies X and Y from Log10Dec and renders Y into YS.
			Log10Dec l = new Log10Dec(x);
			Real.RealFromReal(X, l.X);
			Real.RealFromReal(Y, l.Y);
			YS = Real.RealToStringInternal(l.Y);
		}
	}
	
	/// <summary>
	/// The constructor computes the base-ten logarithm of x into Y. It has the same special cases
	/// as LnDec, then splits x into a power of ten and a value in [1, 10), whose natural log is
	/// divided by realLn10.
	/// </summary>
	public class Log10Dec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public Log10Dec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			if (x < Constants.realZero)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			if (x.Sign == Constants.signZero || x.Sign == Constants.signInfinity)
			{
				Y.Sign = Constants.signInfinity;
				return;
			}
			
			if (x.Sign == Constants.signUncertainty)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}
			
			if (x == Constants.realOne)
			{
				Real.RealFromReal(Y, Constants.realZero);
				return;
			}
			
			// log10 x = -log10(1/x) for inputs below 1.
			if (x < Constants.realOne)
			{
				Log10Dec l10rev = new Log10Dec(Constants.realOne / x);
				Y = -l10rev.Y;
				return;
			}
			
			Real AlignedNumber = new Real(x);
			int iPower10 = 0;
			
			// A positive Exponent is moved wholesale into iPower10, leaving the same digits at
			// Exponent 0.
			if (AlignedNumber.Exponent > 0)
			{
			    iPower10 = AlignedNumber.Exponent;
				AlignedNumber.Exponent = 0;
			}
			
			// Each pass shifts nBaseE from Exponent into iPower10 while the value is at least
			// realBase.
			while(AlignedNumber>=Constants.realBase)
			{
				AlignedNumber.Exponent-=Constants.nBaseE;
				iPower10+=Constants.nBaseE;
			}
			
			// Single divisions by ten finish the reduction; x = 50 leaves 5 with iPower10 = 1.
			while(AlignedNumber>=Constants.realTen)
			{
				Real.Divide(AlignedNumber, AlignedNumber, Constants.realTen);
				iPower10++;
			}
			
			Real y_Exp10 = new Real(iPower10);
			
			// An exact power of ten ends here with iPower10 as the answer.
			if (AlignedNumber == Constants.realOne)
			{
				Y = y_Exp10;
				return;
			}
			
			// Same realNumE division and alternating series as LnDec, but the loop stops at
			// RealPracticalZero.
			Real BigIt = new Real(AlignedNumber);
			Real LnCount = new Real(Constants.realZero);
			while(BigIt >= Constants.realNumE)
			{
				Real.Divide(BigIt, BigIt, Constants.realNumE);
				LnCount++;
			}
			
			Real ln2 = new Real(Constants.realLn2);
			Real i = new Real(Constants.realMinusOne);
			Real ChangingFragment1 = new Real(Constants.realOne);
			Real ChangingFragment2 = new Real(Constants.realOne);
			ulong cch = 1;
			while(ChangingFragment2<-Constants.RealPracticalZero || ChangingFragment2>Constants.RealPracticalZero)
			{
				Real.ChangeSign(i);
				Real.Multiply(ChangingFragment1, ChangingFragment1, (BigIt - Constants.realTwo) * Constants.realFiveOverTen);
				Real.RealFromReal(ChangingFragment2, i*ChangingFragment1/cch); // Division by cch cannot be replaced with Real.Divide or other fast function because ChangingFragment2 approaches Zero.
				Real.Add(ln2, ln2, ChangingFragment2);
				cch++;
			}
			
			// log10 x = iPower10 + ln(aligned)/realLn10; for x = 50 that is 1 + ln 5 / ln 10 ≈
			// 1.699.
			Real.RealFromReal(Y, y_Exp10 + ((LnCount + ln2) / Constants.realLn10));
		}

	}	




	// ************************************* Sin

	public class Sin : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Sin(Real x)
		{
			Real.RealFromReal(X, x);
		
			// Copies x, takes Y from SinDec and renders it into YS.
			SinDec s = new SinDec(x);
			Real.RealFromReal(Y, s.Y);
			
			YS = Real.RealToStringInternal(s.Y);
		}
	}
	
	/// <summary>
	/// The constructor computes the sine of x into Y. It uses odd symmetry, a cap on the angle,
	/// reduction by AlignByTwoPi, snapping near multiples of π/2, and then a Taylor series.
	/// </summary>
	public class SinDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public SinDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}

			// sin(-x) = -sin x, so only non-negative angles go on.
			if (x < Constants.realZero)
			{
				SinDec s = new SinDec(-x);
				Real.RealFromReal(Y, -s.Y);
				return;
			}	

			Real realTuneMaxAngle = new Real();
			Real.RealFromReal(realTuneMaxAngle, Constants.realTuneSinMax);

			// Angles above realTuneSinMax give uncertainty rather than a value.
			if (x > realTuneMaxAngle)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}

			Real xAligned = new Real(x);
			Real.AlignByTwoPi(xAligned);
			
			Real AbsX = new Real(xAligned);
			Real.Abs(AbsX, AbsX);

			Real realTune = new Real();
			Real.RealFromReal(realTune, Constants.realTuneSinCos1);

			Real Residual1 = new Real(AbsX - Constants.realPi);
			Real.Abs(Residual1, Residual1);

			Real Residual2 = new Real(AbsX - Constants.realPiOverTwo);
			Real.Abs(Residual2, Residual2);

			Real Residual3 = new Real(AbsX - Constants.realThreePiOverTwo);
			Real.Abs(Residual3, Residual3);
					
			// Within realTuneSinCos1 of 0 or π the result is exactly 0, near π/2 exactly 1 and
			// near 3π/2 exactly -1; all are compared by absolute value of the reduced angle.
			if (AbsX < realTune || Residual1 < realTune)
			{
				Real.RealFromReal(Y, Constants.realZero);
				return;
			}

			if (Residual2 < realTune)
			{
				Real.RealFromReal(Y, Constants.realOne);
				return;
			}

			if (Residual3 < realTune)
			{
				Real.RealFromReal(Y, -Constants.realOne);
				return;
			}

			// the sinus is calculated in the range between 0 and 2 pi
			Real T = new Real(xAligned);
			Real Sin = new Real(xAligned);

			Real xx2 = new Real(xAligned * xAligned);
			
			// T starts at x, and each pass makes T = -T·x²/(Two·ccs) with (Two, ccs) = (2,3),
			// (4,5), ..., giving -x³/3!, x⁵/5!, ... The loop stops once |T| <= RealPracticalZero.
			// For x = 1 the sum is 1 - 1/6 + 1/120 ... ≈ 0.8415.
			ulong Two = 0;
			ulong ccs = 1;
			while(T<-Constants.RealPracticalZero || T>Constants.RealPracticalZero)
			{
				Two += 2;
				ccs += 2;
				Real.ChangeSign(T);
				Real.Multiply(T, T, xx2);
				Real.DivideRealByUlong(T, T, (Two*ccs));
				Real.Add(Sin, Sin, T);
			}
			Real.RealFromReal(Y, Sin);
		}
	}



	// ************************************* Cos

	public class Cos : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Cos(Real x)
		{
			Real.RealFromReal(X, x);
		
			CosDec c = new CosDec(x);
			Real.RealFromReal(Y, c.Y);
			
			YS = Real.RealToStringInternal(c.Y);
		}
	}
	
	/// <summary>
	/// The constructor computes the cosine of x into Y with the same reduction and snapping scheme
	/// as SinDec, using even symmetry.
	/// </summary>
	public class CosDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public CosDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}

			// cos(-x) = cos x.
			if (x < Constants.realZero)
			{
				CosDec ca = new CosDec(-x);
				Real.RealFromReal(Y, ca.Y);
				return;
			}	

			Real realTuneMaxAngle = new Real();
			Real.RealFromReal(realTuneMaxAngle, Constants.realTuneSinMax);

			if (x > realTuneMaxAngle)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}

			Real xAligned = new Real(x);
			Real.AlignByTwoPi(xAligned);
			
			Real AbsX = new Real(xAligned);
			Real.Abs(AbsX, AbsX);

			Real realTune = new Real();
			Real.RealFromReal(realTune, Constants.realTuneSinCos1);
			
			Real Residual1 = new Real(AbsX - Constants.realPiOverTwo);
			Real.Abs(Residual1, Residual1);

			Real Residual2 = new Real(AbsX - Constants.realThreePiOverTwo);
			Real.Abs(Residual2, Residual2);

			Real Residual3 = new Real(AbsX - Constants.realPi);
			Real.Abs(Residual3, Residual3);
					
			// Snaps to 1 near 0, to -1 near π and to 0 near π/2 or 3π/2, all within
			// realTuneSinCos1.
			if (AbsX < realTune)
			{
				Real.RealFromReal(Y, Constants.realOne);
				return;
			}

			if (Residual3 < realTune)
			{
				Real.RealFromReal(Y, -Constants.realOne);
				return;
			}

			if (Residual1 < realTune || Residual2 < realTune)
			{
				Real.RealFromReal(Y, Constants.realZero);
				return;
			}
			

			// The cosine is calculated in the range between 0 and 2 pi
			Real T = new Real(Constants.realOne);
			Real Cos = new Real(Constants.realOne);
			
			Real xx2 = new Real(xAligned * xAligned);
			
			// T starts at 1, and each pass makes T = -T·x²/(Two1·Two2) with (1,2), (3,4), ...,
			// giving -x²/2!, x⁴/4!, ... The product is passed as a signed long to
			// DivideRealByLong.
			long Two1 = -1;
			long Two2 = 0;
			while(T<-Constants.RealPracticalZero || T>Constants.RealPracticalZero)
			{
				Two1 += 2;
				Two2 += 2;
				Real.ChangeSign(T);
				Real.Multiply(T, T, xx2);
				Real.DivideRealByLong(T, T, (Two1*Two2));
				Real.Add(Cos, Cos, T);
			}
			Real.RealFromReal(Y, Cos);
		}
	}



	// ************************************* Tan

	public class Tan : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Tan(Real x)
		{
			Real.RealFromReal(X, x);
		
			TanDec t = new TanDec(x);
			Real.RealFromReal(Y, t.Y);
			
			YS = Real.RealToStringInternal(t.Y);
		}
	}
	
	public class TanDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public TanDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			// tan x = sin x / cos x from two independent computations; special signs in either
			// flow through Real division.
			SinDec s = new SinDec(x);
			CosDec c = new CosDec(x);
			
			Real.RealFromReal(Y, s.Y / c.Y);
		}
	}



	// ************************************* Ctg

	public class Ctg : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Ctg(Real x)
		{
			Real.RealFromReal(X, x);
		
			CtgDec c = new CtgDec(x);
			Real.RealFromReal(Y, c.Y);
			
			YS = Real.RealToStringInternal(c.Y);
		}
	}
	
	public class CtgDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public CtgDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			SinDec s = new SinDec(x);
			CosDec c = new CosDec(x);
			
			// ctg x = cos x / sin x.
			Real.RealFromReal(Y, c.Y / s.Y);
		}
	}


	
	// ************************************* Sec

	public class Sec : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Sec(Real x)
		{
			Real.RealFromReal(X, x);
		
			SecDec s = new SecDec(x);
			Real.RealFromReal(Y, s.Y);
			
			YS = Real.RealToStringInternal(s.Y);
		}
	}
	
	public class SecDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public SecDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			CosDec c = new CosDec(x);
			// sec x = 1 / cos x.
			Real.RealFromReal(Y, Constants.realOne / c.Y);
		}
	}



	// ************************************* Csc

	public class Csc : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Csc(Real x)
		{
			Real.RealFromReal(X, x);
		
			CscDec c = new CscDec(x);
			Real.RealFromReal(Y, c.Y);
			
			YS = Real.RealToStringInternal(c.Y);
		}
	}
	
	public class CscDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public CscDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			SinDec s = new SinDec(x);
	
			// csc x = 1 / sin x.
			Real.RealFromReal(Y, Constants.realOne / s.Y);
		}
	}



	// ************************************* Asin

	public class Asin : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Asin(Real x)
		{
			Real.RealFromReal(X, x);
		
			AsinDec a = new AsinDec(x);
			Real.RealFromReal(Y, a.Y);
			
			YS = Real.RealToStringInternal(a.Y);
		}
	}
	
	/// <summary>
	/// The constructor computes the arcsine of x into Y. It uses a power series for |x| &lt;=
	/// realSevenOverTen and the arctangent identity otherwise, with snapping at ±1.
	/// </summary>
	public class AsinDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public AsinDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			// Arguments outside [-1, 1] give NaN.
			if (x < Constants.realMinusOne || x > Constants.realOne)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			Real relTune = new Real();
			Real.RealFromReal(relTune, Constants.realTuneAsin1);

			Real AbsX = new Real();
			Real.Abs(AbsX, x);
			// Within realTuneAsin1 of 1 or of -1 the result is ±realPiOverTwo; 1 - x and 1 + x are
			// both non-negative after the range test.
			Real Residual2 = new Real(Constants.realOne - x);
			if (Residual2 < relTune)
			{
				Y = Constants.realPiOverTwo;
				return;
			}
			
			Real Residual3 = new Real(Constants.realOne + x);
			if (Residual3 < relTune)
			{
				Y = -Constants.realPiOverTwo;
				return;
			}
			
			if (AbsX <= Constants.realSevenOverTen)
			{
				ulong cc, cs;
				Real f, a, y;
				
				cc = 0;
				cs = 1;
				f = new Real(Constants.realMinusOne);
				a = new Real(x);
				int cch;
								
				y = new Real(x);
				
				Real OneX = new Real(x);
				
				// Series x + x³/6 + 3x⁵/40 + ...: f runs 1, 3, 5, ..., cc is 2, 4, ... and cs is
				// 3, 5, .... a accumulates the product of f·x²/cc, so the first pass gives a =
				// x³/2 and term x³/6. The loop ends when a term is within RealPracticalZero or
				// after 500 passes.
				for (cch = 0; (OneX < -Constants.RealPracticalZero || OneX > Constants.RealPracticalZero) && cch < 500; cch++)
				{
					cc += 2;
					cs += 2;
					
					Real.Add(f, f, Constants.realTwo);
					Real.Multiply(a, a, f);
					Real.Multiply(a, a, x);
					Real.Multiply(a, a, x);
					Real.RealFromReal(a, a/cc);
					Real.RealFromReal(OneX, a / cs);
					Real.Add(y, y, OneX);
				}
				
				Real.RealFromReal(Y, y);
				
				return;
			}
			
			{
			    // asin x = atan(x / (1 - x²)^realFiveOverTen), the square-root form, for |x| above
			    // realSevenOverTen.
			    PowerDec p = new PowerDec(Constants.realOne - (x*x), Constants.realFiveOverTen);
				AtanDec at = new AtanDec(x / p.Y);
				Real.RealFromReal(Y, at.Y); 
			}
		}
	}



	// ************************************* Acos

	public class Acos : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Acos(Real x)
		{
			Real.RealFromReal(X, x);
		
			AcosDec a = new AcosDec(x);
			Real.RealFromReal(Y, a.Y);
			
			YS = Real.RealToStringInternal(a.Y);
		}
	}
	
	public class AcosDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();
		
		public AcosDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}
			
			AsinDec a = new AsinDec(x);
			
			// acos x = realPiOverTwo - asin x, so AsinDec's range checks and snapping apply.
			Real.RealFromReal(Y, Constants.realPiOverTwo - a.Y);
		}
	}



	// ************************************* Atan

	public class Atan : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Atan(Real x)
		{
			Real.RealFromReal(X, x);
		
			AtanDec a = new AtanDec(x);
			Real.RealFromReal(Y, a.Y);
			
			YS = Real.RealToStringInternal(a.Y);
		}
	}
	
	/// <summary>
	/// The constructor computes the arctangent of x into Y. It handles exact values, uses a
	/// half-angle step near ±1 and reciprocal identities beyond ±1, and sums the series x - x³/3 +
	/// x⁵/5 - ... otherwise.
	/// </summary>
	public class AtanDec : object
	{
		public Real X = new Real();
		public Real Y = new Real();

		public AtanDec(Real x)
		{
			Real.RealFromReal(X, x);

			if (x.Sign == Constants.signNaN)
			{
				Y.Sign = Constants.signNaN;
				return;
			}

			// Infinity of either sign gives uncertainty, not ±π/2.
			if (x.Sign == Constants.signInfinity)
			{
				Y.Sign = Constants.signUncertainty;
				return;
			}
			
			if (x == Constants.realZero)
			{
				Real.RealFromReal(Y, Constants.realZero);
				return;
			}
			
			if (x == Constants.realOne)
			{
				Real.RealFromReal(Y, Constants.realPiOverFour);
				return;
			}

			if (x == Constants.realMinusOne)
			{
				Real.RealFromReal(Y, -Constants.realPiOverFour);
				return;
			}

			// For realSevenOverTen < |x| < 1, atan x = 2·atan(x / (1 + (1 + x²)^realFiveOverTen)),
			// which recurses with a smaller argument.
			if ((x > Constants.realSevenOverTen && x < Constants.realOne) || (x < -Constants.realSevenOverTen && x > -Constants.realOne))
			{
				{
				    PowerDec p = new PowerDec(Constants.realOne + (x*x), Constants.realFiveOverTen);
					AtanDec atnn = new AtanDec(x/(Constants.realOne+p.Y));
					Real.RealFromReal(Y, Constants.realTwo * atnn.Y);
					return;
				}
			}
			
			// For x < -1, atan x = -π/2 - atan(1/x); x = -2 gives -1.5708 + 0.4636 ≈ -1.107.
			if (x < -Constants.realOne)
			{
				AtanDec atn = new AtanDec(Constants.realOne/x);
				Y = -Constants.realPi / Constants.realTwo - atn.Y;
				return;
			}

			// For x > 1, atan x = π/2 - atan(1/x).
			if (x > Constants.realOne)
			{
				AtanDec atn = new AtanDec(Constants.realOne/x);
				Real.RealFromReal(Y, Constants.realPi / Constants.realTwo - atn.Y);
				return;
			}
			
			// f goes x, -x³, x⁵, ... and each term is f/cc with cc = 3, 5, .... The loop stops
			// once a term is within RealPracticalZero; x exactly realSevenOverTen is also handled
			// here.
			ulong cc = 1;
			Real f = new Real(x);
			Real y = new Real(x);
			
			Real OneX = new Real(x);
		
			while(OneX < -Constants.RealPracticalZero || OneX > Constants.RealPracticalZero)
			{	
				cc += 2;
				
				Real.Multiply(f, f, Constants.realMinusOne);
				Real.Multiply(f, f, x);
				Real.Multiply(f, f, x);
				Real.RealFromReal(OneX, f/cc);
				Real.Add(y, y, OneX);
			}
				
			Real.RealFromReal(Y, y);
		}
	}




	// ************************************* Actg

	public class Actg : object
	{
		public string YS;
		public Real X = new Real();
		public Real Y = new Real();
		
		public Actg(Real x)
		{
			// Copies x, takes Y from ActgDec and renders it into YS.
			Real.RealFromReal(X, x);
		
			ActgDec a = new ActgDec(x);
			Real.RealFromReal(Y, a.Y);
			
			YS = Real.RealToStringInternal(a.Y);
		}
	}

}// namespace SolnoTia
