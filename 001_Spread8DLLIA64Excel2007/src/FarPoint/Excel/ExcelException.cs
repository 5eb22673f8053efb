using System;

namespace FarPoint.Excel
{
	/// <summary>
	/// Thrown by Excel() components when an exception is thgrowable with the Excel
	/// document.
	/// </summary>
	[Serializable]
	public class ExcelException : System.SystemException
	{
		/// <summary>
		/// Error code of the exception
		/// </summary>
		private ExcelExceptionCode m_Code;
		private bool m_HRSet = false;
		private long m_HResult;

		/// <summary>
		/// Constructor for the ExcelException object.
		/// </summary>
		public ExcelException() 
		{
		}
		
		/// <summary>
		/// Constructor for the ExcelException object.
		/// </summary>
		/// <param name="message">The message associated with this exception.</param>
		public ExcelException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor for the ExcelException object.
		/// </summary>
		/// <param name="message">The message associated with this exception.</param>
		/// <param name="innerException">The runtime exception wrapped withing the message</param>
		public ExcelException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor for the ExcelException object.
		/// </summary>
		protected ExcelException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}

		/// <summary>
		/// Constructor for the ExcelException object.
		/// </summary>
		/// <param name="message">The error message</param>
		/// <param name="code">The error code</param>
		public ExcelException(string message, ExcelExceptionCode code) : base(message)
		{
			this.m_Code = code;
		}

		/// <summary>
		/// Constructor for the ExcelException object.
		/// </summary>
		/// <param name="message">The error message</param>
		/// <param name="code">The error code</param>
		/// <param name="hr">The HRESULT that was returned</param>
		public ExcelException(string message, ExcelExceptionCode code, long hr) : this(message, code)
		{
			m_HResult = hr;
			m_HRSet = true;
		}

		/// <summary>
		/// Gets the error message.
		/// </summary>
		public override string Message
		{
			get
			{
				return base.Message;
			}
		}

		/// <summary>
		/// Gets the HRESULT of the error.
		/// </summary>
		/// <returns>The HRESULT of the error.</returns>
		public long HResult
		{
			get
			{
				return m_HResult;
			}
		}

		/// <summary>
		/// Gets whether the HRESULT is set.
		/// </summary>
		/// <returns>True if the HRESULT is set. If there is no HRESULT associated with the object, false.</returns>
		public bool HRSet
		{
			get
			{
				return m_HRSet;
			}
		}

		/// <summary>
		/// Gets the error code of the exception.
		/// </summary>
		public ExcelExceptionCode Code
		{
			get
			{
				return m_Code;
			}
		}
	}
}
