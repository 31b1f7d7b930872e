/*
 * Gives each test a fresh data folder and drives the programs' forms so that their Main can run
 * unattended. The static constructor redirects the registry to a store for this process. The
 * instance constructor then runs the installer, writes the folder's Data path into that store and
 * starts the timer. RunMain blocks in the program's message loop, and the timer's ticks do the
 * answering there. Field and Click reach members by reflection, and Scalar reads a database file
 * directly so a test can check what a program wrote.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A data folder laid out by stubs/install.sh and registered for this process, and a timer that
/// answers the dialogs the programs open: it records and closes each message box, gives each
/// file dialog the file in ChooseFile, and records the text of any other dialog and presses its
/// accept button.
/// </summary>
public class Knock : IDisposable
{
	private static readonly string registry = Path.Combine(Path.GetTempPath(), "knock-registry-" + Process.GetCurrentProcess().Id);
	private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
	private Timer timer = new Timer();
	public readonly string Folder;
	public readonly string DataPath;
	public readonly List<string> Messages = new List<string>();
	public string ChooseFile;
	public Action<Form> WhenShown;

	static Knock()
	{
		// This is set before any registry access in this process, so the DataPath value the
		// constructor writes goes to a store named for this process id.
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
	}

	public Knock()
	{
		this.Folder = Path.Combine(Path.GetTempPath(), "knock-" + Guid.NewGuid().ToString("N"));
		ProcessStartInfo install = new ProcessStartInfo("bash", "\"" + Repository("stubs/install.sh") + "\" \"" + this.Folder + "\"");
		install.UseShellExecute = false;
		install.RedirectStandardOutput = true;
		// The installer gets a registry path of its own, so nothing it writes lands in this
		// process's store.
		install.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry + "-installer";
		using (Process process = Process.Start(install))
		{
			// Reading the output to its end before waiting keeps a full pipe from blocking the
			// script.
			process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			Assert.Equal(0, process.ExitCode);
		}
		this.DataPath = this.Folder + "/Data/";
		using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Caldenor Networks\\myDataPath"))
		{
			key.SetValue("DataPath", this.DataPath);
		}
		// A Forms timer ticks on the UI thread only while a message loop runs, so dialogs are
		// answered every 50 ms during RunMain.
		this.timer.Interval = 50;
		this.timer.Tick += this.AnswerDialogs;
		this.timer.Start();
	}

	public static string Repository(string path)
	{
		return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..", path));
	}

	public static object Field(object owner, string name)
	{
		Type type = owner as Type ?? owner.GetType();
		// Walks up the base types because GetField does not return private fields declared by a
		// base class. A name that no type declares ends in a NullReferenceException once BaseType
		// is null.
		while (type.GetField(name, Members) == null)
		{
			type = type.BaseType;
		}
		return type.GetField(name, Members).GetValue(owner is Type ? null : owner);
	}

	public static void Click(Form form, string button)
	{
		((Button)Field(form, button)).PerformClick();
	}

	/// <summary>Runs the program's Main as its start command does, until its form closes.</summary>
	public void RunMain(Type program, params string[] args)
	{
		program.GetMethod("Main", Members).Invoke(null, new object[] { args });
	}

	private void AnswerDialogs(object sender, EventArgs e)
	{
		bool answered = false;
		// Iterates over a copy because closing a form changes Application.OpenForms.
		foreach (Form form in new ArrayList(Application.OpenForms))
		{
			if (form.GetType().Name == "MessageBoxForm")
			{
				this.Messages.Add((string)Field(form, "msgbox_text"));
				form.Close();
				answered = true;
			}
			else if (form.GetType().Name == "DialogForm" && Field(form, "owner") is FileDialog)
			{
				object dialog = Field(form, "owner");
				((ComboBox)Field(dialog, "fileNameComboBox")).Text = this.ChooseFile;
				((Button)Field(dialog, "openSaveButton")).PerformClick();
				answered = true;
			}
			else if (form.Modal && form.AcceptButton != null)
			{
				string text = form.Text;
				foreach (Control control in form.Controls)
				{
					text += "\n" + control.Text;
				}
				this.Messages.Add(text);
				form.AcceptButton.PerformClick();
				answered = true;
			}
		}
		foreach (Form form in new ArrayList(Application.OpenForms))
		{
			// WhenShown fires at most once, on the first visible form of a tick that answered no
			// dialog. It is cleared before the call, so the callback may set a new one.
			if (!answered && form.Visible && this.WhenShown != null)
			{
				Action<Form> whenShown = this.WhenShown;
				this.WhenShown = null;
				whenShown(form);
			}
		}
	}

	public static object Scalar(string file, string sql, params object[] values)
	{
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
		using (SqliteCommand command = new SqliteCommand(sql, connection))
		{
			connection.Open();
			foreach (object value in values)
			{
				command.Parameters.Add(new SqliteParameter { Value = value });
			}
			return command.ExecuteScalar();
		}
	}

	public void Dispose()
	{
		this.timer.Stop();
		foreach (Form form in new ArrayList(Application.OpenForms))
		{
			form.Close();
		}
	}
}
