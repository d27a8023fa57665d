using System.Windows.Forms;

namespace AldeMex
{
	public class frmMainDVSUpgrade : Form
	{
		static CmdLineParser _arglist;

		public frmMainDVSUpgrade(CmdLineParser arglist)
		{
			ConfigureParser(arglist);
			Text = "Update";
			Controls.Add(new Label { Text = "Component: " + _arglist.component, AutoSize = true });
		}

		/// <summary>
		/// Hands the command line to the upgrade, with a window or without one.
		/// </summary>
		public static void ConfigureParser(CmdLineParser arglist)
		{
			_arglist = arglist;
		}
	}
}
