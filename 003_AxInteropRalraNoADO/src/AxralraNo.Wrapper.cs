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

        private RalraNoADO._DSpreadSheet ocx;

        private AxralraNoEventMulticaster eventMulticaster;

        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        private MSDATASRC.DataSource axDataSource;

        private _DSpreadEvents_DragDropBlockEventHandler bv;
        private _DSpreadEvents_DrawItemEventHandler bw;
        private _DSpreadEvents_EditErrorEventHandler bx;
        private _DSpreadEvents_EditModeEventHandler bz;
        private _DSpreadEvents_EnterRowEventHandler ca;
        private _DSpreadEvents_LeaveCellEventHandler cb;
        private _DSpreadEvents_LeaveRowEventHandler cc;
        private _DSpreadEvents_PrintAbortEventHandler cd;
        private _DSpreadEvents_QueryAdvanceEventHandler ce;
        private _DSpreadEvents_QueryDataEventHandler cf;
        private _DSpreadEvents_RightClickEventHandler cg;
        private _DSpreadEvents_RowHeightChangeEventHandler ch;
        private _DSpreadEvents_SelChangeEventHandler ci;
        private _DSpreadEvents_TopLeftChangeEventHandler cj;
        private _DSpreadEvents_UserFormulaEnteredEventHandler ck;
        private _DSpreadEvents_VirtualClearDataEventHandler cl;
        private _DSpreadEvents_PrintMsgBoxEventHandler cm;
        private _DSpreadEvents_ComboCloseUpEventHandler cn;
        private _DSpreadEvents_ComboDropDownEventHandler co;
        private _DSpreadEvents_ComboSelChangeEventHandler cp;
        private _DSpreadEvents_TextTipFetchEventHandler cq;
        private _DSpreadEvents_EditChangeEventHandler cr;

        /// <summary>Occurs when the ScriptKeyUp event occurs</summary>
        public event _DSpreadEvents_ScriptKeyUpEventHandler ScriptKeyUp;

        /// <summary>Occurs when the SheetChanging event occurs</summary>
        public event _DSpreadEvents_SheetChangingEventHandler SheetChanging;

        /// <summary>Occurs when the SheetChanged event occurs</summary>
        public event _DSpreadEvents_SheetChangedEventHandler SheetChanged;

        /// <summary>Occurs when the TabScrolling event occurs</summary>
        public event _DSpreadEvents_TabScrollingEventHandler TabScrolling;

        /// <summary>Occurs when the TabScrolled event occurs</summary>
        public event _DSpreadEvents_TabScrolledEventHandler TabScrolled;

        /// <summary>Occurs when the BeforeEditMode event occurs</summary>
        public event _DSpreadEvents_BeforeEditModeEventHandler BeforeEditMode;

        /// <summary>Occurs when the DataLoaded event occurs</summary>
        public event System.EventHandler DataLoaded;

        /// <summary>Occurs when the BeforeScrollTip event occurs</summary>
        public event _DSpreadEvents_BeforeScrollTipEventHandler BeforeScrollTip;

        /// <summary>Occurs when the BeforeColMove event occurs</summary>
        public event _DSpreadEvents_BeforeColMoveEventHandler BeforeColMove;

        /// <summary>Occurs when the BeforeRowMove event occurs</summary>
        public event _DSpreadEvents_BeforeRowMoveEventHandler BeforeRowMove;

        /// <summary>Occurs when the CircularFormula event occurs</summary>
        public event _DSpreadEvents_CircularFormulaEventHandler CircularFormula;

        /// <summary>Occurs when the CTCancelEditing event occurs</summary>
        public event _DSpreadEvents_CTCancelEditingEventHandler CTCancelEditing;

        /// <summary>Occurs when the CTCreateEditorControl event occurs</summary>
        public event _DSpreadEvents_CTCreateEditorControlEventHandler CTCreateEditorControl;

        /// <summary>Occurs when the CTCreateRendererControl event occurs</summary>
        public event _DSpreadEvents_CTCreateRendererControlEventHandler CTCreateRendererControl;

        /// <summary>Occurs when the CTGetEditorValue event occurs</summary>
        public event _DSpreadEvents_CTGetEditorValueEventHandler CTGetEditorValue;

        /// <summary>Occurs when the CTInitializeControl event occurs</summary>
        public event _DSpreadEvents_CTInitializeControlEventHandler CTInitializeControl;

        /// <summary>Occurs when the CTIsReservedKey event occurs</summary>
        public event _DSpreadEvents_CTIsReservedKeyEventHandler CTIsReservedKey;

        /// <summary>Occurs when the CTIsReservedLocation event occurs</summary>
        public event _DSpreadEvents_CTIsReservedLocationEventHandler CTIsReservedLocation;

        /// <summary>Occurs when the CTIsValid event occurs</summary>
        public event _DSpreadEvents_CTIsValidEventHandler CTIsValid;

        /// <summary>Occurs when the CTGetPreferredSize event occurs</summary>
        public event _DSpreadEvents_CTGetPreferredSizeEventHandler CTGetPreferredSize;

        /// <summary>Occurs when the CTGetReservedCursor event occurs</summary>
        public event _DSpreadEvents_CTGetReservedCursorEventHandler CTGetReservedCursor;

        /// <summary>Occurs when the CTPaintCell event occurs</summary>
        public event _DSpreadEvents_CTPaintCellEventHandler CTPaintCell;

        /// <summary>Occurs when the CTSetValue event occurs</summary>
        public event _DSpreadEvents_CTSetValueEventHandler CTSetValue;

        /// <summary>Occurs when the CTStartEditing event occurs</summary>
        public event _DSpreadEvents_CTStartEditingEventHandler CTStartEditing;

        /// <summary>Occurs when the CTStopEditing event occurs</summary>
        public event _DSpreadEvents_CTStopEditingEventHandler CTStopEditing;

        /// <summary>Occurs when the CTStringFormat event occurs</summary>
        public event _DSpreadEvents_CTStringFormatEventHandler CTStringFormat;

        /// <summary>Occurs when the CTStringUnformat event occurs</summary>
        public event _DSpreadEvents_CTStringUnformatEventHandler CTStringUnformat;

        /// <summary>Occurs when the OLECompleteDrag event occurs</summary>
        public event _DSpreadEvents_OLECompleteDragEventHandler OLECompleteDrag;

        /// <summary>Occurs when the OLEDragDrop event occurs</summary>
        public event _DSpreadEvents_OLEDragDropEventHandler OLEDragDrop;

        /// <summary>Occurs when the OLEDragOver event occurs</summary>
        public event _DSpreadEvents_OLEDragOverEventHandler OLEDragOver;

        /// <summary>Occurs when the OLEGiveFeedback event occurs</summary>
        public event _DSpreadEvents_OLEGiveFeedbackEventHandler OLEGiveFeedback;

        /// <summary>Occurs when the OLESetData event occurs</summary>
        public event _DSpreadEvents_OLESetDataEventHandler OLESetData;

        /// <summary>Occurs when the OLEStartDrag event occurs</summary>
        public event _DSpreadEvents_OLEStartDragEventHandler OLEStartDrag;

        /// <summary>Occurs when the BeforeUserSort event occurs</summary>
        public event _DSpreadEvents_BeforeUserSortEventHandler BeforeUserSort;

        /// <summary>Occurs when the AfterUserSort event occurs</summary>
        public event _DSpreadEvents_AfterUserSortEventHandler AfterUserSort;

        /// <summary>Occurs when the KeyDownEvent event occurs</summary>
        public event _DSpreadEvents_KeyDownEventHandler KeyDownEvent;

        /// <summary>Occurs when the KeyPressEvent event occurs</summary>
        public event _DSpreadEvents_KeyPressEventHandler KeyPressEvent;

        /// <summary>Occurs when the KeyUpEvent event occurs</summary>
        public event _DSpreadEvents_KeyUpEventHandler KeyUpEvent;

        /// <summary>Occurs when the MouseDownEvent event occurs</summary>
        public event _DSpreadEvents_MouseDownEventHandler MouseDownEvent;

        /// <summary>Occurs when the MouseMoveEvent event occurs</summary>
        public event _DSpreadEvents_MouseMoveEventHandler MouseMoveEvent;

        /// <summary>Occurs when the MouseUpEvent event occurs</summary>
        public event _DSpreadEvents_MouseUpEventHandler MouseUpEvent;

        /// <summary>Occurs when the ScriptCustomFunction event occurs</summary>
        public event _DSpreadEvents_ScriptCustomFunctionEventHandler ScriptCustomFunction;

        /// <summary>Occurs when the ScriptDataFill event occurs</summary>
        public event _DSpreadEvents_ScriptDataFillEventHandler ScriptDataFill;

        /// <summary>Occurs when the ScriptDragDropBlock event occurs</summary>
        public event _DSpreadEvents_ScriptDragDropBlockEventHandler ScriptDragDropBlock;

        /// <summary>Occurs when the ScriptLeaveCell event occurs</summary>
        public event _DSpreadEvents_ScriptLeaveCellEventHandler ScriptLeaveCell;

        /// <summary>Occurs when the ScriptLeaveRow event occurs</summary>
        public event _DSpreadEvents_ScriptLeaveRowEventHandler ScriptLeaveRow;

        /// <summary>Occurs when the ScriptPrintAbort event occurs</summary>
        public event _DSpreadEvents_ScriptPrintAbortEventHandler ScriptPrintAbort;

        /// <summary>Occurs when the ScriptQueryAdvance event occurs</summary>
        public event _DSpreadEvents_ScriptQueryAdvanceEventHandler ScriptQueryAdvance;

        /// <summary>Occurs when the ScriptQueryData event occurs</summary>
        public event _DSpreadEvents_ScriptQueryDataEventHandler ScriptQueryData;

        /// <summary>Occurs when the ScriptPrintMsgBox event occurs</summary>
        public event _DSpreadEvents_ScriptPrintMsgBoxEventHandler ScriptPrintMsgBox;

        /// <summary>Occurs when the ScriptTextTipFetch event occurs</summary>
        public event _DSpreadEvents_ScriptTextTipFetchEventHandler ScriptTextTipFetch;

        /// <summary>Occurs when the ScriptOLECompleteDrag event occurs</summary>
        public event _DSpreadEvents_ScriptOLECompleteDragEventHandler ScriptOLECompleteDrag;

        /// <summary>Occurs when the ScriptOLEDragDrop event occurs</summary>
        public event _DSpreadEvents_ScriptOLEDragDropEventHandler ScriptOLEDragDrop;

        /// <summary>Occurs when the ScriptOLEDragOver event occurs</summary>
        public event _DSpreadEvents_ScriptOLEDragOverEventHandler ScriptOLEDragOver;

        /// <summary>Occurs when the ScriptOLEGiveFeedback event occurs</summary>
        public event _DSpreadEvents_ScriptOLEGiveFeedbackEventHandler ScriptOLEGiveFeedback;

        /// <summary>Occurs when the ScriptOLEStartDrag event occurs</summary>
        public event _DSpreadEvents_ScriptOLEStartDragEventHandler ScriptOLEStartDrag;

        /// <summary>Occurs when the ScriptBeforeUserSort event occurs</summary>
        public event _DSpreadEvents_ScriptBeforeUserSortEventHandler ScriptBeforeUserSort;

        /// <summary>Occurs when the ScriptKeyDown event occurs</summary>
        public event _DSpreadEvents_ScriptKeyDownEventHandler ScriptKeyDown;

        /// <summary>Occurs when the ScriptKeyPress event occurs</summary>
        public event _DSpreadEvents_ScriptKeyPressEventHandler ScriptKeyPress;

        /// <summary>Occurs when the Advance event occurs</summary>
        public event _DSpreadEvents_AdvanceEventHandler Advance;

        /// <summary>Occurs when the BlockSelected event occurs</summary>
        public event _DSpreadEvents_BlockSelectedEventHandler BlockSelected;

        /// <summary>Occurs when the ButtonClicked event occurs</summary>
        public event _DSpreadEvents_ButtonClickedEventHandler ButtonClicked;

        /// <summary>Occurs when the Change event occurs</summary>
        public event _DSpreadEvents_ChangeEventHandler Change;

        /// <summary>Occurs when the ClickEvent event occurs</summary>
        public event _DSpreadEvents_ClickEventHandler ClickEvent;

        /// <summary>Occurs when the ColWidthChange event occurs</summary>
        public event _DSpreadEvents_ColWidthChangeEventHandler ColWidthChange;

        /// <summary>Occurs when the CustomFunction event occurs</summary>
        public event _DSpreadEvents_CustomFunctionEventHandler CustomFunction;

        /// <summary>Occurs when the DataColConfig event occurs</summary>
        public event _DSpreadEvents_DataColConfigEventHandler DataColConfig;

        /// <summary>Occurs when the DataFill event occurs</summary>
        public event _DSpreadEvents_DataFillEventHandler DataFill;

        /// <summary>Occurs when the DblClick event occurs</summary>
        public event _DSpreadEvents_DblClickEventHandler DblClick;

        public AxralraNo() :
                base(ControlClsid) {
        }
    }
}
