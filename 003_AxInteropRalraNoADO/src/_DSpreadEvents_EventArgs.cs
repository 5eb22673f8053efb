/*
 * Declares delegate types for events whose arguments are mostly cell positions (sheet, col, row),
 * plus classes that carry those arguments as public, writable fields. Each class has one
 * constructor that copies every parameter into the same-named field, in declaration order, with no
 * checks, so nulls and out-of-range numbers are stored as given. A raiser builds an instance and
 * invokes the matching delegate with a sender and that instance. Because the instance is a
 * reference shared by every handler in the invocation list, the raiser can read back any field a
 * handler assigned. Classes whose names start with Script mirror typed counterparts but declare
 * many fields as object, so those values travel boxed.
 */
namespace AxRalraNoADO {

    /// <summary>
    /// Every delegate here takes an object sender and one argument object. Since each argument
    /// class is a reference type, a handler's field writes are visible to the code that invoked the
    /// delegate once it returns.
    /// </summary>
    public delegate void _DSpreadEvents_ScriptKeyUpEventHandler(object sender, _DSpreadEvents_ScriptKeyUpEvent e);
    public delegate void _DSpreadEvents_SheetChangingEventHandler(object sender, _DSpreadEvents_SheetChangingEvent e);
    public delegate void _DSpreadEvents_SheetChangedEventHandler(object sender, _DSpreadEvents_SheetChangedEvent e);
    public delegate void _DSpreadEvents_TabScrollingEventHandler(object sender, _DSpreadEvents_TabScrollingEvent e);
    public delegate void _DSpreadEvents_TabScrolledEventHandler(object sender, _DSpreadEvents_TabScrolledEvent e);
    public delegate void _DSpreadEvents_BeforeEditModeEventHandler(object sender, _DSpreadEvents_BeforeEditModeEvent e);
    public delegate void _DSpreadEvents_BeforeScrollTipEventHandler(object sender, _DSpreadEvents_BeforeScrollTipEvent e);
    public delegate void _DSpreadEvents_BeforeColMoveEventHandler(object sender, _DSpreadEvents_BeforeColMoveEvent e);
    public delegate void _DSpreadEvents_BeforeRowMoveEventHandler(object sender, _DSpreadEvents_BeforeRowMoveEvent e);
    public delegate void _DSpreadEvents_CircularFormulaEventHandler(object sender, _DSpreadEvents_CircularFormulaEvent e);
    public delegate void _DSpreadEvents_CTCancelEditingEventHandler(object sender, _DSpreadEvents_CTCancelEditingEvent e);
    public delegate void _DSpreadEvents_CTCreateEditorControlEventHandler(object sender, _DSpreadEvents_CTCreateEditorControlEvent e);
    public delegate void _DSpreadEvents_CTCreateRendererControlEventHandler(object sender, _DSpreadEvents_CTCreateRendererControlEvent e);
    public delegate void _DSpreadEvents_CTGetEditorValueEventHandler(object sender, _DSpreadEvents_CTGetEditorValueEvent e);
    public delegate void _DSpreadEvents_CTInitializeControlEventHandler(object sender, _DSpreadEvents_CTInitializeControlEvent e);
    public delegate void _DSpreadEvents_CTIsReservedKeyEventHandler(object sender, _DSpreadEvents_CTIsReservedKeyEvent e);
    public delegate void _DSpreadEvents_CTIsReservedLocationEventHandler(object sender, _DSpreadEvents_CTIsReservedLocationEvent e);
    public delegate void _DSpreadEvents_CTIsValidEventHandler(object sender, _DSpreadEvents_CTIsValidEvent e);
    public delegate void _DSpreadEvents_CTGetPreferredSizeEventHandler(object sender, _DSpreadEvents_CTGetPreferredSizeEvent e);
    public delegate void _DSpreadEvents_CTGetReservedCursorEventHandler(object sender, _DSpreadEvents_CTGetReservedCursorEvent e);
    public delegate void _DSpreadEvents_CTPaintCellEventHandler(object sender, _DSpreadEvents_CTPaintCellEvent e);
    public delegate void _DSpreadEvents_CTSetValueEventHandler(object sender, _DSpreadEvents_CTSetValueEvent e);
    public delegate void _DSpreadEvents_CTStartEditingEventHandler(object sender, _DSpreadEvents_CTStartEditingEvent e);
    public delegate void _DSpreadEvents_CTStopEditingEventHandler(object sender, _DSpreadEvents_CTStopEditingEvent e);
    public delegate void _DSpreadEvents_CTStringFormatEventHandler(object sender, _DSpreadEvents_CTStringFormatEvent e);
    public delegate void _DSpreadEvents_CTStringUnformatEventHandler(object sender, _DSpreadEvents_CTStringUnformatEvent e);
    public delegate void _DSpreadEvents_OLECompleteDragEventHandler(object sender, _DSpreadEvents_OLECompleteDragEvent e);
    public delegate void _DSpreadEvents_OLEDragDropEventHandler(object sender, _DSpreadEvents_OLEDragDropEvent e);
    public delegate void _DSpreadEvents_OLEDragOverEventHandler(object sender, _DSpreadEvents_OLEDragOverEvent e);
    public delegate void _DSpreadEvents_OLEGiveFeedbackEventHandler(object sender, _DSpreadEvents_OLEGiveFeedbackEvent e);
    public delegate void _DSpreadEvents_OLESetDataEventHandler(object sender, _DSpreadEvents_OLESetDataEvent e);
    public delegate void _DSpreadEvents_OLEStartDragEventHandler(object sender, _DSpreadEvents_OLEStartDragEvent e);
    public delegate void _DSpreadEvents_BeforeUserSortEventHandler(object sender, _DSpreadEvents_BeforeUserSortEvent e);
    public delegate void _DSpreadEvents_AfterUserSortEventHandler(object sender, _DSpreadEvents_AfterUserSortEvent e);
    /// <summary>
    /// These key and mouse delegates take argument classes with short and int fields. Their
    /// Script-prefixed counterparts below take classes that hold some or all of the same values as
    /// object.
    /// </summary>
    public delegate void _DSpreadEvents_KeyDownEventHandler(object sender, _DSpreadEvents_KeyDownEvent e);
    public delegate void _DSpreadEvents_KeyPressEventHandler(object sender, _DSpreadEvents_KeyPressEvent e);
    public delegate void _DSpreadEvents_KeyUpEventHandler(object sender, _DSpreadEvents_KeyUpEvent e);
    public delegate void _DSpreadEvents_MouseDownEventHandler(object sender, _DSpreadEvents_MouseDownEvent e);
    public delegate void _DSpreadEvents_MouseMoveEventHandler(object sender, _DSpreadEvents_MouseMoveEvent e);
    public delegate void _DSpreadEvents_MouseUpEventHandler(object sender, _DSpreadEvents_MouseUpEvent e);
    public delegate void _DSpreadEvents_ScriptCustomFunctionEventHandler(object sender, _DSpreadEvents_ScriptCustomFunctionEvent e);
    public delegate void _DSpreadEvents_ScriptDataFillEventHandler(object sender, _DSpreadEvents_ScriptDataFillEvent e);
    public delegate void _DSpreadEvents_ScriptDragDropBlockEventHandler(object sender, _DSpreadEvents_ScriptDragDropBlockEvent e);
    public delegate void _DSpreadEvents_ScriptLeaveCellEventHandler(object sender, _DSpreadEvents_ScriptLeaveCellEvent e);
    public delegate void _DSpreadEvents_ScriptLeaveRowEventHandler(object sender, _DSpreadEvents_ScriptLeaveRowEvent e);
    public delegate void _DSpreadEvents_ScriptPrintAbortEventHandler(object sender, _DSpreadEvents_ScriptPrintAbortEvent e);
    public delegate void _DSpreadEvents_ScriptQueryAdvanceEventHandler(object sender, _DSpreadEvents_ScriptQueryAdvanceEvent e);
    public delegate void _DSpreadEvents_ScriptQueryDataEventHandler(object sender, _DSpreadEvents_ScriptQueryDataEvent e);
    public delegate void _DSpreadEvents_ScriptPrintMsgBoxEventHandler(object sender, _DSpreadEvents_ScriptPrintMsgBoxEvent e);
    public delegate void _DSpreadEvents_ScriptTextTipFetchEventHandler(object sender, _DSpreadEvents_ScriptTextTipFetchEvent e);
    public delegate void _DSpreadEvents_ScriptOLECompleteDragEventHandler(object sender, _DSpreadEvents_ScriptOLECompleteDragEvent e);
    public delegate void _DSpreadEvents_ScriptOLEDragDropEventHandler(object sender, _DSpreadEvents_ScriptOLEDragDropEvent e);
    public delegate void _DSpreadEvents_ScriptOLEDragOverEventHandler(object sender, _DSpreadEvents_ScriptOLEDragOverEvent e);
    public delegate void _DSpreadEvents_ScriptOLEGiveFeedbackEventHandler(object sender, _DSpreadEvents_ScriptOLEGiveFeedbackEvent e);
    public delegate void _DSpreadEvents_ScriptOLEStartDragEventHandler(object sender, _DSpreadEvents_ScriptOLEStartDragEvent e);
    public delegate void _DSpreadEvents_ScriptBeforeUserSortEventHandler(object sender, _DSpreadEvents_ScriptBeforeUserSortEvent e);
    public delegate void _DSpreadEvents_ScriptKeyDownEventHandler(object sender, _DSpreadEvents_ScriptKeyDownEvent e);
    public delegate void _DSpreadEvents_ScriptKeyPressEventHandler(object sender, _DSpreadEvents_ScriptKeyPressEvent e);
    /// <summary>
    /// The delegates from here to the end take the non-Script argument classes, whose fields keep
    /// concrete types such as bool, short, int, string or an enum.
    /// </summary>
    public delegate void _DSpreadEvents_AdvanceEventHandler(object sender, _DSpreadEvents_AdvanceEvent e);
    public delegate void _DSpreadEvents_BlockSelectedEventHandler(object sender, _DSpreadEvents_BlockSelectedEvent e);
    public delegate void _DSpreadEvents_ButtonClickedEventHandler(object sender, _DSpreadEvents_ButtonClickedEvent e);
    public delegate void _DSpreadEvents_ChangeEventHandler(object sender, _DSpreadEvents_ChangeEvent e);
    public delegate void _DSpreadEvents_ClickEventHandler(object sender, _DSpreadEvents_ClickEvent e);
    public delegate void _DSpreadEvents_ColWidthChangeEventHandler(object sender, _DSpreadEvents_ColWidthChangeEvent e);
    public delegate void _DSpreadEvents_CustomFunctionEventHandler(object sender, _DSpreadEvents_CustomFunctionEvent e);
    public delegate void _DSpreadEvents_DataColConfigEventHandler(object sender, _DSpreadEvents_DataColConfigEvent e);
    public delegate void _DSpreadEvents_DataFillEventHandler(object sender, _DSpreadEvents_DataFillEvent e);
    public delegate void _DSpreadEvents_DblClickEventHandler(object sender, _DSpreadEvents_DblClickEvent e);
    public delegate void _DSpreadEvents_DragDropBlockEventHandler(object sender, _DSpreadEvents_DragDropBlockEvent e);
    public delegate void _DSpreadEvents_DrawItemEventHandler(object sender, _DSpreadEvents_DrawItemEvent e);
    public delegate void _DSpreadEvents_EditErrorEventHandler(object sender, _DSpreadEvents_EditErrorEvent e);
    public delegate void _DSpreadEvents_EditModeEventHandler(object sender, _DSpreadEvents_EditModeEvent e);
    public delegate void _DSpreadEvents_EnterRowEventHandler(object sender, _DSpreadEvents_EnterRowEvent e);
    public delegate void _DSpreadEvents_LeaveCellEventHandler(object sender, _DSpreadEvents_LeaveCellEvent e);
    public delegate void _DSpreadEvents_LeaveRowEventHandler(object sender, _DSpreadEvents_LeaveRowEvent e);
    public delegate void _DSpreadEvents_PrintAbortEventHandler(object sender, _DSpreadEvents_PrintAbortEvent e);
    public delegate void _DSpreadEvents_QueryAdvanceEventHandler(object sender, _DSpreadEvents_QueryAdvanceEvent e);
    public delegate void _DSpreadEvents_QueryDataEventHandler(object sender, _DSpreadEvents_QueryDataEvent e);
    public delegate void _DSpreadEvents_RightClickEventHandler(object sender, _DSpreadEvents_RightClickEvent e);
    public delegate void _DSpreadEvents_RowHeightChangeEventHandler(object sender, _DSpreadEvents_RowHeightChangeEvent e);
    public delegate void _DSpreadEvents_SelChangeEventHandler(object sender, _DSpreadEvents_SelChangeEvent e);
    public delegate void _DSpreadEvents_TopLeftChangeEventHandler(object sender, _DSpreadEvents_TopLeftChangeEvent e);
    public delegate void _DSpreadEvents_UserFormulaEnteredEventHandler(object sender, _DSpreadEvents_UserFormulaEnteredEvent e);
    public delegate void _DSpreadEvents_VirtualClearDataEventHandler(object sender, _DSpreadEvents_VirtualClearDataEvent e);
    public delegate void _DSpreadEvents_PrintMsgBoxEventHandler(object sender, _DSpreadEvents_PrintMsgBoxEvent e);
    public delegate void _DSpreadEvents_ComboCloseUpEventHandler(object sender, _DSpreadEvents_ComboCloseUpEvent e);
    public delegate void _DSpreadEvents_ComboDropDownEventHandler(object sender, _DSpreadEvents_ComboDropDownEvent e);
    public delegate void _DSpreadEvents_ComboSelChangeEventHandler(object sender, _DSpreadEvents_ComboSelChangeEvent e);
    public delegate void _DSpreadEvents_TextTipFetchEventHandler(object sender, _DSpreadEvents_TextTipFetchEvent e);
    public delegate void _DSpreadEvents_EditChangeEventHandler(object sender, _DSpreadEvents_EditChangeEvent e);

    /// <summary>The parameters of the CTCreateRendererControl event.</summary>
    public class _DSpreadEvents_CTCreateRendererControlEvent {
        /// <summary>
        /// name is copied from the constructor as given, so a null or empty string is stored
        /// without complaint.
        /// </summary>
        public string name;
        public int style;
        public int ctrlId;
        /// <summary>
        /// rendererControl is typed object, so any reference or null fits; a handler can replace it
        /// and the raiser sees the new reference on the shared instance.
        /// </summary>
        public object rendererControl;
        /// <summary>
        /// Parameters are positional and style and ctrlId are both int, so swapping them still
        /// compiles: (n, 7, 3, c) sets style to 7 and ctrlId to 3.
        /// </summary>
        public _DSpreadEvents_CTCreateRendererControlEvent(string name, int style, int ctrlId, object rendererControl) {
            this.name = name;
            this.style = style;
            this.ctrlId = ctrlId;
            this.rendererControl = rendererControl;
        }
    }

    /// <summary>The parameters of the CTGetEditorValue event.</summary>
    public class _DSpreadEvents_CTGetEditorValueEvent {
        public string name;
        public object editorControl;
        /// <summary>
        /// sheet is a short, so it holds -32768 to 32767. An int must be cast to it, and in an
        /// unchecked context 32768 wraps to -32768.
        /// </summary>
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// value is an object slot, so a value type placed here is boxed. Unboxing needs the exact
        /// type: if a short was stored, (int)e.value throws InvalidCastException.
        /// </summary>
        public object value;
        /// <summary>
        /// Argument order is name, editorControl, sheet, col, row, value; col comes before row here
        /// and in every other class that has both.
        /// </summary>
        public _DSpreadEvents_CTGetEditorValueEvent(string name, object editorControl, short sheet, int col, int row, object value) {
            this.name = name;
            this.editorControl = editorControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.value = value;
        }
    }

    /// <summary>The parameters of the CTInitializeControl event.</summary>
    public class _DSpreadEvents_CTInitializeControlEvent {
        public string name;
        public object ctrl;
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// appearance is stored exactly as passed in; this class reads nothing from it and does not
        /// check it for null.
        /// </summary>
        public RalraNoADO.CTAppearance appearance;
        public _DSpreadEvents_CTInitializeControlEvent(string name, object ctrl, short sheet, int col, int row, RalraNoADO.CTAppearance appearance) {
            this.name = name;
            this.ctrl = ctrl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.appearance = appearance;
        }
    }

    /// <summary>The parameters of the CTIsReservedKey event.</summary>
    public class _DSpreadEvents_CTIsReservedKeyEvent {
        public string name;
        public object rendererControl;
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// keyCode and shift are adjacent shorts, so only their position tells them apart: (…, 65,
        /// 1, …) gives keyCode 65 and shift 1.
        /// </summary>
        public short keyCode;
        public short shift;
        /// <summary>
        /// isReserved starts as the constructor argument. As a writable field, it can be reassigned
        /// by a handler, and the value left after the delegate returns is what the raiser reads.
        /// </summary>
        public bool isReserved;
        public _DSpreadEvents_CTIsReservedKeyEvent(string name, object rendererControl, short sheet, int col, int row, short keyCode, short shift, bool isReserved) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.keyCode = keyCode;
            this.shift = shift;
            this.isReserved = isReserved;
        }
    }

    /// <summary>The parameters of the CTIsReservedLocation event.</summary>
    public class _DSpreadEvents_CTIsReservedLocationEvent {
        public string name;
        public object rendererControl;
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// x and y are followed by four int bounds, so a call relies on position alone. Arguments
        /// 10, 20, 0, 0, 100, 30 set x=10, y=20, cellLeft=0, cellTop=0, cellRight=100,
        /// cellBottom=30.
        /// </summary>
        public int x;
        public int y;
        public int cellLeft;
        public int cellTop;
        public int cellRight;
        public int cellBottom;
        public RalraNoADO.CTAppearance appearance;
        public object value;
        /// <summary>
        /// reservedCursorId is a plain int. The CTGetReservedCursor arguments also carry an int
        /// reservedCursorId, so the same number can be handed from one event to the other.
        /// </summary>
        public int reservedCursorId;
        /// <summary>
        /// Fourteen positional parameters, nine of them int. No range or ordering check is made, so
        /// a cellRight smaller than cellLeft is kept as given.
        /// </summary>
        public _DSpreadEvents_CTIsReservedLocationEvent(string name, object rendererControl, short sheet, int col, int row, int x, int y, int cellLeft, int cellTop, int cellRight, int cellBottom, RalraNoADO.CTAppearance appearance, object value, int reservedCursorId) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.x = x;
            this.y = y;
            this.cellLeft = cellLeft;
            this.cellTop = cellTop;
            this.cellRight = cellRight;
            this.cellBottom = cellBottom;
            this.appearance = appearance;
            this.value = value;
            this.reservedCursorId = reservedCursorId;
        }
    }

    /// <summary>The parameters of the CTIsValid event.</summary>
    public class _DSpreadEvents_CTIsValidEvent {
        public string name;
        /// <summary>
        /// editorControl is object, so any reference or null is accepted and kept unchanged.
        /// </summary>
        public object editorControl;
        public object value;
        /// <summary>
        /// isValid enters as a constructor argument. Because the field is writable, a handler's
        /// verdict travels back to the raiser on this same instance.
        /// </summary>
        public bool isValid;
        public _DSpreadEvents_CTIsValidEvent(string name, object editorControl, object value, bool isValid) {
            this.name = name;
            this.editorControl = editorControl;
            this.value = value;
            this.isValid = isValid;
        }
    }

    /// <summary>The parameters of the CTGetPreferredSize event.</summary>
    public class _DSpreadEvents_CTGetPreferredSizeEvent {
        public string name;
        public object rendererControl;
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// hDC is held as a 32-bit int; this class stores the number and never uses it.
        /// </summary>
        public int hDC;
        public int cellLeft;
        public int cellTop;
        public int cellRight;
        public int cellBottom;
        public RalraNoADO.CTAppearance appearance;
        public object value;
        /// <summary>
        /// preferredWidth and preferredHeight arrive from the constructor and are writable ints. If
        /// a handler sets 80 and 20, the raiser reads 80 and 20 after the call.
        /// </summary>
        public int preferredWidth;
        public int preferredHeight;
        /// <summary>
        /// The six ints from col through cellBottom are positional like the other bounds
        /// constructors, and preferredWidth and preferredHeight, also ints, follow value at the
        /// end.
        /// </summary>
        public _DSpreadEvents_CTGetPreferredSizeEvent(string name, object rendererControl, short sheet, int col, int row, int hDC, int cellLeft, int cellTop, int cellRight, int cellBottom, RalraNoADO.CTAppearance appearance, object value, int preferredWidth, int preferredHeight) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.hDC = hDC;
            this.cellLeft = cellLeft;
            this.cellTop = cellTop;
            this.cellRight = cellRight;
            this.cellBottom = cellBottom;
            this.appearance = appearance;
            this.value = value;
            this.preferredWidth = preferredWidth;
            this.preferredHeight = preferredHeight;
        }
    }

    /// <summary>The parameters of the CTGetReservedCursor event.</summary>
    public class _DSpreadEvents_CTGetReservedCursorEvent {
        public string name;
        public object rendererControl;
        public int reservedCursorId;
        /// <summary>
        /// reservedCursor is object, so whatever a handler assigns, including null, is kept without
        /// a type check; the reader must cast it.
        /// </summary>
        public object reservedCursor;
        public _DSpreadEvents_CTGetReservedCursorEvent(string name, object rendererControl, int reservedCursorId, object reservedCursor) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.reservedCursorId = reservedCursorId;
            this.reservedCursor = reservedCursor;
        }
    }

    /// <summary>The parameters of the CTPaintCell event.</summary>
    public class _DSpreadEvents_CTPaintCellEvent {
        public string name;
        public object rendererControl;
        public short sheet;
        public int col;
        public int row;
        public object value;
        /// <summary>
        /// hDC is a 32-bit int placed between value and the four cell bounds, so this constructor's
        /// int run differs in order from the one in CTGetPreferredSize.
        /// </summary>
        public int hDC;
        public int cellLeft;
        public int cellTop;
        public int cellRight;
        public int cellBottom;
        public RalraNoADO.CTAppearance appearance;
        /// <summary>
        /// isSelected, isLocked and handled are three adjacent bools, so the call site decides
        /// which is which: (…, true, false, false) sets only isSelected.
        /// </summary>
        public bool isSelected;
        public bool isLocked;
        /// <summary>
        /// With several handlers on one multicast delegate, each runs in turn on this same
        /// instance, so a later handler sees handled as an earlier one left it.
        /// </summary>
        public bool handled;
        /// <summary>
        /// Fifteen positional parameters; the constructor copies each without validation.
        /// </summary>
        public _DSpreadEvents_CTPaintCellEvent(string name, object rendererControl, short sheet, int col, int row, object value, int hDC, int cellLeft, int cellTop, int cellRight, int cellBottom, RalraNoADO.CTAppearance appearance, bool isSelected, bool isLocked, bool handled) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.value = value;
            this.hDC = hDC;
            this.cellLeft = cellLeft;
            this.cellTop = cellTop;
            this.cellRight = cellRight;
            this.cellBottom = cellBottom;
            this.appearance = appearance;
            this.isSelected = isSelected;
            this.isLocked = isLocked;
            this.handled = handled;
        }
    }

    /// <summary>The parameters of the CTSetValue event.</summary>
    public class _DSpreadEvents_CTSetValueEvent {
        public string name;
        /// <summary>
        /// ctrl is typed object, like the editor and renderer fields of the other CT argument
        /// classes, and accepts any reference or null.
        /// </summary>
        public object ctrl;
        public short sheet;
        public int col;
        public int row;
        public object value;
        /// <summary>
        /// handled is a writable bool seeded by the constructor; its value after the handlers
        /// return is whatever the last writer left.
        /// </summary>
        public bool handled;
        public _DSpreadEvents_CTSetValueEvent(string name, object ctrl, short sheet, int col, int row, object value, bool handled) {
            this.name = name;
            this.ctrl = ctrl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.value = value;
            this.handled = handled;
        }
    }

    /// <summary>The parameters of the CTStartEditing event.</summary>
    public class _DSpreadEvents_CTStartEditingEvent {
        public string name;
        public object editorControl;
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// msg, wParam and lParam are three adjacent ints stored in that order: (…, 1, 2, 3, …)
        /// gives msg 1, wParam 2, lParam 3.
        /// </summary>
        public int msg;
        public int wParam;
        public int lParam;
        /// <summary>
        /// selectAll, autoClipboard and handled follow as three adjacent bools, told apart only by
        /// position, just as the three ints above are.
        /// </summary>
        public bool selectAll;
        public bool autoClipboard;
        public bool handled;
        /// <summary>
        /// Eleven positional parameters; nothing is checked or derived, each goes straight into its
        /// field.
        /// </summary>
        public _DSpreadEvents_CTStartEditingEvent(string name, object editorControl, short sheet, int col, int row, int msg, int wParam, int lParam, bool selectAll, bool autoClipboard, bool handled) {
            this.name = name;
            this.editorControl = editorControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.msg = msg;
            this.wParam = wParam;
            this.lParam = lParam;
            this.selectAll = selectAll;
            this.autoClipboard = autoClipboard;
            this.handled = handled;
        }
    }

    /// <summary>The parameters of the CTStopEditing event.</summary>
    public class _DSpreadEvents_CTStopEditingEvent {
        public string name;
        public object editorControl;
        public short sheet;
        public int col;
        public int row;
        /// <summary>
        /// cancel is a bool seeded by the constructor and writable by any handler on the shared
        /// instance.
        /// </summary>
        public bool cancel;
        public _DSpreadEvents_CTStopEditingEvent(string name, object editorControl, short sheet, int col, int row, bool cancel) {
            this.name = name;
            this.editorControl = editorControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the CTStringFormat event.</summary>
    public class _DSpreadEvents_CTStringFormatEvent {
        public string name;
        public object rendererControl;
        public object value;
        public int style;
        /// <summary>
        /// formatted is the string slot and value the object slot. CTStringUnformat declares the
        /// same pair in reverse order around style.
        /// </summary>
        public string formatted;
        /// <summary>
        /// Parameter order is value, style, formatted. Because a string also converts to object,
        /// passing a string in the value position compiles without warning.
        /// </summary>
        public _DSpreadEvents_CTStringFormatEvent(string name, object rendererControl, object value, int style, string formatted) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.value = value;
            this.style = style;
            this.formatted = formatted;
        }
    }

    /// <summary>The parameters of the CTStringUnformat event.</summary>
    public class _DSpreadEvents_CTStringUnformatEvent {
        public string name;
        public object rendererControl;
        /// <summary>
        /// formatted comes before style here, whereas CTStringFormat lists value first; code that
        /// builds both must follow each class's own order.
        /// </summary>
        public string formatted;
        public int style;
        public object value;
        /// <summary>
        /// Order is formatted, style, value. The string parameter rejects a non-string, but the
        /// object parameter takes anything, including null.
        /// </summary>
        public _DSpreadEvents_CTStringUnformatEvent(string name, object rendererControl, string formatted, int style, object value) {
            this.name = name;
            this.rendererControl = rendererControl;
            this.formatted = formatted;
            this.style = style;
            this.value = value;
        }
    }

    /// <summary>The parameters of the OLECompleteDrag event.</summary>
    public class _DSpreadEvents_OLECompleteDragEvent {
        /// <summary>
        /// effect is the only field and is a plain int, not the object used by the Script
        /// counterpart.
        /// </summary>
        public int effect;
        public _DSpreadEvents_OLECompleteDragEvent(int effect) {
            this.effect = effect;
        }
    }

    /// <summary>The parameters of the OLEDragDrop event.</summary>
    public class _DSpreadEvents_OLEDragDropEvent {
        /// <summary>
        /// data is stored as the RalraNoADO.fpDataObject reference passed in; this class does
        /// nothing else with it.
        /// </summary>
        public RalraNoADO.fpDataObject data;
        public int effect;
        public short button;
        public short shift;
        /// <summary>
        /// x and y are float here, unlike the int coordinates of the mouse classes, so fractional
        /// positions are kept; an int argument converts to float implicitly.
        /// </summary>
        public float x;
        public float y;
        public _DSpreadEvents_OLEDragDropEvent(RalraNoADO.fpDataObject data, int effect, short button, short shift, float x, float y) {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>The parameters of the OLEDragOver event.</summary>
    public class _DSpreadEvents_OLEDragOverEvent {
        public RalraNoADO.fpDataObject data;
        public int effect;
        public short button;
        public short shift;
        public float x;
        public float y;
        /// <summary>
        /// state is the one field this class adds to the six it shares with the OLEDragDrop
        /// arguments, and it comes last in the constructor.
        /// </summary>
        public short state;
        public _DSpreadEvents_OLEDragOverEvent(RalraNoADO.fpDataObject data, int effect, short button, short shift, float x, float y, short state) {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.state = state;
        }
    }

    /// <summary>The parameters of the OLEGiveFeedback event.</summary>
    public class _DSpreadEvents_OLEGiveFeedbackEvent {
        public int effect;
        /// <summary>
        /// defaultCursors is a writable bool next to the int effect; a handler can change either on
        /// the shared instance.
        /// </summary>
        public bool defaultCursors;
        public _DSpreadEvents_OLEGiveFeedbackEvent(int effect, bool defaultCursors) {
            this.effect = effect;
            this.defaultCursors = defaultCursors;
        }
    }

    /// <summary>The parameters of the OLESetData event.</summary>
    public class _DSpreadEvents_OLESetDataEvent {
        public RalraNoADO.fpDataObject data;
        /// <summary>
        /// dataFormat is a short, so a larger int must be cast down explicitly before the call.
        /// </summary>
        public short dataFormat;
        public _DSpreadEvents_OLESetDataEvent(RalraNoADO.fpDataObject data, short dataFormat) {
            this.data = data;
            this.dataFormat = dataFormat;
        }
    }

    /// <summary>The parameters of the OLEStartDrag event.</summary>
    public class _DSpreadEvents_OLEStartDragEvent {
        public RalraNoADO.fpDataObject data;
        /// <summary>
        /// allowedEffects is a plain int copied as given; no combination of values is checked.
        /// </summary>
        public int allowedEffects;
        public _DSpreadEvents_OLEStartDragEvent(RalraNoADO.fpDataObject data, int allowedEffects) {
            this.data = data;
            this.allowedEffects = allowedEffects;
        }
    }

    /// <summary>The parameters of the BeforeUserSort event.</summary>
    public class _DSpreadEvents_BeforeUserSortEvent {
        public int col;
        /// <summary>
        /// state and defaultAction are enum-typed. A cast can put any underlying value into them,
        /// even one matching no named member, and the constructor does not check.
        /// </summary>
        public RalraNoADO.BeforeUserSortStateConstants state;
        public RalraNoADO.BeforeUserSortDefaultActionConstants defaultAction;
        public _DSpreadEvents_BeforeUserSortEvent(int col, RalraNoADO.BeforeUserSortStateConstants state, RalraNoADO.BeforeUserSortDefaultActionConstants defaultAction) {
            this.col = col;
            this.state = state;
            this.defaultAction = defaultAction;
        }
    }

    /// <summary>The parameters of the AfterUserSort event.</summary>
    public class _DSpreadEvents_AfterUserSortEvent {
        public int col;
        /// <summary>
        /// col is the only field, copied unchanged from the constructor.
        /// </summary>
        public _DSpreadEvents_AfterUserSortEvent(int col) {
            this.col = col;
        }
    }

    /// <summary>The parameters of the KeyDown event.</summary>
    public class _DSpreadEvents_KeyDownEvent {
        public short keyCode;
        /// <summary>
        /// keyCode and shift are adjacent shorts, so a call must keep keyCode first: (65, 1) gives
        /// keyCode 65, shift 1.
        /// </summary>
        public short shift;
        public _DSpreadEvents_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>The parameters of the KeyPress event.</summary>
    public class _DSpreadEvents_KeyPressEvent {
        /// <summary>
        /// keyAscii is a short. A char converts implicitly to int but not to short, so a char
        /// argument needs an explicit cast.
        /// </summary>
        public short keyAscii;
        public _DSpreadEvents_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }

    /// <summary>The parameters of the KeyUp event.</summary>
    public class _DSpreadEvents_KeyUpEvent {
        /// <summary>
        /// Fields and constructor match the KeyDown arguments exactly, but the two classes are
        /// distinct types and are not interchangeable.
        /// </summary>
        public short keyCode;
        public short shift;
        public _DSpreadEvents_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>The parameters of the MouseDown event.</summary>
    public class _DSpreadEvents_MouseDownEvent {
        public short button;
        public short shift;
        /// <summary>
        /// x and y are int, unlike the float coordinates of the OLE drag classes, so a float value
        /// must be cast and loses its fraction.
        /// </summary>
        public int x;
        public int y;
        public _DSpreadEvents_MouseDownEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>The parameters of the MouseMove event.</summary>
    public class _DSpreadEvents_MouseMoveEvent {
        /// <summary>
        /// MouseDown, MouseMove and MouseUp have identical fields. As separate classes, an instance
        /// of one cannot be passed to another's delegate.
        /// </summary>
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DSpreadEvents_MouseMoveEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>The parameters of the MouseUp event.</summary>
    public class _DSpreadEvents_MouseUpEvent {
        /// <summary>
        /// Same four fields as the other mouse classes: button and shift as shorts, then x and y as
        /// ints.
        /// </summary>
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DSpreadEvents_MouseUpEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>The parameters of the ScriptCustomFunction event.</summary>
    public class _DSpreadEvents_ScriptCustomFunctionEvent {
        public string functionName;
        /// <summary>
        /// parameterCnt is a short, which bounds the count this class can carry to 32767.
        /// </summary>
        public short parameterCnt;
        public int col;
        public int row;
        /// <summary>
        /// status is object here, while the CustomFunction arguments type it as an enum; a boxed
        /// enum read from this field must be unboxed to that exact enum type.
        /// </summary>
        public object status;
        public _DSpreadEvents_ScriptCustomFunctionEvent(string functionName, short parameterCnt, int col, int row, object status) {
            this.functionName = functionName;
            this.parameterCnt = parameterCnt;
            this.col = col;
            this.row = row;
            this.status = status;
        }
    }

    /// <summary>The parameters of the ScriptDataFill event.</summary>
    public class _DSpreadEvents_ScriptDataFillEvent {
        public int col;
        public int row;
        public short dataType;
        public short fGetData;
        /// <summary>
        /// cancel is object here, while the DataFill arguments keep it as a short; a reader must
        /// test or convert its boxed value.
        /// </summary>
        public object cancel;
        public _DSpreadEvents_ScriptDataFillEvent(int col, int row, short dataType, short fGetData, object cancel) {
            this.col = col;
            this.row = row;
            this.dataType = dataType;
            this.fGetData = fGetData;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the ScriptDragDropBlock event.</summary>
    public class _DSpreadEvents_ScriptDragDropBlockEvent {
        public int col;
        public int row;
        public int col2;
        public int row2;
        public int newCol;
        public int newRow;
        public int newCol2;
        public int newRow2;
        /// <summary>
        /// overwrite keeps its bool type, but action, dataOnly and cancel after it are object,
        /// unlike the short and bool fields of the DragDropBlock arguments.
        /// </summary>
        public bool overwrite;
        public object action;
        public object dataOnly;
        public object cancel;
        /// <summary>
        /// Twelve positional parameters, the first eight all int. (1, 2, 3, 4, 5, 6, 7, 8, …) sets
        /// col=1, row=2, col2=3, row2=4, newCol=5, newRow=6, newCol2=7, newRow2=8.
        /// </summary>
        public _DSpreadEvents_ScriptDragDropBlockEvent(int col, int row, int col2, int row2, int newCol, int newRow, int newCol2, int newRow2, bool overwrite, object action, object dataOnly, object cancel) {
            this.col = col;
            this.row = row;
            this.col2 = col2;
            this.row2 = row2;
            this.newCol = newCol;
            this.newRow = newRow;
            this.newCol2 = newCol2;
            this.newRow2 = newRow2;
            this.overwrite = overwrite;
            this.action = action;
            this.dataOnly = dataOnly;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the ScriptLeaveCell event.</summary>
    public class _DSpreadEvents_ScriptLeaveCellEvent {
        public int col;
        public int row;
        public int newCol;
        public int newRow;
        /// <summary>
        /// cancel is object, so assigning false stores a boxed bool; a reader must cast it back
        /// with (bool)e.cancel, which throws if something else was stored.
        /// </summary>
        public object cancel;
        public _DSpreadEvents_ScriptLeaveCellEvent(int col, int row, int newCol, int newRow, object cancel) {
            this.col = col;
            this.row = row;
            this.newCol = newCol;
            this.newRow = newRow;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the ScriptLeaveRow event.</summary>
    public class _DSpreadEvents_ScriptLeaveRowEvent {
        public int row;
        public bool rowWasLast;
        public bool rowChanged;
        public bool allCellsHaveData;
        public int newRow;
        /// <summary>
        /// newRowIsLast is an int, although rowWasLast is a bool; neither is converted here, so
        /// each must be read with its own type.
        /// </summary>
        public int newRowIsLast;
        /// <summary>
        /// cancel is the only field typed object; the other six keep the same types as in the
        /// LeaveRow arguments.
        /// </summary>
        public object cancel;
        public _DSpreadEvents_ScriptLeaveRowEvent(int row, bool rowWasLast, bool rowChanged, bool allCellsHaveData, int newRow, int newRowIsLast, object cancel) {
            this.row = row;
            this.rowWasLast = rowWasLast;
            this.rowChanged = rowChanged;
            this.allCellsHaveData = allCellsHaveData;
            this.newRow = newRow;
            this.newRowIsLast = newRowIsLast;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the ScriptPrintAbort event.</summary>
    public class _DSpreadEvents_ScriptPrintAbortEvent {
        /// <summary>
        /// abort is object, whereas the PrintAbort arguments use bool; a reader of this one must
        /// unbox it.
        /// </summary>
        public object abort;
        public _DSpreadEvents_ScriptPrintAbortEvent(object abort) {
            this.abort = abort;
        }
    }

    /// <summary>The parameters of the ScriptQueryAdvance event.</summary>
    public class _DSpreadEvents_ScriptQueryAdvanceEvent {
        public bool advanceNext;
        /// <summary>
        /// advanceNext stays bool while cancel becomes object, so only the second needs unboxing.
        /// </summary>
        public object cancel;
        public _DSpreadEvents_ScriptQueryAdvanceEvent(bool advanceNext, object cancel) {
            this.advanceNext = advanceNext;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the ScriptQueryData event.</summary>
    public class _DSpreadEvents_ScriptQueryDataEvent {
        public int row;
        public int rowsNeeded;
        /// <summary>
        /// rowsLoaded, atTop and atBottom are object, while the QueryData arguments keep them as
        /// int and bool. row, rowsNeeded and direction keep their types in both.
        /// </summary>
        public object rowsLoaded;
        public short direction;
        public object atTop;
        public object atBottom;
        public _DSpreadEvents_ScriptQueryDataEvent(int row, int rowsNeeded, object rowsLoaded, short direction, object atTop, object atBottom) {
            this.row = row;
            this.rowsNeeded = rowsNeeded;
            this.rowsLoaded = rowsLoaded;
            this.direction = direction;
            this.atTop = atTop;
            this.atBottom = atBottom;
        }
    }

    /// <summary>The parameters of the ScriptPrintMsgBox event.</summary>
    public class _DSpreadEvents_ScriptPrintMsgBoxEvent {
        public string text;
        public int printID;
        public bool openMsgBox;
        /// <summary>
        /// processed is object, whereas the PrintMsgBox arguments keep it as bool; text, printID
        /// and openMsgBox have the same types in both.
        /// </summary>
        public object processed;
        public _DSpreadEvents_ScriptPrintMsgBoxEvent(string text, int printID, bool openMsgBox, object processed) {
            this.text = text;
            this.printID = printID;
            this.openMsgBox = openMsgBox;
            this.processed = processed;
        }
    }

    /// <summary>The parameters of the ScriptTextTipFetch event.</summary>
    public class _DSpreadEvents_ScriptTextTipFetchEvent {
        public int col;
        public int row;
        /// <summary>
        /// multiLine, tipWidth, tipText and showTip are all object here, while the TextTipFetch
        /// arguments use an enum, int, string and bool; only col and row keep their types.
        /// </summary>
        public object multiLine;
        public object tipWidth;
        public object tipText;
        public object showTip;
        public _DSpreadEvents_ScriptTextTipFetchEvent(int col, int row, object multiLine, object tipWidth, object tipText, object showTip) {
            this.col = col;
            this.row = row;
            this.multiLine = multiLine;
            this.tipWidth = tipWidth;
            this.tipText = tipText;
            this.showTip = showTip;
        }
    }

    /// <summary>The parameters of the ScriptOLECompleteDrag event.</summary>
    public class _DSpreadEvents_ScriptOLECompleteDragEvent {
        /// <summary>
        /// effect is object, so an int from the OLECompleteDrag arguments is boxed on the way in
        /// and must be unboxed as int.
        /// </summary>
        public object effect;
        public _DSpreadEvents_ScriptOLECompleteDragEvent(object effect) {
            this.effect = effect;
        }
    }

    /// <summary>The parameters of the ScriptOLEDragDrop event.</summary>
    public class _DSpreadEvents_ScriptOLEDragDropEvent {
        public object data;
        public object effect;
        public object button;
        public object shift;
        /// <summary>
        /// x and y are object here; a float boxed into them must be unboxed as float, not as double
        /// or int.
        /// </summary>
        public object x;
        public object y;
        public _DSpreadEvents_ScriptOLEDragDropEvent(object data, object effect, object button, object shift, object x, object y) {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>The parameters of the ScriptOLEDragOver event.</summary>
    public class _DSpreadEvents_ScriptOLEDragOverEvent {
        /// <summary>
        /// Every field, including data, is object, so nothing is type-checked on construction; the
        /// seven arguments are positional, with state last.
        /// </summary>
        public object data;
        public object effect;
        public object button;
        public object shift;
        public object x;
        public object y;
        public object state;
        public _DSpreadEvents_ScriptOLEDragOverEvent(object data, object effect, object button, object shift, object x, object y, object state) {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.state = state;
        }
    }

    /// <summary>The parameters of the ScriptOLEGiveFeedback event.</summary>
    public class _DSpreadEvents_ScriptOLEGiveFeedbackEvent {
        /// <summary>
        /// Both fields are object; the typed counterpart uses int and bool.
        /// </summary>
        public object effect;
        public object defaultCursors;
        public _DSpreadEvents_ScriptOLEGiveFeedbackEvent(object effect, object defaultCursors) {
            this.effect = effect;
            this.defaultCursors = defaultCursors;
        }
    }

    /// <summary>The parameters of the ScriptOLEStartDrag event.</summary>
    public class _DSpreadEvents_ScriptOLEStartDragEvent {
        /// <summary>
        /// data and allowedEffects are both object, so either argument can take any reference or
        /// null.
        /// </summary>
        public object data;
        public object allowedEffects;
        public _DSpreadEvents_ScriptOLEStartDragEvent(object data, object allowedEffects) {
            this.data = data;
            this.allowedEffects = allowedEffects;
        }
    }

    /// <summary>The parameters of the ScriptBeforeUserSort event.</summary>
    public class _DSpreadEvents_ScriptBeforeUserSortEvent {
        public int col;
        /// <summary>
        /// state is a plain int here and defaultAction is object, while the BeforeUserSort
        /// arguments type both as enums; an enum does not convert to int implicitly, so copying
        /// across needs casts.
        /// </summary>
        public int state;
        public object defaultAction;
        public _DSpreadEvents_ScriptBeforeUserSortEvent(int col, int state, object defaultAction) {
            this.col = col;
            this.state = state;
            this.defaultAction = defaultAction;
        }
    }

    /// <summary>The parameters of the ScriptKeyDown event.</summary>
    public class _DSpreadEvents_ScriptKeyDownEvent {
        /// <summary>
        /// keyCode is object but shift stays short, so only the first needs unboxing.
        /// </summary>
        public object keyCode;
        public short shift;
        public _DSpreadEvents_ScriptKeyDownEvent(object keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>The parameters of the ScriptKeyPress event.</summary>
    public class _DSpreadEvents_ScriptKeyPressEvent {
        /// <summary>
        /// keyAscii is object; a short boxed here must be unboxed as short.
        /// </summary>
        public object keyAscii;
        public _DSpreadEvents_ScriptKeyPressEvent(object keyAscii) {
            this.keyAscii = keyAscii;
        }
    }

    /// <summary>The parameters of the Advance event.</summary>
    public class _DSpreadEvents_AdvanceEvent {
        /// <summary>
        /// advanceNext is the only field, a writable bool copied from the constructor.
        /// </summary>
        public bool advanceNext;
        public _DSpreadEvents_AdvanceEvent(bool advanceNext) {
            this.advanceNext = advanceNext;
        }
    }

    /// <summary>The parameters of the BlockSelected event.</summary>
    public class _DSpreadEvents_BlockSelectedEvent {
        /// <summary>
        /// Four adjacent ints, columns before rows: (2, 3, 5, 7) sets blockCol=2, blockRow=3,
        /// blockCol2=5, blockRow2=7. No ordering between the pairs is checked.
        /// </summary>
        public int blockCol;
        public int blockRow;
        public int blockCol2;
        public int blockRow2;
        public _DSpreadEvents_BlockSelectedEvent(int blockCol, int blockRow, int blockCol2, int blockRow2) {
            this.blockCol = blockCol;
            this.blockRow = blockRow;
            this.blockCol2 = blockCol2;
            this.blockRow2 = blockRow2;
        }
    }

    /// <summary>The parameters of the ButtonClicked event.</summary>
    public class _DSpreadEvents_ButtonClickedEvent {
        public int col;
        public int row;
        /// <summary>
        /// buttonDown is a short, not a bool, so any short value is accepted.
        /// </summary>
        public short buttonDown;
        public _DSpreadEvents_ButtonClickedEvent(int col, int row, short buttonDown) {
            this.col = col;
            this.row = row;
            this.buttonDown = buttonDown;
        }
    }

    /// <summary>The parameters of the Change event.</summary>
    public class _DSpreadEvents_ChangeEvent {
        /// <summary>
        /// col then row, both int and copied unchanged.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_ChangeEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>The parameters of the Click event.</summary>
    public class _DSpreadEvents_ClickEvent {
        /// <summary>
        /// Same two int fields in the same order as the Change arguments, as a separate type.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_ClickEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>The parameters of the ColWidthChange event.</summary>
    public class _DSpreadEvents_ColWidthChangeEvent {
        /// <summary>
        /// col1 and col2 are stored as given, with no check that col1 is not greater than col2.
        /// </summary>
        public int col1;
        public int col2;
        public _DSpreadEvents_ColWidthChangeEvent(int col1, int col2) {
            this.col1 = col1;
            this.col2 = col2;
        }
    }

    /// <summary>The parameters of the CustomFunction event.</summary>
    public class _DSpreadEvents_CustomFunctionEvent {
        public string functionName;
        public short parameterCnt;
        public int col;
        public int row;
        /// <summary>
        /// status is an enum; a cast can store a value outside its named members, as with the
        /// sort-state enums.
        /// </summary>
        public RalraNoADO.ValueStatusConstants status;
        public _DSpreadEvents_CustomFunctionEvent(string functionName, short parameterCnt, int col, int row, RalraNoADO.ValueStatusConstants status) {
            this.functionName = functionName;
            this.parameterCnt = parameterCnt;
            this.col = col;
            this.row = row;
            this.status = status;
        }
    }

    /// <summary>The parameters of the DataColConfig event.</summary>
    public class _DSpreadEvents_DataColConfigEvent {
        public int col;
        /// <summary>
        /// dataField is a string copied as given, so a null or empty name is stored unchanged.
        /// </summary>
        public string dataField;
        public short dataType;
        public _DSpreadEvents_DataColConfigEvent(int col, string dataField, short dataType) {
            this.col = col;
            this.dataField = dataField;
            this.dataType = dataType;
        }
    }

    /// <summary>The parameters of the DataFill event.</summary>
    public class _DSpreadEvents_DataFillEvent {
        public int col;
        public int row;
        public short dataType;
        public short fGetData;
        /// <summary>
        /// cancel is a short here rather than a bool, so it carries any short number, and a bool
        /// must be converted before being passed.
        /// </summary>
        public short cancel;
        public _DSpreadEvents_DataFillEvent(int col, int row, short dataType, short fGetData, short cancel) {
            this.col = col;
            this.row = row;
            this.dataType = dataType;
            this.fGetData = fGetData;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the DblClick event.</summary>
    public class _DSpreadEvents_DblClickEvent {
        /// <summary>
        /// col then row, copied unchanged.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_DblClickEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>The parameters of the DragDropBlock event.</summary>
    public class _DSpreadEvents_DragDropBlockEvent {
        public int col;
        public int row;
        public int col2;
        public int row2;
        public int newCol;
        public int newRow;
        public int newCol2;
        public int newRow2;
        public bool overwrite;
        /// <summary>
        /// action is a short and cancel a bool, so code translating from the Script variant's
        /// object fields must unbox each to these exact types.
        /// </summary>
        public short action;
        public bool dataOnly;
        public bool cancel;
        /// <summary>
        /// Same twelve-parameter order as the ScriptDragDropBlock constructor, with eight leading
        /// ints; only the last three parameters differ in type.
        /// </summary>
        public _DSpreadEvents_DragDropBlockEvent(int col, int row, int col2, int row2, int newCol, int newRow, int newCol2, int newRow2, bool overwrite, short action, bool dataOnly, bool cancel) {
            this.col = col;
            this.row = row;
            this.col2 = col2;
            this.row2 = row2;
            this.newCol = newCol;
            this.newRow = newRow;
            this.newCol2 = newCol2;
            this.newRow2 = newRow2;
            this.overwrite = overwrite;
            this.action = action;
            this.dataOnly = dataOnly;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the DrawItem event.</summary>
    public class _DSpreadEvents_DrawItemEvent {
        public int col;
        public int row;
        /// <summary>
        /// hDC comes right after col and row and before the four bounds, all int, so order is the
        /// only guard: (1, 2, h, 0, 0, 50, 20, 0) puts 50 in right and 20 in bottom.
        /// </summary>
        public int hDC;
        public int left;
        public int top;
        public int right;
        public int bottom;
        public int style;
        public _DSpreadEvents_DrawItemEvent(int col, int row, int hDC, int left, int top, int right, int bottom, int style) {
            this.col = col;
            this.row = row;
            this.hDC = hDC;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.style = style;
        }
    }

    /// <summary>The parameters of the EditError event.</summary>
    public class _DSpreadEvents_EditErrorEvent {
        public int col;
        public int row;
        /// <summary>
        /// editError is a short copied as given; this class attaches no meaning to its value.
        /// </summary>
        public short editError;
        public _DSpreadEvents_EditErrorEvent(int col, int row, short editError) {
            this.col = col;
            this.row = row;
            this.editError = editError;
        }
    }

    /// <summary>The parameters of the EditMode event.</summary>
    public class _DSpreadEvents_EditModeEvent {
        public int col;
        public int row;
        /// <summary>
        /// mode is a short and changeMade a bool, copied in that order after col and row.
        /// </summary>
        public short mode;
        public bool changeMade;
        public _DSpreadEvents_EditModeEvent(int col, int row, short mode, bool changeMade) {
            this.col = col;
            this.row = row;
            this.mode = mode;
            this.changeMade = changeMade;
        }
    }

    /// <summary>The parameters of the EnterRow event.</summary>
    public class _DSpreadEvents_EnterRowEvent {
        public int row;
        /// <summary>
        /// rowIsLast is an int, matching the newRowIsLast field of the leave-row classes rather
        /// than their bool rowWasLast.
        /// </summary>
        public int rowIsLast;
        public _DSpreadEvents_EnterRowEvent(int row, int rowIsLast) {
            this.row = row;
            this.rowIsLast = rowIsLast;
        }
    }

    /// <summary>The parameters of the LeaveCell event.</summary>
    public class _DSpreadEvents_LeaveCellEvent {
        public int col;
        public int row;
        public int newCol;
        public int newRow;
        /// <summary>
        /// cancel is a writable bool; the raiser reads back whatever value handlers leave on the
        /// shared instance.
        /// </summary>
        public bool cancel;
        public _DSpreadEvents_LeaveCellEvent(int col, int row, int newCol, int newRow, bool cancel) {
            this.col = col;
            this.row = row;
            this.newCol = newCol;
            this.newRow = newRow;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the LeaveRow event.</summary>
    public class _DSpreadEvents_LeaveRowEvent {
        public int row;
        public bool rowWasLast;
        public bool rowChanged;
        public bool allCellsHaveData;
        public int newRow;
        public int newRowIsLast;
        public bool cancel;
        /// <summary>
        /// Seven parameters mixing int and bool. The three bools rowWasLast, rowChanged and
        /// allCellsHaveData are adjacent, so only their position distinguishes them.
        /// </summary>
        public _DSpreadEvents_LeaveRowEvent(int row, bool rowWasLast, bool rowChanged, bool allCellsHaveData, int newRow, int newRowIsLast, bool cancel) {
            this.row = row;
            this.rowWasLast = rowWasLast;
            this.rowChanged = rowChanged;
            this.allCellsHaveData = allCellsHaveData;
            this.newRow = newRow;
            this.newRowIsLast = newRowIsLast;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the PrintAbort event.</summary>
    public class _DSpreadEvents_PrintAbortEvent {
        /// <summary>
        /// abort is a writable bool seeded by the constructor.
        /// </summary>
        public bool abort;
        public _DSpreadEvents_PrintAbortEvent(bool abort) {
            this.abort = abort;
        }
    }

    /// <summary>The parameters of the QueryAdvance event.</summary>
    public class _DSpreadEvents_QueryAdvanceEvent {
        public bool advanceNext;
        /// <summary>
        /// advanceNext and cancel are adjacent bools, so (true, false) sets advanceNext and leaves
        /// cancel false.
        /// </summary>
        public bool cancel;
        public _DSpreadEvents_QueryAdvanceEvent(bool advanceNext, bool cancel) {
            this.advanceNext = advanceNext;
            this.cancel = cancel;
        }
    }

    /// <summary>The parameters of the QueryData event.</summary>
    public class _DSpreadEvents_QueryDataEvent {
        public int row;
        public int rowsNeeded;
        /// <summary>
        /// rowsLoaded is a writable int that sits between rowsNeeded and direction. A handler can
        /// set it, for example to 10 when 10 rows were needed, and the raiser reads it back.
        /// </summary>
        public int rowsLoaded;
        public short direction;
        public bool atTop;
        public bool atBottom;
        public _DSpreadEvents_QueryDataEvent(int row, int rowsNeeded, int rowsLoaded, short direction, bool atTop, bool atBottom) {
            this.row = row;
            this.rowsNeeded = rowsNeeded;
            this.rowsLoaded = rowsLoaded;
            this.direction = direction;
            this.atTop = atTop;
            this.atBottom = atBottom;
        }
    }

    /// <summary>The parameters of the RightClick event.</summary>
    public class _DSpreadEvents_RightClickEvent {
        /// <summary>
        /// clickType is a short and comes first, before col and row, unlike the classes where col
        /// and row lead.
        /// </summary>
        public short clickType;
        public int col;
        public int row;
        /// <summary>
        /// mouseX and mouseY are ints that follow col and row, so a call passes four adjacent ints:
        /// (c, 4, 6, 120, 40) gives col 4, row 6, mouseX 120, mouseY 40.
        /// </summary>
        public int mouseX;
        public int mouseY;
        public _DSpreadEvents_RightClickEvent(short clickType, int col, int row, int mouseX, int mouseY) {
            this.clickType = clickType;
            this.col = col;
            this.row = row;
            this.mouseX = mouseX;
            this.mouseY = mouseY;
        }
    }

    /// <summary>The parameters of the RowHeightChange event.</summary>
    public class _DSpreadEvents_RowHeightChangeEvent {
        /// <summary>
        /// row1 and row2 are stored as given, with no check that row1 is not greater than row2.
        /// </summary>
        public int row1;
        public int row2;
        public _DSpreadEvents_RowHeightChangeEvent(int row1, int row2) {
            this.row1 = row1;
            this.row2 = row2;
        }
    }

    /// <summary>The parameters of the SelChange event.</summary>
    public class _DSpreadEvents_SelChangeEvent {
        public int blockCol;
        public int blockRow;
        public int blockCol2;
        public int blockRow2;
        /// <summary>
        /// curCol and curRow follow the four block ints, making six adjacent ints that are told
        /// apart only by position.
        /// </summary>
        public int curCol;
        public int curRow;
        public _DSpreadEvents_SelChangeEvent(int blockCol, int blockRow, int blockCol2, int blockRow2, int curCol, int curRow) {
            this.blockCol = blockCol;
            this.blockRow = blockRow;
            this.blockCol2 = blockCol2;
            this.blockRow2 = blockRow2;
            this.curCol = curCol;
            this.curRow = curRow;
        }
    }

    /// <summary>The parameters of the TopLeftChange event.</summary>
    public class _DSpreadEvents_TopLeftChangeEvent {
        /// <summary>
        /// The old pair comes before the new pair, left before top: (0, 0, 3, 10) gives oldLeft 0,
        /// oldTop 0, newLeft 3, newTop 10.
        /// </summary>
        public int oldLeft;
        public int oldTop;
        public int newLeft;
        public int newTop;
        public _DSpreadEvents_TopLeftChangeEvent(int oldLeft, int oldTop, int newLeft, int newTop) {
            this.oldLeft = oldLeft;
            this.oldTop = oldTop;
            this.newLeft = newLeft;
            this.newTop = newTop;
        }
    }

    /// <summary>The parameters of the UserFormulaEntered event.</summary>
    public class _DSpreadEvents_UserFormulaEnteredEvent {
        /// <summary>
        /// col then row, copied unchanged.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_UserFormulaEnteredEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>The parameters of the VirtualClearData event.</summary>
    public class _DSpreadEvents_VirtualClearDataEvent {
        public int row;
        /// <summary>
        /// rowsBeingCleared is an int copied as given; zero or a negative count is not rejected.
        /// </summary>
        public int rowsBeingCleared;
        public _DSpreadEvents_VirtualClearDataEvent(int row, int rowsBeingCleared) {
            this.row = row;
            this.rowsBeingCleared = rowsBeingCleared;
        }
    }

    /// <summary>The parameters of the PrintMsgBox event.</summary>
    public class _DSpreadEvents_PrintMsgBoxEvent {
        public string text;
        public int printID;
        public bool openMsgBox;
        /// <summary>
        /// processed is a writable bool here, where the Script variant uses object.
        /// </summary>
        public bool processed;
        public _DSpreadEvents_PrintMsgBoxEvent(string text, int printID, bool openMsgBox, bool processed) {
            this.text = text;
            this.printID = printID;
            this.openMsgBox = openMsgBox;
            this.processed = processed;
        }
    }

    /// <summary>The parameters of the ComboCloseUp event.</summary>
    public class _DSpreadEvents_ComboCloseUpEvent {
        public int col;
        public int row;
        /// <summary>
        /// selChange is a short copied as given; this class gives its value no meaning.
        /// </summary>
        public short selChange;
        public _DSpreadEvents_ComboCloseUpEvent(int col, int row, short selChange) {
            this.col = col;
            this.row = row;
            this.selChange = selChange;
        }
    }

    /// <summary>The parameters of the ComboDropDown event.</summary>
    public class _DSpreadEvents_ComboDropDownEvent {
        /// <summary>
        /// col then row, copied unchanged.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_ComboDropDownEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>The parameters of the ComboSelChange event.</summary>
    public class _DSpreadEvents_ComboSelChangeEvent {
        /// <summary>
        /// Same two fields as the ComboDropDown arguments, in a separate type.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_ComboSelChangeEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>The parameters of the TextTipFetch event.</summary>
    public class _DSpreadEvents_TextTipFetchEvent {
        public int col;
        public int row;
        /// <summary>
        /// multiLine is an enum and tipText a string; a null tipText or an unnamed enum value is
        /// stored without checks.
        /// </summary>
        public RalraNoADO.TextTipFetchMultilineConstants multiLine;
        public int tipWidth;
        public string tipText;
        /// <summary>
        /// showTip is a writable bool at the end of the parameter list; a handler can change
        /// tipText, tipWidth and showTip together on the shared instance.
        /// </summary>
        public bool showTip;
        public _DSpreadEvents_TextTipFetchEvent(int col, int row, RalraNoADO.TextTipFetchMultilineConstants multiLine, int tipWidth, string tipText, bool showTip) {
            this.col = col;
            this.row = row;
            this.multiLine = multiLine;
            this.tipWidth = tipWidth;
            this.tipText = tipText;
            this.showTip = showTip;
        }
    }

    /// <summary>The parameters of the EditChange event.</summary>
    public class _DSpreadEvents_EditChangeEvent {
        /// <summary>
        /// col then row, copied unchanged; like the Change and Click arguments, it carries only a
        /// cell position.
        /// </summary>
        public int col;
        public int row;
        public _DSpreadEvents_EditChangeEvent(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }
}
