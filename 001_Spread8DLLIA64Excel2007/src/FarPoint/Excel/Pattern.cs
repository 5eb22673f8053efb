/*
 * Holds formatting records for chart parts. Pattern gathers the flags, sizes and angles of one
 * series or data point, and owns optional BorderLine and FillInfo objects for its outline, fill
 * and marker. View3DInfo stores 3D view numbers, and DropBarInfo wraps a Pattern with a gap value
 * and no-border and no-fill flags. Every class is a plain property bag with no validation, so
 * negative sizes and null sub-objects are stored as given. Pattern.Clone copies one level deeper
 * than the other Clone methods, so a copied pattern can be restyled without touching the source.
 */
using System;
using System.Xml.Schema;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace FarPoint.Excel
{
	public class Pattern
	{
		#region Members
		private bool bFShadow;
		private bool bFRoundedCorner;
		private bool bAutoSize;
		private bool bAutoPosition;
		private bool bFLinePattern;
		/// <summary>
		/// Starts at -1, while the other float fields start at 0, so a new Pattern reports -1 here
		/// until PieExplode is set.
		/// </summary>
		private float fPieExplode = -1;
		private bool bFInvertNeg;
		private bool bFSizeRepresentArea;
		private float fPieHoleSize;
		private float fStartAngle;
		private bool fSmoothLine;
		private bool fDat3dBubbles;
		private bool fArShadow;
		private bool bAutoMarker;
		/// <summary>
		/// Starts as MarkerType.AutoMarker rather than whatever the enum's zero value is.
		/// </summary>
		private MarkerType lnMarker = MarkerType.AutoMarker;
		private int lnMarkSize;
		/// <summary>
		/// Marker outline and fill stay null until assigned. Clone skips null members, and
		/// SeriesCache.UpdateFrom treats null as "not set" and fills it from another pattern.
		/// </summary>
		private BorderLine markerBorder;
		private FillInfo markerFill;
		/// <summary>
		/// Also starts at -1 rather than 0. SeriesCache.UpdateFrom copies this value over from the
		/// source pattern whenever it merges patterns.
		/// </summary>
		private float fBubbleSize = -1;
		private bool bShowBorder;
		private BorderLine border;
		private FillInfo fill;

		#endregion

		#region Properties
		public bool ShowShadow
		{
			get { return bFShadow; }
			set { bFShadow = value; }
		}
		public bool ShowCornerRound
		{
			get { return bFRoundedCorner; }
			set { bFRoundedCorner = value; }
		}
		public bool AutoSize
		{
			get { return bAutoSize; }
			set { bAutoSize = value; }
		}
		public bool AutoPosition
		{
			get { return bAutoPosition; }
			set { bAutoPosition = value; }
		}
		public bool IsLinePattern
		{
			get { return bFLinePattern; }
			set { bFLinePattern = value; }
		}
		public BorderLine Border
		{
			get { return border; }
			set { border = value; }
		}
		public FillInfo Fill
		{
			get { return fill; }
			set { fill = value; }
		}

		public bool FInvertNeg
		{
			get { return bFInvertNeg; }
			set { bFInvertNeg = value; }
		}
		public bool SizeRepresentArea
		{
			get { return bFSizeRepresentArea; }
			set { bFSizeRepresentArea = value; }
		}
		public float PieExplode
		{
			get { return fPieExplode; }
			set { fPieExplode = value; }
		}
		public float PieHoleSize
		{
			get { return fPieHoleSize; }
			set { fPieHoleSize = value; }
		}
		public float StartAngle
		{
			get { return fStartAngle; }
			set { fStartAngle = value; }
		}
		public bool SmoothLine
		{
			get { return fSmoothLine; }
			set { fSmoothLine = value; }
		}
		public bool Bubbles3D
		{
			get { return fDat3dBubbles; }
			set { fDat3dBubbles = value; }
		}
		public float BubbleSize
		{
			get { return fBubbleSize; }
			set { fBubbleSize = value; }
		}
		public bool ArShadow
		{
			get { return fArShadow; }
			set { fArShadow = value; }
		}
		public bool AutoMarkerFormat
		{
			get { return bAutoMarker; }
			set { bAutoMarker = value; }
		}
		public MarkerType LineMarker
		{
			get { return lnMarker; }
			set { lnMarker = value; }
		}
		public int MarkSize
		{
			get { return lnMarkSize; }
			set { lnMarkSize = value; }
		}
		public BorderLine MarkerBorder
		{
			get { return markerBorder; }
			set { markerBorder = value; }
		}
		public FillInfo MarkerFill
		{
			get { return markerFill; }
			set { markerFill = value; }
		}
		public bool ShowBorder
		{
			get { return bShowBorder; }
			set { bShowBorder = value; }
		}
		#endregion

		/// <summary>
		/// Produces a copy whose BorderLine and FillInfo members are separate objects.
		/// MemberwiseClone first copies every field, including the four references, and then each
		/// non-null reference is replaced by its own Clone. Null members stay null in the copy.
		/// Because FillInfo.Clone is itself memberwise, an Image set on a fill is still shared by
		/// the original and the copy.
		/// </summary>
		public Pattern Clone()
		{
			Pattern copy = (Pattern)MemberwiseClone();
			if (fill != null)
			{
				copy.fill = fill.Clone();
			}
			if (markerFill != null)
			{
				copy.markerFill = markerFill.Clone();
			}
			if (border != null)
			{
				copy.border = border.Clone();
			}
			if (markerBorder != null)
			{
				copy.markerBorder = markerBorder.Clone();
			}

			return copy;
		}
	}

	public class BorderLine
	{
		private LineStyle style;
		private float width;
		/// <summary>
		/// Color.Empty here means no color was given. The parameterless constructor and
		/// BorderLine(Color) both leave Width at 0.
		/// </summary>
		private Color color = Color.Empty;

		public LineStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}
		public float Width
		{
			get { return width; }
			set { width = value; }
		}
		public Color LineColor
		{
			get { return this.color; }
			set { this.color = value; }
		}

		/// <summary>
		/// Memberwise copy. Pattern.Clone calls this so that a cloned pattern gets its own
		/// BorderLine instead of sharing one.
		/// </summary>
		internal BorderLine Clone()
		{
			return (BorderLine)MemberwiseClone();
		}

		public BorderLine()
		{
		}
		public BorderLine(Color color)
		{
			this.color = color;
		}
		public BorderLine(Color color, float width)
		{
			this.color = color;
			this.width = width;
		}

	}
	public class FillInfo
	{
		/// <summary>
		/// Both colors start as Color.Empty, which is the state EmptyColors tests for.
		/// </summary>
		private Color back = Color.Empty;
		private Color fore = Color.Empty;
		private ShadingStyle shademode = ShadingStyle.None;
		private Image fillimage;

		public Color BackColor
		{
			get { return back; }
			set { back = value; }
		}
		public Color ForeColor
		{
			get { return this.fore; }
			set { this.fore = value; }
		}
		public bool EmptyColors
		{
			// True only when neither color was set. Color.IsEmpty is true for Color.Empty alone,
			// so a fill with ForeColor set to Color.Black and BackColor left at its default
			// returns false.
			get { return (fore.IsEmpty && back.IsEmpty); }
		}
		[CLSCompliant(false)]
		public ShadingStyle ShadingStyle
		{
			get { return this.shademode; }
			set { this.shademode = value; }
		}
		public Image Image
		{
			get { return this.fillimage; }
			set { this.fillimage = value; }
		}

		public FillInfo()
		{
		}
		/// <summary>
		/// Sets only the foreground. BackColor stays Color.Empty, so EmptyColors returns false.
		/// </summary>
		public FillInfo(Color foreColor)
		{
			this.fore = foreColor;
		}
		public FillInfo(Color foreColor, Color backColor)
		{
			this.fore = foreColor;
			this.back = backColor;
		}
		[CLSCompliant(false)]
		public FillInfo(Color foreColor, Color backColor, ShadingStyle shadingStyle)
		{
			this.fore = foreColor;
			this.back = backColor;
			this.shademode = shadingStyle;
		}

		/// <summary>
		/// Memberwise copy: colors and shading are copied, but the Image reference is shared with
		/// the original. Disposing or changing that image therefore affects both fills.
		/// </summary>
		internal FillInfo Clone()
		{
			return (FillInfo)MemberwiseClone();
		}
	}

	public class View3DInfo
	{
		private short rotxy;
		private short elev;
		private short dist;
		/// <summary>
		/// Height is the only View3DInfo field with a non-zero default (100). Every other field
		/// starts at 0 or false.
		/// </summary>
		private ushort height = 100;
		private short depth;
		private ushort gap;
		private bool rAngle;
		private byte fPerspective;
		private byte cluster;
		private byte f3DScaling;
		private byte fNotPieChart;
		private byte fWalls2D;

		public short anRot
		{
			get { return rotxy; }
			set { rotxy = value; }
		}
		public short anElev
		{
			get { return elev; }
			set { elev = value; }
		}
		public short pcDist
		{
			get { return dist; }
			set { dist = value; }
		}
		/// <summary>
		/// ushort is not a CLS-compliant type, so properties that expose it are marked
		/// CLSCompliant(false).
		/// </summary>
		[CLSCompliant(false)]
		public ushort pcHeigh
		{
			get { return height; }
			set { height = value; }
		}
		public short pcDepth
		{
			get { return depth; }
			set { depth = value; }
		}
		[CLSCompliant(false)]
		public ushort pcGap
		{
			get { return gap; }
			set { gap = value; }
		}
		public bool RightAngle
		{
			get { return rAngle; }
			set { rAngle = value; }
		}
		public byte FPerspective
		{
			get { return fPerspective; }
			set { this.fPerspective = value; }
		}
		public byte Cluster
		{
			get { return cluster; }
			set { cluster = value; }
		}
		public byte F3DScaling
		{
			get { return f3DScaling;}
			set { f3DScaling = value; }
		}

		

		public byte FNotPieChart
		{
			get { return fNotPieChart; }
			set { fNotPieChart = value; }
		}
		public byte FWalls2D
		{
			get { return fWalls2D; }
			set { fWalls2D = value; }
		}

	}

	public class DropBarInfo
	{
		private short pcGap;
		private bool fNoBorder;
		private bool fNoFill;
		/// <summary>
		/// Held by reference, since DropBarInfo has no Clone. SeriesCache.UpdateFrom passes the
		/// same DropBarInfo, and so the same Pattern, on to the target cache.
		/// </summary>
		private Pattern barPattern;
		public short PcGap
		{
			get { return pcGap; }
			set { pcGap = value; }
		}
		public bool IsNoBorder
		{
			get { return fNoBorder; }
			set { fNoBorder = value; }
		}
		public bool IsNoFill
		{
			get { return fNoFill; }
			set { fNoFill = value; }
		}
		public Pattern DropBarFormat
		{
			get { return barPattern; }
			set { barPattern = value; }
		}
	}

}
