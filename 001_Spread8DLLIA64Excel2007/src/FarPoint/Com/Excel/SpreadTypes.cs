/*
 * Declares shared types with no behaviour of their own: enums for styles, formats and options,
 * interfaces for chart axes, zip scanning, serialization and COM entry points, and plain data
 * structs. The structs with sequential layout mirror native memory, so their field order, field
 * types and packing decide what native code reads and writes, and any edit to them changes the
 * binary layout. FMT keeps format settings in nullable fields, so a setting can be absent rather
 * than zero or false. Enum members without explicit values take their position as value, so
 * reordering them renumbers them.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;



using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;



/// <summary>
/// Chart axis scale settings; nothing in the interface ties an Auto flag to the value beside it, so
/// each implementer decides how the two interact.
/// </summary>
internal interface IAxisScale
{
	int AxisId { get; set; }
	bool Deleted { get; set; }
	bool MajorGridlines { get; set; }
	bool MinorGridlines { get; set; }
	bool Reversed { get; set; }
	bool AutoMinimum { get; set; }
	double Minimum { get; set; }
	bool AutoMaximum { get; set; }
	double Maximum { get; set; }
	bool AutoMajorUnit { get; set; }
	double MajorUnit { get; set; }
	bool AutoMinorUnit { get; set; }
	double MinorUnit { get; set; }
	bool AutoCrossesAt { get; set; }
	double CrossesAt { get; set; }
	int CrossAxisId { get; set; }
	string NumberFormat { get; set; }
	FarPoint.Excel.AxisLocation Location { get; set; }
	TickLabelPosition TickLabelPosition { get; set; }
	double LogBase { get; set; }
	bool LogScale { get; set; }
}

namespace FarPoint.Excel
{
/// <summary>
/// Legend placement with explicit values 0 to 5; Bottom is 0, so default(LegendPosition) is Bottom.
/// </summary>
public enum LegendPosition : int
{
	Bottom = 0,
	TopRight = 1,
	Left = 2,
	Right = 3,
	Top = 4,
	None = 5,
}
}

/// <summary>
/// The three handlers take SharpZipLib event args: file and completed-file handlers get
/// ScanEventArgs, the directory handler gets DirectoryEventArgs.
/// </summary>
internal delegate void ProcessFileHandler(object sender, ScanEventArgs e);

internal interface IExceptionSupport
{
	System.Exception LastError { get; set; }
}

internal delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);

internal interface IEntryFactory
{
	ICSharpCode.SharpZipLib.Zip.ZipEntry MakeFileEntry(string fileName);
	ICSharpCode.SharpZipLib.Zip.ZipEntry MakeDirectoryEntry(string directoryName);
	ICSharpCode.SharpZipLib.Core.INameTransform NameTransform { get; set; }
}

internal delegate void CompletedFileHandler(object sender, ScanEventArgs e);

internal interface IScanFilter
{
	bool IsMatch(string name);
}

/// <summary>
/// Marker shapes from None = 0 to Auto = 10 with no gaps, so any int from 0 to 10 casts to a named
/// member.
/// </summary>
internal enum MarkerStyle : int
{
	None = 0,
	Square = 1,
	Diamond = 2,
	Triangle = 3,
	X = 4,
	Star = 5,
	Dot = 6,
	Dash = 7,
	Circle = 8,
	Plus = 9,
	Auto = 10,
}

/// <summary>
/// Values are explicit and far apart; casting a number that is not listed, such as 2, gives an
/// unnamed value rather than an error, and Unknown is 65535.
/// </summary>
internal enum EncryptionAlgorithm : int
{
	None = 0,
	PkzipClassic = 1,
	Des = 26113,
	RC2 = 26114,
	TripleDes168 = 26115,
	TripleDes112 = 26121,
	Aes128 = 26126,
	Aes192 = 26127,
	Aes256 = 26128,
	RC2Corrected = 26370,
	Blowfish = 26400,
	Twofish = 26401,
	RC4 = 26625,
	Unknown = 65535,
}

/// <summary>
/// Stored in one byte; 3 and 4 have no member, so a cast from either gives an unnamed PartKind.
/// </summary>
internal enum PartKind : byte
{
	None = 0,
	Text = 1,
	Binary = 2,
	Image = 5,
}

/// <summary>
/// Both members are get-only, so this interface offers no way to change the index or sheet type.
/// </summary>
internal interface IChartSheetInfo
{
	short Index { get; }
	FarPoint.Excel.ChartSheetType SheetType { get; }
}

/// <summary>
/// A mutable struct: assigning it or passing it by value copies every field, so edits to a copy
/// leave the source unchanged; default values are all 0 and false.
/// </summary>
internal struct AxisScaleValues
{
	public double Minimum;
	public double Maximum;
	public double MajorUnit;
	public bool LogScale;
	public double MinorUnit;
	public double CrossesAt;
	public bool Reversed;
	public double LogBase;
	public double Scale;
	public double Offset;
}

/// <summary>
/// Deserialize returns object, so a caller needs a cast to use the result as SerializedType.
/// </summary>
internal interface IStreamSerializer
{
	System.Type SerializedType { get; }
	void Serialize(System.IO.Stream stream, object value);
	object Deserialize(System.IO.Stream stream);
}



namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Arguments is an IEnumerable, so its count is known only by iterating it; ReplaceArguments
    /// takes an array and returns an Expression.
    /// </summary>
    public interface IArgumentExpressionSupport
	{
		System.Collections.Generic.IEnumerable<FarPoint.CalcEngine.Expression> Arguments
		{
			get;
		}
		FarPoint.CalcEngine.Expression ReplaceArguments(FarPoint.CalcEngine.Expression[] arguments);
	}







}
















namespace FarPoint.Com.Excel
{
    


    /// <summary>
    /// Implicit values, Intl = 0 then Style1 = 1 up to Style16 = 16, each stored in one byte.
    /// </summary>
    internal enum CurrencyNegStyle : byte
	{
		Intl,
		Style1,
		Style2,
		Style3,
		Style4,
		Style5,
		Style6,
		Style7,
		Style8,
		Style9,
		Style10,
		Style11,
		Style12,
		Style13,
		Style14,
		Style15,
		Style16,
	}

    /// <summary>
    /// Intl = 0, then Style1 to Style4 = 1 to 4, one byte each.
    /// </summary>
    internal enum CurrencyPosStyle : byte
	{
		Intl,
		Style1,
		Style2,
		Style3,
		Style4,
	}

    /// <summary>
    /// DefaultCentury is 0, so it is the default value.
    /// </summary>
    internal enum DateCenturyStyle : int
	{
		DefaultCentury = 0,
		Century = 1,
	}

    /// <summary>
    /// DDMONYY is 0, so it is the default value.
    /// </summary>
    internal enum DateStyle : int
	{
		DDMONYY = 0,
		DDMMYY = 1,
		MMDDYY = 2,
		YYMMDD = 3,
	}

    /// <summary>
    /// NoCaseRestrict is an alias of NoCase (both 1); a switch cannot label both, and ToString on 1
    /// may return either name.
    /// </summary>
    internal enum EditCase : short
	{
		Lower = 0,
		NoCase = 1,
		Upper = 2,
		NoCaseRestrict = NoCase,
	}

    internal enum EditCharSet : short
	{
		Any = 0,
		Alpha = 1,
		AlphaNum = 2,
		Num = 3,
		KNJOnly = 4,
		KNJOnlyIME = 5,
		AllCharIME = 6,
		/// <summary>
		/// ExcludeNumber shares 0 with Any, so the two cannot be told apart once stored.
		/// </summary>
		ExcludeNumber = Any,
	}

    /// <summary>
    /// Every scalar field is nullable or a string, so default(FMT) has all of them null; Currency,
    /// Date and Time are nested structs, so they are always present and only their own fields can
    /// be null.
    /// </summary>
    internal struct FMT
	{
		public double? Min;
		public double? Max;
		public int? Right;
		public bool? fNegRed;
		public string szDecimal;
		public int? bNegStyle;
		public bool? fShowSeparator;
		public string szSeparator;
		public LeadingZero? bLeadingZero;
		public CurrencyFmt Currency;
		public DateFmt Date;
		public TimeFmt Time;
		
		internal struct CurrencyFmt
		{
			public string szCurrency;
			public int? bPosStyle;
			public bool? fShowCurrencySymbol;
		}
		
		internal struct DateFmt
		{
			public bool? bCentury;
			public char? cSeparator;
			public int? nFormat;
			public bool? bSpin;
		}
		
		internal struct TimeFmt
		{
			public bool? b24Hour;
			public bool? bSeconds;
			public char? cSeparator;
			public bool? bSpin;
		}
	}

    /// <summary>
    /// Four pointer-sized handles; each is 4 bytes in a 32-bit process and 8 in a 64-bit one.
    /// </summary>
    internal struct FPCONTROL
	{
		public IntPtr hWnd;
		public IntPtr hCtl;
		public IntPtr lObject;
		public IntPtr lpDispatch;
	}

    /// <summary>
    /// Explicit values with 8 and 9 unused; Undef is 10, and default(FormatType) is 0, which names
    /// no member.
    /// </summary>
    internal enum FormatType : int
	{
		Float = 1,
		Number = 2,
		DateTime = 3,
		Date = 4,
		Time = 5,
		Mask = 6,
		String = 7,
		Undef = 10,
		Integer = 11,
		Percent = 12,
		Currency = 13,
		Scientific = 14,
	}
    /// <summary>
    /// Inside this namespace this enum hides System.Windows.Forms.HorizontalAlignment imported
    /// above; the two order their values differently (there Right = 1, Center = 2), so a cast
    /// between them turns Center into Right.
    /// </summary>
    internal enum HorizontalAlignment : int
	{
		Left = 0,
		Center = 1,
		Right = 2
	}









    internal interface IContextSupport
	{
		Context Context { get; set; }
	}

    internal interface ICoord<T>
	{
		T this[int dimension] { get; set; }
		int Dimension { get; }
	}

    /// <summary>
    /// Exposed to COM under a fixed interface identifier; COM clients find the interface by it, so
    /// changing it breaks existing registrations.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true),System.Runtime.InteropServices.Guid("66C3C4B4-8256-4475-B8AC-36FF58DF8E1A")]
	public interface IPriraLioStub { 
        /// <summary>
        /// DispId values are the numbers late-bound clients call by; each method keeps its number,
        /// so renumbering or reusing one breaks callers bound to it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
		bool SaveExcel(IntPtr fpControl, string filename);
		
		[System.Runtime.InteropServices.DispId(2)]
		bool SaveExcelEx(IntPtr fpControl, string filename, string logfile, short flags, string password);
		
		[System.Runtime.InteropServices.DispId(3)]
		bool OpenExcel(IntPtr fpControl, string filename);
		
		[System.Runtime.InteropServices.DispId(4)]
		bool OpenExcelEx(IntPtr fpControl, string filename, string logfile, short spreadSheetIndex, short excelSheetIndex, string password);
		
		[System.Runtime.InteropServices.DispId(5)]
		short IsExcelFile(IntPtr fpControl, string filename);
	}

    internal interface INameSupport
	{
		string Name { get; set; }
	}

    /// <summary>
    /// HWND gives a native window handle as IntPtr; Load and Save report success as bool.
    /// </summary>
    internal interface ISpreadPart
	{
		IntPtr HWND { get; }
		bool Load();
		bool Save();
	}

    /// <summary>
    /// Several names share values: AnyThing = Intl = 0, Always = No = 1, Available = EmptyWhenZero
    /// = Yes = 2, so a stored value cannot tell which name was used.
    /// </summary>
    internal enum LeadingZero : byte
	{
		Intl,
		No,
		Yes,
		AnyThing = Intl,
		Always = No,
		Available = Yes,
		EmptyWhenZero = Yes,
	}

    internal static class NativeMethods
	{
		/// <summary>
		/// Binds to gdi32 GetObject with ANSI strings, so face names in the font structure marshal
		/// as single-byte characters; HandleRef keeps the owning managed object alive until the
		/// call returns, and the return value is the number of bytes stored, or 0 on failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "GetObject", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int GetObject(System.Runtime.InteropServices.HandleRef hObject, int nSize, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] FPLOGFONT lf);
	}

    /// <summary>
    /// Intl = 0, then Style1 to Style5 = 1 to 5.
    /// </summary>
    internal enum NumberNegStyle : byte
	{
		Intl,
		Style1,
		Style2,
		Style3,
		Style4,
		Style5,
	}

    /// <summary>
    /// Intl = 0, then Style1 to Style8 = 1 to 8.
    /// </summary>
    internal enum PercentNegStyle : byte
	{
		Intl,
		Style1,
		Style2,
		Style3,
		Style4,
		Style5,
		Style6,
		Style7,
		Style8,
	}

    /// <summary>
    /// Sequential layout keeps the declared order; four ints give 16 bytes, the Win32 RECT layout.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

    /// <summary>
    /// Column comes first, then row; swapping the fields changes which value native code reads as
    /// each.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_CELLCOORD
	{
		public int col;
		public int row;
	}

    /// <summary>
    /// Size = 71 fixes the marshaled size at 71 bytes, more than the three declared fields take, so
    /// the bytes after them have no managed field.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8,Size=71)]
	internal struct SS_CELLTYPE
	{
		public SpreadCellType Type;
		public short ControlID;
		public int Style;
	}

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_DATE 
	{
		public int nDay;
		public int nMonth;
		public int nYear;
	}

    /// <summary>
    /// bCentury and bSpin are 4-byte ints in native BOOL style; the byte cSeparator is followed by
    /// 3 padding bytes so nFormat starts on a 4-byte boundary, giving 16 bytes in all.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_DATEFORMAT 
	{
		public int bCentury;
		public byte cSeparator;
		public int nFormat;
		public int bSpin;
	}

    /// <summary>
    /// Three one-byte characters, so a char must fit in a single byte before it is stored here.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_FLOATFORMAT
	{
		public byte cCurrencySign;
		public byte cDecimalSign;
		public byte cSeparator;
	}

    /// <summary>
    /// Has the same fields as SS_PRINTFORMAT plus hHeader, hFooter and lFirstPageNumber after
    /// fSmartPrint, so the two layouts differ and neither can be marshaled in place of the other.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_PAGEFORMAT 
	{
		/// <summary>
		/// UnmanagedType.Bool marshals each bool as a 4-byte integer, 0 for false and nonzero for
		/// true.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fDrawBorder;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fDrawShadows;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fDrawColors;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fShowGrid;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fShowColHeaders;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fShowRowHeaders;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fUseDataMax;
		public short dPrintType;
		public int x1CellRange;
		public int y1CellRange;
		public int x2CellRange;
		public int y2CellRange;
		public short nPageStart;
		public short nPageEnd;
		public float fMarginLeft;
		public float fMarginTop;
		public float fMarginRight;
		public float fMarginBottom;
		/// <summary>
		/// IntPtr width follows the process, so every offset after this field differs between
		/// 32-bit and 64-bit processes.
		/// </summary>
		public System.IntPtr hDCPrinter;
		/// <summary>
		/// SpreadOrientation is a short, so this field is two bytes wide.
		/// </summary>
		public SpreadOrientation wOrientation;
		public byte fSmartPrint;
		public System.IntPtr hHeader;
		public System.IntPtr hFooter;
		public int lFirstPageNumber;
		public SpreadScalingMethod wScalingMethod;
		/// <summary>
		/// A double aligns to 8 bytes under Pack = 8, so padding can sit before it.
		/// </summary>
		public double ZoomFactor;
		public short nBestFitPagesWide;
		public short nBestFitPagesTall;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fCenterOnPageH;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fCenterOnPageV;
	}

    /// <summary>
    /// Like SS_PAGEFORMAT without the header, footer and first-page-number fields; here
    /// wScalingMethod follows fSmartPrint directly.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_PRINTFORMAT
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fDrawBorder;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fDrawShadows;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fDrawColors;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fShowGrid;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fShowColHeaders;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fShowRowHeaders;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fUseDataMax;
		public short dPrintType;
		public int x1CellRange;
		public int y1CellRange;
		public int x2CellRange;
		public int y2CellRange;
		public short nPageStart;
		public short nPageEnd;
		public float fMarginLeft;
		public float fMarginTop;
		public float fMarginRight;
		public float fMarginBottom;
		public System.IntPtr hDCPrinter;
		public SpreadOrientation wOrientation;
		public byte fSmartPrint;
		public SpreadScalingMethod wScalingMethod;
		public double ZoomFactor;
		public short nBestFitPagesWide;
		public short nBestFitPagesTall;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fCenterOnPageH;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fCenterOnPageV;
	}

    /// <summary>
    /// The two RECTs are embedded inline, 16 bytes each, while hDCPrinter and hWndSpread are
    /// pointer-sized.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_PRINTINFO
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool fIsPreview;
		public System.IntPtr hDCPrinter;
		public RECT RectPreview;
		public RECT RectPrinter;
		public System.IntPtr hWndSpread;
		public int lXtra;
	}

    /// <summary>
    /// Two coordinates stored inline, 8 bytes each, 16 bytes in all.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_SELBLOCK
	{
		public SS_CELLCOORD cellUL;
		public SS_CELLCOORD cellLR;
	}

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_TIME 
	{
		public int nHour;
		public int nMinute;
		public int nSecond;
	}

    /// <summary>
    /// Same packing as SS_DATEFORMAT: the byte separator is followed by 3 padding bytes before
    /// bSpin, 16 bytes in all.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SS_TIMEFORMAT
	{
		public int b24Hour;
		public int bSeconds;
		public byte cSeparator;
		public int bSpin;
	}

    /// <summary>
    /// Five 32-bit unsigned values in sequence, 20 bytes in all.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	internal struct SUPERBTNCOLOR
	{
		public uint Color;
		public uint ColorBorder;
		public uint ColorShadow;
		public uint ColorHighlight;
		public uint ColorText;
	}

    /// <summary>
    /// Implicit values by position, SSB_PROTECT = 0 through SSB_ALLOWROWMOVE = 36; inserting or
    /// reordering a member renumbers every one after it.
    /// </summary>
    internal enum SpreadBool : short
	{
		SSB_PROTECT,
		SSB_RESTRICTROWS,
		SSB_RESTRICTCOLS,
		SSB_SHOWCOLHEADERS,
		SSB_SHOWROWHEADERS,
		SSB_ALLOWUSERRESIZE,
		SSB_ALLOWUSERSELBLOCK,
		SSB_AUTOCALC,
		SSB_REDRAW,
		SSB_GRIDLINES,
		SSB_HORZSCROLLBAR,
		SSB_VERTSCROLLBAR,
		SSB_ALLOWUSERFORMULAS,
		SSB_EDITMODEPERMANENT,
		SSB_AUTOSIZE,
		SSB_SCROLLBAREXTMODE,
		SSB_SCROLLBARSHOWMAX,
		SSB_SCROLLBARMAXALIGN,
		SSB_PROCESSTAB,
		SSB_ARROWSEXITEDITMODE,
		SSB_MOVEACTIVEONFOCUS,
		SSB_RETAINSELBLOCK,
		SSB_EDITMODEREPLACE,
		SSB_NOBORDER,
		SSB_NOBEEP,
		SSB_AUTOCLIPBOARD,
		SSB_ALLOWMULTIBLOCKS,
		SSB_ALLOWCELLOVERFLOW,
		SSB_VIRTUALMODE,
		SSB_ALLOWDRAGDROP,
		SSB_CHANGEMADE,
		SSB_FORMULASYNC,
		SSB_HSCROLLBARTRACK,
		SSB_VSCROLLBARTRACK,
		SSB_ALLOWEDITOVERFLOW,
		SSB_ALLOWCOLMOVE,
		SSB_ALLOWROWMOVE,
	}

    /// <summary>
    /// Stored in 16 bits; values 7 to 10 are unused.
    /// </summary>
    internal enum SpreadBorderStyle : ushort
	{
		SS_BORDERSTYLE_NONE = 0,
		SS_BORDERSTYLE_SOLID = 1,  
		SS_BORDERSTYLE_DASH = 2, 
		SS_BORDERSTYLE_DOT = 3,
		SS_BORDERSTYLE_DASHDOT = 4,
		SS_BORDERSTYLE_DASHDOTDOT = 5,
		SS_BORDERSTYLE_BLANK = 6,
		/// <summary>
		/// Each FINE style is its plain counterpart plus 10, e.g. SOLID 1 gives FINE_SOLID 11; NONE
		/// and BLANK have no fine form.
		/// </summary>
		SS_BORDERSTYLE_FINE_SOLID = 11,
		SS_BORDERSTYLE_FINE_DASH = 12, 
		SS_BORDERSTYLE_FINE_DOT = 13,
		SS_BORDERSTYLE_FINE_DASH_DOT = 14,
		SS_BORDERSTYLE_FINE_DASH_DOT_DOT = 15
	}
}
