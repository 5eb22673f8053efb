using System;
using System.Collections;

namespace FarPoint.Excel
{
	/// <summary>
	/// Contains a list of ExcelWarnings and the filename of the Excel file referenced.
	/// </summary>
	[Serializable]
	public class ExcelWarningList : ISupportMultiThreading
	{
		private string m_FileName;
		private ArrayList m_WarningList;
		private bool m_MultiThreading;

		bool ISupportMultiThreading.MultiThreading
		{
			get
			{
				return m_MultiThreading;
			}
			set
			{
				m_MultiThreading = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of a ExcelWarningList object.
		/// </summary>
		public ExcelWarningList()
		{
			m_WarningList = new ArrayList();
		}

		/// <summary>
		/// Returns the ExcelWarning at the specified index position in the list.
		/// </summary>
		public ExcelWarning this[int index]
		{
			get
			{
				return (ExcelWarning) this.m_WarningList[index];
			}
		}

		/// <summary>
		/// Gets the ArrayList of warnings.
		/// </summary>
		public ArrayList WarningList
		{
			get
			{
				return m_WarningList;
			}
		}

		/// <summary>
		/// Gets the number of warnings in the list.
		/// </summary>
		public int Count
		{
			get
			{
				return m_WarningList.Count;
			}
		}

		/// <summary>
		/// Gets or sets the filename associated with the warnings.
		/// </summary>
		public string FileName
		{
			get
			{
				return this.m_FileName;
			}
			set
			{
				this.m_FileName = value;
			}
		}

		/// <summary>
		/// Copies the warnings to the specified list.
		/// </summary>
		public void CopyTo(ExcelWarningList warningList)
		{
			if (warningList != null)
			{
				warningList.FileName = m_FileName;
				warningList.AddWarnings(this);
			}
		}

		/// <summary>
		/// Adds the given warning to the list.
		/// </summary>
		/// <param name="message">The warning message</param>
		/// <param name="code">Warning code</param>
		public void AddWarning(string message, ExcelWarningCode code)
		{
			ExcelWarning warning = new ExcelWarning(message, code);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Enter(m_WarningList.SyncRoot);
			}
			m_WarningList.Add(warning);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Exit(m_WarningList.SyncRoot);
			}
		}

		/// <summary>
		/// Adds the given warning and information to the list.
		/// </summary>
		/// <param name="message">The warning message</param>
		/// <param name="code">Warning code</param>
		/// <param name="sheet">The index of the sheet that contains the error</param>
		/// <param name="row">The row of the sheet that contains the error</param>
		/// <param name="column">The column of the sheet that contains the error</param>
		public void AddWarning(string message, ExcelWarningCode code, int sheet, int row, int column)
		{
			ExcelWarning warning = new ExcelWarning(message, code, null, sheet, row, column);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Enter(m_WarningList.SyncRoot);
			}
			m_WarningList.Add(warning);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Exit(m_WarningList.SyncRoot);
			}
		}

		/// <summary>
		/// Adds the given warning and information to the list.
		/// </summary>
		/// <param name="message">The warning message</param>
		/// <param name="code">Warning code</param>
		/// <param name="name">The name of the chart that contains the error</param>
		public void AddWarning(string message, ExcelWarningCode code, string name)
		{
			ExcelWarning warning = new ExcelWarning(message, code, name);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Enter(m_WarningList.SyncRoot);
			}
			m_WarningList.Add(warning);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Exit(m_WarningList.SyncRoot);
			}
		}

		/// <summary>
		/// Adds the given warning and information to the list.
		/// </summary>
		/// <param name="message">The warning message</param>
		/// <param name="code">Warning code</param>
		/// <param name="chartName">The name of the chart that contains the error</param>
		/// <param name="sheet">The index of the sheet that contains the error</param>
		/// <param name="chartIndex">The index of the chart that contains the error</param>
		public void AddWarning(string message, ExcelWarningCode code, string chartName, int sheet, int chartIndex)
		{
			ExcelWarning warning = new ExcelWarning(message, code, chartName, sheet, chartIndex);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Enter(m_WarningList.SyncRoot);
			}
			m_WarningList.Add(warning);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Exit(m_WarningList.SyncRoot);
			}
		}

		/// <summary>
		/// Adds the is list of warnings to the current warning list.
		/// </summary>
		/// <param name="warningList">List of warnings</param>
		public void AddWarnings(ExcelWarningList warningList)
		{
			if (warningList == null || warningList.Count == 0 || warningList == this)
				return;

			if (m_MultiThreading)
			{
				System.Threading.Monitor.Enter(m_WarningList.SyncRoot);
			}
			m_WarningList.AddRange(warningList.WarningList);
			if (m_MultiThreading)
			{
				System.Threading.Monitor.Exit(m_WarningList.SyncRoot);
			}
		}
	}
}
