/*
 * Parses the first command-line argument as a Real and prints its square root (a power of one
 * half), natural log, sine, arctangent, hyperbolic sine and gamma, each rounded to scientific
 * form.
 */
using System;
using Math63;
using SolnoTia;

Real x = new Real(args[0]);
Console.WriteLine("sqrt  " + Real.RealToScientificRound(new PowerDec(x, Constants.realFiveOverTen).Y));
Console.WriteLine("ln    " + Real.RealToScientificRound(new LnDec(x).Y));
Console.WriteLine("sin   " + Real.RealToScientificRound(new SinDec(x).Y));
Console.WriteLine("atan  " + Real.RealToScientificRound(new AtanDec(x).Y));
Console.WriteLine("sinh  " + Real.RealToScientificRound(new SinhDec(x).Y));
Console.WriteLine("gamma " + Real.RealToScientificRound(Real.Gamma(x)));
