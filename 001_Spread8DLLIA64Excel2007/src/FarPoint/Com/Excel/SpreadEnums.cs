using System;

namespace FarPoint.Com.Excel
{	
	/// <summary>
	/// CellNoteIndicator
	/// </summary>
	internal enum SpreadCellNoteIndicator : ushort
	{
		/// <summary>
		/// The CellNoteIndicator value is Always show cell note indicator and fire event
		/// </summary>
		SS_CELLNOTEINDICATOR_SHOWANDFIREEVENT = 0x00,

		/// <summary>
		/// The CellNoteIndicator value is Always show cell note indicator but do not fire event
		/// </summary>
		SS_CELLNOTEINDICATOR_SHOWANDDONOTFIREEVENT = 0x01,

		/// <summary>
		/// The CellNoteIndicator value is Never show cell note indicator but fire event
		/// </summary>
		SS_CELLNOTEINDICATOR_DONOTSHOWANDFIREEVENT = 0x02,

		/// <summary>
		/// The CellNoteIndicator value is Never show cell note indicator and do not fire event
		/// </summary>
		SS_CELLNOTEINDICATOR_DONOTSHOWANDDONOTFIREEVENT = 0x03
	}


	/// <summary>
	/// SpreadBorderType
	/// </summary>
	[Flags]
	internal enum SpreadBorderType : ushort
	{
		/// <summary>
		/// The SpreadBorderType value is none
		/// </summary>
		SS_BORDERTYPE_NONE = 0x0000,

		/// <summary>
		/// The SpreadBorderType value is left
		/// </summary>
		SS_BORDERTYPE_LEFT = 0x0001,

		/// <summary>
		/// The SpreadBorderType value is right
		/// </summary>
		SS_BORDERTYPE_RIGHT = 0x0002,

		/// <summary>
		/// The SpreadBorderType value is top
		/// </summary>
		SS_BORDERTYPE_TOP = 0x0004,

		/// <summary>
		/// The SpreadBorderType value is bottom
		/// </summary>
		SS_BORDERTYPE_BOTTOM = 0x0008,

		/// <summary>
		/// The SpreadBorderType value is outline
		/// </summary>
		SS_BORDERTYPE_OUTLINE = 0x0010
	}

	/// <summary>
	/// Spread cell types
	/// </summary>
	internal enum SpreadCellType : byte
	{
		/// <summary>
		/// The cell type date
		/// </summary>
		SS_TYPE_DATE = 1,

		/// <summary>
		/// The cell type edit
		/// </summary>
		SS_TYPE_EDIT = 2,

		/// <summary>
		/// The cell type pic
		/// </summary>
		SS_TYPE_PIC = 3,

		/// <summary>
		/// The cell type float
		/// </summary>
		SS_TYPE_FLOAT = 4,

		/// <summary>
		/// The cell type integer
		/// </summary>
		SS_TYPE_INTEGER = 5,

		/// <summary>
		/// The cell type static text
		/// </summary>
		SS_TYPE_STATICTEXT = 6,

		/// <summary>
		/// The cell type time
		/// </summary>
		SS_TYPE_TIME = 7,

		/// <summary>
		/// The cell type picture
		/// </summary>
		SS_TYPE_PICTURE = 8,

		/// <summary>
		/// The cell type custom
		/// </summary>
		SS_TYPE_CUSTOM = 9,

		/// <summary>
		/// The cell type button
		/// </summary>
		SS_TYPE_BUTTON = 10,

		/// <summary>
		/// The cell type combo box
		/// </summary>
		SS_TYPE_COMBOBOX = 11,

		/// <summary>
		/// The cell type check box
		/// </summary>
		SS_TYPE_CHECKBOX = 12,

		/// <summary>
		/// The cell type owner drawn
		/// </summary>
		SS_TYPE_OWNERDRAW = 13,

		/// <summary>
		/// The cell type currency
		/// </summary>
		SS_TYPE_CURRENCY = 14,

		/// <summary>
		/// The cell type number
		/// </summary>
		SS_TYPE_NUMBER = 15,

		/// <summary>
		/// The cell type percentage
		/// </summary>
		SS_TYPE_PERCENT = 16,

		/// <summary>
		/// The cell type scientific
		/// </summary>
		SS_TYPE_SCIENTIFIC = 17
	}
}
