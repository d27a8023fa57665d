using System;

namespace AldeMex
{
	public enum Component
	{
		None,
		Update
	}

	public class CmdLineParser
	{
		public bool DontCheckConnection;
		public bool SilentMode;
		public bool NoUIFlag;
		public Component component;

		/// <summary>
		/// Reads the switches after args[0], the program's path. Switches are case-insensitive and
		/// start with / or -; an unknown switch or component name throws ArgumentException.
		/// </summary>
		public CmdLineParser(string[] args)
		{
			for (int i = 1; i < args.Length; i++)
			{
				string arg = args[i].Length > 1 && (args[i][0] == '/' || args[i][0] == '-') ? args[i].Substring(1).ToLowerInvariant() : "";
				int c = arg.StartsWith("component:") ? Array.FindIndex(Enum.GetNames(typeof(Component)), n => n.ToLowerInvariant() == arg.Substring(10)) : -1;

				if (arg == "dontcheckconnection")
					DontCheckConnection = true;
				else if (arg == "silent")
					SilentMode = true;
				else if (arg == "noui")
					NoUIFlag = true;
				else if (c >= 0)
					component = (Component)c;
				else
					throw new ArgumentException("Unknown switch: " + args[i]);
			}
		}
	}
}
