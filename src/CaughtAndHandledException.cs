using System;

namespace DVDVideoSoft.AppFxApi
{
	/// <summary>
	/// Thrown once an error has been shown to the user, so that the caller only ends.
	/// </summary>
	public class CaughtAndHandledException : Exception
	{
	}
}
