/*
 * Names a slice of a row array by a start index and a count, read as the half-open range from
 * start to start + count. It also stores any exception raised while processing that slice, which
 * the explicit dz.a member returns.
 */
using System;

namespace FarPoint.Excel
{
    class RowRangeTask : dz
    {
        private int startIndex;
        private int count;
        Exception error;

        public Exception GetError()
        {
            return error;
        }

        Exception dz.a()
        {
            return GetError();
        }

        public void SetError(Exception value)
        {
            error = value;
        }

        public RowRangeTask(int startIndex, int count)
        {
            this.count = count;
            this.startIndex = startIndex;
        }

        public int GetStartIndex()
        {
            return startIndex;
        }

        public int GetCount()
        {
            return count;
        }
    }
}
