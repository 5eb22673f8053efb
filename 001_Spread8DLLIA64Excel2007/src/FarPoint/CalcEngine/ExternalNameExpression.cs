using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of an external name.
	/// </summary>
    [Serializable]
    public class ExternalNameExpression : Expression
	{
		/// <summary>Source of the external name.</summary>
		object		source;
		/// <summary>External Name.</summary>
		string		name;

		/// <summary>
		/// Creates an instance of the <see cref="FarPoint.CalcEngine.ExternalNameExpression"/> class.
		/// </summary>
		/// <param name="source">Source of the external name.</param>
		/// <param name="name">External Name.</param>
		public ExternalNameExpression(object source,string name)
		{
			if( name == null || source == null ) throw new ArgumentNullException();
			this.source = source;
			this.name = name;
		}

		/// <summary>
		/// Get the source of the external name.
		/// </summary>
		public object Source
		{ 
			get { return source;} 
		}

		/// <summary>
		/// Get External Name.
		/// </summary>
		public string Name
		{
			get { return name;}
		}
	}
}
