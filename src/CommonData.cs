/*
 * Fixed user-facing text: a connection failure message and an error caption.
 */
namespace DVDVideoSoft.Resources
{
	public static class CommonData
	{
		public const string CannotConnectToTheServer = "Cannot connect to the server. Check your Internet connection and try again.";
		public const string Error = "Error";
	}
}
