#pragma warning disable 1591

namespace AxRalraNoADO
{
  /// <summary>
  ///Provides access to events for an ActiveX control. The source of the events is defined by the _DSpreadEvents interface that has identical event definition to the ActiveX Control Events..
  ///</summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class AxralraNoEventMulticaster : RalraNoADO._DSpreadEvents
  {
    
    /// <summary>
    ///The parent ActiveX control wrapper
    ///</summary>
    private AxralraNo parent;
    
    /// <summary>
    ///Basic constructor.
    ///</summary>
    public AxralraNoEventMulticaster(AxralraNo parent)
    {
      this.parent = parent;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptKeyUpEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptKeyUp(ref object keyCode, short shift)
    {
      _DSpreadEvents_ScriptKeyUpEvent e = new _DSpreadEvents_ScriptKeyUpEvent(keyCode, shift);
      this.parent.RaiseOnScriptKeyUp(this.parent, e);
      keyCode = e.keyCode;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_SheetChangingEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void SheetChanging(short oldSheet, short newSheet, ref object cancel)
    {
      _DSpreadEvents_SheetChangingEvent e = new _DSpreadEvents_SheetChangingEvent(oldSheet, newSheet, cancel);
      this.parent.RaiseOnSheetChanging(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_SheetChangedEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void SheetChanged(short oldSheet, short newSheet)
    {
      _DSpreadEvents_SheetChangedEvent e = new _DSpreadEvents_SheetChangedEvent(oldSheet, newSheet);
      this.parent.RaiseOnSheetChanged(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_TabScrollingEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void TabScrolling(short oldLeftSheet, short newLeftSheet)
    {
      _DSpreadEvents_TabScrollingEvent e = new _DSpreadEvents_TabScrollingEvent(oldLeftSheet, newLeftSheet);
      this.parent.RaiseOnTabScrolling(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_TabScrolledEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void TabScrolled(short oldLeftSheet, short newLeftSheet)
    {
      _DSpreadEvents_TabScrolledEvent e = new _DSpreadEvents_TabScrolledEvent(oldLeftSheet, newLeftSheet);
      this.parent.RaiseOnTabScrolled(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_BeforeEditModeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void BeforeEditMode(int col, int row, RalraNoADO.BeforeEditModeActionConstants userAction, ref object cursorPos, ref object cancel)
    {
      _DSpreadEvents_BeforeEditModeEvent e = new _DSpreadEvents_BeforeEditModeEvent(col, row, userAction, cursorPos, cancel);
      this.parent.RaiseOnBeforeEditMode(this.parent, e);
      cursorPos = e.cursorPos;
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_DataLoadedEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void DataLoaded()
    {
      System.EventArgs e = new System.EventArgs();
      this.parent.RaiseOnDataLoaded(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_BeforeScrollTipEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void BeforeScrollTip(bool isVertical, int index, ref string text, ref object width)
    {
      _DSpreadEvents_BeforeScrollTipEvent e = new _DSpreadEvents_BeforeScrollTipEvent(isVertical, index, text, width);
      this.parent.RaiseOnBeforeScrollTip(this.parent, e);
      text = e.text;
      width = e.width;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_BeforeColMoveEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void BeforeColMove(int col, int col2, int colDest, ref object cancel)
    {
      _DSpreadEvents_BeforeColMoveEvent e = new _DSpreadEvents_BeforeColMoveEvent(col, col2, colDest, cancel);
      this.parent.RaiseOnBeforeColMove(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_BeforeRowMoveEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void BeforeRowMove(int row, int row2, int rowDest, ref object cancel)
    {
      _DSpreadEvents_BeforeRowMoveEvent e = new _DSpreadEvents_BeforeRowMoveEvent(row, row2, rowDest, cancel);
      this.parent.RaiseOnBeforeRowMove(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CircularFormulaEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CircularFormula(short sheet, int col, int row)
    {
      _DSpreadEvents_CircularFormulaEvent e = new _DSpreadEvents_CircularFormulaEvent(sheet, col, row);
      this.parent.RaiseOnCircularFormula(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTCancelEditingEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTCancelEditing(string name, object editorControl, short sheet, int col, int row)
    {
      _DSpreadEvents_CTCancelEditingEvent e = new _DSpreadEvents_CTCancelEditingEvent(name, editorControl, sheet, col, row);
      this.parent.RaiseOnCTCancelEditing(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTCreateEditorControlEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTCreateEditorControl(string name, int style, int ctrlId, ref object editorControl)
    {
      _DSpreadEvents_CTCreateEditorControlEvent e = new _DSpreadEvents_CTCreateEditorControlEvent(name, style, ctrlId, editorControl);
      this.parent.RaiseOnCTCreateEditorControl(this.parent, e);
      editorControl = e.editorControl;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTCreateRendererControlEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTCreateRendererControl(string name, int style, int ctrlId, ref object rendererControl)
    {
      _DSpreadEvents_CTCreateRendererControlEvent e = new _DSpreadEvents_CTCreateRendererControlEvent(name, style, ctrlId, rendererControl);
      this.parent.RaiseOnCTCreateRendererControl(this.parent, e);
      rendererControl = e.rendererControl;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTGetEditorValueEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTGetEditorValue(string name, object editorControl, short sheet, int col, int row, ref object value)
    {
      _DSpreadEvents_CTGetEditorValueEvent e = new _DSpreadEvents_CTGetEditorValueEvent(name, editorControl, sheet, col, row, value);
      this.parent.RaiseOnCTGetEditorValue(this.parent, e);
      value = e.value;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTInitializeControlEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTInitializeControl(string name, object ctrl, short sheet, int col, int row, RalraNoADO.CTAppearance appearance)
    {
      _DSpreadEvents_CTInitializeControlEvent e = new _DSpreadEvents_CTInitializeControlEvent(name, ctrl, sheet, col, row, appearance);
      this.parent.RaiseOnCTInitializeControl(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTIsReservedKeyEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTIsReservedKey(string name, object rendererControl, short sheet, int col, int row, short keyCode, short shift, ref bool isReserved)
    {
      _DSpreadEvents_CTIsReservedKeyEvent e = new _DSpreadEvents_CTIsReservedKeyEvent(name, rendererControl, sheet, col, row, keyCode, shift, isReserved);
      this.parent.RaiseOnCTIsReservedKey(this.parent, e);
      isReserved = e.isReserved;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTIsReservedLocationEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTIsReservedLocation(string name, object rendererControl, short sheet, int col, int row, int x, int y, int cellLeft, int cellTop, int cellRight, int cellBottom, RalraNoADO.CTAppearance appearance, object value, ref int reservedCursorId)
    {
      _DSpreadEvents_CTIsReservedLocationEvent e = new _DSpreadEvents_CTIsReservedLocationEvent(name, rendererControl, sheet, col, row, x, y, cellLeft, cellTop, cellRight, cellBottom, appearance, value, reservedCursorId);
      this.parent.RaiseOnCTIsReservedLocation(this.parent, e);
      reservedCursorId = e.reservedCursorId;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTIsValidEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTIsValid(string name, object editorControl, object value, ref bool isValid)
    {
      _DSpreadEvents_CTIsValidEvent e = new _DSpreadEvents_CTIsValidEvent(name, editorControl, value, isValid);
      this.parent.RaiseOnCTIsValid(this.parent, e);
      isValid = e.isValid;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTGetPreferredSizeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTGetPreferredSize(string name, object rendererControl, short sheet, int col, int row, int hDC, int cellLeft, int cellTop, int cellRight, int cellBottom, RalraNoADO.CTAppearance appearance, object value, ref int preferredWidth, ref int preferredHeight)
    {
      _DSpreadEvents_CTGetPreferredSizeEvent e = new _DSpreadEvents_CTGetPreferredSizeEvent(name, rendererControl, sheet, col, row, hDC, cellLeft, cellTop, cellRight, cellBottom, appearance, value, preferredWidth, preferredHeight);
      this.parent.RaiseOnCTGetPreferredSize(this.parent, e);
      preferredWidth = e.preferredWidth;
      preferredHeight = e.preferredHeight;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTGetReservedCursorEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTGetReservedCursor(string name, object rendererControl, int reservedCursorId, ref object reservedCursor)
    {
      _DSpreadEvents_CTGetReservedCursorEvent e = new _DSpreadEvents_CTGetReservedCursorEvent(name, rendererControl, reservedCursorId, reservedCursor);
      this.parent.RaiseOnCTGetReservedCursor(this.parent, e);
      reservedCursor = e.reservedCursor;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTPaintCellEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTPaintCell(string name, object rendererControl, short sheet, int col, int row, object value, int hDC, int cellLeft, int cellTop, int cellRight, int cellBottom, RalraNoADO.CTAppearance appearance, bool isSelected, bool isLocked, ref bool handled)
    {
      _DSpreadEvents_CTPaintCellEvent e = new _DSpreadEvents_CTPaintCellEvent(name, rendererControl, sheet, col, row, value, hDC, cellLeft, cellTop, cellRight, cellBottom, appearance, isSelected, isLocked, handled);
      this.parent.RaiseOnCTPaintCell(this.parent, e);
      handled = e.handled;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTSetValueEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTSetValue(string name, object ctrl, short sheet, int col, int row, object value, ref bool handled)
    {
      _DSpreadEvents_CTSetValueEvent e = new _DSpreadEvents_CTSetValueEvent(name, ctrl, sheet, col, row, value, handled);
      this.parent.RaiseOnCTSetValue(this.parent, e);
      handled = e.handled;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTStartEditingEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTStartEditing(string name, object editorControl, short sheet, int col, int row, int msg, int wParam, int lParam, bool selectAll, bool autoClipboard, ref bool handled)
    {
      _DSpreadEvents_CTStartEditingEvent e = new _DSpreadEvents_CTStartEditingEvent(name, editorControl, sheet, col, row, msg, wParam, lParam, selectAll, autoClipboard, handled);
      this.parent.RaiseOnCTStartEditing(this.parent, e);
      handled = e.handled;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTStopEditingEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTStopEditing(string name, object editorControl, short sheet, int col, int row, ref bool cancel)
    {
      _DSpreadEvents_CTStopEditingEvent e = new _DSpreadEvents_CTStopEditingEvent(name, editorControl, sheet, col, row, cancel);
      this.parent.RaiseOnCTStopEditing(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTStringFormatEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTStringFormat(string name, object rendererControl, object value, int style, ref string formatted)
    {
      _DSpreadEvents_CTStringFormatEvent e = new _DSpreadEvents_CTStringFormatEvent(name, rendererControl, value, style, formatted);
      this.parent.RaiseOnCTStringFormat(this.parent, e);
      formatted = e.formatted;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CTStringUnformatEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CTStringUnformat(string name, object rendererControl, string formatted, int style, ref object value)
    {
      _DSpreadEvents_CTStringUnformatEvent e = new _DSpreadEvents_CTStringUnformatEvent(name, rendererControl, formatted, style, value);
      this.parent.RaiseOnCTStringUnformat(this.parent, e);
      value = e.value;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_OLECompleteDragEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void OLECompleteDrag(ref int effect)
    {
      _DSpreadEvents_OLECompleteDragEvent e = new _DSpreadEvents_OLECompleteDragEvent(effect);
      this.parent.RaiseOnOLECompleteDrag(this.parent, e);
      effect = e.effect;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_OLEDragDropEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void OLEDragDrop(ref RalraNoADO.fpDataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y)
    {
      _DSpreadEvents_OLEDragDropEvent e = new _DSpreadEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
      this.parent.RaiseOnOLEDragDrop(this.parent, e);
      data = e.data;
      effect = e.effect;
      button = e.button;
      shift = e.shift;
      x = e.x;
      y = e.y;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_OLEDragOverEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void OLEDragOver(ref RalraNoADO.fpDataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y, ref short state)
    {
      _DSpreadEvents_OLEDragOverEvent e = new _DSpreadEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
      this.parent.RaiseOnOLEDragOver(this.parent, e);
      data = e.data;
      effect = e.effect;
      button = e.button;
      shift = e.shift;
      x = e.x;
      y = e.y;
      state = e.state;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_OLEGiveFeedbackEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void OLEGiveFeedback(ref int effect, ref bool defaultCursors)
    {
      _DSpreadEvents_OLEGiveFeedbackEvent e = new _DSpreadEvents_OLEGiveFeedbackEvent(effect, defaultCursors);
      this.parent.RaiseOnOLEGiveFeedback(this.parent, e);
      effect = e.effect;
      defaultCursors = e.defaultCursors;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_OLESetDataEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void OLESetData(ref RalraNoADO.fpDataObject data, ref short dataFormat)
    {
      _DSpreadEvents_OLESetDataEvent e = new _DSpreadEvents_OLESetDataEvent(data, dataFormat);
      this.parent.RaiseOnOLESetData(this.parent, e);
      data = e.data;
      dataFormat = e.dataFormat;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_OLEStartDragEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void OLEStartDrag(ref RalraNoADO.fpDataObject data, ref int allowedEffects)
    {
      _DSpreadEvents_OLEStartDragEvent e = new _DSpreadEvents_OLEStartDragEvent(data, allowedEffects);
      this.parent.RaiseOnOLEStartDrag(this.parent, e);
      data = e.data;
      allowedEffects = e.allowedEffects;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_BeforeUserSortEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void BeforeUserSort(int col, RalraNoADO.BeforeUserSortStateConstants state, ref RalraNoADO.BeforeUserSortDefaultActionConstants defaultAction)
    {
      _DSpreadEvents_BeforeUserSortEvent e = new _DSpreadEvents_BeforeUserSortEvent(col, state, defaultAction);
      this.parent.RaiseOnBeforeUserSort(this.parent, e);
      defaultAction = e.defaultAction;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_AfterUserSortEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void AfterUserSort(int col)
    {
      _DSpreadEvents_AfterUserSortEvent e = new _DSpreadEvents_AfterUserSortEvent(col);
      this.parent.RaiseOnAfterUserSort(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_KeyDownEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void KeyDown(ref short keyCode, short shift)
    {
      _DSpreadEvents_KeyDownEvent e = new _DSpreadEvents_KeyDownEvent(keyCode, shift);
      this.parent.RaiseOnKeyDownEvent(this.parent, e);
      keyCode = e.keyCode;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_KeyPressEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void KeyPress(ref short keyAscii)
    {
      _DSpreadEvents_KeyPressEvent e = new _DSpreadEvents_KeyPressEvent(keyAscii);
      this.parent.RaiseOnKeyPressEvent(this.parent, e);
      keyAscii = e.keyAscii;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_KeyUpEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void KeyUp(ref short keyCode, short shift)
    {
      _DSpreadEvents_KeyUpEvent e = new _DSpreadEvents_KeyUpEvent(keyCode, shift);
      this.parent.RaiseOnKeyUpEvent(this.parent, e);
      keyCode = e.keyCode;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_MouseDownEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void MouseDown(short button, short shift, int x, int y)
    {
      _DSpreadEvents_MouseDownEvent e = new _DSpreadEvents_MouseDownEvent(button, shift, x, y);
      this.parent.RaiseOnMouseDownEvent(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_MouseMoveEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void MouseMove(short button, short shift, int x, int y)
    {
      _DSpreadEvents_MouseMoveEvent e = new _DSpreadEvents_MouseMoveEvent(button, shift, x, y);
      this.parent.RaiseOnMouseMoveEvent(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_MouseUpEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void MouseUp(short button, short shift, int x, int y)
    {
      _DSpreadEvents_MouseUpEvent e = new _DSpreadEvents_MouseUpEvent(button, shift, x, y);
      this.parent.RaiseOnMouseUpEvent(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptCustomFunctionEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptCustomFunction(string functionName, short parameterCnt, int col, int row, ref object status)
    {
      _DSpreadEvents_ScriptCustomFunctionEvent e = new _DSpreadEvents_ScriptCustomFunctionEvent(functionName, parameterCnt, col, row, status);
      this.parent.RaiseOnScriptCustomFunction(this.parent, e);
      status = e.status;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptDataFillEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptDataFill(int col, int row, short dataType, short fGetData, ref object cancel)
    {
      _DSpreadEvents_ScriptDataFillEvent e = new _DSpreadEvents_ScriptDataFillEvent(col, row, dataType, fGetData, cancel);
      this.parent.RaiseOnScriptDataFill(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptDragDropBlockEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptDragDropBlock(int col, int row, int col2, int row2, int newCol, int newRow, int newCol2, int newRow2, bool overwrite, ref object action, ref object dataOnly, ref object cancel)
    {
      _DSpreadEvents_ScriptDragDropBlockEvent e = new _DSpreadEvents_ScriptDragDropBlockEvent(col, row, col2, row2, newCol, newRow, newCol2, newRow2, overwrite, action, dataOnly, cancel);
      this.parent.RaiseOnScriptDragDropBlock(this.parent, e);
      action = e.action;
      dataOnly = e.dataOnly;
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptLeaveCellEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptLeaveCell(int col, int row, int newCol, int newRow, ref object cancel)
    {
      _DSpreadEvents_ScriptLeaveCellEvent e = new _DSpreadEvents_ScriptLeaveCellEvent(col, row, newCol, newRow, cancel);
      this.parent.RaiseOnScriptLeaveCell(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptLeaveRowEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptLeaveRow(int row, bool rowWasLast, bool rowChanged, bool allCellsHaveData, int newRow, int newRowIsLast, ref object cancel)
    {
      _DSpreadEvents_ScriptLeaveRowEvent e = new _DSpreadEvents_ScriptLeaveRowEvent(row, rowWasLast, rowChanged, allCellsHaveData, newRow, newRowIsLast, cancel);
      this.parent.RaiseOnScriptLeaveRow(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptPrintAbortEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptPrintAbort(ref object abort)
    {
      _DSpreadEvents_ScriptPrintAbortEvent e = new _DSpreadEvents_ScriptPrintAbortEvent(abort);
      this.parent.RaiseOnScriptPrintAbort(this.parent, e);
      abort = e.abort;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptQueryAdvanceEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptQueryAdvance(bool advanceNext, ref object cancel)
    {
      _DSpreadEvents_ScriptQueryAdvanceEvent e = new _DSpreadEvents_ScriptQueryAdvanceEvent(advanceNext, cancel);
      this.parent.RaiseOnScriptQueryAdvance(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptQueryDataEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptQueryData(int row, int rowsNeeded, ref object rowsLoaded, short direction, ref object atTop, ref object atBottom)
    {
      _DSpreadEvents_ScriptQueryDataEvent e = new _DSpreadEvents_ScriptQueryDataEvent(row, rowsNeeded, rowsLoaded, direction, atTop, atBottom);
      this.parent.RaiseOnScriptQueryData(this.parent, e);
      rowsLoaded = e.rowsLoaded;
      atTop = e.atTop;
      atBottom = e.atBottom;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptPrintMsgBoxEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptPrintMsgBox(string text, int printID, bool openMsgBox, ref object processed)
    {
      _DSpreadEvents_ScriptPrintMsgBoxEvent e = new _DSpreadEvents_ScriptPrintMsgBoxEvent(text, printID, openMsgBox, processed);
      this.parent.RaiseOnScriptPrintMsgBox(this.parent, e);
      processed = e.processed;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptTextTipFetchEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptTextTipFetch(int col, int row, ref object multiLine, ref object tipWidth, ref object tipText, ref object showTip)
    {
      _DSpreadEvents_ScriptTextTipFetchEvent e = new _DSpreadEvents_ScriptTextTipFetchEvent(col, row, multiLine, tipWidth, tipText, showTip);
      this.parent.RaiseOnScriptTextTipFetch(this.parent, e);
      multiLine = e.multiLine;
      tipWidth = e.tipWidth;
      tipText = e.tipText;
      showTip = e.showTip;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptOLECompleteDragEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptOLECompleteDrag(ref object effect)
    {
      _DSpreadEvents_ScriptOLECompleteDragEvent e = new _DSpreadEvents_ScriptOLECompleteDragEvent(effect);
      this.parent.RaiseOnScriptOLECompleteDrag(this.parent, e);
      effect = e.effect;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptOLEDragDropEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptOLEDragDrop(ref object data, ref object effect, ref object button, ref object shift, ref object x, ref object y)
    {
      _DSpreadEvents_ScriptOLEDragDropEvent e = new _DSpreadEvents_ScriptOLEDragDropEvent(data, effect, button, shift, x, y);
      this.parent.RaiseOnScriptOLEDragDrop(this.parent, e);
      data = e.data;
      effect = e.effect;
      button = e.button;
      shift = e.shift;
      x = e.x;
      y = e.y;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptOLEDragOverEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptOLEDragOver(ref object data, ref object effect, ref object button, ref object shift, ref object x, ref object y, ref object state)
    {
      _DSpreadEvents_ScriptOLEDragOverEvent e = new _DSpreadEvents_ScriptOLEDragOverEvent(data, effect, button, shift, x, y, state);
      this.parent.RaiseOnScriptOLEDragOver(this.parent, e);
      data = e.data;
      effect = e.effect;
      button = e.button;
      shift = e.shift;
      x = e.x;
      y = e.y;
      state = e.state;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptOLEGiveFeedbackEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptOLEGiveFeedback(ref object effect, ref object defaultCursors)
    {
      _DSpreadEvents_ScriptOLEGiveFeedbackEvent e = new _DSpreadEvents_ScriptOLEGiveFeedbackEvent(effect, defaultCursors);
      this.parent.RaiseOnScriptOLEGiveFeedback(this.parent, e);
      effect = e.effect;
      defaultCursors = e.defaultCursors;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptOLEStartDragEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptOLEStartDrag(ref object data, ref object allowedEffects)
    {
      _DSpreadEvents_ScriptOLEStartDragEvent e = new _DSpreadEvents_ScriptOLEStartDragEvent(data, allowedEffects);
      this.parent.RaiseOnScriptOLEStartDrag(this.parent, e);
      data = e.data;
      allowedEffects = e.allowedEffects;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptBeforeUserSortEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptBeforeUserSort(int col, int state, ref object defaultAction)
    {
      _DSpreadEvents_ScriptBeforeUserSortEvent e = new _DSpreadEvents_ScriptBeforeUserSortEvent(col, state, defaultAction);
      this.parent.RaiseOnScriptBeforeUserSort(this.parent, e);
      defaultAction = e.defaultAction;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptKeyDownEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptKeyDown(ref object keyCode, short shift)
    {
      _DSpreadEvents_ScriptKeyDownEvent e = new _DSpreadEvents_ScriptKeyDownEvent(keyCode, shift);
      this.parent.RaiseOnScriptKeyDown(this.parent, e);
      keyCode = e.keyCode;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ScriptKeyPressEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ScriptKeyPress(ref object keyAscii)
    {
      _DSpreadEvents_ScriptKeyPressEvent e = new _DSpreadEvents_ScriptKeyPressEvent(keyAscii);
      this.parent.RaiseOnScriptKeyPress(this.parent, e);
      keyAscii = e.keyAscii;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_AdvanceEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void Advance(bool advanceNext)
    {
      _DSpreadEvents_AdvanceEvent e = new _DSpreadEvents_AdvanceEvent(advanceNext);
      this.parent.RaiseOnAdvance(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_BlockSelectedEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void BlockSelected(int blockCol, int blockRow, int blockCol2, int blockRow2)
    {
      _DSpreadEvents_BlockSelectedEvent e = new _DSpreadEvents_BlockSelectedEvent(blockCol, blockRow, blockCol2, blockRow2);
      this.parent.RaiseOnBlockSelected(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ButtonClickedEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ButtonClicked(int col, int row, short buttonDown)
    {
      _DSpreadEvents_ButtonClickedEvent e = new _DSpreadEvents_ButtonClickedEvent(col, row, buttonDown);
      this.parent.RaiseOnButtonClicked(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void Change(int col, int row)
    {
      _DSpreadEvents_ChangeEvent e = new _DSpreadEvents_ChangeEvent(col, row);
      this.parent.RaiseOnChange(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ClickEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void Click(int col, int row)
    {
      _DSpreadEvents_ClickEvent e = new _DSpreadEvents_ClickEvent(col, row);
      this.parent.RaiseOnClickEvent(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ColWidthChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ColWidthChange(int col1, int col2)
    {
      _DSpreadEvents_ColWidthChangeEvent e = new _DSpreadEvents_ColWidthChangeEvent(col1, col2);
      this.parent.RaiseOnColWidthChange(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_CustomFunctionEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void CustomFunction(string functionName, short parameterCnt, int col, int row, ref RalraNoADO.ValueStatusConstants status)
    {
      _DSpreadEvents_CustomFunctionEvent e = new _DSpreadEvents_CustomFunctionEvent(functionName, parameterCnt, col, row, status);
      this.parent.RaiseOnCustomFunction(this.parent, e);
      status = e.status;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_DataColConfigEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void DataColConfig(int col, string dataField, short dataType)
    {
      _DSpreadEvents_DataColConfigEvent e = new _DSpreadEvents_DataColConfigEvent(col, dataField, dataType);
      this.parent.RaiseOnDataColConfig(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_DataFillEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void DataFill(int col, int row, short dataType, short fGetData, ref short cancel)
    {
      _DSpreadEvents_DataFillEvent e = new _DSpreadEvents_DataFillEvent(col, row, dataType, fGetData, cancel);
      this.parent.RaiseOnDataFill(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_DblClickEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void DblClick(int col, int row)
    {
      _DSpreadEvents_DblClickEvent e = new _DSpreadEvents_DblClickEvent(col, row);
      this.parent.RaiseOnDblClick(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_DragDropBlockEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void DragDropBlock(int col, int row, int col2, int row2, int newCol, int newRow, int newCol2, int newRow2, bool overwrite, ref short action, ref bool dataOnly, ref bool cancel)
    {
      _DSpreadEvents_DragDropBlockEvent e = new _DSpreadEvents_DragDropBlockEvent(col, row, col2, row2, newCol, newRow, newCol2, newRow2, overwrite, action, dataOnly, cancel);
      this.parent.RaiseOnDragDropBlock(this.parent, e);
      action = e.action;
      dataOnly = e.dataOnly;
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_DrawItemEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void DrawItem(int col, int row, int hDC, int left, int top, int right, int bottom, int style)
    {
      _DSpreadEvents_DrawItemEvent e = new _DSpreadEvents_DrawItemEvent(col, row, hDC, left, top, right, bottom, style);
      this.parent.RaiseOnDrawItem(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_EditErrorEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void EditError(int col, int row, short editError)
    {
      _DSpreadEvents_EditErrorEvent e = new _DSpreadEvents_EditErrorEvent(col, row, editError);
      this.parent.RaiseOnEditError(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_EditModeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void EditMode(int col, int row, short mode, bool changeMade)
    {
      _DSpreadEvents_EditModeEvent e = new _DSpreadEvents_EditModeEvent(col, row, mode, changeMade);
      this.parent.RaiseOnEditModeEvent(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_EnterRowEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void EnterRow(int row, int rowIsLast)
    {
      _DSpreadEvents_EnterRowEvent e = new _DSpreadEvents_EnterRowEvent(row, rowIsLast);
      this.parent.RaiseOnEnterRow(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_LeaveCellEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void LeaveCell(int col, int row, int newCol, int newRow, ref bool cancel)
    {
      _DSpreadEvents_LeaveCellEvent e = new _DSpreadEvents_LeaveCellEvent(col, row, newCol, newRow, cancel);
      this.parent.RaiseOnLeaveCell(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_LeaveRowEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void LeaveRow(int row, bool rowWasLast, bool rowChanged, bool allCellsHaveData, int newRow, int newRowIsLast, ref bool cancel)
    {
      _DSpreadEvents_LeaveRowEvent e = new _DSpreadEvents_LeaveRowEvent(row, rowWasLast, rowChanged, allCellsHaveData, newRow, newRowIsLast, cancel);
      this.parent.RaiseOnLeaveRow(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_PrintAbortEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void PrintAbort(ref bool abort)
    {
      _DSpreadEvents_PrintAbortEvent e = new _DSpreadEvents_PrintAbortEvent(abort);
      this.parent.RaiseOnPrintAbort(this.parent, e);
      abort = e.abort;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_QueryAdvanceEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void QueryAdvance(bool advanceNext, ref bool cancel)
    {
      _DSpreadEvents_QueryAdvanceEvent e = new _DSpreadEvents_QueryAdvanceEvent(advanceNext, cancel);
      this.parent.RaiseOnQueryAdvance(this.parent, e);
      cancel = e.cancel;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_QueryDataEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void QueryData(int row, int rowsNeeded, ref int rowsLoaded, short direction, ref bool atTop, ref bool atBottom)
    {
      _DSpreadEvents_QueryDataEvent e = new _DSpreadEvents_QueryDataEvent(row, rowsNeeded, rowsLoaded, direction, atTop, atBottom);
      this.parent.RaiseOnQueryData(this.parent, e);
      rowsLoaded = e.rowsLoaded;
      atTop = e.atTop;
      atBottom = e.atBottom;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_RightClickEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void RightClick(short clickType, int col, int row, int mouseX, int mouseY)
    {
      _DSpreadEvents_RightClickEvent e = new _DSpreadEvents_RightClickEvent(clickType, col, row, mouseX, mouseY);
      this.parent.RaiseOnRightClick(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_RowHeightChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void RowHeightChange(int row1, int row2)
    {
      _DSpreadEvents_RowHeightChangeEvent e = new _DSpreadEvents_RowHeightChangeEvent(row1, row2);
      this.parent.RaiseOnRowHeightChange(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_SelChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void SelChange(int blockCol, int blockRow, int blockCol2, int blockRow2, int curCol, int curRow)
    {
      _DSpreadEvents_SelChangeEvent e = new _DSpreadEvents_SelChangeEvent(blockCol, blockRow, blockCol2, blockRow2, curCol, curRow);
      this.parent.RaiseOnSelChange(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_TopLeftChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void TopLeftChange(int oldLeft, int oldTop, int newLeft, int newTop)
    {
      _DSpreadEvents_TopLeftChangeEvent e = new _DSpreadEvents_TopLeftChangeEvent(oldLeft, oldTop, newLeft, newTop);
      this.parent.RaiseOnTopLeftChange(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_UserFormulaEnteredEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void UserFormulaEntered(int col, int row)
    {
      _DSpreadEvents_UserFormulaEnteredEvent e = new _DSpreadEvents_UserFormulaEnteredEvent(col, row);
      this.parent.RaiseOnUserFormulaEntered(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_VirtualClearDataEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void VirtualClearData(int row, int rowsBeingCleared)
    {
      _DSpreadEvents_VirtualClearDataEvent e = new _DSpreadEvents_VirtualClearDataEvent(row, rowsBeingCleared);
      this.parent.RaiseOnVirtualClearData(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_PrintMsgBoxEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void PrintMsgBox(string text, int printID, bool openMsgBox, ref bool processed)
    {
      _DSpreadEvents_PrintMsgBoxEvent e = new _DSpreadEvents_PrintMsgBoxEvent(text, printID, openMsgBox, processed);
      this.parent.RaiseOnPrintMsgBox(this.parent, e);
      processed = e.processed;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ComboCloseUpEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ComboCloseUp(int col, int row, short selChange)
    {
      _DSpreadEvents_ComboCloseUpEvent e = new _DSpreadEvents_ComboCloseUpEvent(col, row, selChange);
      this.parent.RaiseOnComboCloseUp(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ComboDropDownEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ComboDropDown(int col, int row)
    {
      _DSpreadEvents_ComboDropDownEvent e = new _DSpreadEvents_ComboDropDownEvent(col, row);
      this.parent.RaiseOnComboDropDown(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_ComboSelChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void ComboSelChange(int col, int row)
    {
      _DSpreadEvents_ComboSelChangeEvent e = new _DSpreadEvents_ComboSelChangeEvent(col, row);
      this.parent.RaiseOnComboSelChange(this.parent, e);
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_TextTipFetchEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void TextTipFetch(int col, int row, ref RalraNoADO.TextTipFetchMultilineConstants multiLine, ref int tipWidth, ref string tipText, ref bool showTip)
    {
      _DSpreadEvents_TextTipFetchEvent e = new _DSpreadEvents_TextTipFetchEvent(col, row, multiLine, tipWidth, tipText, showTip);
      this.parent.RaiseOnTextTipFetch(this.parent, e);
      multiLine = e.multiLine;
      tipWidth = e.tipWidth;
      tipText = e.tipText;
      showTip = e.showTip;
    }
    
    /// <summary>
    ///Wraps the underlying global::RalraNoADO._DSpreadEvents_EditChangeEventHandler event and forwards to the parent wrapper class.
    ///</summary>
    public virtual void EditChange(int col, int row)
    {
      _DSpreadEvents_EditChangeEvent e = new _DSpreadEvents_EditChangeEvent(col, row);
      this.parent.RaiseOnEditChange(this.parent, e);
    }
  }
}
#pragma warning restore 1591
