/*
 * Helpers for defined names, font names and boolean text. GetCorrectFormula strips the "_xlnm."
 * prefix from built-in names, leaving the bare names that GetBuiltInDefinedNameCode maps to codes
 * 0 to 13.
 */
using System;
using System.Collections.Generic;
using FarPoint.Excel.Properties;
using System.Text;
using System.Globalization;

namespace FarPoint.Excel
{
    public class ExcelHelper
	{
		internal const int Max_Rows = 50000;
		public static readonly NumberFormatInfo InvariantNumberFormatInfo = NumberFormatInfo.InvariantInfo;
		/// <summary>
		/// Only the fourteen listed names lose their prefix, and every occurrence in the text is
		/// replaced. For example, "=_xlnm.Print_Area" becomes "=Print_Area", while other "_xlnm."
		/// names stay unchanged.
		/// </summary>
		public string GetCorrectFormula(string formula)
		{
			string result = formula;
			if (!string.IsNullOrEmpty(formula))
			{
				if (formula.Contains("_xlnm."))
				{
					result = result.Replace("_xlnm.Consolidate_Area", "Consolidate_Area");
					result = result.Replace("_xlnm.Auto_Open", "Auto_Open");
					result = result.Replace("_xlnm.Auto_Close", "Auto_Close");
					result = result.Replace("_xlnm.Extract", "Extract");
					result = result.Replace("_xlnm.Database", "Database");
					result = result.Replace("_xlnm.Criteria", "Criteria");
					result = result.Replace("_xlnm.Print_Area", "Print_Area");
					result = result.Replace("_xlnm.Print_Titles", "Print_Titles");
					result = result.Replace("_xlnm.Recorder", "Recorder");
					result = result.Replace("_xlnm.Data_Form", "Data_Form");
					result = result.Replace("_xlnm.Auto_Activate", "Auto_Activate");
					result = result.Replace("_xlnm.Auto_Deactivate", "Auto_Deactivate");
					result = result.Replace("_xlnm.Sheet_Title", "Sheet_Title");
					result = result.Replace("_xlnm._FilterDatabase", "_FilterDatabase");
				}
			}
			return result;
		}
		/// <summary>
		/// Built lazily on the first lookup and then reused by later calls on this instance.
		/// </summary>
		private SortedList<string, int> xlBuiltinNameCodes;
		public int GetBuiltInDefinedNameCode(string name)
		{
			int result;
			if (this.xlBuiltinNameCodes == null)
			{
				this.xlBuiltinNameCodes = new SortedList<string, int>();
				this.xlBuiltinNameCodes.Add("Consolidate_Area", 0);
				this.xlBuiltinNameCodes.Add("Auto_Open", 1);
				this.xlBuiltinNameCodes.Add("Auto_Close", 2);
				this.xlBuiltinNameCodes.Add("Extract", 3);
				this.xlBuiltinNameCodes.Add("Database", 4);
				this.xlBuiltinNameCodes.Add("Criteria", 5);
				this.xlBuiltinNameCodes.Add("Print_Area", 6);
				this.xlBuiltinNameCodes.Add("Print_Titles", 7);
				this.xlBuiltinNameCodes.Add("Recorder", 8);
				this.xlBuiltinNameCodes.Add("Data_Form", 9);
				this.xlBuiltinNameCodes.Add("Auto_Activate", 10);
				this.xlBuiltinNameCodes.Add("Auto_Deactivate", 11);
				this.xlBuiltinNameCodes.Add("Sheet_Title", 12);
				this.xlBuiltinNameCodes.Add("_FilterDatabase", 13);
			}
			// The key must match exactly, so "print_area" returns -1. A null name makes
			// TryGetValue throw.
			if (!this.xlBuiltinNameCodes.TryGetValue(name, out result))
			{
				return -1;
			}
			return result;
		}
		/// <summary>
		/// Puts a space before each uppercase letter, drops '+' and trims the ends. For example,
		/// "TimesNewRoman" becomes "Times New Roman". Null is returned when the input is empty or
		/// Validator rejects the result.
		/// </summary>
		public static string DetectFontFamily(string fontname)
		{
			if (!string.IsNullOrEmpty(fontname))
			{
				int length = fontname.Length;
				StringBuilder stringBuilder = new StringBuilder(length);
                for (int i = 0; i < length; i++)
				{
                    char c = fontname[i];
					if (char.IsUpper(c))
					{
						stringBuilder.Append(" ");
					}
					if (c != '+')
					{
						stringBuilder.Append(c);
					}
				}
				fontname = stringBuilder.ToString().Trim();
                if (Validator.IsValidFontFamilyName(fontname))
                {
					return fontname;
				}
			}
			return null;
		}

        private static readonly char[] _trimChars = new char[] { ' ', '\t', '\n', '\r' };
        /// <summary>
        /// After trimming spaces, tabs and line breaks, only "1" or lowercase "true" give true, so
        /// "True" gives false.
        /// </summary>
        internal static bool ParseBoolean(string value)
        {
            value = value.Trim(_trimChars);
            return value == MutableStrings.ONE || value == "true";
        }
    }
}
