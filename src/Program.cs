using System;
using System.IO;
using System.Windows.Forms;
using DrariTo.DialogueFlowchart.GUI;

namespace DrariTo.DialogueFlowchart
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Properties.Settings.Default.Reload();

			#region Default documents directory

			string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			string defaultDocumentsDirectory = Path.Combine(personal, Strings.ProjectName + " Projects");
			if(!Directory.Exists(defaultDocumentsDirectory))
				Directory.CreateDirectory(defaultDocumentsDirectory);

			// An empty setting means no folder has been chosen yet, so it falls back to the
			// default folder, which was created above.
			if(Properties.Settings.Default.DocumentsDirectory == "")
				Properties.Settings.Default.DocumentsDirectory = defaultDocumentsDirectory;

			#endregion

			Management management = new Management();

			#region Handle project open from command line

			// Removes everything up to the closing quote after the quoted exe path, or up to the
			// end of an unquoted one. What remains is the argument, with its quotes stripped.
			string commandLine = Environment.CommandLine.Trim();

			string exe = ".exe";
			// If ".exe" is absent in lower case, ".EXE" is tried.
			if(!commandLine.Contains(exe))
				exe = exe.ToUpper();
			if(commandLine.Contains(exe + '\"'))
				exe += '\"';
			commandLine = commandLine.Substring(commandLine.IndexOf(exe) + exe.Length).Trim();
			if(commandLine.Contains("\""))
				commandLine = commandLine.Replace("\"", "");

			#endregion

			#region Run main form

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			MainForm main = new MainForm(management);
			// A project is opened only if the argument contains the project file extension.
			if(commandLine.Contains(Strings.ProjectExt))
				main.OpenProject(commandLine);
			Application.Run(main);

			#endregion
		}
	}
}
