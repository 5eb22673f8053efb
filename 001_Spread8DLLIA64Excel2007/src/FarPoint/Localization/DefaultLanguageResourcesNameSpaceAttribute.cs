using System;

namespace FarPoint.Localization
{
	/// <summary>
	/// Names the namespace of an assembly's default language resources (read by <see cref="LocalizationResourceManager"/>).
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class DefaultLanguageResourcesNameSpaceAttribute : Attribute
	{
		private string defaultNameSpace;

		public DefaultLanguageResourcesNameSpaceAttribute(string defaultNameSpace)
		{
			this.defaultNameSpace = defaultNameSpace;
		}

		public string DefaultNameSpace
		{
			get { return defaultNameSpace; }
		}
	}
}
