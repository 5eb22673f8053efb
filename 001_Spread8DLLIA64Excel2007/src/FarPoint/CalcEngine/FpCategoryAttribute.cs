using System;
using System.ComponentModel;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Display the localized category.
	/// </summary>
	/// <remarks>
	/// Uses a localization resource manager to retrieve the localized text of the "Category" resource.
	/// </remarks>
    [AttributeUsage(AttributeTargets.All)]
    public class FpCategoryAttribute : CategoryAttribute
    {
		private static FarPoint.Localization.LocalizationResourceManager resources = new FarPoint.Localization.LocalizationResourceManager("Category", typeof(FunctionInfo).Assembly);

		
		/// <summary>
		/// The display the localized category by using the Category resource.
		/// </summary>
		/// <param name="id">Category name.</param>
		public FpCategoryAttribute(string id) : base(id) {
		}

		/// <summary>
		/// Provide localized category and display it.
		/// </summary>
		/// <param name="value">Category name.</param>
		/// <returns>Localized category.</returns>
		protected override string GetLocalizedString(string value)
        {
            string localizedString = null;

            // Get the localized text using a resource manager.
            if (resources != null) {
				localizedString = resources.GetString(value);
			}

			// If no localized text is found, fall back to the default category text.
            if (localizedString == null || localizedString.Length == 0) {
				localizedString = base.GetLocalizedString(value);
			}

			return localizedString;
		}
	}
}
