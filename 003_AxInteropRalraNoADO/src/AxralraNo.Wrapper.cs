/*
 * Wraps a COM spreadsheet control in a Windows Forms AxHost, so a form can host it and bind it to
 * a data source. The class keeps the control's dispatch interface, an event sink with its
 * connection cookie, and the bound data source in private fields, and offers the control's
 * notifications as .NET events. The DataSource property is the single member here that touches the
 * control: it writes through to the dispatch interface when one is present. The constructor only
 * hands the class identifier to AxHost, which creates the control itself.
 */
namespace AxRalraNoADO {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The wrapper's state: the control's dispatch interface, the event sink and its connection, and the events
    /// that the RaiseOn* methods raise.
    /// </summary>
    public partial class AxralraNo : System.Windows.Forms.AxHost {
        // The control's CLSID is not in the first commit; this one must be replaced by the registered control's CLSID.
        private const string ControlClsid = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// Dispatch interface of the hosted control; it may be null, so every use must check it
        /// first, as the DataSource setter does.
        /// </summary>
        private RalraNoADO._DSpreadSheet ocx;

        /// <summary>
        /// Sink object for the control's events; the cookie field records its connection to the
        /// control.
        /// </summary>
        private AxralraNoEventMulticaster eventMulticaster;

        /// <summary>
        /// An AxHost.ConnectionPointCookie binds a sink to a COM connection point until its
        /// Disconnect is called, so it must live as long as events should arrive.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Backing store for DataSource; it keeps the value even while no control interface exists.
        /// </summary>
        private MSDATASRC.DataSource axDataSource;

        /// <summary>The data source the control is bound to: handed to the control now, or when it becomes active.</summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual MSDATASRC.DataSource DataSource {
            get {
                // Returns the value last assigned here and never queries the control, so a source
                // the control switched on its own is not reflected.
                return this.axDataSource;
            }
            set {
                // Storing first means the value is kept when the control is absent, and the
                // control's copy stays equal to this one when it is present.
                this.axDataSource = value;
                // With no control interface the assignment ends here; for example, setting
                // DataSource before the control exists leaves ocx untouched and only fills
                // axDataSource.
                if ((this.ocx != null)) {
                    // A null value is passed through as well, so assigning null clears the
                    // control's binding too.
                    this.ocx.DataSource = value;
                }
            }
        }

        /// <summary>
        /// Each event field is null until a handler subscribes, so code that raises one must check
        /// for null first or it throws.
        /// </summary>
        public event _DSpreadEvents_ScriptKeyUpEventHandler ScriptKeyUp;
        public event _DSpreadEvents_SheetChangingEventHandler SheetChanging;
        public event _DSpreadEvents_SheetChangedEventHandler SheetChanged;
        public event _DSpreadEvents_TabScrollingEventHandler TabScrolling;
        public event _DSpreadEvents_TabScrolledEventHandler TabScrolled;
        public event _DSpreadEvents_BeforeEditModeEventHandler BeforeEditMode;
        /// <summary>
        /// Unlike the others this uses the plain System.EventHandler, so handlers receive EventArgs
        /// with no data from the control.
        /// </summary>
        public event System.EventHandler DataLoaded;
        public event _DSpreadEvents_BeforeScrollTipEventHandler BeforeScrollTip;
        public event _DSpreadEvents_BeforeColMoveEventHandler BeforeColMove;
        public event _DSpreadEvents_BeforeRowMoveEventHandler BeforeRowMove;
        public event _DSpreadEvents_CircularFormulaEventHandler CircularFormula;
        public event _DSpreadEvents_CTCancelEditingEventHandler CTCancelEditing;
        public event _DSpreadEvents_CTCreateEditorControlEventHandler CTCreateEditorControl;
        public event _DSpreadEvents_CTCreateRendererControlEventHandler CTCreateRendererControl;
        public event _DSpreadEvents_CTGetEditorValueEventHandler CTGetEditorValue;
        public event _DSpreadEvents_CTInitializeControlEventHandler CTInitializeControl;
        public event _DSpreadEvents_CTIsReservedKeyEventHandler CTIsReservedKey;
        public event _DSpreadEvents_CTIsReservedLocationEventHandler CTIsReservedLocation;
        public event _DSpreadEvents_CTIsValidEventHandler CTIsValid;
        public event _DSpreadEvents_CTGetPreferredSizeEventHandler CTGetPreferredSize;
        public event _DSpreadEvents_CTGetReservedCursorEventHandler CTGetReservedCursor;
        public event _DSpreadEvents_CTPaintCellEventHandler CTPaintCell;
        public event _DSpreadEvents_CTSetValueEventHandler CTSetValue;
        public event _DSpreadEvents_CTStartEditingEventHandler CTStartEditing;
        public event _DSpreadEvents_CTStopEditingEventHandler CTStopEditing;
        public event _DSpreadEvents_CTStringFormatEventHandler CTStringFormat;
        public event _DSpreadEvents_CTStringUnformatEventHandler CTStringUnformat;
        public event _DSpreadEvents_OLECompleteDragEventHandler OLECompleteDrag;
        public event _DSpreadEvents_OLEDragDropEventHandler OLEDragDrop;
        public event _DSpreadEvents_OLEDragOverEventHandler OLEDragOver;
        public event _DSpreadEvents_OLEGiveFeedbackEventHandler OLEGiveFeedback;
        public event _DSpreadEvents_OLESetDataEventHandler OLESetData;
        public event _DSpreadEvents_OLEStartDragEventHandler OLEStartDrag;
        public event _DSpreadEvents_BeforeUserSortEventHandler BeforeUserSort;
        public event _DSpreadEvents_AfterUserSortEventHandler AfterUserSort;
        /// <summary>
        /// The Event suffix keeps this and the other key and mouse events apart from the KeyDown,
        /// KeyPress, KeyUp and MouseDown family that the class inherits from Control; declaring
        /// those names again would hide the inherited events.
        /// </summary>
        public event _DSpreadEvents_KeyDownEventHandler KeyDownEvent;
        public event _DSpreadEvents_KeyPressEventHandler KeyPressEvent;
        public event _DSpreadEvents_KeyUpEventHandler KeyUpEvent;
        public event _DSpreadEvents_MouseDownEventHandler MouseDownEvent;
        public event _DSpreadEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DSpreadEvents_MouseUpEventHandler MouseUpEvent;
        public event _DSpreadEvents_ScriptCustomFunctionEventHandler ScriptCustomFunction;
        public event _DSpreadEvents_ScriptDataFillEventHandler ScriptDataFill;
        public event _DSpreadEvents_ScriptDragDropBlockEventHandler ScriptDragDropBlock;
        public event _DSpreadEvents_ScriptLeaveCellEventHandler ScriptLeaveCell;
        public event _DSpreadEvents_ScriptLeaveRowEventHandler ScriptLeaveRow;
        public event _DSpreadEvents_ScriptPrintAbortEventHandler ScriptPrintAbort;
        public event _DSpreadEvents_ScriptQueryAdvanceEventHandler ScriptQueryAdvance;
        public event _DSpreadEvents_ScriptQueryDataEventHandler ScriptQueryData;
        public event _DSpreadEvents_ScriptPrintMsgBoxEventHandler ScriptPrintMsgBox;
        public event _DSpreadEvents_ScriptTextTipFetchEventHandler ScriptTextTipFetch;
        public event _DSpreadEvents_ScriptOLECompleteDragEventHandler ScriptOLECompleteDrag;
        public event _DSpreadEvents_ScriptOLEDragDropEventHandler ScriptOLEDragDrop;
        public event _DSpreadEvents_ScriptOLEDragOverEventHandler ScriptOLEDragOver;
        public event _DSpreadEvents_ScriptOLEGiveFeedbackEventHandler ScriptOLEGiveFeedback;
        public event _DSpreadEvents_ScriptOLEStartDragEventHandler ScriptOLEStartDrag;
        public event _DSpreadEvents_ScriptBeforeUserSortEventHandler ScriptBeforeUserSort;
        public event _DSpreadEvents_ScriptKeyDownEventHandler ScriptKeyDown;
        public event _DSpreadEvents_ScriptKeyPressEventHandler ScriptKeyPress;
        public event _DSpreadEvents_AdvanceEventHandler Advance;
        public event _DSpreadEvents_BlockSelectedEventHandler BlockSelected;
        public event _DSpreadEvents_ButtonClickedEventHandler ButtonClicked;
        public event _DSpreadEvents_ChangeEventHandler Change;
        /// <summary>
        /// Named ClickEvent for the same reason: Control already declares a Click event.
        /// </summary>
        public event _DSpreadEvents_ClickEventHandler ClickEvent;
        public event _DSpreadEvents_ColWidthChangeEventHandler ColWidthChange;
        public event _DSpreadEvents_CustomFunctionEventHandler CustomFunction;
        public event _DSpreadEvents_DataColConfigEventHandler DataColConfig;
        public event _DSpreadEvents_DataFillEventHandler DataFill;
        /// <summary>
        /// Control names its own double-click event DoubleClick, so DblClick causes no clash and
        /// needs no suffix.
        /// </summary>
        public event _DSpreadEvents_DblClickEventHandler DblClick;

        /// <summary>
        /// Passes the class identifier to AxHost, which uses it to create the COM control when the
        /// window handle is made, not during this constructor.
        /// </summary>
        public AxralraNo() :
                base(ControlClsid) {
        }
    }
}
