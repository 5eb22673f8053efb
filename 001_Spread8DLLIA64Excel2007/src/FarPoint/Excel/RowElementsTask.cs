/*
 * Carries an index and an array of RowElement rows to a worker, with a slot for any exception. The
 * public a method returns that exception, which is null until SetError is called.
 */
using System;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;

namespace FarPoint.Excel
{
    class RowElementsTask : dz
    {
        int index;
        Exception error = null;

        RowElement[] rows;

        public int GetIndex()
        {
            return index;
        }

        public RowElement[] GetRows()
        {
            return rows;
        }

        public RowElementsTask(int index, RowElement[] rows)
        {
            this.index = index;
            this.rows = rows;
        }

        public Exception a()
        {
            return error;
        }

        public void SetError(Exception value)
        {
            error = value;
        }
    }
}
