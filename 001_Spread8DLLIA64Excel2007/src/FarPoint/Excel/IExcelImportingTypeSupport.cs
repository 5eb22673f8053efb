/*
 * Adds a read-only worksheet-importing flag on top of IExcelXml.
 */
using System;

namespace FarPoint.Excel
{
    [CLSCompliant(false)]
    public interface IExcelImportingTypeSupport:IExcelXml
    {
        bool IsImportingWorksheet
        {
            get;
        }
  
    }
}
