/*
 * Exposes to COM a stub that saves the native Spread control's workbook as an Excel file, loads a
 * file into the control, and classifies a file. Each call reads an FPCONTROL through the caller's
 * pointer, wraps it in Excel and hands that to ExcelFileHandler. Save and open build a Context,
 * write and flush a log header, turn an exception in their work into false with its text logged,
 * and close the log in finally. The five CoordModel subclasses alongside differ only in value
 * type, and StyleModel adds a fallback lookup.
 */
using System;
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
	/// <summary>
	/// ColCount and RowCount are views onto CoordModel's Right and Bottom. Both constructors pass
	/// -1, -1 as the first two base arguments, the same as in all five models.
	/// </summary>
	internal class DataModel : CoordModel<object>
	{
		/// <summary>
		/// These equal the literals 64 and 128 that each parameterless model constructor passes, so
		/// changing a constant alone leaves those defaults as they are.
		/// </summary>
		public const int DEFAULT_COLCOUNT = 64;

		public const int DEFAULT_ROWCOUNT = 128;

		public int ColCount
		{
			get
			{
				return base.Right;
			}
			set
			{
				// Zero is accepted, and a negative count throws before the base bound changes.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Right = value;
			}
		}

		public int RowCount
		{
			get
			{
				return base.Bottom;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Bottom = value;
			}
		}

		public DataModel()
			: base(-1, -1, 64, 128)
		{
		}

		public DataModel(int columnCount, int rowCount)
			: base(-1, -1, columnCount, rowCount)
		{
		}
	}
	internal class StyleModel : CoordModel<StyleInfo>
	{
		public int ColCount
		{
			get
			{
				return base.Right;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Right = value;
			}
		}

		public int RowCount
		{
			get
			{
				return base.Bottom;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Bottom = value;
			}
		}

		public StyleModel()
			: base(-1, -1, 64, 128)
		{
		}

		public StyleModel(int columnCount, int rowCount)
			: base(-1, -1, columnCount, rowCount)
		{
		}

		/// <summary>
		/// Falls back from the exact key to the key with x set to -1, then the key with y set to
		/// -1, then both. For (3, 5) it tries (3, 5), (-1, 5), (3, -1) and (-1, -1). The first hit
		/// wins, so an x = -1 entry beats a y = -1 one, and the result is null when none of the
		/// four keys is stored.
		/// </summary>
		public StyleInfo GetCompositeStyleInfo(int x, int y)
		{
			StyleInfo value = null;
			if (!TryGetValue(new Coord2D(x, y), out value) && !TryGetValue(new Coord2D(-1, y), out value) && !TryGetValue(new Coord2D(x, -1), out value))
			{
				TryGetValue(new Coord2D(-1, -1), out value);
			}
			return value;
		}
	}
	internal class SpanModel : CoordModel<Coord2D>
	{
		public int ColCount
		{
			get
			{
				return base.Right;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Right = value;
			}
		}

		public int RowCount
		{
			get
			{
				return base.Bottom;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Bottom = value;
			}
		}

		public SpanModel()
			: base(-1, -1, 64, 128)
		{
		}

		public SpanModel(int columnCount, int rowCount)
			: base(-1, -1, columnCount, rowCount)
		{
		}
	}
	internal class AxisModel : CoordModel<int>
	{
		public int ColCount
		{
			get
			{
				return base.Right;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Right = value;
			}
		}

		public int RowCount
		{
			get
			{
				return base.Bottom;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Bottom = value;
			}
		}

		public AxisModel()
			: base(-1, -1, 64, 128)
		{
		}

		public AxisModel(int columnCount, int rowCount)
			: base(-1, -1, columnCount, rowCount)
		{
		}
	}
	internal class SelectionModel : CoordModel<Coord2D>
	{
		public int ColCount
		{
			get
			{
				return base.Right;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Right = value;
			}
		}

		public int RowCount
		{
			get
			{
				return base.Bottom;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				base.Bottom = value;
			}
		}

		public SelectionModel()
			: base(-1, -1, 64, 128)
		{
		}

		public SelectionModel(int columnCount, int rowCount)
			: base(-1, -1, columnCount, rowCount)
		{
		}
	}
	/// <summary>
	/// The fixed Guid is the class identity COM clients create this stub by, so changing it breaks
	/// existing registrations.
	/// </summary>
	[Guid("08C3D1BA-11DD-4023-B768-65917FAD8B3C")]
	[ComVisible(true)]
	public class PriraLioStub : IPriraLioStub
	{
		public bool SaveExcel(IntPtr fpControl, string filename)
		{
			return SaveExcelEx(fpControl, filename, null, (short)FarPoint.Excel.ExcelSaveFlags.UseOOXMLFormat, null);
		}

		public bool SaveExcelEx(IntPtr fpControl, string filename, string logfile, short flags, string password)
		{
			object[] args = new object[1]
			{
				filename
			};
			// Created outside the try so that the finally can close its log on every path through
			// the try.
			Context context = new Context(filename, flags, true, -1, -1, password, logfile);
			try
			{
				context.AppendLog(Resources.LOG_FP);
				context.AppendLog(Resources.LOG_OPEN_EXPORT);
				context.AppendLog(DateTime.Now.ToString());
				context.AppendLog("");
				context.AppendLog(Resources.LOG_HEADERSTUFF);
				context.AppendLog("___\t___\t___________");
				context.AppendLog("\t\t" + Resources.LOG_SAVEFILE, args);
				// The header is flushed before the control is read, so it reaches the log even if
				// the export then throws.
				context.FlushLogFile();
				FPCONTROL control = (FPCONTROL)Marshal.PtrToStructure(fpControl, typeof(FPCONTROL));
				FarPoint.Excel.ExcelSaveFlags saveFlags = (FarPoint.Excel.ExcelSaveFlags)flags;
				Excel excel = new Excel(control);
				excel.Context = context;
				// The OOXML bit is forced on whatever flags the caller gave, so flags 0 still
				// saves with UseOOXMLFormat set.
				saveFlags |= FarPoint.Excel.ExcelSaveFlags.UseOOXMLFormat;
				excel.Load();
				FarPoint.Excel.ExcelFileHandler excelFileHandler = new FarPoint.Excel.ExcelFileHandler(excel);
				bool saved = excelFileHandler.Save(filename, saveFlags, password);
				context.AppendLog("");
				context.AppendLog(Resources.LOG_CLOSE_EXPORT);
				context.AppendLog(Resources.LOG_FP);
				context.FlushLogFile();
				return saved;
			}
			catch (Exception ex)
			{
				// A failure in the export becomes false after its text is logged. The inner catch
				// keeps a failing log write from escaping, so the COM caller gets false rather
				// than an exception.
				try
				{
					context.AppendLog(ex.ToString());
					context.FlushLogFile();
					return false;
				}
				catch
				{
					return false;
				}
			}
			finally
			{
				context.CloseLogFile();
			}
		}

		public bool OpenExcel(IntPtr fpControl, string filename)
		{
			return OpenExcelEx(fpControl, filename, null, -1, -1, null);
		}

		public bool OpenExcelEx(IntPtr fpControl, string filename, string logfile, short spreadSheetIndex, short excelSheetIndex, string password)
		{
			object[] args = new object[1]
			{
				filename
			};
			Context context = new Context(filename, 0, false, excelSheetIndex, spreadSheetIndex, password, logfile);
			try
			{
				context.AppendLog(Resources.LOG_FP);
				context.AppendLog(Resources.LOG_OPEN_IMPWB);
				context.AppendLog(DateTime.Now.ToString());
				context.AppendLog("");
				context.AppendLog(Resources.LOG_HEADERSTUFF);
				context.AppendLog("___\t___\t___________");
				context.AppendLog("\t\t" + Resources.LOG_LOADFILE, args);
				context.AppendLog("");
				context.AppendLog(Resources.LOG_CLOSE_IMPWB);
				context.AppendLog("");
				context.FlushLogFile();
				FPCONTROL control = (FPCONTROL)Marshal.PtrToStructure(fpControl, typeof(FPCONTROL));
				// Redraw is switched off for the reset and the import, and turned back on once
				// Open returns.
				SpreadDll.SSSetBool(control.hWnd, SpreadBool.SSB_REDRAW, false);
				Excel excel = new Excel(control);
				excel.Context = context;
				FarPoint.Excel.ExcelFileHandler excelFileHandler = new FarPoint.Excel.ExcelFileHandler(excel);
				// -1 clears the whole control, and any other value clears just that sheet before
				// the file is read.
				if (spreadSheetIndex == -1)
				{
					SpreadDll.SSReset(control.hWnd);
				}
				else
				{
					SpreadDll.SSResetSheet(control.hWnd, spreadSheetIndex);
				}
				// A null or empty password picks the Open overload that takes none.
				bool opened = (string.IsNullOrEmpty(password) ? excelFileHandler.Open(filename, excelSheetIndex, FarPoint.Excel.ExcelOpenFlags.NoFlagsSet) : excelFileHandler.Open(filename, excelSheetIndex, FarPoint.Excel.ExcelOpenFlags.NoFlagsSet, password));
				SpreadDll.SSSetBool(control.hWnd, SpreadBool.SSB_REDRAW, true);
				context.AppendLog(Resources.LOG_FP);
				context.FlushLogFile();
				return opened;
			}
			catch (Exception ex)
			{
				try
				{
					context.AppendLog(ex.ToString());
					context.FlushLogFile();
					return false;
				}
				catch
				{
					return false;
				}
			}
			finally
			{
				context.CloseLogFile();
			}
		}

		/// <summary>
		/// Returns 0 for a file that is not Excel or is in the binary BIFF format, 2 for an
		/// encrypted non-BIFF Excel file, and 1 otherwise. No Context or log is involved.
		/// </summary>
		public short IsExcelFile(IntPtr fpControl, string filename)
		{
			FPCONTROL control = (FPCONTROL)Marshal.PtrToStructure(fpControl, typeof(FPCONTROL));
			Excel excel = new Excel(control);
			FarPoint.Excel.ExcelFileHandler excelFileHandler = new FarPoint.Excel.ExcelFileHandler(excel);
			bool isBiff = false;
			bool fileIsEncrypted = false;
			bool isExcelFile = excelFileHandler.IsExcelFile(filename, ref isBiff, out fileIsEncrypted);
			// isBiff is tested before encryption, so an encrypted BIFF file still yields 0.
			if (!isExcelFile || isBiff)
			{
				return 0;
			}
			if (fileIsEncrypted)
			{
				return 2;
			}
			return 1;
		}
	}
}
