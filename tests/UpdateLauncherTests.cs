/*
 * Tests for the update launcher: reaching the company site through a local HTTP listener, parsing
 * switches both in process and in a mono child process, and whether a main form is created. The
 * first test overwrites the shared static CompanyRootUrl.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using AldeMex;
using DVDVideoSoft.Utils;
using UpdateLauncher;
using Xunit;

public class UpdateLauncherTests
{
	class App : UpdateBootstrap.SingleInstanceApp
	{
		public object CreateMainForm(params string[] args)
		{
			// Puts the parsed switches into UpdateBootstrap's private static _arglist by
			// reflection before OnCreateMainForm runs, so each call builds its form from these
			// args.
			typeof(UpdateBootstrap).GetField("_arglist", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, new CmdLineParser(args));
			OnCreateMainForm();
			return MainForm;
		}
	}

	[Fact]
	public void CompanySiteAnswersOnlyWhileUp()
	{
		// Port 0 lets the system pick a free port, which becomes the site's URL before the
		// listener releases it.
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		DvsUrls.CompanyRootUrl = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
		port.Stop();
		var site = new HttpListener();
		site.Prefixes.Add(DvsUrls.CompanyRootUrl);
		site.Start();
		// Serves one request by closing its response at once.
		site.BeginGetContext(r => site.EndGetContext(r).Response.Close(), null);
		Assert.True(UpdateBootstrap.TryReachCompanySite());
		site.Stop();
		Assert.False(UpdateBootstrap.TryReachCompanySite());
		// A malformed address must give false rather than throw.
		DvsUrls.CompanyRootUrl = "not an address";
		Assert.False(UpdateBootstrap.TryReachCompanySite());
	}

	[Fact]
	public void SwitchesSetMembersAndUnknownOnesThrow()
	{
		var arglist = new CmdLineParser(new[] { "launcher.exe", "/DontCheckConnection", "-SILENT", "/noui", "/Component:update" });
		Assert.True(arglist.DontCheckConnection && arglist.SilentMode && arglist.NoUIFlag);
		Assert.Equal(Component.Update, arglist.component);
		Assert.Throws<ArgumentException>(() => new CmdLineParser(new[] { "launcher.exe", "/Silnet" }));
		Assert.Throws<ArgumentException>(() => new CmdLineParser(new[] { "launcher.exe", "/Component:Updte" }));
		// Expects the whole program, run under mono, to exit with code 1 on the same unknown
		// switch.
		var run = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(UpdateBootstrap).Assembly.Location + "\" /Silnet") { UseShellExecute = false });
		run.WaitForExit();
		Assert.Equal(1, run.ExitCode);
	}

	[Fact]
	public void MainFormOpensUnlessNoUI()
	{
		Assert.IsType<frmMainDVSUpgrade>(new App().CreateMainForm("launcher.exe"));
		// With /NoUI no main form is expected.
		Assert.Null(new App().CreateMainForm("launcher.exe", "/NoUI", "/Component:Update"));
	}
}
