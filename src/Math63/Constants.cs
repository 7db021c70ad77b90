/*
 * Holds the shared constants used by the Real number type. These are powers of ten in three
 * integer widths, the base-10^9 digit layout, sign codes, the tag strings of Real's internal text
 * form, tolerances, and long literal values such as π, e, ln 2, ln 10 and fifty coefficients.
 * Every member is a static readonly field, so the type initializer builds them once, in
 * declaration order. The Real fields near the end are made by Real's own constructors and
 * operators, and several are computed from Real fields declared above them.
 */
using System.Globalization;

namespace Math63
{
    public struct Constants
    {
        /// <summary>
        /// Powers of ten as ulong run from 10^0 to 10^18. 10^18 is the largest power of ten below
        /// ulong.MaxValue (about 1.8 × 10^19), so the series cannot go one step further.
        /// </summary>
        public static readonly ulong ulong0 = 0ul;
        public static readonly ulong ulong1 = 1ul;
        public static readonly ulong ulong10 = 10ul;
        public static readonly ulong ulongE2 = 100ul;
        public static readonly ulong ulongE3 = 1000ul;
        public static readonly ulong ulongE4 = 10000ul;
        public static readonly ulong ulongE5 = 100000ul;
        public static readonly ulong ulongE6 = 1000000ul;
        public static readonly ulong ulongE7 = 10000000ul;
        public static readonly ulong ulongE8 = 100000000ul;
        public static readonly ulong ulongE9 = 1000000000ul;
        public static readonly ulong ulongE10 = 10000000000ul;
        public static readonly ulong ulongE11 = 100000000000ul;
        public static readonly ulong ulongE12 = 1000000000000ul;
        public static readonly ulong ulongE13 = 10000000000000ul;
        public static readonly ulong ulongE14 = 100000000000000ul;
        public static readonly ulong ulongE15 = 1000000000000000ul;
        public static readonly ulong ulongE16 = 10000000000000000ul;
        public static readonly ulong ulongE17 = 100000000000000000ul;
        public static readonly ulong ulongE18 = 1000000000000000000ul;

        /// <summary>
        /// The int series stops at 10^9 for the same reason: 10^10 would exceed int.MaxValue
        /// (2,147,483,647).
        /// </summary>
        public static readonly int int0 = 0;
        public static readonly int int1 = 1;
        public static readonly int int10 = 10;
        public static readonly int intE2 = 100;
        public static readonly int intE3 = 1000;
        public static readonly int intE4 = 10000;
        public static readonly int intE5 = 100000;
        public static readonly int intE6 = 1000000;
        public static readonly int intE7 = 10000000;
        public static readonly int intE8 = 100000000;
        public static readonly int intE9 = 1000000000;
        /// <summary>
        /// nBody, nBase and nBaseE describe one layout, with nBase = 10^nBaseE = 1,000,000,000.
        /// nPrecision is 81, which is nBody × nBaseE, or 9 × 9.
        /// </summary>
        public static readonly int nBody = 9;
        public static readonly int nBase = 1000000000;
        public static readonly int nBaseE = 9;
        public static readonly int nPrecision = 81;
        /// <summary>
        /// nPrecisionShow is 72, one nine-digit group (nBaseE) fewer than nPrecision's 81.
        /// </summary>
        public static readonly int nPrecisionShow = 72;

        /// <summary>
        /// The long series repeats the int values from 10^0 to 10^9 so code working in long can use
        /// them without widening casts. It has no long0.
        /// </summary>
        public static readonly long long1 = 1L;
        public static readonly long long10 = 10L;
        public static readonly long longE2 = 100L;
        public static readonly long longE3 = 1000L;
        public static readonly long longE4 = 10000L;
        public static readonly long longE5 = 100000L;
        public static readonly long longE6 = 1000000L;
        public static readonly long longE7 = 10000000L;
        public static readonly long longE8 = 100000000L;
        public static readonly long longE9 = 1000000000L;
        /// <summary>
        /// These are long copies of nBody, nBase, nBaseE, nPrecision and nPrecisionShow, with
        /// identical values.
        /// </summary>
        public static readonly long nlongBody = 9L;
        public static readonly long nlongBase = 1000000000L;
        public static readonly long nlongBaseE = 9L;
        public static readonly long nlongPrecision = 81L;
        public static readonly long nlongPrecisionShow = 72L;

        /// <summary>
        /// These are ulong copies of the base. Two values below ulBase multiply to at most (10^9 −
        /// 1)^2, which is less than 10^18 and well inside ulong range.
        /// </summary>
        public static readonly ulong ulBaseE = 9ul;
        public static readonly ulong ulBase = 1000000000ul;
        /// <summary>
        /// ulRoundSection is exactly half of ulBase: 1,000,000,000 / 2 = 500,000,000.
        /// </summary>
        public static readonly ulong ulRoundSection = 500000000ul;

        public static readonly string sPlus = "+";
        public static readonly string sMinus = "-";
        public static readonly string sNaN = "NaN";
        public static readonly string sInfinity = "Infinity";
        public static readonly string sUncertainty = "Uncertainty";
        public static readonly string sE = "E";
        /// <summary>
        /// The separator is read from the current culture once, when the type initializes. Under a
        /// culture whose decimal separator is a comma it holds ",", and a later change of culture
        /// does not update it.
        /// </summary>
        public static readonly string sDot = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static readonly string sZero = "0";
        public static readonly string sOne = "1";
        public static readonly string sTwo = "2";
        public static readonly string sThree = "3";
        public static readonly string sFour = "4";
        public static readonly string sFive = "5";
        public static readonly string sSix = "6";
        public static readonly string sSeven = "7";
        public static readonly string sEight = "8";
        public static readonly string sNine = "9";
        public static readonly string sTen = "10";
        public static readonly string sEmpty = "";
        /// <summary>
        /// The "D9" format pads an integer with leading zeros to at least nine digits, for example
        /// 42 → "000000042". That width matches nBaseE, so nine-digit groups joined end to end keep
        /// their inner zeros.
        /// </summary>
        public static readonly string sInternalFormat = "D9";
        /// <summary>
        /// These tag pairs delimit the internal text form, as the sinternal strings below show.
        /// &lt;R … R&gt; wraps the whole value, &lt;S … S&gt; the sign code, &lt;B … B&gt; the body
        /// digits and &lt;E … E&gt; the exponent.
        /// </summary>
        public static readonly string sRealStart = "<R";
        public static readonly string sRealEnd = "R>";
        public static readonly string sSignStart = "<S";
        public static readonly string sSignEnd = "S>";
        public static readonly string sBodyStart = "<B";
        public static readonly string sBodyEnd = "B>";
        public static readonly string sExponentStart = "<E";
        public static readonly string sExponentEnd = "E>";
        /// <summary>
        /// These are ready-made internal strings. The number inside &lt;S … S&gt; matches the sign
        /// codes declared next: 0 for zero, -1 and 1 for minus one and one, 2 for infinity, 3 for
        /// uncertainty and 4 for NaN. The body is all zeros except a trailing 1 for ±1, and each
        /// exponent is 0.
        /// </summary>
        public static readonly string sinternalZero = "<R<S0S><B000000000000000000000000000000000000000000000000000000000000000000000000000000000B><E0E>R>";
        public static readonly string sinternalMinusOne = "<R<S-1S><B000000000000000000000000000000000000000000000000000000000000000000000000000000001B><E0E>R>";
        public static readonly string sinternalOne = "<R<S1S><B000000000000000000000000000000000000000000000000000000000000000000000000000000001B><E0E>R>";
        public static readonly string sinternalInfinity = "<R<S2S><B000000000000000000000000000000000000000000000000000000000000000000000000000000000B><E0E>R>";
        public static readonly string sinternalUncertainty = "<R<S3S><B000000000000000000000000000000000000000000000000000000000000000000000000000000000B><E0E>R>";
        public static readonly string sinternalNaN = "<R<S4S><B000000000000000000000000000000000000000000000000000000000000000000000000000000000B><E0E>R>";

        /// <summary>
        /// Besides -1, 0 and +1, the codes 2, 3 and 4 mark infinity, uncertainty and NaN. These are
        /// the same integers that appear in the &lt;S … S&gt; fields of the sinternal strings
        /// above.
        /// </summary>
        public static readonly int signPlus = 1;
        public static readonly int signMinus = -1;
        public static readonly int signZero = 0;
        public static readonly int signInfinity = 2;
        public static readonly int signUncertainty = 3;
        public static readonly int signNaN = 4;

        /// <summary>
        /// From here down, each Real is constructed during type initialization. The tolerances sit
        /// at or next to the nPrecisionShow place: 1E-72 is one unit in the 72nd decimal place,
        /// 1E-71 is one place coarser and 1E-73 one place finer.
        /// </summary>
        public static readonly Real realOneForRounding = new Real("1E-72");
        public static readonly Real RealPracticalZero = new Real("1E-71");
        public static readonly Real realPrecisionForDividing = new Real("1E-73");
        public static readonly Real realPrecisionForLnLog = new Real("1E-72");
        public static readonly Real realTunePower1 = new Real("1E-67");
        public static readonly Real realTunePower2 = new Real("1E-71");
        public static readonly Real realTuneSinCos1 = new Real("1E-65");
        public static readonly Real realTuneAsin1 = new Real("1E-70");
        /// <summary>
        /// realTuneSinMax is 1E71, the reciprocal scale of the 1E-71 tolerances, so it has 72
        /// integer digits.
        /// </summary>
        public static readonly Real realTuneSinMax = new Real("1E71");
        public static readonly Real realExponentRange = new Real("400");
        public static readonly Real realForDivision1 = new Real("0.499999");
        public static readonly Real realForDivision2 = new Real("0.75");
        /// <summary>
        /// Small integers are built from int arguments, while the decimal fractions below are
        /// parsed from strings.
        /// </summary>
        public static readonly Real realZero = new Real(0);
        public static readonly Real realOne = new Real(1);
        public static readonly Real realMinusOne = new Real(-1);
        public static readonly Real realTwo = new Real(2);
        public static readonly Real realThree = new Real(3);
        public static readonly Real realFour = new Real(4);
        public static readonly Real realFive = new Real(5);
        public static readonly Real realSix = new Real(6);
        public static readonly Real realSeven = new Real(7);
        public static readonly Real realEight = new Real(8);
        public static readonly Real realNine = new Real(9);
        public static readonly Real realTen = new Real(10);
        public static readonly Real realOneOverTen = new Real("0.1");
        public static readonly Real realFiveOverTen = new Real("0.5");
        public static readonly Real realSevenOverTen = new Real("0.7");
        /// <summary>
        /// realBase holds the same value as nBase and ulBase, 10^9, as a Real.
        /// </summary>
        public static readonly Real realBase = new Real(1000000000);
        /// <summary>
        /// The π literal carries far more digits than nPrecision's 81.
        /// </summary>
        public static readonly Real realPi = new Real("3.14159265358979323846264338327950288419716939937510582097494459230781640628620899862803482534211706798214808651328230664709384460955058223172535940812848111745028410270193852110555964462294895493038196");
        /// <summary>
        /// The derived constants use Real operators on fields declared above them. Static
        /// initializers run in textual order, so moving one of these lines above a field it reads
        /// would read that field before it is assigned.
        /// </summary>
        public static readonly Real realTwoPi = new Real(realTwo * realPi);
        /// <summary>
        /// realOneOverTwoPi divides by realTwoPi, so it relies on the line just above having
        /// already run.
        /// </summary>
        public static readonly Real realOneOverTwoPi = new Real(realOne / realTwoPi);
        public static readonly Real realPiOverTwo = new Real(realPi / realTwo);
        /// <summary>
        /// The expression evaluates left to right as (3 × π) / 2: the product is formed first, and
        /// then it is halved.
        /// </summary>
        public static readonly Real realThreePiOverTwo = new Real(realThree * realPi / realTwo);
        public static readonly Real realPiOverFour = new Real(realPi / realFour);
        /// <summary>
        /// π scaled by 10^2, 10^4, 10^6 and 10^8 is parsed from literals with the decimal point
        /// shifted, not multiplied out from realPi. Each is paired with twice its value, so
        /// realPiE2 is 314.159… and realTwoPiE2 is 628.318….
        /// </summary>
        public static readonly Real realPiE2 = new Real("314.159265358979323846264338327950288419716939937510582097494459230781640628620899862803482534211706798214808651328230664709384460955058223172535940812848111745028410270193852110555964462294895493038196");
        public static readonly Real realTwoPiE2 = new Real(realTwo * realPiE2);
        public static readonly Real realPiE4 = new Real("31415.9265358979323846264338327950288419716939937510582097494459230781640628620899862803482534211706798214808651328230664709384460955058223172535940812848111745028410270193852110555964462294895493038196");
        public static readonly Real realTwoPiE4 = new Real(realTwo * realPiE4);
        /// <summary>
        /// In this literal the point sits after seven digits (3141592.6…), which is 10^6 × π.
        /// </summary>
        public static readonly Real realPiE6 = new Real("3141592.65358979323846264338327950288419716939937510582097494459230781640628620899862803482534211706798214808651328230664709384460955058223172535940812848111745028410270193852110555964462294895493038196");
        public static readonly Real realTwoPiE6 = new Real(realTwo * realPiE6);
        /// <summary>
        /// In this literal the point sits after nine digits (314159265.3…), one full nine-digit
        /// group, which is 10^8 × π.
        /// </summary>
        public static readonly Real realPiE8 = new Real("314159265.358979323846264338327950288419716939937510582097494459230781640628620899862803482534211706798214808651328230664709384460955058223172535940812848111745028410270193852110555964462294895493038196");
        public static readonly Real realTwoPiE8 = new Real(realTwo * realPiE8);
        /// <summary>
        /// e, ln 2 and ln 10 are parsed from long decimal literals in the same way as π.
        /// </summary>
        public static readonly Real realNumE = new Real("2.718281828459045235360287471352662497757247093699959574966967627724076630353547594571382178525166427427466391932003059921817413596629043572900334295260595630738132328627943490763233829880753195251019011573834187930702154089149");
        public static readonly Real realLn2 = new Real("0.693147180559945309417232121458176568075500134360255254120680009493393621969694715605863326996418687542001481020570685733685520235758130557032670751635075961930727570828371435190307038623891673471123350");
        public static readonly Real realLn10 = new Real("2.302585092994045684017991454684364207601101488628772976033327900967572609677352480235997205089598298341967784042286248633409525465082806756666287369098781689482907208325554680843799894826233198528393505");

        /// <summary>
        /// These are fifty coefficients, spougeC0 through spougeC49. Each carries an explicit sign
        /// and 72 significant digits, which is nPrecisionShow, and each is written in E notation.
        /// From C1 onward the signs alternate, starting with +.
        /// </summary>
        public static readonly Real spougeC0 = new Real("+2.50662827463100050241576528481104525300698674060993831662992357634229366E0");
        public static readonly Real spougeC1 = new Real("+1.33514260074656978336756988866769391317173281138064838173266429655748591E22");
        public static readonly Real spougeC2 = new Real("-2.33344187578487920335295724573353962252811826005444321857217873296820001E23");
        public static readonly Real spougeC3 = new Real("+1.95458831726465510713549071352414629921888654324661510237365611792725307E24");
        public static readonly Real spougeC4 = new Real("-1.04483407575962654755212334064107299438843660732397997859369972292226344E25");
        public static readonly Real spougeC5 = new Real("+4.00402477408340809498431124099429258975767288614520682718762255912969655E25");
        public static readonly Real spougeC6 = new Real("-1.17156308340910832237217925332801377078026654440169293370527528327440279E26");
        public static readonly Real spougeC7 = new Real("+2.72191893439517618699698311456946179423074537665488617594896851659257453E26");
        public static readonly Real spougeC8 = new Real("-5.15593438071564516380643413416082913792327827005714539574898612442640392E26");
        /// <summary>
        /// The magnitudes climb to about 10^27 around C10–C12 and then shrink steadily.
        /// </summary>
        public static readonly Real spougeC9 = new Real("+8.11364527675316261514023573550211513508607765704722385216921172236039883E26");
        public static readonly Real spougeC10 = new Real("-1.07543993869758973265190610030505414619241632073104722546695745790967711E27");
        public static readonly Real spougeC11 = new Real("+1.21310986697312830531356193624927731025565525734019389618351197327357352E27");
        public static readonly Real spougeC12 = new Real("-1.17366986917958097346511913158572073643035606557973372498259713055334901E27");
        public static readonly Real spougeC13 = new Real("+9.79671371804392884220249173937657671924398351436167730466293909078290312E26");
        public static readonly Real spougeC14 = new Real("-7.08605946415878347641989213743362883419988198477504600969455566298043401E26");
        public static readonly Real spougeC15 = new Real("+4.45538417161364877185699062745203350758521966046609389373625955407369063E26");
        public static readonly Real spougeC16 = new Real("-2.44025936274838213483687504215171929567301165802609741217081857672323098E26");
        public static readonly Real spougeC17 = new Real("+1.16567724031135457203243654545821530970438977493202445401401166785313655E26");
        public static readonly Real spougeC18 = new Real("-4.85824627491155828133410818841284774129384189429855203676366979963087530E25");
        public static readonly Real spougeC19 = new Real("+1.76595346282089934610097916233959066871480627026534878262366357931587199E25");
        public static readonly Real spougeC20 = new Real("-5.59247823947546951276229512181782851083904396076990589572360044865381401E24");
        public static readonly Real spougeC21 = new Real("+1.54019005648414567604192831590516116559579821522621929964214317776013013E24");
        public static readonly Real spougeC22 = new Real("-3.67958852263188016432896445624639613078022844703366671577687935660410125E23");
        public static readonly Real spougeC23 = new Real("+7.60097164687315666937300247267892570254589129255347134697056706906917800E22");
        public static readonly Real spougeC24 = new Real("-1.35218395515638821212710198936028693694321041340049123553066723903582647E22");
        public static readonly Real spougeC25 = new Real("+2.06151543063020184333452846338087180076377282749747520921208320785052176E21");
        public static readonly Real spougeC26 = new Real("-2.67798753057063916154346527524968382464125342573566775357712989629460096E20");
        public static readonly Real spougeC27 = new Real("+2.94402647659140758146934859402618671719748468588126266682606456777316462E19");
        public static readonly Real spougeC28 = new Real("-2.71718703387730373401537440106057489232496416736481670243570349558962878E18");
        public static readonly Real spougeC29 = new Real("+2.08589862382020907024112050441164550211036754938984631912678653489556558E17");
        public static readonly Real spougeC30 = new Real("-1.31745469634991410860145128335872770121267977578549137623291426506078711E16");
        public static readonly Real spougeC31 = new Real("+6.75958308157446917852568785659614665226626369296995534083473607773134911E14");
        public static readonly Real spougeC32 = new Real("-2.77563794673053521053181607148578191569734549132096779870552926662998743E13");
        public static readonly Real spougeC33 = new Real("+8.96240138482629671111332544100482040044291690115564714682521539011953960E11");
        public static readonly Real spougeC34 = new Real("-2.22866833411312298048187628379226920659540313330715483505453622584676771E10");
        public static readonly Real spougeC35 = new Real("+4.16294872740633280434887531393285641691318941190584751501556513988109552E8");
        public static readonly Real spougeC36 = new Real("-5.66807208529952158457156336517644744453982855815253208463413757846421362E6");
        public static readonly Real spougeC37 = new Real("+5.42282356755957987568418943927059835381662570709733187427814079706441305E4");
        public static readonly Real spougeC38 = new Real("-3.48412426703440226128114013321566649395327149184782998756618907347671203E2");
        /// <summary>
        /// From C39 onward the magnitudes fall below 10 and keep shrinking: C40 is about 10^-3 and
        /// C49 is about 10^-61.
        /// </summary>
        public static readonly Real spougeC39 = new Real("+1.42015978257553143675005688652311518092235712633308770159229780339927521E0");
        public static readonly Real spougeC40 = new Real("-3.41475651433372967841436067466899406433085724895236940496053336722082811E-3");
        public static readonly Real spougeC41 = new Real("+4.40379304532731005945384901774184374101907290476709672636272187714714963E-6");
        public static readonly Real spougeC42 = new Real("-2.68016413003502392328715943989338336565937048327153958693905918767090372E-9");
        public static readonly Real spougeC43 = new Real("+6.44243222837434141837686612898488188880861798449813425171554507518824618E-13");
        public static readonly Real spougeC44 = new Real("-4.72280062732823185234386094229632422602250692809822783898720739439563912E-17");
        public static readonly Real spougeC45 = new Real(" +7.09640274364774218685630652031562875687538405739988432939523609244489869E-22");
        public static readonly Real spougeC46 = new Real("-1.13004482792451029440016740313671874646015677674877331209114503275758568E-27");
        public static readonly Real spougeC47 = new Real("+5.60340608462777597213794890708661298603093304832608655587689712830508486E-35");
        public static readonly Real spougeC48 = new Real("-5.68651523620518765285302842742640643714297907981078080110313900110004604E-45");
        /// <summary>
        /// C49, at about 2.19 × 10^-61, is still far larger than the 1E-71 RealPracticalZero
        /// declared above.
        /// </summary>
        public static readonly Real spougeC49 = new Real("+2.18970542227097584727032001112840808431030618827031783873904628686282182E-61");
    }
}
