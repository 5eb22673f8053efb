/*
 * Holds two parts. The first is a ResourceManager whose string-based constructors take the base
 * name from a fixed table, chosen only by the resource name and looked up in the given assembly.
 * The second is a pair of serializable calc-engine types: an abstract source of values by row and
 * column, and a class with no members.
 */
using System;
using System.Reflection;
using System.Resources;

namespace FarPoint.Localization
{
	public class LocalizationResourceManager : ResourceManager
	{
		public LocalizationResourceManager(Type resourceSource)
			: base(resourceSource)
		{
		}

		public LocalizationResourceManager(string resourceName, Assembly assembly)
			: base(GetStandardLanguageResourceNameSpace(string.Empty, resourceName), assembly)
		{
		}

		/// <summary>
		/// The first DefaultLanguageResourcesNameSpaceAttribute on the assembly wins. Without one,
		/// the text before the first comma of FullName gets ".LanguageResources" appended, so a
		/// full name starting "MyLib, Version=..." gives "MyLib.LanguageResources".
		/// </summary>
		private static string GetDefaultNameSpace(Assembly assembly)
		{
			Attribute[] array = Attribute.GetCustomAttributes(assembly, typeof(DefaultLanguageResourcesNameSpaceAttribute));
			if (array != null && array.Length != 0)
			{
				DefaultLanguageResourcesNameSpaceAttribute defaultLanguageResourcesNameSpaceAttribute = (DefaultLanguageResourcesNameSpaceAttribute)array[0];
				return defaultLanguageResourcesNameSpaceAttribute.DefaultNameSpace;
			}
			return assembly.FullName.Substring(0, assembly.FullName.IndexOf(",")) + ".LanguageResources";
		}

		public LocalizationResourceManager(string nameSpace, string resourceName, Assembly assembly)
			: base(GetStandardLanguageResourceNameSpace(nameSpace, resourceName), assembly)
		{
		}

		/// <summary>
		/// The switch is case-sensitive: "excelstrings" matches nothing, and any unmatched name
		/// yields string.Empty.
		/// </summary>
		private static string GetStandardLanguageResourceNameSpace(string nameSpace, string resourceName)
		{
			switch (resourceName)
			{
			case "ExceptionStrings":
				return "FarPoint.Excel.ExceptionStrings";
			case "ExcelStrings":
				return "FarPoint.Excel.ExcelStrings";
			case "Description":
				return "FarPoint.CalcEngine.Description";
			case "Category":
				return "FarPoint.CalcEngine.Category";
			default:
				return string.Empty;
			}
		}
	}
}
namespace FarPoint.CalcEngine
{
	[Serializable]
	public abstract class CalcArray
	{
		public abstract int RowCount
		{
			get;
		}

		public abstract int ColumnCount
		{
			get;
		}

		public abstract object GetValue(int row, int column);

		protected CalcArray()
		{
		}
	}
	[Serializable]
	public class CalcMissingArgument
	{
		public CalcMissingArgument()
		{
		}
	}
}
