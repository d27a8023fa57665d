using System.Configuration;

namespace DVDVideoSoft.Utils
{
	public static class DvsUrls
	{
		/// <summary>
		/// The company site's address, from the CompanyRootUrl setting in App.config.
		/// </summary>
		public static string CompanyRootUrl = ConfigurationManager.AppSettings["CompanyRootUrl"];
	}
}
