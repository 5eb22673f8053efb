/*
 * Wraps a spreadsheet ActiveX control in a Windows Forms AxHost. Each public method passes its
 * call to the COM interface held in ocx. The protected overrides let AxHost bind that interface
 * and connect an event sink. AttachInterfaces fills ocx from GetOcx; until that succeeds, each
 * forwarding method throws InvalidActiveXStateException instead of calling through. CreateSink
 * builds an AxralraNoEventMulticaster over this instance and registers it on the control's
 * _DSpreadEvents connection point. The internal RaiseOn methods pass an event's sender and
 * arguments on to the .NET subscribers of the matching public event. The _DSpreadEvents_* classes
 * carry each event's arguments as public, writable fields.
 */
namespace AxRalraNoADO {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo"]/*' />
    public partial class AxralraNo : System.Windows.Forms.AxHost {
        #region Implicit members definitions

        /// <summary>
        /// Exposes the control's indexed MaxTextColWidth as a setter method, because C# has no
        /// named indexed properties. lCol picks the column and param0 is the new value. Both go
        /// through with no range check in this wrapper.
        /// </summary>
        public virtual void set_MaxTextColWidth(int lCol, double param0) {
            // Every wrapper here starts with this guard. ocx stays null until AttachInterfaces
            // succeeds. Throwing the AxHost state exception here gives callers a specific,
            // catchable error instead of a NullReferenceException from the call below.
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_MaxTextColWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.set_MaxTextColWidth(lCol, param0);
        }
        
        /// <summary>
        /// Read side of the row counterpart. The wrapper keeps no cache, so each call is a fresh
        /// COM round trip that returns whatever the control reports for lRow.
        /// </summary>
        public virtual double get_MaxTextRowHeight(int lRow) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_MaxTextRowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(ocx.get_MaxTextRowHeight(lRow)));
        }
        
        /// <summary>
        /// Setter paired with get_MaxTextRowHeight. The index comes first and the value last, the
        /// same order every indexed setter in this region uses.
        /// </summary>
        public virtual void set_MaxTextRowHeight(int lRow, double param0) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_MaxTextRowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.set_MaxTextRowHeight(lRow, param0);
        }
        
        /// <summary>
        /// Reads the value for row lRow through the COM interface. The wrapper adds only the ocx
        /// guard and the conversion to double.
        /// </summary>
        public virtual double get_RowHeight(int lRow) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_RowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(ocx.get_RowHeight(lRow)));
        }
        
        /// <summary>
        /// Sets the value for row lRow. As with the other setters here, the value is the last
        /// argument, after the index.
        /// </summary>
        public virtual void set_RowHeight(int lRow, double param0) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_RowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.set_RowHeight(lRow, param0);
        }
        
        /// <summary>
        /// Sort keys are addressed by a short index, while rows and columns use int. An int from
        /// caller code must be narrowed explicitly before it can be passed.
        /// </summary>
        public virtual int get_SortKey(short nIndex) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SortKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.get_SortKey(nIndex);
        }
        
        /// <summary>
        /// Stores param0 in sort key slot nIndex. set_SortKeyOrder takes the same nIndex, so a key
        /// and its order are matched only by that shared index.
        /// </summary>
        public virtual void set_SortKey(short nIndex, int param0) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SortKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.set_SortKey(nIndex, param0);
        }
        
        /// <summary>
        /// Returns the enum value from the interop assembly directly, with no mapping to another
        /// type.
        /// </summary>
        public virtual RalraNoADO.SortKeyOrderConstants get_SortKeyOrder(short nIndex) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SortKeyOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.get_SortKeyOrder(nIndex);
        }
        
        /// <summary>
        /// Meant to be set with the same nIndex as set_SortKey, so that a key and its order refer
        /// to the same slot.
        /// </summary>
        public virtual void set_SortKeyOrder(short nIndex, RalraNoADO.SortKeyOrderConstants param0) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SortKeyOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.set_SortKeyOrder(nIndex, param0);
        }
        
        /// <summary>
        /// Fetches the COM StdPicture for index and turns it into a System.Drawing.Image with
        /// AxHost.GetPictureFromIPicture. Callers work only with Image and never see the OLE type.
        /// </summary>
        public virtual System.Drawing.Image get_TypeCheckPicture(short index) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_TypeCheckPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture returnValue = ocx.get_TypeCheckPicture(index);
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(returnValue);
        }
        
        public virtual void set_TypeCheckPicture(short index, System.Drawing.Image param0) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_TypeCheckPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Does the reverse conversion. AxHost.GetIPictureFromPicture yields an OLE picture
            // object, which is cast to stdole.StdPicture because that is the type the interface
            // method takes. If the returned object cannot be cast, the InvalidCastException
            // reaches the caller.
            stdole.StdPicture picture = ((stdole.StdPicture)(System.Windows.Forms.AxHost.GetIPictureFromPicture(param0)));
            ocx.set_TypeCheckPicture(index, picture);
        }
        
        /// <summary>
        /// Registers a custom function name with a fixed parameter count and returns the control's
        /// bool result. The name is passed as given, with no trimming or case change.
        /// </summary>
        public virtual bool AddCustomFunction(string functionName, short parameterCnt) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCustomFunction", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddCustomFunction(functionName, parameterCnt);
        }
        
        /// <summary>
        /// Like AddCustomFunction, but takes separate minimum and maximum counts plus a flags
        /// value. All four arguments go through unchanged, and the bool result is returned as is.
        /// </summary>
        public virtual bool AddCustomFunctionExt(string functionName, short minParamCnt, short maxParamCnt, RalraNoADO.CustomFunctionFlagsConstants flags) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCustomFunctionExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddCustomFunctionExt(functionName, minParamCnt, maxParamCnt, flags);
        }
        
        /// <summary>
        /// The CFGet* methods read an argument selected by the number param. This one returns a
        /// cell reference through col and row. They are passed by ref, so the control writes
        /// directly into the caller's variables.
        /// </summary>
        public virtual void CFGetCellParam(short param, ref int col, ref int row) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetCellParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CFGetCellParam(param, ref col, ref row);
        }
        
        /// <summary>
        /// Returns argument number param as a double. CFGetParamInfo reports a ValueTypeConstants
        /// type for a given param, which lets a caller pick the getter that matches.
        /// </summary>
        public virtual double CFGetDoubleParam(short param) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetDoubleParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(ocx.CFGetDoubleParam(param)));
        }
        
        /// <summary>
        /// Takes paramValue by ref and also returns a double, so the control can hand back a value
        /// both ways. The wrapper returns only the method's own result; paramValue keeps whatever
        /// the control wrote.
        /// </summary>
        public virtual double CFGetDoubleParamExt(short param, ref double paramValue) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetDoubleParamExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ((double)(ocx.CFGetDoubleParamExt(param, ref paramValue)));
        }
        
        /// <summary>
        /// Integer counterpart of CFGetDoubleParam, using the same param numbering.
        /// </summary>
        public virtual int CFGetLongParam(short param) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetLongParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.CFGetLongParam(param);
        }
        
        /// <summary>
        /// Fills the ref arguments type and status for argument param and returns the control's
        /// bool result. Whatever the control leaves in the ref arguments stays in the caller's
        /// variables.
        /// </summary>
        public virtual bool CFGetParamInfo(short param, ref RalraNoADO.ValueTypeConstants type, ref RalraNoADO.ValueStatusConstants status) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetParamInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.CFGetParamInfo(param, ref type, ref status);
        }
        
        /// <summary>
        /// Range form of CFGetCellParam. Two corners come back through col, row and col2, row2, all
        /// written by the control into the caller's variables.
        /// </summary>
        public virtual void CFGetRangeParam(short param, ref int col, ref int row, ref int col2, ref int row2) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetRangeParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CFGetRangeParam(param, ref col, ref row, ref col2, ref row2);
        }
        
        /// <summary>
        /// String counterpart of the numeric CFGet* getters. The string comes straight from the
        /// interop layer.
        /// </summary>
        public virtual string CFGetStringParam(short param) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFGetStringParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.CFGetStringParam(param);
        }
        
        /// <summary>
        /// var is typed object, so any boxed value can be passed. COM interop marshals it as a
        /// VARIANT for the control.
        /// </summary>
        public virtual void CFSetResult(object var) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CFSetResult", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CFSetResult(var);
        }
        
        /// <summary>
        /// Passes headerNumber on and returns the control's string. No conversion is done on the
        /// .NET side.
        /// </summary>
        public virtual string ColNumberToLetter(int headerNumber) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColNumberToLetter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ColNumberToLetter(headerNumber);
        }
        
        /// <summary>
        /// The result comes back through ref twips rather than as a return value, so the caller
        /// must supply a variable. Its prior value is also passed into the control.
        /// </summary>
        public virtual void ColWidthToTwips(float width, ref int twips) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColWidthToTwips", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ColWidthToTwips(width, ref twips);
        }
        
        /// <summary>
        /// col and row are both outputs through ref. The caller's variables are overwritten with
        /// what the control writes.
        /// </summary>
        public virtual void GetBottomRightCell(ref int col, ref int row) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBottomRightCell", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GetBottomRightCell(ref col, ref row);
        }
        
        /// <summary>
        /// Queries a flag by col and row. Unlike the ref-based cell methods above, the coordinates
        /// here are passed by value.
        /// </summary>
        public virtual bool GetCellDirtyFlag(int col, int row) {
            if (ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCellDirtyFlag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetCellDirtyFlag(col, row);
        }
        
        #endregion
        
        /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.CreateSink"]/*' />
        protected override void CreateSink() {
            // AxHost calls this to hook up events. The multicaster receives COM events for this
            // control, and ConnectionPointCookie advises it on the ocx connection point for the
            // _DSpreadEvents interface.
            try {
                // The sink is created first because the cookie needs it. If the connection below
                // throws, eventMulticaster is still set, but no events will arrive.
                eventMulticaster = new AxralraNoEventMulticaster(this);
                // The cookie is kept so DetachSink can undo this same advise. Any exception here
                // is dropped by the empty catch, which leaves the control running without events.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(RalraNoADO._DSpreadEvents));
            }
            catch (Exception) {}
        }

        /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.DetachSink"]/*' />
        protected override void DetachSink() {
            // Undoes the advise made in CreateSink. If CreateSink never set cookie, the resulting
            // NullReferenceException is caught, so teardown goes on either way.
            try {
                cookie.Disconnect();
            }
            catch (Exception) {}
        }
        
        /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.AttachInterfaces"]/*' />
        protected override void AttachInterfaces() {
            // AxHost calls this once the control instance exists, to bind the typed interface that
            // every wrapper uses.
            try {
                // The cast throws if the object does not implement _DSpreadSheet. The exception is
                // caught and ocx keeps its earlier value, null on a first attach, so every wrapper
                // then throws InvalidActiveXStateException.
                ocx = ((RalraNoADO._DSpreadSheet)(GetOcx()));
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Each RaiseOn method passes sender and the argument object unchanged to the subscribers
        /// of one public event. With no subscriber, the event field is null and the call does
        /// nothing.
        /// </summary>
        internal void RaiseOnScriptKeyUp(object sender, _DSpreadEvents_ScriptKeyUpEvent e) {
            // This check is needed because invoking a null delegate would throw
            // NullReferenceException.
            if (ScriptKeyUp != null) {
                ScriptKeyUp(sender, e);
            }
        }
        
        /// <summary>
        /// A multicast delegate runs its handlers synchronously in subscription order. So every
        /// handler sees the same _DSpreadEvents_SheetChangingEvent instance, and a field one
        /// handler writes, such as cancel, is visible to the next.
        /// </summary>
        internal void RaiseOnSheetChanging(object sender, _DSpreadEvents_SheetChangingEvent e) {
            if (SheetChanging != null) {
                SheetChanging(sender, e);
            }
        }
        
        internal void RaiseOnSheetChanged(object sender, _DSpreadEvents_SheetChangedEvent e) {
            if (SheetChanged != null) {
                SheetChanged(sender, e);
            }
        }
        
        internal void RaiseOnTabScrolling(object sender, _DSpreadEvents_TabScrollingEvent e) {
            if (TabScrolling != null) {
                TabScrolling(sender, e);
            }
        }
        
        internal void RaiseOnTabScrolled(object sender, _DSpreadEvents_TabScrolledEvent e) {
            if (TabScrolled != null) {
                TabScrolled(sender, e);
            }
        }
        
        internal void RaiseOnBeforeEditMode(object sender, _DSpreadEvents_BeforeEditModeEvent e) {
            if (BeforeEditMode != null) {
                BeforeEditMode(sender, e);
            }
        }
        
        /// <summary>
        /// The only raiser here that takes plain System.EventArgs instead of a dedicated argument
        /// class, so handlers get no fields to read or write.
        /// </summary>
        internal void RaiseOnDataLoaded(object sender, System.EventArgs e) {
            if (DataLoaded != null) {
                DataLoaded(sender, e);
            }
        }
        
        internal void RaiseOnBeforeScrollTip(object sender, _DSpreadEvents_BeforeScrollTipEvent e) {
            if (BeforeScrollTip != null) {
                BeforeScrollTip(sender, e);
            }
        }
        
        internal void RaiseOnBeforeColMove(object sender, _DSpreadEvents_BeforeColMoveEvent e) {
            if (BeforeColMove != null) {
                BeforeColMove(sender, e);
            }
        }
        
        internal void RaiseOnBeforeRowMove(object sender, _DSpreadEvents_BeforeRowMoveEvent e) {
            if (BeforeRowMove != null) {
                BeforeRowMove(sender, e);
            }
        }
        
        internal void RaiseOnCircularFormula(object sender, _DSpreadEvents_CircularFormulaEvent e) {
            if (CircularFormula != null) {
                CircularFormula(sender, e);
            }
        }
        
        /// <summary>
        /// Like the other CT* raisers, it only forwards. The argument object carries the name,
        /// editor object, sheet and cell that handlers receive.
        /// </summary>
        internal void RaiseOnCTCancelEditing(object sender, _DSpreadEvents_CTCancelEditingEvent e) {
            if (CTCancelEditing != null) {
                CTCancelEditing(sender, e);
            }
        }
        
        internal void RaiseOnCTCreateEditorControl(object sender, _DSpreadEvents_CTCreateEditorControlEvent e) {
            if (CTCreateEditorControl != null) {
                CTCreateEditorControl(sender, e);
            }
        }
        
        internal void RaiseOnCTCreateRendererControl(object sender, _DSpreadEvents_CTCreateRendererControlEvent e) {
            if (CTCreateRendererControl != null) {
                CTCreateRendererControl(sender, e);
            }
        }
        
        internal void RaiseOnCTGetEditorValue(object sender, _DSpreadEvents_CTGetEditorValueEvent e) {
            if (CTGetEditorValue != null) {
                CTGetEditorValue(sender, e);
            }
        }
        
        internal void RaiseOnCTInitializeControl(object sender, _DSpreadEvents_CTInitializeControlEvent e) {
            if (CTInitializeControl != null) {
                CTInitializeControl(sender, e);
            }
        }
        
        internal void RaiseOnCTIsReservedKey(object sender, _DSpreadEvents_CTIsReservedKeyEvent e) {
            if (CTIsReservedKey != null) {
                CTIsReservedKey(sender, e);
            }
        }
        
        internal void RaiseOnCTIsReservedLocation(object sender, _DSpreadEvents_CTIsReservedLocationEvent e) {
            if (CTIsReservedLocation != null) {
                CTIsReservedLocation(sender, e);
            }
        }
        
        internal void RaiseOnCTIsValid(object sender, _DSpreadEvents_CTIsValidEvent e) {
            if (CTIsValid != null) {
                CTIsValid(sender, e);
            }
        }
        
        internal void RaiseOnCTGetPreferredSize(object sender, _DSpreadEvents_CTGetPreferredSizeEvent e) {
            if (CTGetPreferredSize != null) {
                CTGetPreferredSize(sender, e);
            }
        }
        
        internal void RaiseOnCTGetReservedCursor(object sender, _DSpreadEvents_CTGetReservedCursorEvent e) {
            if (CTGetReservedCursor != null) {
                CTGetReservedCursor(sender, e);
            }
        }
        
        internal void RaiseOnCTPaintCell(object sender, _DSpreadEvents_CTPaintCellEvent e) {
            if (CTPaintCell != null) {
                CTPaintCell(sender, e);
            }
        }
        
        internal void RaiseOnCTSetValue(object sender, _DSpreadEvents_CTSetValueEvent e) {
            if (CTSetValue != null) {
                CTSetValue(sender, e);
            }
        }
        
        internal void RaiseOnCTStartEditing(object sender, _DSpreadEvents_CTStartEditingEvent e) {
            if (CTStartEditing != null) {
                CTStartEditing(sender, e);
            }
        }
        
        internal void RaiseOnCTStopEditing(object sender, _DSpreadEvents_CTStopEditingEvent e) {
            if (CTStopEditing != null) {
                CTStopEditing(sender, e);
            }
        }
        
        internal void RaiseOnCTStringFormat(object sender, _DSpreadEvents_CTStringFormatEvent e) {
            if (CTStringFormat != null) {
                CTStringFormat(sender, e);
            }
        }
        
        internal void RaiseOnCTStringUnformat(object sender, _DSpreadEvents_CTStringUnformatEvent e) {
            if (CTStringUnformat != null) {
                CTStringUnformat(sender, e);
            }
        }
        
        internal void RaiseOnOLECompleteDrag(object sender, _DSpreadEvents_OLECompleteDragEvent e) {
            if (OLECompleteDrag != null) {
                OLECompleteDrag(sender, e);
            }
        }
        
        internal void RaiseOnOLEDragDrop(object sender, _DSpreadEvents_OLEDragDropEvent e) {
            if (OLEDragDrop != null) {
                OLEDragDrop(sender, e);
            }
        }
        
        internal void RaiseOnOLEDragOver(object sender, _DSpreadEvents_OLEDragOverEvent e) {
            if (OLEDragOver != null) {
                OLEDragOver(sender, e);
            }
        }
        
        internal void RaiseOnOLEGiveFeedback(object sender, _DSpreadEvents_OLEGiveFeedbackEvent e) {
            if (OLEGiveFeedback != null) {
                OLEGiveFeedback(sender, e);
            }
        }
        
        internal void RaiseOnOLESetData(object sender, _DSpreadEvents_OLESetDataEvent e) {
            if (OLESetData != null) {
                OLESetData(sender, e);
            }
        }
        
        internal void RaiseOnOLEStartDrag(object sender, _DSpreadEvents_OLEStartDragEvent e) {
            if (OLEStartDrag != null) {
                OLEStartDrag(sender, e);
            }
        }
        
        internal void RaiseOnBeforeUserSort(object sender, _DSpreadEvents_BeforeUserSortEvent e) {
            if (BeforeUserSort != null) {
                BeforeUserSort(sender, e);
            }
        }
        
        internal void RaiseOnAfterUserSort(object sender, _DSpreadEvents_AfterUserSortEvent e) {
            if (AfterUserSort != null) {
                AfterUserSort(sender, e);
            }
        }
        
        /// <summary>
        /// Raises KeyDownEvent, which is a separate event from the KeyDown that Control defines.
        /// This method calls only KeyDownEvent handlers, and the Mouse*Event and ClickEvent raisers
        /// follow the same split.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DSpreadEvents_KeyDownEvent e) {
            if (KeyDownEvent != null) {
                KeyDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnKeyPressEvent(object sender, _DSpreadEvents_KeyPressEvent e) {
            if (KeyPressEvent != null) {
                KeyPressEvent(sender, e);
            }
        }
        
        internal void RaiseOnKeyUpEvent(object sender, _DSpreadEvents_KeyUpEvent e) {
            if (KeyUpEvent != null) {
                KeyUpEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseDownEvent(object sender, _DSpreadEvents_MouseDownEvent e) {
            if (MouseDownEvent != null) {
                MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseMoveEvent(object sender, _DSpreadEvents_MouseMoveEvent e) {
            if (MouseMoveEvent != null) {
                MouseMoveEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseUpEvent(object sender, _DSpreadEvents_MouseUpEvent e) {
            if (MouseUpEvent != null) {
                MouseUpEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Script-prefixed raisers use separate events and argument classes from events with the
        /// same base name, such as CustomFunction further down. A handler on one receives nothing
        /// from the other.
        /// </summary>
        internal void RaiseOnScriptCustomFunction(object sender, _DSpreadEvents_ScriptCustomFunctionEvent e) {
            if (ScriptCustomFunction != null) {
                ScriptCustomFunction(sender, e);
            }
        }
        
        internal void RaiseOnScriptDataFill(object sender, _DSpreadEvents_ScriptDataFillEvent e) {
            if (ScriptDataFill != null) {
                ScriptDataFill(sender, e);
            }
        }
        
        internal void RaiseOnScriptDragDropBlock(object sender, _DSpreadEvents_ScriptDragDropBlockEvent e) {
            if (ScriptDragDropBlock != null) {
                ScriptDragDropBlock(sender, e);
            }
        }
        
        internal void RaiseOnScriptLeaveCell(object sender, _DSpreadEvents_ScriptLeaveCellEvent e) {
            if (ScriptLeaveCell != null) {
                ScriptLeaveCell(sender, e);
            }
        }
        
        internal void RaiseOnScriptLeaveRow(object sender, _DSpreadEvents_ScriptLeaveRowEvent e) {
            if (ScriptLeaveRow != null) {
                ScriptLeaveRow(sender, e);
            }
        }
        
        internal void RaiseOnScriptPrintAbort(object sender, _DSpreadEvents_ScriptPrintAbortEvent e) {
            if (ScriptPrintAbort != null) {
                ScriptPrintAbort(sender, e);
            }
        }
        
        internal void RaiseOnScriptQueryAdvance(object sender, _DSpreadEvents_ScriptQueryAdvanceEvent e) {
            if (ScriptQueryAdvance != null) {
                ScriptQueryAdvance(sender, e);
            }
        }
        
        internal void RaiseOnScriptQueryData(object sender, _DSpreadEvents_ScriptQueryDataEvent e) {
            if (ScriptQueryData != null) {
                ScriptQueryData(sender, e);
            }
        }
        
        internal void RaiseOnScriptPrintMsgBox(object sender, _DSpreadEvents_ScriptPrintMsgBoxEvent e) {
            if (ScriptPrintMsgBox != null) {
                ScriptPrintMsgBox(sender, e);
            }
        }
        
        internal void RaiseOnScriptTextTipFetch(object sender, _DSpreadEvents_ScriptTextTipFetchEvent e) {
            if (ScriptTextTipFetch != null) {
                ScriptTextTipFetch(sender, e);
            }
        }
        
        internal void RaiseOnScriptOLECompleteDrag(object sender, _DSpreadEvents_ScriptOLECompleteDragEvent e) {
            if (ScriptOLECompleteDrag != null) {
                ScriptOLECompleteDrag(sender, e);
            }
        }
        
        internal void RaiseOnScriptOLEDragDrop(object sender, _DSpreadEvents_ScriptOLEDragDropEvent e) {
            if (ScriptOLEDragDrop != null) {
                ScriptOLEDragDrop(sender, e);
            }
        }
        
        internal void RaiseOnScriptOLEDragOver(object sender, _DSpreadEvents_ScriptOLEDragOverEvent e) {
            if (ScriptOLEDragOver != null) {
                ScriptOLEDragOver(sender, e);
            }
        }
        
        internal void RaiseOnScriptOLEGiveFeedback(object sender, _DSpreadEvents_ScriptOLEGiveFeedbackEvent e) {
            if (ScriptOLEGiveFeedback != null) {
                ScriptOLEGiveFeedback(sender, e);
            }
        }
        
        internal void RaiseOnScriptOLEStartDrag(object sender, _DSpreadEvents_ScriptOLEStartDragEvent e) {
            if (ScriptOLEStartDrag != null) {
                ScriptOLEStartDrag(sender, e);
            }
        }
        
        internal void RaiseOnScriptBeforeUserSort(object sender, _DSpreadEvents_ScriptBeforeUserSortEvent e) {
            if (ScriptBeforeUserSort != null) {
                ScriptBeforeUserSort(sender, e);
            }
        }
        
        internal void RaiseOnScriptKeyDown(object sender, _DSpreadEvents_ScriptKeyDownEvent e) {
            if (ScriptKeyDown != null) {
                ScriptKeyDown(sender, e);
            }
        }
        
        internal void RaiseOnScriptKeyPress(object sender, _DSpreadEvents_ScriptKeyPressEvent e) {
            if (ScriptKeyPress != null) {
                ScriptKeyPress(sender, e);
            }
        }
        
        internal void RaiseOnAdvance(object sender, _DSpreadEvents_AdvanceEvent e) {
            if (Advance != null) {
                Advance(sender, e);
            }
        }
        
        internal void RaiseOnBlockSelected(object sender, _DSpreadEvents_BlockSelectedEvent e) {
            if (BlockSelected != null) {
                BlockSelected(sender, e);
            }
        }
        
        internal void RaiseOnButtonClicked(object sender, _DSpreadEvents_ButtonClickedEvent e) {
            if (ButtonClicked != null) {
                ButtonClicked(sender, e);
            }
        }
        
        /// <summary>
        /// Raises only Change. The _DSpreadEvents_ChangeEvent instance is handed to handlers as
        /// received.
        /// </summary>
        internal void RaiseOnChange(object sender, _DSpreadEvents_ChangeEvent e) {
            if (Change != null) {
                Change(sender, e);
            }
        }
        
        internal void RaiseOnClickEvent(object sender, _DSpreadEvents_ClickEvent e) {
            if (ClickEvent != null) {
                ClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnColWidthChange(object sender, _DSpreadEvents_ColWidthChangeEvent e) {
            if (ColWidthChange != null) {
                ColWidthChange(sender, e);
            }
        }
        
        /// <summary>
        /// Calls only CustomFunction handlers, never ScriptCustomFunction ones, even though the
        /// names overlap.
        /// </summary>
        internal void RaiseOnCustomFunction(object sender, _DSpreadEvents_CustomFunctionEvent e) {
            if (CustomFunction != null) {
                CustomFunction(sender, e);
            }
        }
        
        internal void RaiseOnDataColConfig(object sender, _DSpreadEvents_DataColConfigEvent e) {
            if (DataColConfig != null) {
                DataColConfig(sender, e);
            }
        }
        
        internal void RaiseOnDataFill(object sender, _DSpreadEvents_DataFillEvent e) {
            if (DataFill != null) {
                DataFill(sender, e);
            }
        }
        
        internal void RaiseOnDblClick(object sender, _DSpreadEvents_DblClickEvent e) {
            if (DblClick != null) {
                DblClick(sender, e);
            }
        }
        
        internal void RaiseOnDragDropBlock(object sender, _DSpreadEvents_DragDropBlockEvent e) {
            if (DragDropBlock != null) {
                DragDropBlock(sender, e);
            }
        }
        
        internal void RaiseOnDrawItem(object sender, _DSpreadEvents_DrawItemEvent e) {
            if (DrawItem != null) {
                DrawItem(sender, e);
            }
        }
        
        internal void RaiseOnEditError(object sender, _DSpreadEvents_EditErrorEvent e) {
            if (EditError != null) {
                EditError(sender, e);
            }
        }
        
        internal void RaiseOnEditModeEvent(object sender, _DSpreadEvents_EditModeEvent e) {
            if (EditModeEvent != null) {
                EditModeEvent(sender, e);
            }
        }
        
        internal void RaiseOnEnterRow(object sender, _DSpreadEvents_EnterRowEvent e) {
            if (EnterRow != null) {
                EnterRow(sender, e);
            }
        }
        
        /// <summary>
        /// Handlers share one _DSpreadEvents_LeaveCellEvent instance, so a field written by an
        /// earlier handler is what later handlers read.
        /// </summary>
        internal void RaiseOnLeaveCell(object sender, _DSpreadEvents_LeaveCellEvent e) {
            if (LeaveCell != null) {
                LeaveCell(sender, e);
            }
        }
        
        internal void RaiseOnLeaveRow(object sender, _DSpreadEvents_LeaveRowEvent e) {
            if (LeaveRow != null) {
                LeaveRow(sender, e);
            }
        }
        
        internal void RaiseOnPrintAbort(object sender, _DSpreadEvents_PrintAbortEvent e) {
            if (PrintAbort != null) {
                PrintAbort(sender, e);
            }
        }
        
        internal void RaiseOnQueryAdvance(object sender, _DSpreadEvents_QueryAdvanceEvent e) {
            if (QueryAdvance != null) {
                QueryAdvance(sender, e);
            }
        }
        
        internal void RaiseOnQueryData(object sender, _DSpreadEvents_QueryDataEvent e) {
            if (QueryData != null) {
                QueryData(sender, e);
            }
        }
        
        internal void RaiseOnRightClick(object sender, _DSpreadEvents_RightClickEvent e) {
            if (RightClick != null) {
                RightClick(sender, e);
            }
        }
        
        internal void RaiseOnRowHeightChange(object sender, _DSpreadEvents_RowHeightChangeEvent e) {
            if (RowHeightChange != null) {
                RowHeightChange(sender, e);
            }
        }
        
        internal void RaiseOnSelChange(object sender, _DSpreadEvents_SelChangeEvent e) {
            if (SelChange != null) {
                SelChange(sender, e);
            }
        }
        
        internal void RaiseOnTopLeftChange(object sender, _DSpreadEvents_TopLeftChangeEvent e) {
            if (TopLeftChange != null) {
                TopLeftChange(sender, e);
            }
        }
        
        internal void RaiseOnUserFormulaEntered(object sender, _DSpreadEvents_UserFormulaEnteredEvent e) {
            if (UserFormulaEntered != null) {
                UserFormulaEntered(sender, e);
            }
        }
        
        internal void RaiseOnVirtualClearData(object sender, _DSpreadEvents_VirtualClearDataEvent e) {
            if (VirtualClearData != null) {
                VirtualClearData(sender, e);
            }
        }
        
        internal void RaiseOnPrintMsgBox(object sender, _DSpreadEvents_PrintMsgBoxEvent e) {
            if (PrintMsgBox != null) {
                PrintMsgBox(sender, e);
            }
        }
        
        internal void RaiseOnComboCloseUp(object sender, _DSpreadEvents_ComboCloseUpEvent e) {
            if (ComboCloseUp != null) {
                ComboCloseUp(sender, e);
            }
        }
        
        internal void RaiseOnComboDropDown(object sender, _DSpreadEvents_ComboDropDownEvent e) {
            if (ComboDropDown != null) {
                ComboDropDown(sender, e);
            }
        }
        
        internal void RaiseOnComboSelChange(object sender, _DSpreadEvents_ComboSelChangeEvent e) {
            if (ComboSelChange != null) {
                ComboSelChange(sender, e);
            }
        }
        
        internal void RaiseOnTextTipFetch(object sender, _DSpreadEvents_TextTipFetchEvent e) {
            if (TextTipFetch != null) {
                TextTipFetch(sender, e);
            }
        }
        
        /// <summary>
        /// Last raiser in the class. It follows the same null check and pass-through pattern as all
        /// the ones above.
        /// </summary>
        internal void RaiseOnEditChange(object sender, _DSpreadEvents_EditChangeEvent e) {
            if (EditChange != null) {
                EditChange(sender, e);
            }
        }
        
        /// <summary>
        /// Pushes a stored data source once the control is active in place. base.OnInPlaceActive
        /// runs first, so AxHost finishes its own activation work before DataSource is assigned.
        /// </summary>
        protected override void OnInPlaceActive() {
            base.OnInPlaceActive();
            // With no stored data source nothing is assigned, and the control keeps whatever
            // DataSource it already has.
            if (axDataSource != null) {
                ocx.DataSource = axDataSource;
            }
        }
    }

    /// <summary>
    /// This class contains the event parameters for the ScriptKeyUp event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnScriptKeyUpEvent"]/*' />
    public class _DSpreadEvents_ScriptKeyUpEvent {
        
        /// <summary>
        /// The argument classes use public writable fields instead of properties. Handlers can
        /// overwrite them, and any code holding the same instance sees those writes. keyCode is an
        /// object, so its runtime type is whatever the constructor was given.
        /// </summary>
        public object keyCode;
        
        public short shift;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_ScriptKeyUpEvent class.
        /// </summary>
        public _DSpreadEvents_ScriptKeyUpEvent(object keyCode, short shift) {
            // Copies each argument into its field with no validation. A null keyCode is stored as
            // null.
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the SheetChanging event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnSheetChangingEvent"]/*' />
    public class _DSpreadEvents_SheetChangingEvent {
        
        /// <summary>
        /// oldSheet and newSheet are shorts, the same width as the sheet indexes in the other sheet
        /// and tab events here.
        /// </summary>
        public short oldSheet;
        
        public short newSheet;
        
        /// <summary>
        /// cancel is typed object, so any value can be written back into it. Reading it as bool
        /// needs a cast, and an unboxing cast throws if the stored value has another type.
        /// </summary>
        public object cancel;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_SheetChangingEvent class.
        /// </summary>
        public _DSpreadEvents_SheetChangingEvent(short oldSheet, short newSheet, object cancel) {
            this.oldSheet = oldSheet;
            this.newSheet = newSheet;
            this.cancel = cancel;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the SheetChanged event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnSheetChangedEvent"]/*' />
    public class _DSpreadEvents_SheetChangedEvent {
        
        /// <summary>
        /// Holds the same pair as the SheetChanging arguments but has no cancel field, so handlers
        /// of this event have nothing to write a veto into.
        /// </summary>
        public short oldSheet;
        
        public short newSheet;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_SheetChangedEvent class.
        /// </summary>
        public _DSpreadEvents_SheetChangedEvent(short oldSheet, short newSheet) {
            this.oldSheet = oldSheet;
            this.newSheet = newSheet;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the TabScrolling event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnTabScrollingEvent"]/*' />
    public class _DSpreadEvents_TabScrollingEvent {
        
        /// <summary>
        /// A short, like the other sheet indexes in these argument classes.
        /// </summary>
        public short oldLeftSheet;
        
        public short newLeftSheet;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_TabScrollingEvent class.
        /// </summary>
        public _DSpreadEvents_TabScrollingEvent(short oldLeftSheet, short newLeftSheet) {
            this.oldLeftSheet = oldLeftSheet;
            this.newLeftSheet = newLeftSheet;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the TabScrolled event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnTabScrolledEvent"]/*' />
    public class _DSpreadEvents_TabScrolledEvent {
        
        /// <summary>
        /// Fields are the same as in _DSpreadEvents_TabScrollingEvent, but the two are separate
        /// classes, so an instance of one cannot be passed where the other is expected.
        /// </summary>
        public short oldLeftSheet;
        
        public short newLeftSheet;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_TabScrolledEvent class.
        /// </summary>
        public _DSpreadEvents_TabScrolledEvent(short oldLeftSheet, short newLeftSheet) {
            this.oldLeftSheet = oldLeftSheet;
            this.newLeftSheet = newLeftSheet;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the BeforeEditMode event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnBeforeEditModeEvent"]/*' />
    public class _DSpreadEvents_BeforeEditModeEvent {
        
        /// <summary>
        /// Cell coordinates are int here, while sheet indexes in the other events are short.
        /// </summary>
        public int col;
        
        public int row;
        
        /// <summary>
        /// An enum from the interop assembly, stored exactly as given.
        /// </summary>
        public RalraNoADO.BeforeEditModeActionConstants userAction;
        
        /// <summary>
        /// cursorPos and cancel are objects, so a handler can replace either one with any boxed
        /// value.
        /// </summary>
        public object cursorPos;
        
        public object cancel;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_BeforeEditModeEvent class.
        /// </summary>
        public _DSpreadEvents_BeforeEditModeEvent(int col, int row, RalraNoADO.BeforeEditModeActionConstants userAction, object cursorPos, object cancel) {
            this.col = col;
            this.row = row;
            this.userAction = userAction;
            this.cursorPos = cursorPos;
            this.cancel = cancel;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the BeforeScrollTip event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnBeforeScrollTipEvent"]/*' />
    public class _DSpreadEvents_BeforeScrollTipEvent {
        
        public bool isVertical;
        
        public int index;
        
        /// <summary>
        /// text is a plain writable string. Since the constructor makes no check, null is stored as
        /// given.
        /// </summary>
        public string text;
        
        /// <summary>
        /// Unlike the typed fields before it, width is an object, so it can hold any boxed value a
        /// handler assigns.
        /// </summary>
        public object width;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_BeforeScrollTipEvent class.
        /// </summary>
        public _DSpreadEvents_BeforeScrollTipEvent(bool isVertical, int index, string text, object width) {
            this.isVertical = isVertical;
            this.index = index;
            this.text = text;
            this.width = width;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the BeforeColMove event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnBeforeColMoveEvent"]/*' />
    public class _DSpreadEvents_BeforeColMoveEvent {
        
        /// <summary>
        /// col, col2 and colDest are stored in argument order with no check between them. For
        /// example, col 5 with col2 3 is kept as is.
        /// </summary>
        public int col;
        
        public int col2;
        
        public int colDest;
        
        public object cancel;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_BeforeColMoveEvent class.
        /// </summary>
        public _DSpreadEvents_BeforeColMoveEvent(int col, int col2, int colDest, object cancel) {
            this.col = col;
            this.col2 = col2;
            this.colDest = colDest;
            this.cancel = cancel;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the BeforeRowMove event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnBeforeRowMoveEvent"]/*' />
    public class _DSpreadEvents_BeforeRowMoveEvent {
        
        /// <summary>
        /// Row counterpart of _DSpreadEvents_BeforeColMoveEvent, with the same field order and
        /// types.
        /// </summary>
        public int row;
        
        public int row2;
        
        public int rowDest;
        
        public object cancel;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_BeforeRowMoveEvent class.
        /// </summary>
        public _DSpreadEvents_BeforeRowMoveEvent(int row, int row2, int rowDest, object cancel) {
            this.row = row;
            this.row2 = row2;
            this.rowDest = rowDest;
            this.cancel = cancel;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the CircularFormula event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnCircularFormulaEvent"]/*' />
    public class _DSpreadEvents_CircularFormulaEvent {
        
        /// <summary>
        /// sheet is a short while col and row are ints, matching the widths used in the other
        /// cell-bearing events.
        /// </summary>
        public short sheet;
        
        public int col;
        
        public int row;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_CircularFormulaEvent class.
        /// </summary>
        public _DSpreadEvents_CircularFormulaEvent(short sheet, int col, int row) {
            this.sheet = sheet;
            this.col = col;
            this.row = row;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the CTCancelEditing event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnCTCancelEditingEvent"]/*' />
    public class _DSpreadEvents_CTCancelEditingEvent {
        
        /// <summary>
        /// A plain string that the CT* argument classes carry alongside the editor object.
        /// </summary>
        public string name;
        
        /// <summary>
        /// editorControl is typed object, so a handler must cast it to a concrete type before use,
        /// and a wrong cast throws InvalidCastException.
        /// </summary>
        public object editorControl;
        
        public short sheet;
        
        public int col;
        
        public int row;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_CTCancelEditingEvent class.
        /// </summary>
        public _DSpreadEvents_CTCancelEditingEvent(string name, object editorControl, short sheet, int col, int row) {
            // Fields are assigned in parameter order with no validation. A null name or
            // editorControl is kept.
            this.name = name;
            this.editorControl = editorControl;
            this.sheet = sheet;
            this.col = col;
            this.row = row;
        }
    }
    
    /// <summary>
    /// This class contains the event parameters for the CTCreateEditorControl event.
    /// </summary>
    /// <include file='doc\AxralraNo.uex' path='docs/doc[@for="AxralraNo.OnCTCreateEditorControlEvent"]/*' />
    public class _DSpreadEvents_CTCreateEditorControlEvent {
        
        public string name;
        
        /// <summary>
        /// style and ctrlId are ints stored unchanged from the constructor arguments.
        /// </summary>
        public int style;
        
        public int ctrlId;
        
        /// <summary>
        /// A writable field, so a handler can replace the object held here with a different one
        /// before the event call returns.
        /// </summary>
        public object editorControl;
        
        /// <summary>
        /// Initialize a new instance of the _DSpreadEvents_CTCreateEditorControlEvent class.
        /// </summary>
        public _DSpreadEvents_CTCreateEditorControlEvent(string name, int style, int ctrlId, object editorControl) {
            // Stores the four arguments as given. No check is made on name, style, ctrlId or
            // editorControl.
            this.name = name;
            this.style = style;
            this.ctrlId = ctrlId;
            this.editorControl = editorControl;
        }
    }
}
