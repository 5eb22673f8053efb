/*
 * Handles RowElementsTask work by passing the task's rows and index, along with the state object
 * given at construction, to a handler. Tasks of any other type, or a null handler, are ignored.
 */
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;

namespace FarPoint.Excel
{
    class RowElementsWorker : cm
    {
        public delegate void RowElementsHandler(object state, RowElement[] rows, int index);

        RowElementsHandler handler;
        object state;

        public RowElementsWorker(RowElementsHandler handler, object state)
        {
            this.handler = handler;
            this.state = state;
        }

        public override void a(dz task)
        {
            RowElementsTask rowTask = task as RowElementsTask;
            if (handler != null && rowTask != null)
            {
                handler(state, rowTask.GetRows(), rowTask.GetIndex());
            }
        }
    }
}
