/*
 * Lets the user edit notification settings: a subject line kept in the "settings" table of an
 * Access database, and two message bodies kept as text files. All three live in a data folder read
 * from the registry. The constructor builds the connection string from that folder, fills the
 * dataset and loads both files into rich text boxes, disabling the second one. Saving writes the
 * subject back through the adapter, overwrites both files, then closes the form. Any load or save
 * error closes the connection and shows a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace KnockMain
{
	/// <summary>
	/// Summary description for EmailNotification.
	/// </summary>
	public partial class EmailNotification : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// File name of the editable message body; it is appended to myDataPath on load and on
		/// save.
		/// </summary>
		private string userFile = "userMessage.txt";
		/// <summary>
		/// File name of the second message; it is shown disabled but still written back on save.
		/// </summary>
		private string knockFile = "knockMessage.txt";
		private System.Windows.Forms.Button openFileItem;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.Button saveKnockItEmailItem;
		private System.Windows.Forms.RichTextBox myEmailNotificationText;
		private System.Windows.Forms.RichTextBox knockItTagText;
		private System.Windows.Forms.Button closeItem;
		private System.Windows.Forms.TextBox subjectText;
		private System.Windows.Forms.Label label1;
		private System.Data.OleDb.OleDbDataAdapter myNotificationAdapter;
		private KnockMain.myNotificationDataSet myNotificationDataSet1;
		private bool trialVersion = true;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Folder path from the registry, used as a plain string prefix. For example,
		/// "C:\App\Data\" + "userMessage.txt" forms a full path only because the folder ends in a
		/// backslash.
		/// </summary>
		private string myDataPath;
		
		/// <summary>
		///  Set the value for the trialVersion passed
		/// </summary>
		public bool TrialVersion
		{
			// Write-only property that stores the flag in trialVersion.
			set{trialVersion = value;}
		}
		private System.Data.OleDb.OleDbConnection myNotificationConnection;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem helpMenuItem;
		private System.Windows.Forms.MenuItem aboutMenuItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EmailNotification()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Get the Data Path from the Registry
			//
			RegistryKey myRegKey = Registry.LocalMachine.OpenSubKey("Software\\Caldenor Networks\\myDataPath");
			// Read before the connection string is built, because the .mdb path and both message
			// file paths depend on it.
			myDataPath = (string)myRegKey.GetValue("DataPath");
			myRegKey.Close();

			// Points at knockitV2.mdb inside the data folder; Share Deny None lets other processes
			// open the same file.
			myNotificationConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Password=\"\";User ID=Admin;" +
				"Data Source=" + myDataPath + "knockitV2.mdb;" +
				"Mode=Share Deny None;Extended Properties=\"\";" +
				"Jet OLEDB:System database=\"\";" +
				"Jet OLEDB:Registry Path=\"\";" +
				"Jet OLEDB:Database Password=\"\";" +
				"Jet OLEDB:Engine Type=5;" +
				"Jet OLEDB:Database Locking Mode=0;" +
				"Jet OLEDB:Global Partial Bulk Ops=2;" +
				"Jet OLEDB:Global Bulk Transactions=1;" +
				"Jet OLEDB:New Database Password=\"\";" +
				"Jet OLEDB:Create System Database=False;" +
				"Jet OLEDB:Encrypt Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;" +
				"Jet OLEDB:Compact Without Replica Repair=False;" +
				"Jet OLEDB:SFP=False";

			// Fill, Find and both file reads share one try block, so a failure at any step leaves
			// the later controls unloaded and reports a single message.
			try
			{
				// open the database connection
				myNotificationConnection.Open();
				
				// flll the dataset with all the notification
				myNotificationAdapter.Fill(myNotificationDataSet1);
				
				// close the database connection
				myNotificationConnection.Close();
				
				// Rows.Find looks up by primary key, so the settings table needs a key column. If
				// no row has key 1, Find returns null and the next line throws into the catch.
				DataRow managerRow = myNotificationDataSet1.Tables["settings"].Rows.Find(1);
			
				subjectText.Text = managerRow["subjectText"].ToString();

				// Now read in the message text
				//
				string filePathName = myDataPath + userFile;

				FileInfo emailMessage = new FileInfo(filePathName);
				TextReader tr = emailMessage.OpenText();

				myEmailNotificationText.Text="";

				string line;

				// Each line gets "\r\n" appended, so the box ends with a trailing newline; Trim on
				// save removes it.
				while ((line = tr.ReadLine()) != null)
				{
					myEmailNotificationText.Text+=line+"\r\n";
				}

				tr.Close();

				// Now read in the message text
				//
				filePathName = myDataPath + knockFile;

				emailMessage = new FileInfo(filePathName);
				tr = emailMessage.OpenText();

				knockItTagText.Text="";

				while ((line = tr.ReadLine()) != null)
				{
					knockItTagText.Text+=line+"\r\n";
				}

				// Disabled so the user cannot edit this message, although its contents are still
				// saved back.
				knockItTagText.Enabled=false;
				tr.Close();
			}
			catch(Exception ex)
			{
				// Close is called even if Open failed; closing an already closed OleDbConnection
				// does nothing.
				myNotificationConnection.Close();
				MessageBox.Show("An error occurred loading the form: " + ex.Message,"Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void openFileItem_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.ShowDialog();
		}

		/// <summary>
		/// FileOk fires only when the user confirms a file, so Cancel leaves the current text
		/// intact. The chosen file replaces the editor text but reaches userMessage.txt only when
		/// the user saves.
		/// </summary>
		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string filePathName = openFileDialog1.FileName;

			FileInfo emailMessage = new FileInfo(filePathName);

			myEmailNotificationText.Text="";

			TextReader tr = emailMessage.OpenText();

			string line;

			while ((line = tr.ReadLine()) != null)
			{
				myEmailNotificationText.Text+=line+"\r\n";
			}

			tr.Close();
		}

		private void saveKnockItEmailItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				DataRow managerRow = myNotificationDataSet1.Tables["settings"].Rows.Find(1);

				// An empty box gets a fixed default subject. Whitespace-only text is not empty
				// here, so it is stored as "" after Trim.
				if(subjectText.Text.Length ==0)
					managerRow["subjectText"] = "This Email Address Protected by Knock Knock";
				else
					managerRow["subjectText"] = subjectText.Text.Trim();
				
				// Update writes the changed row through the adapter's update command.
				myNotificationConnection.Open();
	
				// Update the Dataset with the (possible updated) information
				myNotificationAdapter.Update(myNotificationDataSet1);

				myNotificationConnection.Close();

				string filePathName = myDataPath+userFile ;

				// StreamWriter overwrites an existing file or creates a new one.
				StreamWriter sw = new StreamWriter(filePathName);

				sw.Write(myEmailNotificationText.Text.Trim());
				sw.Close();

				filePathName = myDataPath+knockFile ;
				sw = new StreamWriter(filePathName);
				sw.Write(knockItTagText.Text.Trim());
				sw.Close();

				// Reached only after the database and both files are written. A failure skips it,
				// so the form stays open with the edits, though earlier steps may already be
				// saved.
				this.Close();

			}
			catch(Exception ex)
			{
				myNotificationConnection.Close();
				MessageBox.Show("Error updating Notification the error = "+ex.Message,"Error",
					MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		private void closeItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void helpMenuItem_Click(object sender, System.EventArgs e)
		{
			// This keeps everything before the last "Data". For example, "C:\App\Data\" gives
			// "C:\App\". If "Data" is absent, LastIndexOf returns -1 and Substring throws.
			string helpPath = myDataPath.Substring(0,myDataPath.LastIndexOf("Data"));
			// Launches the help file so its associated viewer opens it, with the help folder as
			// the working directory.
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = helpPath+"HelpFiles.chm";
			startInfo.WorkingDirectory = helpPath;
			Process.Start(startInfo);
		}

		private void aboutMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutBox myAboutBox = new AboutBox();
			// Shown modally with this form as owner.
			myAboutBox.ShowDialog(this);
		}
	}
}
