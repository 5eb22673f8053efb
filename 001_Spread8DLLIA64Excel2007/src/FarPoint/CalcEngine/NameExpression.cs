using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of a name.
	/// </summary>
    [Serializable]
    public class NameExpression : Expression
	{
		/// <summary>Name of a expression.</summary>
		private string name;

		/// <summary>
		/// Create a instance of <see cref="FarPoint.CalcEngine.NameExpression"/> class.
		/// </summary>
		/// <param name="name"><c>String</c>Name of a expression.</param>
		public NameExpression(string name)
		{
			if( name == null ) throw new ArgumentNullException();
			this.name = name;
		}

		/// <summary>
		/// Get the name of a expression.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}
	}
}
