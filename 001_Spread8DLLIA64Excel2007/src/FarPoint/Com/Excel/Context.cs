/*
 * Holds the settings for one Excel transfer (file name, save flags, Excel and Spread sheet
 * indices, password, log file name) and collects log messages in memory. AppendLog adds formatted
 * entries and counts them as pending. FlushLogFile opens the log file on its first successful call
 * and writes only the entries added since the last successful flush. CloseLogFile releases the
 * writer. The expected order is any number of AppendLog calls, FlushLogFile to write them out, and
 * CloseLogFile at the end.
 */
using System;
using System.Collections.Generic;
using ExcelFlag = FarPoint.Excel.ExcelSaveFlags;

namespace FarPoint.Com.Excel
{
    internal class Context
    {
        private bool _isExport;
        private string _filename;
        private int _excelSheetIndex;
        private int _spreadSheetIndex;
        private string _password;
        private int _flags;
        private string _logFilename;
        private System.IO.StreamWriter _logFile;
        /// <summary>
        /// These two fields mark the unwritten tail of _log: _flushIndex is the first entry not yet
        /// written, and _flushCount is how many entries were appended after it.
        /// </summary>
        private int _flushIndex;
        private int _flushCount;
        
        public bool IsExport
        {
            get
            {
                return _isExport;
            }
            set
            {
                _isExport = value;
            }
        }
        public string Filename
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }

        public int ExcelSheetIndex
        {
            get
            {
                return _excelSheetIndex;
            }
            set
            {
                _excelSheetIndex = value;
            }
        }
        public int SpreadSheetIndex
        {
            get
            {
                return _spreadSheetIndex;
            }
            set
            {
                _spreadSheetIndex = value;
            }
        }
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }
        /// <summary>
        /// The flags are stored as a raw int so the constructor can take an int, and this property
        /// casts to and from ExcelSaveFlags.
        /// </summary>
        public ExcelFlag Flags
        {
            get 
            {
                return (ExcelFlag)_flags; 
            }
            set 
            { 
                _flags = (int)value; 
            }
        }
        public string LogFilename
        {
            get
            {
                return _logFilename;
            }
            set
            {
                _logFilename = value;
            }
        }
        private readonly List<String> _log = new List<String>();
        /// <summary>
        /// The read-only wrapper stops callers from adding entries, yet it still shows entries
        /// appended after it was obtained.
        /// </summary>
        public IList<String> Log
        {
            get
            {
                return _log.AsReadOnly();
            }
        }

        public Context()
        {
        }
        public Context(string filename, int flags, bool isExport, int excelSheetIndex, int spreadSheetIndex, string password, string logFilename)
        {
            _filename = filename;
            _flags = flags;
            _isExport = isExport;
            _excelSheetIndex = excelSheetIndex;
            _spreadSheetIndex = spreadSheetIndex;
            _password = password;
            _logFilename = logFilename;
        }
        public void AppendLog(string log, params Object[] args)
        {
            // log is a composite format string, so literal braces in it must be doubled or
            // String.Format throws.
            string message = String.Format(log, args);
            _log.Add(message);
            _flushCount++;
        }
        public void AppendLog(int? col, int? row, string log, params Object[] args)
        {
            string message = String.Format(log, args);
            string strRow, strCol;
            // If either coordinate is missing, both columns show "-". For example, col 3 with a
            // null row gives "-\t-\tmessage".
            if (col == null || row == null)
                strCol = strRow = "-";
            else
            {
                strCol = col.ToString();
                strRow = row.ToString();
            }
            // Entries become tab-separated columns. For example, col 2, row 5 and "bad" give
            // "2\t5\tbad".
            message = String.Format("{0}\t{1}\t{2}", strCol, strRow, message);
            _log.Add(message);
            _flushCount++;
        }
        public bool CloseLogFile()
        {
            if (_logFile != null)
            {
                _logFile.Close();
                _logFile = null;
                return true;
            }
            // Returns false when no file was open.
            return false;
        }
        public bool FlushLogFile()
        {
            if( _logFile == null )
            {
                // Without a log file name nothing is written, and the entries stay pending.
                if ( String.IsNullOrEmpty(_logFilename) )
                {
                    return false;
                }
                try
                {
                    // The StreamWriter creates or overwrites the file. If opening fails, the
                    // method returns false and the pending counters stay as they were, so a later
                    // call can try again.
                    _logFile = new System.IO.StreamWriter(_logFilename);
                }
                catch
                {
                    return false;
                }
            }
            try
            {
                // Only pending entries are written. For example, with _flushIndex 3 and
                // _flushCount 2, it writes _log[3] and _log[4].
                for (int i = _flushIndex; i < _flushIndex + _flushCount; i++)
                {
                    _logFile.WriteLine(_log[i]);
                }
                _logFile.Flush();
                // These counters are reset only after a successful Flush. If writing throws, they
                // stay unchanged and the next call writes the same range again.
                _flushIndex = _log.Count;
                _flushCount = 0;
            }
            catch
            {
                return false;
            }
            return true;
 
        }
        
    }
}
