/*
 * Keeps one sheet's cell contents and layout in separate sparse models keyed by Coord2D: values,
 * formulas, notes, styles, spans and selections per cell, plus one axis model for sizes and one
 * for hidden flags. The value model's RowCount and ColCount are the sheet size. Raising either
 * through the properties pushes the new size into every other model, and sizes never shrink. In
 * axis entries the first coordinate picks the axis (0 for columns, 1 for rows) and the second is
 * the index, with -1 holding the default size. Getters return null, a default, or (-1, -1) when
 * nothing is stored at a position.
 */
namespace FarPoint.Com.Excel
{
    using System;

    internal class DataArea : SpreadPart
    {
        #region Field
        /// <summary>
        /// Initial row and column count given to every model below.
        /// </summary>
        public const int DEFAULT_COUNT = 500;
        /// <summary>
        /// Holds the sheet size read by RowCount and ColCount. OnModelChanged takes its counts from
        /// this model and never changes it.
        /// </summary>
        private DataModel _dataModel = new DataModel(DEFAULT_COUNT, DEFAULT_COUNT);
        private DataModel _formulaModel = new DataModel(DEFAULT_COUNT, DEFAULT_COUNT);
        private DataModel _noteModel = new DataModel(DEFAULT_COUNT, DEFAULT_COUNT);
        private StyleModel _styleModel = new StyleModel(DEFAULT_COUNT, DEFAULT_COUNT);
 
        private SpanModel _spanModel = new SpanModel(DEFAULT_COUNT, DEFAULT_COUNT);
        /// <summary>
        /// One model serves both axes, so its RowCount bounds column indices as well as row
        /// indices. OnModelChanged grows it to the larger of the two counts.
        /// </summary>
        private AxisModel _axisModel = new AxisModel(DEFAULT_COUNT, DEFAULT_COUNT);
        /// <summary>
        /// Stores 1 or 0 per column or row; a missing entry reads as visible.
        /// </summary>
        private AxisModel _axisVisibleModel = new AxisModel(DEFAULT_COUNT, DEFAULT_COUNT);
        private SelectionModel _selectionModel = new SelectionModel(DEFAULT_COUNT, DEFAULT_COUNT);
        #endregion

        public DataArea(SpreadAdapter spread)
            : base(spread)
        {
        }
        public DataModel DataModel
        {
            get { return _dataModel; }
        }
        public DataModel FormulaModel
        {
            get { return _formulaModel; }
        }
        public DataModel NoteModel
        {
            get { return _noteModel; }
        }

        public SpanModel SpanModel
        {
            get { return _spanModel; }
        }

        public StyleModel StyleModel
        {
            get { return _styleModel; }
        }
        
        /// <summary>
        /// Only grows: a value not above the current count is ignored, so setting 300 on a
        /// 500-column area leaves 500 and fires no change.
        /// </summary>
        public virtual int ColCount
        {
            get { return _dataModel.ColCount; }
            set
            {
                if (_dataModel.ColCount < value)
                {
                    _dataModel.ColCount = value;
                    // Passes the already updated counts so that the other models grow to match the
                    // value model.
                    OnModelChanged(RowCount, ColCount);
                }
            }
        }

        public virtual int RowCount
        {
            get { return _dataModel.RowCount; }
            set
            {
                if (_dataModel.RowCount < value)
                {
                    _dataModel.RowCount = value;
                    OnModelChanged(RowCount, ColCount);
                }
            }
        }

        public virtual int DefaultColumnWidth
        {
            // Index -1 on axis 0 holds the default column width, which GetColumnWidth returns for
            // columns without their own entry.
            get { return _axisModel[new Coord2D(0, -1)]; }
            set
                {
                    _axisModel[new Coord2D(0, -1)] = value;
                }
        }

        public virtual int DefaultRowHeight
        {
            // Index -1 on axis 1 holds the default row height, which GetRowHeight returns for rows
            // without their own entry.
            get { return _axisModel[new Coord2D(1, -1)]; }
            set
                {
                    _axisModel[new Coord2D(1, -1)] = value;
                }
        }

        public AxisModel AxisModel
        {
            get { return _axisModel; }
        }

        public AxisModel AxisVisibleModel
        {
            get { return _axisVisibleModel; }
        }
        public SelectionModel SelectionModel
        {
            get { return _selectionModel;}
        }

        public virtual int GetColumnWidth(int colIndex)
        {
                int result;               
                    // Falls back to DefaultColumnWidth when no width was stored for colIndex.
                    return _axisModel.TryGetValue(new Coord2D(0, colIndex), out result) ? result : DefaultColumnWidth;
        }

        public virtual void SetColumnWidth(int colIndex, int width)
        {
            // Indices past the axis model's RowCount are clamped onto it, so with RowCount 500 a
            // call for column 800 writes index 500. The same RowCount bounds rows too.
            if (colIndex > _axisModel.RowCount)
            {
                colIndex = _axisModel.RowCount;
            }
                    _axisModel[new Coord2D(0, colIndex)] = width;
        }

        public virtual int GetRowHeight(int rowIndex)
        {
                int result;               
                
                // Falls back to DefaultRowHeight when no height was stored for rowIndex.
                return _axisModel.TryGetValue(new Coord2D(1, rowIndex), out result) ? result : DefaultRowHeight;
        }

        public virtual void SetRowHeight(int rowIndex, int height)
        {
            if (rowIndex > _axisModel.RowCount)
            {
                rowIndex = _axisModel.RowCount;
            }
                    _axisModel[new Coord2D(1, rowIndex)] = height;
        }
        public virtual bool GetColumnVisble(int colIndex)
        {
            int result;
                // Only a stored 0 hides the column; a missing entry or any non-zero value counts
                // as visible.
                return !_axisVisibleModel.TryGetValue(new Coord2D(0, colIndex), out result) || result != 0;
        }

        public virtual void SetColumnVisble(int colIndex, bool visible)
        {
            // Clamped against the size model's RowCount; OnModelChanged grows the visibility model
            // by the same rule.
            if (colIndex > _axisModel.RowCount)
            {
                colIndex = _axisModel.RowCount;
            }
                    _axisVisibleModel[new Coord2D(0, colIndex)] = visible ? 1 : 0;
        }

        public virtual bool GetRowVisble(int rowIndex)
        {
            int result;

                return !_axisVisibleModel.TryGetValue(new Coord2D(1, rowIndex), out result) || result != 0;
        }

        public virtual void SetRowVisble(int rowIndex, bool visible)
        {
            if (rowIndex > _axisModel.RowCount)
            {
                rowIndex = _axisModel.RowCount;
            }
                    _axisVisibleModel[new Coord2D(1, rowIndex)] = visible ? 1 : 0;
        }

        public virtual object GetValue(int col, int row)
        {
                    object val;
                    // A cell with nothing stored reads as null.
                    return _dataModel.TryGetValue(new Coord2D(col, row), out val) ? val : null;
        }

        public virtual void SetValue(int col, int row, object value)
        {
                    _dataModel[new Coord2D(col, row)] = value;
        }

        public virtual object GetFormula(int col, int row)
        {
                        object val;
                        return _formulaModel.TryGetValue(new Coord2D(col, row), out val) ? val : null;
        }

        public virtual void SetFormula(int col, int row, object value)
        {
                        _formulaModel[new Coord2D(col, row)] = value;
        }

        public virtual string GetNote(int col, int row)
        {
                        object val;
                        // Casts the stored object to string; SetNote stores only strings.
                        return _noteModel.TryGetValue(new Coord2D(col, row), out val) ? (string)val : null;
        }

        public virtual void SetNote(int col, int row, string value)
        {
                        _noteModel[new Coord2D(col, row)] = value;
        }


        public virtual void SetStyle(int col, int row, StyleInfo style)
        {
            _styleModel[new Coord2D(col, row)] = style;
        }
        /// <summary>
        /// Range form: the whole block from col,row to col2,row2 is stored under one four-part
        /// Coord2D key.
        /// </summary>
        public virtual void SetStyle(int col, int row, int col2, int row2, StyleInfo style)
        {
            _styleModel[new Coord2D(col, row, col2, row2)] = style;
        }

        public virtual StyleInfo GetStyle(int col, int row)
        {
            StyleInfo val;
            // Returns null when no style is found for the two-part key.
            return _styleModel.TryGetValue(new Coord2D(col, row), out val) ? val : null;
        }

        /// <summary>
        /// Shrinks colCount and rowCount so the block ends at the model edge. With ColCount 500,
        /// col 498 and colCount 5, the stored width is 2. The size is kept as a Coord2D at the
        /// block's top-left cell.
        /// </summary>
        public virtual void SetSpan(int col, int row, int colCount, int rowCount)
        {
            if (col + colCount > _spanModel.ColCount)
            {
                colCount = _spanModel.ColCount - col;
            }
            if (row + rowCount > _spanModel.RowCount)
            {
                rowCount = _spanModel.RowCount - row;
            }
            _spanModel[new Coord2D(col, row)] = new Coord2D(colCount, rowCount);
        }

        public virtual Coord2D GetSpan(int col, int row)
        {
            Coord2D val;
            // (-1, -1) marks a cell with no stored span.
            return _spanModel.TryGetValue(new Coord2D(col, row), out val) ? val : new Coord2D(-1, -1);
        }
        /// <summary>
        /// Uses the same clamping and storage as SetSpan, measured against the selection model's
        /// size.
        /// </summary>
        public virtual void SetSeletion(int col, int row, int colCount, int rowCount)
        {
            if (col + colCount > _selectionModel.ColCount)
            {
                colCount = _selectionModel.ColCount - col;
            }
            if (row + rowCount > _selectionModel.RowCount)
            {
                rowCount = _selectionModel.RowCount - row;
            }
            _selectionModel[new Coord2D(col, row)] = new Coord2D(colCount, rowCount);
        }

        public virtual Coord2D GetSeletion(int col, int row)
        {
            Coord2D val;
            return _selectionModel.TryGetValue(new Coord2D(col, row), out val) ? val : new Coord2D(-1, -1);
        }

        /// <summary>
        /// Grows every other model to at least the given counts and never shrinks one. For example,
        /// rowCount 800 on a 500-row note model sets 800, while its ColCount stays 500.
        /// </summary>
        private void OnModelChanged(int rowCount, int colCount)
        {
            _noteModel.RowCount = (rowCount > _noteModel.RowCount) ? rowCount : _noteModel.RowCount;
            _noteModel.ColCount = (colCount > _noteModel.ColCount) ? colCount : _noteModel.ColCount;

            _formulaModel.RowCount = (rowCount > _formulaModel.RowCount) ? rowCount : _formulaModel.RowCount;
            _formulaModel.ColCount = (colCount > _formulaModel.ColCount) ? colCount : _formulaModel.ColCount;
            
            // Axis models keep one index range for both columns and rows, so only RowCount is
            // raised, to the larger of the two counts.
            _axisVisibleModel.RowCount = Math.Max(Math.Max(colCount, rowCount), _axisVisibleModel.RowCount);

            _styleModel.RowCount = (rowCount > _styleModel.RowCount) ? rowCount : _styleModel.RowCount;
            _styleModel.ColCount = (colCount > _styleModel.ColCount) ? colCount : _styleModel.ColCount;

            _spanModel.RowCount = (rowCount > _spanModel.RowCount) ? rowCount : _spanModel.RowCount;
            _spanModel.ColCount = (colCount > _spanModel.ColCount) ? colCount : _spanModel.ColCount;

            _selectionModel.RowCount = (rowCount > _selectionModel.RowCount) ? rowCount : _selectionModel.RowCount;
            _selectionModel.ColCount = (colCount > _selectionModel.ColCount) ? colCount : _selectionModel.ColCount;

            _axisModel.RowCount = Math.Max(Math.Max(colCount, rowCount), _axisModel.RowCount);
        }
    }
}
