using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Names the Excel function that a <see cref="FunctionInfo"/> class implements.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ExcelFunctionAttribute : Attribute
	{
		private string id;

		/// <summary>
		/// Initializes a new instance with the key of the function.
		/// </summary>
		/// <param name="id">Function key, as in the <see cref="FunctionInfo"/> field names.</param>
		public ExcelFunctionAttribute(string id)
		{
			this.id = id;
		}

		/// <summary>
		/// Gets the key of the function.
		/// </summary>
		public string Id
		{
			get { return id; }
		}
	}
}
