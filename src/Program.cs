/*
 * Picks the first window to run: a viewer for the message file named by the first argument if that
 * file exists, MainForm when there are no arguments, or a notice and no window when the file is
 * missing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Outlook;
using BralaRex;


	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			bool hasArgs = args != null && args.Length != 0;
			if (hasArgs)
			{
				// Only the first argument is used; any others are ignored.
				bool hasFile = File.Exists(args[0]);
				if (hasFile)
				{
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					// Any exception MapiMessage.FromFile throws while loading the file ends Main
					// before a window opens.
					Application.Run(new MailViewerForm(MapiMessage.FromFile(args[0])));
				}
				else
				{
					MessageBox.Show(StringDecoder.GetString(-704578958), StringDecoder.GetString(-704586189), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Application.Exit();
				}
			}
			else
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new MainForm());
			}
		}
	}
