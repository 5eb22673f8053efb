using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents a function that can be evaluated.
    /// </summary>
    [Serializable]
    public abstract class FunctionInfo
    {
        // predefined functions
        #region Built-in functions
        // Math functions	
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Abs function.
        /// </summary>
        public static readonly FunctionInfo AbsFunction = new AbsFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AcosFunction function.
        /// </summary>
        public static readonly FunctionInfo AcosFunction = new AcosFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Acosh function.
        /// </summary>
        public static readonly FunctionInfo AcoshFunction = new AcoshFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the And function.
        /// </summary>
        public static readonly FunctionInfo AndFunction = new AndFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Asin function.
        /// </summary>
        public static readonly FunctionInfo AsinFunction = new AsinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Asinh function.
        /// </summary>
        public static readonly FunctionInfo AsinhFunction = new AsinhFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the arctangent function.
        /// </summary>
        public static readonly FunctionInfo AtanFunction = new AtanFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the arctangent2 function.
        /// </summary>
        public static readonly FunctionInfo Atan2Function = new Atan2FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Atanh function.
        /// </summary>
        public static readonly FunctionInfo AtanhFunction = new AtanhFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AveDev function.
        /// </summary>
        public static readonly FunctionInfo AveDevFunction = new AveDevFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Average function.
        /// </summary>
        public static readonly FunctionInfo AverageFunction = new AverageFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Ceiling function.
        /// </summary>
        public static readonly FunctionInfo CeilingFunction = new CeilingFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Combin function.
        /// </summary>
        public static readonly FunctionInfo CombinFunction = new CombinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Cos function.
        /// </summary>
        public static readonly FunctionInfo CosFunction = new CosFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Cosh function.
        /// </summary>
        public static readonly FunctionInfo CoshFunction = new CoshFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Degrees function.
        /// </summary>
        public static readonly FunctionInfo DegreesFunction = new DegreesFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Delta function.
        /// </summary>
        public static readonly FunctionInfo DeltaFunction = new DeltaFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the EvenFunction function.
        /// </summary>
        public static readonly FunctionInfo EvenFunction = new EvenFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Exp function
        /// </summary>
        public static readonly FunctionInfo ExpFunction = new ExpFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FactorialFunction function.
        /// </summary>
        public static readonly FunctionInfo FactFunction = new FactFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FactorialDoublFunction function.
        /// </summary>
        public static readonly FunctionInfo FactDoubleFunction = new FactDoubleFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FisherFunction function.
        /// </summary>
        public static readonly FunctionInfo FisherFunction = new FisherFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FisherInvFunction function.
        /// </summary>
        public static readonly FunctionInfo FisherInvFunction = new FisherInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Floor function.
        /// </summary>
        public static readonly FunctionInfo FloorFunction = new FloorFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the GcdFunction function.
        /// </summary>
        public static readonly FunctionInfo GcdFunction = new GcdFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the GeoMeanFunction function.
        /// </summary>
        public static readonly FunctionInfo GeoMeanFunction = new GeoMeanFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the GeStepFunction function.
        /// </summary>
        public static readonly FunctionInfo GeStepFunction = new GeStepFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Int function
        /// </summary>
        public static readonly FunctionInfo IntFunction = new IntFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsEven function
        /// </summary>
        public static readonly FunctionInfo IsEvenFunction = new IsEvenFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsOddFunction function
        /// </summary>
        public static readonly FunctionInfo IsOddFunction = new IsOddFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Ln function
        /// </summary>
        public static readonly FunctionInfo LnFunction = new LnFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Log function
        /// </summary>
        public static readonly FunctionInfo LogFunction = new LogFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Log10 function
        /// </summary>
        public static readonly FunctionInfo Log10Function = new Log10FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the LcmFunction function.
        /// </summary>
        public static readonly FunctionInfo LcmFunction = new LcmFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MaxFunction function
        /// </summary>
        public static readonly FunctionInfo MaxFunction = new MaxFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MultinomialFunction function.
        /// </summary>
        public static readonly FunctionInfo MultinomialFunction = new MultinomialFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MaxA function.
        /// </summary>
        public static readonly FunctionInfo MaxAFunction = new MaxAFunctionInfo();        

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MinA function.
        /// </summary>
        public static readonly FunctionInfo MinAFunction = new MinAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MinFunction function
        /// </summary>
        public static readonly FunctionInfo MinFunction = new MinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Mod function
        /// </summary>
        public static readonly FunctionInfo ModFunction = new ModFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MRoundFunction function.
        /// </summary>
        public static readonly FunctionInfo MRoundFunction = new MRoundFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Odd function
        /// </summary>
        public static readonly FunctionInfo OddFunction = new OddFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PiFunction function
        /// </summary>
        public static readonly FunctionInfo PiFunction = new PiFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Power function
        /// </summary>
        public static readonly FunctionInfo PowerFunction = new PowerFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ProductFunction function
        /// </summary>
        public static readonly FunctionInfo ProductFunction = new ProductFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Quotient function
        /// </summary>
        public static readonly FunctionInfo QuotientFunction = new QuotientFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Radians function.
        /// </summary>
        public static readonly FunctionInfo RadiansFunction = new RadiansFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Rand function.
        /// </summary>
        public static readonly FunctionInfo RandFunction = new RandFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the RandBetweenFunction function.
        /// </summary>
        public static readonly FunctionInfo RandBetweenFunction = new RandBetweenFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Roman function.
        /// </summary>
        public static readonly FunctionInfo RomanFunction = new RomanFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Round function
        /// </summary>
        public static readonly FunctionInfo RoundFunction = new RoundFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the RoundDown function
        /// </summary>
        public static readonly FunctionInfo RoundDownFunction = new RoundDownFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the RoundUp function
        /// </summary>
        public static readonly FunctionInfo RoundUpFunction = new RoundUpFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SeriesSum function.
        /// </summary>
        public static readonly FunctionInfo SeriesSumFunction = new SeriesSumFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Sign function.
        /// </summary>
        public static readonly FunctionInfo SignFunction = new SignFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Sin function
        /// </summary>
        public static readonly FunctionInfo SinFunction = new SinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Sinh function
        /// </summary>
        public static readonly FunctionInfo SinhFunction = new SinhFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Sqrt function
        /// </summary>
        public static readonly FunctionInfo SqrtFunction = new SqrtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SqrtPi function.
        /// </summary>
        public static readonly FunctionInfo SqrtPiFunction = new SqrtPiFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SubtotalFunction function
        /// </summary>
        public static readonly FunctionInfo SubtotalFunction = new SubtotalFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Sum function
        /// </summary>
        public static readonly FunctionInfo SumFunction = new SumFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumIfFunction function
        /// </summary>
        public static readonly FunctionInfo SumIfFunction = new SumIfFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumIfsFunction function.
        /// </summary>
        public static readonly FunctionInfo SumIfsFunction = new SumIfsFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumProductFunction function
        /// </summary>
        public static readonly FunctionInfo SumProductFunction = new SumProductFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumSq function
        /// </summary>
        public static readonly FunctionInfo SumSqFunction = new SumSqFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumX2MY2 function
        /// </summary>
        public static readonly FunctionInfo SumX2MY2Function = new SumX2MY2FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumX2PY2 function
        /// </summary>
        public static readonly FunctionInfo SumX2PY2Function = new SumX2PY2FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SumXMY2 function
        /// </summary>
        public static readonly FunctionInfo SumXMY2Function = new SumXMY2FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Tan function
        /// </summary>
        public static readonly FunctionInfo TanFunction = new TanFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Tanh function
        /// </summary>
        public static readonly FunctionInfo TanhFunction = new TanhFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TruncFunction function
        /// </summary>
        public static readonly FunctionInfo TruncFunction = new TruncFunctionInfo();


        // Logical functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FalseFunction function
        /// </summary>
        public static readonly FunctionInfo FalseFunction = new FalseFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the If function
        /// </summary>
        public static readonly FunctionInfo IfFunction = new IfFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IfErrorFunction function
        /// </summary>
        public static readonly FunctionInfo IfErrorFunction = new IfErrorFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Not function
        /// </summary>
        public static readonly FunctionInfo NotFunction = new NotFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Or function
        /// </summary>
        public static readonly FunctionInfo OrFunction = new OrFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TrueFunction function
        /// </summary>
        public static readonly FunctionInfo TrueFunction = new TrueFunctionInfo();


        // Text functions
        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Char function
        /// </summary>
        public static readonly FunctionInfo CharFunction = new CharFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Clean function
        /// </summary>
        public static readonly FunctionInfo CleanFunction = new CleanFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Code function
        /// </summary>
        public static readonly FunctionInfo CodeFunction = new CodeFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Concatenate function
        /// </summary>
        public static readonly FunctionInfo ConcatenateFunction = new ConcatenateFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Dollar function
        /// </summary>
        public static readonly FunctionInfo DollarFunction = new DollarFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Exact function
        /// </summary>
        public static readonly FunctionInfo ExactFunction = new ExactFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Find function
        /// </summary>
        public static readonly FunctionInfo FindFunction = new FindFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Fixed function
        /// </summary>
        public static readonly FunctionInfo FixedFunction = new FixedFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Left function
        /// </summary>
        public static readonly FunctionInfo LeftFunction = new LeftFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Len function
        /// </summary>
        public static readonly FunctionInfo LenFunction = new LenFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Lower function.
        /// </summary>
        public static readonly FunctionInfo LowerFunction = new LowerFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Mid function
        /// </summary>
        public static readonly FunctionInfo MidFunction = new MidFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Proper function.
        /// </summary>
        public static readonly FunctionInfo ProperFunction = new ProperFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Replace function
        /// </summary>
        public static readonly FunctionInfo ReplaceFunction = new ReplaceFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Rept function
        /// </summary>
        public static readonly FunctionInfo ReptFunction = new ReptFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Right function
        /// </summary>
        public static readonly FunctionInfo RightFunction = new RightFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Search function
        /// </summary>
        public static readonly FunctionInfo SearchFunction = new SearchFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Substitute function
        /// </summary>
        public static readonly FunctionInfo SubstituteFunction = new SubstituteFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the T function
        /// </summary>
        public static readonly FunctionInfo TFunction = new TFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Text function
        /// </summary>
        public static readonly FunctionInfo TextFunction = new TextFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Trim function
        /// </summary>
        public static readonly FunctionInfo TrimFunction = new TrimFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Upper function
        /// </summary>
        public static readonly FunctionInfo UpperFunction = new UpperFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Value function
        /// </summary>
        public static readonly FunctionInfo ValueFunction = new ValueFunctionInfo();


        // Date and time functions
        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Date function
        /// </summary>
        public static readonly FunctionInfo DateFunction = new DateFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the DateDif function
        /// </summary>
        public static readonly FunctionInfo DateDifFunction = new DateDifFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the DateValue function
        /// </summary>
        public static readonly FunctionInfo DateValueFunction = new DateValueFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Day function
        /// </summary>
        public static readonly FunctionInfo DayFunction = new DayFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Days360 function
        /// </summary>
        public static readonly FunctionInfo Days360Function = new Days360FunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the EDate function
        /// </summary>
        public static readonly FunctionInfo EDateFunction = new EDateFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the EoMonth function
        /// </summary>
        public static readonly FunctionInfo EoMonthFunction = new EoMonthFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Hour function
        /// </summary>
        public static readonly FunctionInfo HourFunction = new HourFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Minute function
        /// </summary>
        public static readonly FunctionInfo MinuteFunction = new MinuteFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Month function
        /// </summary>
        public static readonly FunctionInfo MonthFunction = new MonthFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the NetWorkdays function
        /// </summary>
        public static readonly FunctionInfo NetWorkdaysFunction = new NetWorkdaysFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Now function
        /// </summary>
        public static readonly FunctionInfo NowFunction = new NowFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Second function
        /// </summary>
        public static readonly FunctionInfo SecondFunction = new SecondFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Time function
        /// </summary>
        public static readonly FunctionInfo TimeFunction = new TimeFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the TimeValue function
        /// </summary>
        public static readonly FunctionInfo TimeValueFunction = new TimeValueFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Today function
        /// </summary>
        public static readonly FunctionInfo TodayFunction = new TodayFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Weekday function
        /// </summary>
        public static readonly FunctionInfo WeekdayFunction = new WeekdayFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the WeekNum function
        /// </summary>
        public static readonly FunctionInfo WeekNumFunction = new WeekNumFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Workday function
        /// </summary>
        public static readonly FunctionInfo WorkdayFunction = new WorkdayFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Year function
        /// </summary>
        public static readonly FunctionInfo YearFunction = new YearFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the YearFrac function
        /// </summary>
        public static readonly FunctionInfo YearFracFunction = new YearFracFunctionInfo();


        // Statistical functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AverageA function
        /// </summary>
        public static readonly FunctionInfo AverageAFunction = new AverageAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AverageIf function
        /// </summary>
        public static readonly FunctionInfo AverageIfFunction = new AverageIfFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AverageIfs function
        /// </summary>
        public static readonly FunctionInfo AverageIfsFunction = new AverageIfsFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the BetaDistFunction function
        /// </summary>
        public static readonly FunctionInfo BetaDistFunction = new BetaDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the BetaInv function
        /// </summary>
        public static readonly FunctionInfo BetaInvFunction = new BetaInvFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the BinomDistFunction function
        /// </summary>
        public static readonly FunctionInfo BinomDistFunction = new BinomDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ChiDistFunction function
        /// </summary>
        public static readonly FunctionInfo ChiDistFunction = new ChiDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ChiInvFunction function
        /// </summary>
        public static readonly FunctionInfo ChiInvFunction = new ChiInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ChiTestFunction function
        /// </summary>
        public static readonly FunctionInfo ChiTestFunction = new ChiTestFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ConfidenceFunction function
        /// </summary>
        public static readonly FunctionInfo ConfidenceFunction = new ConfidenceFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CorrelFunction function
        /// </summary>
        public static readonly FunctionInfo CorrelFunction = new CorrelFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CountA function
        /// </summary>
        public static readonly FunctionInfo CountAFunction = new CountAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CountBlank function
        /// </summary>
        public static readonly FunctionInfo CountBlankFunction = new CountBlankFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Count function
        /// </summary>
        public static readonly FunctionInfo CountFunction = new CountFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CountIf function
        /// </summary>
        public static readonly FunctionInfo CountIfFunction = new CountIfFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CountIfs function
        /// </summary>
        public static readonly FunctionInfo CountIfsFunction = new CountIfsFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CritBinomFunction function
        /// </summary>
        public static readonly FunctionInfo CritBinomFunction = new CritBinomFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the CovarFunction function.
        /// </summary>
        public static readonly FunctionInfo CovarFunction = new CovarFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DevSqFunction function
        /// </summary>
        public static readonly FunctionInfo DevSqFunction = new DevSqFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ExponDistFunction function
        /// </summary>
        public static readonly FunctionInfo ExponDistFunction = new ExponDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FDistFunction function
        /// </summary>
        public static readonly FunctionInfo FDistFunction = new FDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FInv function
        /// </summary>
        public static readonly FunctionInfo FInvFunction = new FInvFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Forecast function.
        /// </summary>
        public static readonly FunctionInfo ForecastFunction = new ForecastFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Frequency function.
        /// </summary>
        public static readonly FunctionInfo FrequencyFunction = new FrequencyFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FTestFunction function
        /// </summary>
        public static readonly FunctionInfo FTestFunction = new FTestFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the GammaDistFunction function
        /// </summary>
        public static readonly FunctionInfo GammaDistFunction = new GammaDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the GammaInvFunction function
        /// </summary>
        public static readonly FunctionInfo GammaInvFunction = new GammaInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the GammaLn function
        /// </summary>
        public static readonly FunctionInfo GammaLnFunction = new GammaLnFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Growth function
        /// </summary>
        public static readonly FunctionInfo GrowthFunction = new GrowthFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the HarMeanFunction function
        /// </summary>
        public static readonly FunctionInfo HarMeanFunction = new HarMeanFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Hypgeomdist function.
        /// </summary>
        public static readonly FunctionInfo HypGeomDistFunction = new HypGeomDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Intercept function.
        /// </summary>
        public static readonly FunctionInfo InterceptFunction = new InterceptFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Kurt function.
        /// </summary>
        public static readonly FunctionInfo KurtFunction = new KurtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Large function.
        /// </summary>
        public static readonly FunctionInfo LargeFunction = new LargeFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Linest function.
        /// </summary>
        public static readonly FunctionInfo LinEstFunction = new LinEstFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Logest function.
        /// </summary>
        public static readonly FunctionInfo LogEstFunction = new LogEstFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the LogInvFunction function
        /// </summary>
        public static readonly FunctionInfo LogInvFunction = new LogInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the LogNormDistFunction function
        /// </summary>
        public static readonly FunctionInfo LogNormDistFunction = new LogNormDistFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Median function.
        /// </summary>
        public static readonly FunctionInfo MedianFunction = new MedianFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ModeFunction function
        /// </summary>
        public static readonly FunctionInfo ModeFunction = new ModeFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NegBinomDistFunction function
        /// </summary>
        public static readonly FunctionInfo NegBinomDistFunction = new NegBinomDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NormDistFunction function
        /// </summary>
        public static readonly FunctionInfo NormDistFunction = new NormDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NormInvFunction function
        /// </summary>
        public static readonly FunctionInfo NormInvFunction = new NormInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NormSDistFunction function
        /// </summary>
        public static readonly FunctionInfo NormSDistFunction = new NormSDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NormSInvFunction function
        /// </summary>
        public static readonly FunctionInfo NormSInvFunction = new NormSInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PearsonFunction function
        /// </summary>
        public static readonly FunctionInfo PearsonFunction = new PearsonFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Percentile function
        /// </summary>
        public static readonly FunctionInfo PercentileFunction = new PercentileFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PercentRank function
        /// </summary>
        public static readonly FunctionInfo PercentRankFunction = new PercentRankFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Permut function
        /// </summary>
        public static readonly FunctionInfo PermutFunction = new PermutFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PoissonFunction function
        /// </summary>
        public static readonly FunctionInfo PoissonFunction = new PoissonFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ProbFunction function
        /// </summary>
        public static readonly FunctionInfo ProbFunction = new ProbFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Quartile function
        /// </summary>
        public static readonly FunctionInfo QuartileFunction = new QuartileFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Rank function.
        /// </summary>
        public static readonly FunctionInfo RankFunction = new RankFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the RSqFunction function
        /// </summary>
        public static readonly FunctionInfo RSqFunction = new RSqFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SkewFunction function
        /// </summary>
        public static readonly FunctionInfo SkewFunction = new SkewFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the SlopeFunction function
        /// </summary>
        public static readonly FunctionInfo SlopeFunction = new SlopeFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Small function.
        /// </summary>
        public static readonly FunctionInfo SmallFunction = new SmallFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the StandardizeFunction function
        /// </summary>
        public static readonly FunctionInfo StandardizeFunction = new StandardizeFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the StDevFunction function
        /// </summary>
        public static readonly FunctionInfo StDevFunction = new StDevFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the StDevAFunction function
        /// </summary>
        public static readonly FunctionInfo StDevAFunction = new StDevAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the StDevPFunction function
        /// </summary>
        public static readonly FunctionInfo StDevPFunction = new StDevPFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the StDevPAFunction function
        /// </summary>
        public static readonly FunctionInfo StDevPAFunction = new StDevPAFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the StEyxFunction function
        /// </summary>
        public static readonly FunctionInfo StEyxFunction = new StEyxFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Trend function
        /// </summary>
        public static readonly FunctionInfo TrendFunction = new TrendFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TrimMeanFunction function
        /// </summary>
        public static readonly FunctionInfo TrimMeanFunction = new TrimMeanFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ZTestFunction function
        /// </summary>
        public static readonly FunctionInfo ZTestFunction = new ZTestFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TDistFunction function
        /// </summary>
        public static readonly FunctionInfo TDistFunction = new TDistFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TInv function
        /// </summary>
        public static readonly FunctionInfo TInvFunction = new TInvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TTestFunction function
        /// </summary>
        public static readonly FunctionInfo TTestFunction = new TTestFunctionInfo();

        /// <summary>
        /// Defines the singleton VarFunction function
        /// </summary>
        public static readonly FunctionInfo VarFunction = new VarFunctionInfo();

        /// <summary>
        /// Defines the singleton VarAFunction function
        /// </summary>
        public static readonly FunctionInfo VarAFunction = new VarAFunctionInfo();

        /// <summary>
        /// Defines the singleton VarPFunction function
        /// </summary>
        public static readonly FunctionInfo VarPFunction = new VarPFunctionInfo();

        /// <summary>
        /// Defines the singleton VarPAFunction function
        /// </summary>
        public static readonly FunctionInfo VarPAFunction = new VarPAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the WeibullFunction function
        /// </summary>
        public static readonly FunctionInfo WeibullFunction = new WeibullFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the ErfFunction function.
        /// </summary>
        public static readonly FunctionInfo ErfFunction = new ErfFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the ErfcFunction function.
        /// </summary>
        public static readonly FunctionInfo ErfcFunction = new ErfcFunctionInfo();


        // Financial functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AccrInt function
        /// </summary>
        public static readonly FunctionInfo AccrIntFunction = new AccrIntFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the AccrIntM function
        /// </summary>
        public static readonly FunctionInfo AccrIntMFunction = new AccrIntMFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Amordegrc function
        /// </summary>
        public static readonly FunctionInfo AmordegrcFunction = new AmordegrcFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Amorlinc function
        /// </summary>
        public static readonly FunctionInfo AmorlincFunction = new AmorlincFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CoupDays function
        /// </summary>
        public static readonly FunctionInfo CoupDaysFunction = new CoupDaysFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CoupDaybs function
        /// </summary>
        public static readonly FunctionInfo CoupDayBSFunction = new CoupDayBSFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CoupDaysNC function
        /// </summary>
        public static readonly FunctionInfo CoupDaysNCFunction = new CoupDaysNCFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Coupncd function
        /// </summary>
        public static readonly FunctionInfo CoupNCDFunction = new CoupNCDFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CoupnumFunction function
        /// </summary>
        public static readonly FunctionInfo CoupNumFunction = new CoupNumFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CoupPCD function
        /// </summary>
        public static readonly FunctionInfo CoupPCDFunction = new CoupPcdFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CumIpmt function
        /// </summary>
        public static readonly FunctionInfo CumIpmtFunction = new CumIpmtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the CumPrinc function
        /// </summary>
        public static readonly FunctionInfo CumPrincFunction = new CumPrincFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Db function
        /// </summary>
        public static readonly FunctionInfo DbFunction = new DbFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DCount function
        /// </summary>
        public static readonly FunctionInfo DCountFunction = new DCountFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DCountA function
        /// </summary>
        public static readonly FunctionInfo DCountAFunction = new DCountAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Ddb function
        /// </summary>
        public static readonly FunctionInfo DdbFunction = new DdbFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Disc function
        /// </summary>
        public static readonly FunctionInfo DiscFunction = new DiscFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Dollarde function
        /// </summary>
        public static readonly FunctionInfo DollarDeFunction = new DollarDeFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Dollarfr function
        /// </summary>
        public static readonly FunctionInfo DollarFrFunction = new DollarFrFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DSum function
        /// </summary>
        public static readonly FunctionInfo DSumFunction = new DSumFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DVar function
        /// </summary>
        public static readonly FunctionInfo DVarFunction = new DVarFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DVarP function
        /// </summary>
        public static readonly FunctionInfo DVarPFunction = new DVarPFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DGet function
        /// </summary>
        public static readonly FunctionInfo DGetFunction = new DGetFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DMax function
        /// </summary>
        public static readonly FunctionInfo DMaxFunction = new DMaxFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DMin function
        /// </summary>
        public static readonly FunctionInfo DMinFunction = new DMinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DProduct function
        /// </summary>
        public static readonly FunctionInfo DProductFunction = new DProductFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DStDev function
        /// </summary>
        public static readonly FunctionInfo DStDevFunction = new DStDevFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the DStDevP function
        /// </summary>
        public static readonly FunctionInfo DStDevPFunction = new DStDevPFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Duration function
        /// </summary>
        public static readonly FunctionInfo DurationFunction = new DurationFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Effect function
        /// </summary>
        public static readonly FunctionInfo EffectFunction = new EffectFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Euro function
        /// </summary>
        public static readonly FunctionInfo EuroFunction = new EuroFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the EuroConvert function
        /// </summary>
        public static readonly FunctionInfo EuroConvertFunction = new EuroConvertFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NPer function
        /// </summary>
        public static readonly FunctionInfo NPerFunction = new NPerFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NPV function
        /// </summary>
        public static readonly FunctionInfo NpvFunction = new NpvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FV function
        /// </summary>
        public static readonly FunctionInfo FvFunction = new FvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the FV Schedule function
        /// </summary>
        public static readonly FunctionInfo FvScheduleFunction = new FvScheduleFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IntRate function
        /// </summary>
        public static readonly FunctionInfo IntRateFunction = new IntRateFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the IPmt function
        /// </summary>
        public static readonly FunctionInfo IpmtFunction = new IpmtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Irr function
        /// </summary>
        public static readonly FunctionInfo IrrFunction = new IrrFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Ispmt function
        /// </summary>
        public static readonly FunctionInfo IspmtFunction = new IspmtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MDuration function
        /// </summary>
        public static readonly FunctionInfo MDurationFunction = new MDurationFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MIrr function
        /// </summary>
        public static readonly FunctionInfo MIrrFunction = new MIrrFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Nominal function
        /// </summary>
        public static readonly FunctionInfo NominalFunction = new NominalFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the OddFPrice function
        /// </summary>
        public static readonly FunctionInfo OddFPriceFunction = new OddFPriceFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the OddFYield function
        /// </summary>
        public static readonly FunctionInfo OddFYieldFunction = new OddFYieldFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the OddLPrice function
        /// </summary>
        public static readonly FunctionInfo OddLPriceFunction = new OddLPriceFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the OddLYield function
        /// </summary>
        public static readonly FunctionInfo OddLYieldFunction = new OddLYieldFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PPmt function
        /// </summary>
        public static readonly FunctionInfo PpmtFunction = new PpmtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PmtFunction function
        /// </summary>
        public static readonly FunctionInfo PmtFunction = new PmtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PriceDisc function
        /// </summary>
        public static readonly FunctionInfo PriceDiscFunction = new PriceDiscFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PriceMat function
        /// </summary>
        public static readonly FunctionInfo PriceMatFunction = new PriceMatFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Price function
        /// </summary>
		public static readonly FunctionInfo PriceFunction = new PriceFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the PV function
        /// </summary>
        public static readonly FunctionInfo PvFunction = new PvFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the RateFunction function
        /// </summary>
        public static readonly FunctionInfo RateFunction = new RateFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ReceivedFunction function
        /// </summary>
        public static readonly FunctionInfo ReceivedFunction = new ReceivedFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Sln function
        /// </summary>
        public static readonly FunctionInfo SlnFunction = new SlnFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Syd function
        /// </summary>
		public static readonly FunctionInfo SydFunction = new SydFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TBillEq function
        /// </summary>
        public static readonly FunctionInfo TBillEqFunction = new TBillEqFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TBillPriceFunction function
        /// </summary>
        public static readonly FunctionInfo TBillPriceFunction = new TBillPriceFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the TBillYieldFunction function
        /// </summary>
        public static readonly FunctionInfo TBillYieldFunction = new TBillYieldFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Vdb function
        /// </summary>
        public static readonly FunctionInfo VdbFunction = new VdbFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Xirr function
        /// </summary>
        public static readonly FunctionInfo XirrFunction = new XirrFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Xnpv function
        /// </summary>
        public static readonly FunctionInfo XnpvFunction = new XnpvFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Yield function
        /// </summary>
        public static readonly FunctionInfo YieldFunction = new YieldFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Yielddisc function
        /// </summary>
        public static readonly FunctionInfo YieldDiscFunction = new YieldDiscFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Yieldmat function.
        /// </summary>
        public static readonly FunctionInfo YieldMatFunction = new YieldMatFunctionInfo();


        // Engineering functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the BesselI function
        /// </summary>
        public static readonly FunctionInfo BesselIFunction = new BesselIFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the BesselJ function
        /// </summary>
        public static readonly FunctionInfo BesselJFunction = new BesselJFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the BesselK function
        /// </summary>
        public static readonly FunctionInfo BesselKFunction = new BesselKFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the BesselY function
        /// </summary>
        public static readonly FunctionInfo BesselYFunction = new BesselYFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Bin2Dec function
        /// </summary>
        public static readonly FunctionInfo Bin2DecFunction = new Bin2DecFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Bin2Hex function
        /// </summary>
        public static readonly FunctionInfo Bin2HexFunction = new Bin2HexFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Bin2Oct function
        /// </summary>
        public static readonly FunctionInfo Bin2OctFunction = new Bin2OctFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Complex function
        /// </summary>
        public static readonly FunctionInfo ComplexFunction = new ComplexFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Convert function
        /// </summary>
        public static readonly FunctionInfo ConvertFunction = new ConvertFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Dec2Bin function
        /// </summary>
        public static readonly FunctionInfo Dec2BinFunction = new Dec2BinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Dec2Hex function
        /// </summary>
        public static readonly FunctionInfo Dec2HexFunction = new Dec2HexFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Dec2Oct function
        /// </summary>
        public static readonly FunctionInfo Dec2OctFunction = new Dec2OctFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Hex2Bin function
        /// </summary>
        public static readonly FunctionInfo Hex2BinFunction = new Hex2BinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Hex2Dec function
        /// </summary>
        public static readonly FunctionInfo Hex2DecFunction = new Hex2DecFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Hex2Oct function
        /// </summary>
        public static readonly FunctionInfo Hex2OctFunction = new Hex2OctFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImAbs function
        /// </summary>
        public static readonly FunctionInfo ImAbsFunction = new ImAbsFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Imaginary function
        /// </summary>
        public static readonly FunctionInfo ImaginaryFunction = new ImaginaryFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImArgument function
        /// </summary>
        public static readonly FunctionInfo ImArgumentFunction = new ImArgumentFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImConjugate function
        /// </summary>
        public static readonly FunctionInfo ImConjugateFunction = new ImConjugateFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImCos function
        /// </summary>
        public static readonly FunctionInfo ImCosFunction = new ImCosFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImDiv function
        /// </summary>
        public static readonly FunctionInfo ImDivFunction = new ImDivFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImExp function
        /// </summary>
        public static readonly FunctionInfo ImExpFunction = new ImExpFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImLn function
        /// </summary>
        public static readonly FunctionInfo ImLnFunction = new ImLnFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImLog10 function
        /// </summary>
        public static readonly FunctionInfo ImLog10Function = new ImLog10FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImLog2 function
        /// </summary>
        public static readonly FunctionInfo ImLog2Function = new ImLog2FunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImPower function
        /// </summary>
        public static readonly FunctionInfo ImPowerFunction = new ImPowerFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImProduct function
        /// </summary>
        public static readonly FunctionInfo ImProductFunction = new ImProductFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImReal function
        /// </summary>
        public static readonly FunctionInfo ImRealFunction = new ImRealFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImSin function
        /// </summary>
        public static readonly FunctionInfo ImSinFunction = new ImSinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImSqrt function
        /// </summary>
        public static readonly FunctionInfo ImSqrtFunction = new ImSqrtFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImSub function
        /// </summary>
        public static readonly FunctionInfo ImSubFunction = new ImSubFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ImSum function
        /// </summary>
        public static readonly FunctionInfo ImSumFunction = new ImSumFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Oct2Bin function
        /// </summary>
        public static readonly FunctionInfo Oct2BinFunction = new Oct2BinFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Oct2Dec function
        /// </summary>
        public static readonly FunctionInfo Oct2DecFunction = new Oct2DecFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Oct2Hex function
        /// </summary>
        public static readonly FunctionInfo Oct2HexFunction = new Oct2HexFunctionInfo();


        // Information functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the ErrorType function
        /// </summary>
        public static readonly FunctionInfo ErrorTypeFunction = new ErrorTypeFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsBlank function
        /// </summary>
        public static readonly FunctionInfo IsBlankFunction = new IsBlankFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsErr function
        /// </summary>
        public static readonly FunctionInfo IsErrFunction = new IsErrFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsError function
        /// </summary>
        public static readonly FunctionInfo IsErrorFunction = new IsErrorFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsLogical function
        /// </summary>
        public static readonly FunctionInfo IsLogicalFunction = new IsLogicalFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsNA function
        /// </summary>
        public static readonly FunctionInfo IsNAFunction = new IsNAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsNonText function
        /// </summary>
        public static readonly FunctionInfo IsNonTextFunction = new IsNonTextFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsNumber function
        /// </summary>
        public static readonly FunctionInfo IsNumberFunction = new IsNumberFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsRef function
        /// </summary>
        public static readonly FunctionInfo IsRefFunction = new IsRefFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the IsText function
        /// </summary>
        public static readonly FunctionInfo IsTextFunction = new IsTextFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the N function
        /// </summary>
        public static readonly FunctionInfo NFunction = new NFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the NA function
        /// </summary>
        public static readonly FunctionInfo NAFunction = new NAFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Type function
        /// </summary>
        public static readonly FunctionInfo TypeFunction = new TypeFunctionInfo();


        // Lookup functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Address function
        /// </summary>
        public static readonly FunctionInfo AddressFunction = new AddressFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Choose function
        /// </summary>
        public static readonly FunctionInfo ChooseFunction = new ChooseFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Column function
        /// </summary>
        public static readonly FunctionInfo ColumnFunction = new ColumnFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Columns function.
        /// </summary>
        public static readonly FunctionInfo ColumnsFunction = new ColumnsFunctionInfo();        

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the HLookup function.
        /// </summary>
        public static readonly FunctionInfo HLookupFunction = new HLookupFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Index function
        /// </summary>
        public static readonly FunctionInfo IndexFunction = new IndexFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Lookup function.
        /// </summary>
        public static readonly FunctionInfo LookupFunction = new LookupFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Match function
        /// </summary>
        public static readonly FunctionInfo MatchFunction = new MatchFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Offset function
        /// </summary>
        public static readonly FunctionInfo OffsetFunction = new OffsetFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Row function
        /// </summary>
        public static readonly FunctionInfo RowFunction = new RowFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Rows function.
        /// </summary>
        public static readonly FunctionInfo RowsFunction = new RowsFunctionInfo();

        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Vlookup function
        /// </summary>
        public static readonly FunctionInfo VLookupFunction = new VLookupFunctionInfo();


        // Database functions
        
        /// <summary>
        ///  Defines the singleton <see cref="FunctionInfo"/> for the Daverage function.
        /// </summary>
        public static readonly FunctionInfo DAverageFunction = new DAverageFunctionInfo();        


        // Array functions
        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MDeterm function
        /// </summary>
        public static readonly FunctionInfo MDetermFunction = new MDetermFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MInverse function
        /// </summary>
        public static readonly FunctionInfo MInverseFunction = new MInverseFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the MMult function
        /// </summary>
        public static readonly FunctionInfo MMultFunction = new MMultFunctionInfo();

        /// <summary>
        /// Defines the singleton <see cref="FunctionInfo"/> for the Transpose function
        /// </summary>
        public static readonly FunctionInfo TransposeFunction = new TransposeFunctionInfo();
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the function to use in expressions.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the minimum number of arguments required by the function.
        /// </summary>
        public abstract int MinArgs { get; }

        /// <summary>
        /// Gets the maximum number of arguments required by the function.
        /// </summary>
        public abstract int MaxArgs { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Evaluates the function without a specific calculation/cell context.
        /// </summary>
        /// <param name="args">Array of objects that represent the arguments.</param>
        /// <returns>Returns an object that represents the function return value.</returns>
        public abstract object Evaluate(object[] args);

        /// <summary>
        /// Gets a value indicating whether the function accepts CalcError arguments.
        /// </summary>
        /// <param name="i">The argument index.</param>
        /// <returns>True if the i-th argument accepts CalcError arguments.</returns>
        public virtual bool AcceptsError(int i)
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the function accepts missing values.
        /// </summary>
        /// <param name="i">The argument index.</param>
        /// <returns>True if the i-th argument accepts missing arguments</returns>
        public virtual bool AcceptsMissingArgument(int i)
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the function accepts references as arguments.
        /// </summary>
        /// <param name="i">The argument index.</param>
        /// <returns>True if the i-th argument accepts references as an argument.</returns>
        public virtual bool AcceptsReference(int i)
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the function ignores argument values.
        /// </summary>
        /// <param name="i">The argument index.</param>
        /// <returns>True if the i-th argument values are ignored when calculating the function value.</returns>
        public virtual bool IgnoresValues(int i)
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the function depends on the context where it is located.
        /// </summary>
        public virtual bool IsContextSensitive
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the function depends on external factors (like time or random generators) and always needs to be reevaluated.
        /// </summary>
        /// <returns>True if the function always needs to be reevaluated.</returns>
        public virtual bool IsVolatile()
        {
            return false;
        }

        /// <summary>
        /// Evaluates the function using a given argument list and an optional context (workbook, worksheet, cell).
        /// </summary>
        /// <param name="args">Array of objects that represent the arguments.</param>
        /// <param name="context">The evaluation context (Workbook, Worksheet, Cell, etc).</param>
        /// <returns>Returns an object that represents the function return value.</returns>
        public virtual object Evaluate(object[] args, object context)
        {
            return Evaluate(args);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }

	/// <summary>
	/// Represents a function that has not been defined yet.
	/// </summary>
    public class UndefinedFunctionInfo : FunctionInfo
    {
        string _name;

		/// <summary>
		/// Initializes a new instance of the <see cref="UndefinedFunctionInfo"/> that represents a function that has not been defined.
		/// </summary>
		public UndefinedFunctionInfo(string name)
		{
			_name = name;
		}

	    /// <summary>
	    /// Gets the name of the function to use in expressions.
	    /// </summary>
	    public override string Name
	    {
		    get { return _name; }
	    }

	    /// <summary>
	    /// Gets the minimum number of arguments required by the function.
	    /// </summary>
        public override int MinArgs
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the maximum number of arguments required by the function.
		/// </summary>
		public override int MaxArgs
		{
			get { return 255; }
		}

		/// <summary>
		/// Always returns CalcError.Name
		/// </summary>
		/// <param name="args">Array of objects that represent the arguments.</param>
		/// <returns>Returns an object that represents the function return value.</returns>
		public override object Evaluate(object[] args)
		{
			return CalcError.Name;
		}

    }
}
