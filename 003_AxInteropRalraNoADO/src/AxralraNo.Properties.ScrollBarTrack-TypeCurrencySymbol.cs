/*
 * Exposes a group of the hosted ActiveX control's properties on the AxralraNo AxHost wrapper, each
 * forwarding straight to the interface reference held in the ocx field. Every getter and setter
 * first checks that ocx is non-null and otherwise throws AxHost.InvalidActiveXStateException,
 * tagged with the property name and whether a get or a set was attempted, so no COM call is made
 * without a live control. Values pass through unchanged except the two selection colors, which are
 * converted between System.Drawing.Color and OLE color numbers. The DispId on each property is the
 * dispatch identifier for late-bound IDispatch calls. The Hidden serialization setting keeps the
 * Windows Forms designer from writing these values into generated code, so callers set them in
 * code once the control exists.
 */
namespace AxRalraNoADO
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;


    public partial class AxralraNo : AxHost
    {
        /// <summary>
        /// Gets or sets the ScrollBarTrack.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(279)]
        public virtual RalraNoADO.ScrollBarTrackConstants ScrollBarTrack
        {
            // Reads the enum straight from the control. The null check below makes a read before
            // the interface is available fail with a descriptive exception rather than a
            // NullReferenceException.
            get
            {
                if ((this.ocx == null))
                {
                    // The string literal is the name reported in the exception and is not tied to
                    // the property by the compiler, so it has to be edited by hand if the property
                    // is renamed. PropertyGet marks the failure as a read.
                    throw new AxHost.InvalidActiveXStateException("ScrollBarTrack", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScrollBarTrack;
            }
            // No copy is kept in the wrapper, so the value lives only in the control and every
            // later read asks the control again.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarTrack", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // C# does not restrict an enum variable to its named members, so an integer cast
                // to ScrollBarTrackConstants reaches the control without any range check in this
                // wrapper.
                this.ocx.ScrollBarTrack = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeVAlign.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(280)]
        public virtual RalraNoADO.TypeVAlignConstants TypeVAlign
        {
            // Same guarded forwarding as above. The exception is raised before the interface is
            // touched, so nothing is sent to the control while ocx is null.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeVAlign", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeVAlign;
            }
            set
            {
                if ((this.ocx == null))
                {
                    // PropertySet distinguishes a failed write from a failed read in the
                    // exception, which helps tell from a stack trace which half of the property
                    // was used too early.
                    throw new AxHost.InvalidActiveXStateException("TypeVAlign", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeVAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the ClipboardOptions.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(281)]
        public virtual RalraNoADO.ClipboardOptionsConstants ClipboardOptions
        {
            // Nothing is cached locally, so two reads of ClipboardOptions are two separate calls
            // across the interop boundary.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClipboardOptions", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClipboardOptions;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClipboardOptions", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The wrapper performs no validation of the enum value; any rejection has to come
                // from the control itself.
                this.ocx.ClipboardOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the PrintSmartPrint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(282)]
        public virtual bool PrintSmartPrint
        {
            // The managed side sees a plain bool. Conversion to the control's own boolean
            // representation is left to COM interop rather than done here.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintSmartPrint", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintSmartPrint;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintSmartPrint", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // An exception raised by the control during the write propagates to the caller,
                // because this accessor catches nothing.
                this.ocx.PrintSmartPrint = value;
            }
        }

        /// <summary>
        /// Gets or sets the PrintPageOrder.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(283)]
        public virtual RalraNoADO.PrintPageOrderConstants PrintPageOrder
        {
            // Like every accessor in this group, a read before the control is available raises
            // InvalidActiveXStateException instead of dereferencing a null ocx.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintPageOrder", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintPageOrder;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintPageOrder", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The assignment is a single property put on the control, so there is no partial
                // state in the wrapper to undo if it fails.
                this.ocx.PrintPageOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the PrintPageCount.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(284)]
        public virtual int PrintPageCount
        {
            // Returns the 32-bit value the control reports. The wrapper adds no caching, so the
            // result reflects the control's state at the moment of the call.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintPageCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintPageCount;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintPageCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any int, including zero or a negative number, is forwarded unchanged. Whether
                // such a value is accepted is decided entirely by the control.
                this.ocx.PrintPageCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the PrintFirstPageNumber.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(285)]
        public virtual int PrintFirstPageNumber
        {
            // The only local logic in this read is the null test on ocx; the value itself comes
            // unmodified from the interface.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintFirstPageNumber", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintFirstPageNumber;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintFirstPageNumber", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded as given. The wrapper does not relate this value to PrintPageCount or
                // any other print setting, so keeping them consistent is up to the caller or the
                // control.
                this.ocx.PrintFirstPageNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the PrintNextPageBreakCol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(286)]
        public virtual int PrintNextPageBreakCol
        {
            // A late-bound IDispatch caller would reach this same member through DispId 286 above.
            // This getter is the early-bound path to it.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintNextPageBreakCol", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintNextPageBreakCol;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintNextPageBreakCol", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The int is written through without bounds checks, so values such as -1 or
                // int.MaxValue are passed to the control as they are.
                this.ocx.PrintNextPageBreakCol = value;
            }
        }

        /// <summary>
        /// Gets or sets the PrintNextPageBreakRow.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(287)]
        public virtual int PrintNextPageBreakRow
        {
            // Mirrors the column variant above with its own DispId 287. Reading one of the two
            // does not touch the other at the wrapper level.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintNextPageBreakRow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintNextPageBreakRow;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PrintNextPageBreakRow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Written independently of PrintNextPageBreakCol. Setting both means two separate
                // calls, in whatever order the caller chooses.
                this.ocx.PrintNextPageBreakRow = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeComboBoxhWnd.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(288)]
        public virtual int TypeComboBoxhWnd
        {
            // Returns the int the control supplies with no conversion, so the caller receives
            // exactly the 32-bit value the interface returns.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxhWnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeComboBoxhWnd;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxhWnd", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The setter exists in the wrapper and forwards like the others. Whether the
                // control honours a write is not decided here.
                this.ocx.TypeComboBoxhWnd = value;
            }
        }

        /// <summary>
        /// Gets or sets the SelBackColor.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(289)]
        public virtual System.Drawing.Color SelBackColor
        {
            // ComAliasName records that the COM side of this property is an unsigned 32-bit color
            // number, while the managed property is a Color. The accessors below bridge the two
            // forms.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SelBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor turns the control's OLE color number back into a Color. In
                // the 0x00BBGGRR layout, 255 comes back as pure red and 16711680 (0xFF0000) as
                // pure blue.
                return GetColorFromOleColor(this.ocx.SelBackColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SelBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor packs the Color with red in the low byte: Color.FromArgb(0,
                // 128, 255) becomes 0xFF8000, which is 16744448. That layout has no alpha byte, so
                // a translucent color reads back opaque.
                this.ocx.SelBackColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Gets or sets the SelForeColor.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(290)]
        public virtual System.Drawing.Color SelForeColor
        {
            // Same conversion path as SelBackColor with its own DispId 290. The two colors are
            // stored separately by the control and never touched together here.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SelForeColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reading converts on every call, so the Color returned is a fresh value built
                // from the control's current number, not a stored managed instance.
                return GetColorFromOleColor(this.ocx.SelForeColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SelForeColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A system color such as SystemColors.HighlightText is translated to an OLE
                // system-color reference rather than a fixed RGB number, so the control can follow
                // later changes to the system palette.
                this.ocx.SelForeColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Gets or sets the TwoDigitYearMax.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(291)]
        public virtual short TwoDigitYearMax
        {
            // The short type limits values to -32768 through 32767 before anything reaches the
            // control.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TwoDigitYearMax", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TwoDigitYearMax;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TwoDigitYearMax", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // An int has to be cast to short first. An unchecked cast of 40000 wraps to
                // -25536, and that wrapped value is what the control receives.
                this.ocx.TwoDigitYearMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the OLEDropMode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(315)]
        public virtual RalraNoADO.OLEDropModeConstants OLEDropMode
        {
            // Reads the drop-mode enum; a read before the control is available fails with the
            // property name in the exception.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("OLEDropMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OLEDropMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("OLEDropMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded without validation. Any behaviour change that follows the write
                // happens inside the control, not in this wrapper.
                this.ocx.OLEDropMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the DataMember.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(317)]
        public virtual string DataMember
        {
            // The string comes back from the control as-is, with no trimming or null substitution
            // by the wrapper.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DataMember", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DataMember;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DataMember", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Only ocx is checked for null here; the value itself is not inspected, so a null
                // or empty string is handed on unchanged.
                this.ocx.DataMember = value;
            }
        }

        /// <summary>
        /// Gets or sets the CellNote.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(318)]
        public virtual string CellNote
        {
            // Each read returns the control's current text for this property; the wrapper holds no
            // copy between calls.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CellNote", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CellNote;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CellNote", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The string is passed through without any length check. Limits, if the control
                // has them, are enforced on its side.
                this.ocx.CellNote = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserColAction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(319)]
        public virtual RalraNoADO.UserColActionConstants UserColAction
        {
            // Guarded read of the UserColAction enum, following the same null-check-then-forward
            // pattern as every other accessor here.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserColAction", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserColAction;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserColAction", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // As with the other enum properties, an out-of-range value cast to
                // UserColActionConstants is not caught by the wrapper.
                this.ocx.UserColAction = value;
            }
        }

        /// <summary>
        /// Gets or sets the ShowScrollTips.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(320)]
        public virtual RalraNoADO.ShowScrollTipsConstants ShowScrollTips
        {
            // Reads ShowScrollTips from the control; DispId 320 identifies the same member for
            // dispatch-based callers.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowScrollTips", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowScrollTips;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowScrollTips", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The write is forwarded in one call, with no event raised or state changed by the
                // wrapper itself.
                this.ocx.ShowScrollTips = value;
            }
        }

        /// <summary>
        /// Gets or sets the CellNoteIndicator.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(321)]
        public virtual RalraNoADO.CellNoteIndicatorConstants CellNoteIndicator
        {
            // Reads the indicator setting directly from the control through the same null-guarded
            // path.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CellNoteIndicator", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CellNoteIndicator;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CellNoteIndicator", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged. The wrapper keeps no link between this value and the
                // CellNote text above.
                this.ocx.CellNoteIndicator = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeEllipses.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(330)]
        public virtual bool TypeEllipses
        {
            // Plain bool forwarded from the control, guarded only by the null test on ocx.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeEllipses", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeEllipses;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeEllipses", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Writing true or false is a single property put; nothing in the wrapper reacts to
                // the change.
                this.ocx.TypeEllipses = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScriptEnhanced.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(336)]
        public virtual bool ScriptEnhanced
        {
            // Guarded bool read; the exception names ScriptEnhanced so the failing property can be
            // identified from the message.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ScriptEnhanced", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScriptEnhanced;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ScriptEnhanced", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded without further checks, like the other boolean settings in this group.
                this.ocx.ScriptEnhanced = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColMerge.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(337)]
        public virtual RalraNoADO.MergeConstants ColMerge
        {
            // ColMerge and RowMerge share the MergeConstants enum but are separate members with
            // DispIds 337 and 338.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColMerge", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColMerge;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColMerge", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Setting the column merge mode has no effect on RowMerge at the wrapper level;
                // each is a separate call.
                this.ocx.ColMerge = value;
            }
        }

        /// <summary>
        /// Gets or sets the RowMerge.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(338)]
        public virtual RalraNoADO.MergeConstants RowMerge
        {
            // Independent read of the row merge mode through its own interface member.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RowMerge", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowMerge;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RowMerge", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded as given, with no cross-check against ColMerge.
                this.ocx.RowMerge = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColID.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(339)]
        public virtual string ColID
        {
            // Returns the identifier string straight from the control; an empty result is passed
            // back to the caller unchanged.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColID;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColID", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The wrapper does not check the string for uniqueness or emptiness before sending
                // it on.
                this.ocx.ColID = value;
            }
        }

        /// <summary>
        /// Gets or sets the RowHeaderCols.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(340)]
        public virtual int RowHeaderCols
        {
            // Returns the int count reported by the control, with no conversion.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RowHeaderCols", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowHeaderCols;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RowHeaderCols", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Zero, negative or very large counts are forwarded unchecked; any limits come
                // from the control.
                this.ocx.RowHeaderCols = value;
            }
        }

        /// <summary>
        /// Gets or sets the RowHeadersAutoTextIndex.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(341)]
        public virtual int RowHeadersAutoTextIndex
        {
            // Guarded int read; the wrapper does not relate this index to RowHeaderCols.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RowHeadersAutoTextIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowHeadersAutoTextIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RowHeadersAutoTextIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded without bounds checking, so an index beyond the header columns is left
                // to the control to handle.
                this.ocx.RowHeadersAutoTextIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColHeaderRows.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(342)]
        public virtual int ColHeaderRows
        {
            // Column-header counterpart of RowHeaderCols, read through DispId 342.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColHeaderRows", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColHeaderRows;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColHeaderRows", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any int value is forwarded; the wrapper imposes no minimum.
                this.ocx.ColHeaderRows = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColHeadersAutoTextIndex.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(343)]
        public virtual int ColHeadersAutoTextIndex
        {
            // Guarded read; like the row variant, it is independent of the header count at the
            // wrapper level.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColHeadersAutoTextIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColHeadersAutoTextIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColHeadersAutoTextIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Sent on unchanged; keeping the index within ColHeaderRows is not checked here.
                this.ocx.ColHeadersAutoTextIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColHeadersUserSortIndex.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(344)]
        public virtual int ColHeadersUserSortIndex
        {
            // A separate index property with its own DispId 344, read the same guarded way.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColHeadersUserSortIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColHeadersUserSortIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColHeadersUserSortIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded as given, with no comparison against ColHeadersAutoTextIndex.
                this.ocx.ColHeadersUserSortIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeComboBoxAutoSearch.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(345)]
        public virtual RalraNoADO.TypeComboAutoSearchConstants TypeComboBoxAutoSearch
        {
            // Reads the auto-search enum for the type combo box through the null-guarded path.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxAutoSearch", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeComboBoxAutoSearch;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxAutoSearch", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Enum values are not validated here before the control receives them.
                this.ocx.TypeComboBoxAutoSearch = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeSpinInc.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(346)]
        public virtual double TypeSpinInc
        {
            // Returns the double from the control without rounding or range adjustment.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeSpinInc", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeSpinInc;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeSpinInc", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // NaN and the infinities are ordinary double values to this wrapper and are
                // forwarded like any other increment.
                this.ocx.TypeSpinInc = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeSpinWrap.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(347)]
        public virtual bool TypeSpinWrap
        {
            // Guarded bool read of TypeSpinWrap.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeSpinWrap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeSpinWrap;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeSpinWrap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded in one call; the wrapper does not link this flag to TypeSpinInc.
                this.ocx.TypeSpinWrap = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeNegRed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(348)]
        public virtual bool TypeNegRed
        {
            // Guarded bool read; the name in the exception lets a failing call be traced to
            // TypeNegRed.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeNegRed", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeNegRed;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeNegRed", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged, like the other boolean settings in this group.
                this.ocx.TypeNegRed = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeCurrencyMin.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(349)]
        public virtual double TypeCurrencyMin
        {
            // Returns the lower currency bound as a double, read fresh from the control each time.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencyMin", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeCurrencyMin;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencyMin", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The wrapper does not compare this value with TypeCurrencyMax, so a minimum above
                // the maximum is not rejected here.
                this.ocx.TypeCurrencyMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeCurrencyMax.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(350)]
        public virtual double TypeCurrencyMax
        {
            // Upper bound counterpart with DispId 350, read through the same guarded path.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencyMax", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeCurrencyMax;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencyMax", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Written independently of TypeCurrencyMin. Setting both bounds is two separate
                // calls, and the wrapper checks neither their order nor their relation.
                this.ocx.TypeCurrencyMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeCurrencyDecimal.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(351)]
        public virtual string TypeCurrencyDecimal
        {
            // Returns the control's string for this setting without inspecting its content or
            // length.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencyDecimal", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeCurrencyDecimal;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencyDecimal", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any string, including an empty or multi-character one, is passed through;
                // acceptance is up to the control.
                this.ocx.TypeCurrencyDecimal = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeCurrencySeparator.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(352)]
        public virtual string TypeCurrencySeparator
        {
            // Guarded string read using DispId 352.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencySeparator", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeCurrencySeparator;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencySeparator", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged. The wrapper does not check that it differs from
                // TypeCurrencyDecimal.
                this.ocx.TypeCurrencySeparator = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypeCurrencySymbol.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(353)]
        public virtual string TypeCurrencySymbol
        {
            // Last of the currency strings, read through DispId 353.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencySymbol", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeCurrencySymbol;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TypeCurrencySymbol", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded as given; as with every setter here, the only precondition checked is
                // that ocx is not null.
                this.ocx.TypeCurrencySymbol = value;
            }
        }

    }
}
