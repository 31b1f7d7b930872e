/*
 * Maintains a Jet database kept in a data folder read from the registry: it restores tables from a
 * chosen backup file into knockitV2.mdb, rebuilds tables into a scratch copy, and rotates numbered
 * backups. Restore reads addressStatus, serversTable, secretTable and settings from the chosen
 * file and merges each into knockitV2.mdb through the check methods, moving a StatusForm bar
 * between steps. The parameterless checks read knockitV2.mdb instead and write into temp.mdb.
 * createTempFile makes temp.mdb from template.mdb, and saveDatabaseFiles later moves it into the
 * place of knockitV2.mdb after moving the old file to the numbered slot getFileName picks. Each
 * check loads the target table first and then only adds or updates rows, passing values through
 * checkString, checkDate and checkIpAddresses on the way.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace KnockUtilities
{
	public partial class utilities : System.Windows.Forms.Form
	{
		// The column count of a version 4 addressStatus table; older tables have fewer.
		private const int VERSION4COUNT = 13;
		/// <summary>
		/// The data folder, ending in a separator; every database path in the class is built by
		/// appending a file name to it.
		/// </summary>
		private string myDataPath;
		/// <summary>
		/// Holds the data folder until the browse dialog returns a file, then that file's full
		/// path; Restore reads it and rejects the bare folder value.
		/// </summary>
		private string myFileName;
		/// <summary>
		/// Shared between Restore and checkAddressTable: the latter reuses this form if it is
		/// already set, so a restore shows both its step bar and the per-row progress on one
		/// window.
		/// </summary>
		private StatusForm myStatus;
		/// <summary>
		/// When true, Restore suppresses its completion message and rethrows failures to its caller
		/// instead of showing them.
		/// </summary>
		private bool autoRestoreFlag = false;
		/// <summary>
		/// The column count of the active addressStatus table, recorded by checkAddressTable()
		/// before any missing columns are added.
		/// </summary>
		private int myColumnCount;
		/// <summary>
		/// The range handed to the status form's restore bar; the fixed steps Restore sets, 10 to
		/// 100, are meant to fall inside it.
		/// </summary>
		private int restoreBarMin = 0;
		private int restoreBarMax = 100;

		public utilities()
		{
			// Controls and data components are created here, so they exist before any automatic
			// restore or repair starts further down in this constructor.
			InitializeComponent();

			// The path ends with a separator, because file names are appended to it directly.
			RegistryKey myRegKey = Registry.LocalMachine.OpenSubKey("Software\\Caldenor Networks\\myDataPath");
			// A missing key makes OpenSubKey return null, and GetValue on it throws before the
			// form is ever built.
			myDataPath = (string)myRegKey.GetValue("DataPath");
			myRegKey.Close();
			// Until a file is chosen, Restore finds only the data folder and asks for a file.
			myFileName = myDataPath;

			// Main sets at most one of these flags, taken from the first argument. Both steps run
			// inside the constructor, so they finish before Application.Run shows the form.
			if (restoreDefault)
			{
				autoRestore();
			}
			if (fixErrors)
			{
				fixDbErrors();
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// Only the first argument is read; with no arguments, or an unknown word, the form
			// starts with no automatic step.
			if(args.Length > 0)
			{
				switch(args[0])
				{
					case "restoreDefault":
						restoreDefault=true;
						break;
					case "fixErrors":
						fixErrors=true;
						break;
				}

			}
			// The flags must be set before this constructor call, because the constructor is where
			// they are acted on.
			Application.Run(new utilities());
		}
        

		/// <summary>
		///  This procedure creates the temp files that get used when all of 
		/// the other utilities are run. It copies the default database for
		/// carying out these functions
		/// </summary>
		/// <returns>bool</returns>
		private bool createTempFile()
		{
			string fileNameDefault = "template.mdb";
			string fileNameTemp = "temp.mdb";
			bool retValue = false;
				
			FileInfo fileInfo;
			// Any old temp.mdb is removed first. The delete runs outside the try, so a failure
			// here reaches the caller rather than the message box.
			fileInfo = new FileInfo (myDataPath + fileNameTemp);
			if (fileInfo.Exists)
			{
				fileInfo.Delete();
			}
			fileInfo = new FileInfo(myDataPath + fileNameDefault);

			try 
			{
				// With no template.mdb nothing is copied, and since the old temp.mdb is already
				// gone, the existence check below returns false.
				if(fileInfo.Exists) 
				{
					fileInfo.CopyTo(myDataPath + fileNameTemp, true);
				}		
				fileInfo = new FileInfo(myDataPath + fileNameTemp);
				retValue = fileInfo.Exists;
			}
			catch(Exception) 
			{
				MessageBox.Show("Error creating files, make sure\r\nthere is enough space on your hard drive");
				retValue = false;
			}
	
			return retValue;
		}

		/// <summary>
		/// This procedure is called when to replace the current database file with the 
		/// temp file and then rename The current database. This is a bit of 
		/// added protection
		/// </summary>
		/// <returns>bool</returns>
		private bool saveDatabaseFiles()
		{
			bool retValue = false;
			// The backup name is chosen before anything moves. It may be the name of an existing
			// backup, which is deleted below to make room.
			string fileCopy =  getFileName();
			
			FileInfo fileInfo;
			fileInfo = new FileInfo(myDataPath + "knockitV2.mdb");
			try 
			{
				// With no knockitV2.mdb nothing is moved, temp.mdb stays where it is, and the
				// method returns false.
				if (fileInfo.Exists) 
				{
					FileInfo checkFileInfo = new FileInfo (fileCopy);
					if (checkFileInfo.Exists) 
					{
						checkFileInfo.Delete();
					}
					// The current file is moved out first so its name is free; MoveTo throws when
					// the destination exists, so temp.mdb could not take the name otherwise. If
					// the second move fails, no knockitV2.mdb remains and the old data sits under
					// the backup name.
					fileInfo.MoveTo (fileCopy);
					fileInfo = new FileInfo(myDataPath + "temp.mdb");
					fileInfo.MoveTo(myDataPath + "knockitV2.mdb");
					fileInfo = new FileInfo(myDataPath + "knockitV2.mdb");
					retValue = fileInfo.Exists;
				}
			}
				// Display the error.
			catch(Exception) 
			{
				MessageBox.Show("Error creating files, make sure\r\nthere is enough space on your hard drive");
				retValue = false;
			}

			return retValue;
		}

		/// <summary>
		/// This procedure looks to see if there are currently 5 file in the directory
		/// If there are it takes the one that is the oldest and renames it using that
		/// name. All file name start with knockitV2- by and ends with .mdb
		/// and a number '1-5'
		/// </summary>
		/// <returns>string</returns>
		private string getFileName()
		{
			DirectoryInfo directoryInfo1 = new DirectoryInfo (myDataPath);
			FileInfo [] fileInfo= directoryInfo1.GetFiles("knockitV2-*.mdb");
			// Sorted by name, so that index i holds knockitV2-(i+1).mdb.
			Array.Sort(fileInfo, delegate(FileInfo a, FileInfo b) { return String.CompareOrdinal(a.Name, b.Name); });
			int fileNumber = 1;
			DateTime dateTime = DateTime.Now;
			// Example: three backups give knockitV2-4.mdb from the else branch. With five or more,
			// the file with the oldest write time is reused.
			if (fileInfo.Length >= 5) 
			{
				for (int i=0; i<fileInfo.Length; i++) 
				{
					// dateTime starts at now, so only a file last written before now can be
					// chosen; if none is, slot 1 is reused.
					if (fileInfo[i].LastWriteTime < dateTime) 
					{
						dateTime = fileInfo[i].LastWriteTime; 
						// Example: five files sorted 1 to 5 with knockitV2-3.mdb oldest give i = 2
						// and slot 3. The index matches the number in the name only when the files
						// are exactly 1 to 5, which holds after checkInvalidFileNames has deleted
						// other names.
						fileNumber = i + 1;
					}		
				}
			}
			else 
			{
				fileNumber = fileInfo.Length + 1;
			}
			return myDataPath + "knockitV2-" + fileNumber + ".mdb";
		}

		private void restoreButton_Click(object sender, System.EventArgs e)
		{
			try 
			{
				bool backUpFileOk=true;
				string myActiveFile = "knockitV2.mdb";
				// The initial value, the data folder ending in a separator, fails this test. A
				// name shorter than three characters makes Substring throw, which the outer catch
				// swallows unless an automatic restore is running.
				if (myFileName.Substring(myFileName.Length-3).ToLower() != "mdb") 
				{
					//must be a bad file.
					backUpFileOk = false;
				}
				// A file passes if its path holds knockitV2Bak.mdb past the first character, or if
				// it is neither empty, nor the data folder, nor the bare active name. A full path
				// from the dialog never equals that bare name, so any chosen file passes this
				// part.
				if ( myFileName.IndexOf("knockitV2Bak.mdb") > 0 || (myActiveFile != myFileName &&  myFileName != myDataPath && myFileName != "")) 
				{
					if (backUpFileOk) 
					{
						Cursor.Current = Cursors.WaitCursor;
						// put up a message indicating Restore process is running and it may take a while
						myStatus = new StatusForm();
						myStatus.Show();
						myStatus.Message = "Restoring Addresses";
						myStatus.ProgressMinValue = 0;
						myStatus.RestoreBarMax = restoreBarMax;
						myStatus.RestoreBarMin = restoreBarMin;
						myStatus.Refresh();
						OleDbConnection myBackUpConnection = new OleDbConnection ();
						// The connection reads only from the chosen backup. Every table is written
						// into knockitV2.mdb in the data folder by the check calls below, not into
						// temp.mdb.
						myBackUpConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myFileName + ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
						string backupSql = "SELECT * FROM addressStatus";
						DataSet myBackupDataSet = new DataSet ();
						myBackupDataSet.Tables.Add ("addressStatus");
						OleDbCommand myBackupCommand = new OleDbCommand (backupSql, myBackUpConnection);
						OleDbDataAdapter myBackupAdapter = new OleDbDataAdapter (myBackupCommand);
						try 
						{
							myStatus.RestoreBarCurrent = 10;
							myStatus.Refresh();
							myBackUpConnection.Open();
							myBackupAdapter.Fill (myBackupDataSet, "addressStatus");
							myBackUpConnection.Close();
							// A table from an older version has fewer columns. Each column of the
							// current schema it lacks is added with the same type and default, so
							// the row copy can read every field by name.
							if (myBackupDataSet.Tables ["addressStatus"].Columns.Count < VERSION4COUNT) 
							{
								myRepairDataSet myAddresses = new myRepairDataSet ();
								foreach (DataColumn myColumn in
									myAddresses.Tables ["addressStatus"].Columns) 
								{
									if (! myBackupDataSet.Tables ["addressStatus"].Columns.Contains (myColumn.ColumnName)) 
									{
										myBackupDataSet.Tables ["addressStatus"].Columns.Add (myColumn.ColumnName, myColumn.DataType);
										myBackupDataSet.Tables ["addressStatus"].Columns [myColumn.ColumnName].DefaultValue = myColumn.DefaultValue;
									}
								}
							}
							myStatus.RestoreBarCurrent = 25;
							myStatus.Refresh();
							// Addresses already in the active database are kept as they are; only
							// addresses not found there are added from the backup.
							checkAddressTable (myBackupDataSet,"knockitV2.mdb");
							myStatus.RestoreBarCurrent = 65;
							myBackupDataSet = new DataSet();
							backupSql = "SELECT * FROM serversTable";
							// checkServersTable looks this table up as ServersTable. DataSet table
							// lookup falls back to a case-insensitive match when no exact one
							// exists, so the two names meet.
							myBackupDataSet.Tables.Add("serversTable");	
							myBackupCommand = new OleDbCommand (backupSql, myBackUpConnection);
							myBackupAdapter = new OleDbDataAdapter (myBackupCommand);
							myBackUpConnection.Open();
							myBackupAdapter.Fill (myBackupDataSet, "serversTable");
							myBackUpConnection.Close();
							myStatus.RestoreBarCurrent = 70;
							myStatus.Refresh();
							// Servers already in the active database take the backup's values; the
							// others are added.
							checkServersTable (myBackupDataSet,"knockitV2.mdb");
							myStatus.RestoreBarCurrent = 85;
							myStatus.Refresh();
							myBackupDataSet = new DataSet ();
							backupSql = "SELECT * FROM secretTable";
							myBackupDataSet.Tables.Add ("secretTable");
							myBackupCommand = new OleDbCommand (backupSql, myBackUpConnection);
							myBackupAdapter = new OleDbDataAdapter (myBackupCommand);
							myBackUpConnection.Open();
							myBackupAdapter.Fill (myBackupDataSet, "secretTable");
							myBackUpConnection.Close();
							checkSecretsTable (myBackupDataSet,"knockitV2.mdb");
							myStatus.RestoreBarCurrent = 98;
							myStatus.Refresh();
							mySettingsDataSet mySettings = new mySettingsDataSet ();
							backupSql = "SELECT * FROM settings";
							myBackupCommand = new OleDbCommand (backupSql, myBackUpConnection);
							myBackupAdapter = new OleDbDataAdapter (myBackupCommand);
							myBackUpConnection.Open();
							myBackupAdapter.Fill (mySettings, "settings");
							myBackUpConnection.Close();
						
							checkSettingsTable (mySettings, "knockitV2.mdb");
							myStatus.RestoreBarCurrent = 100;
							myStatus.Refresh();
							// An automatic restore shows no completion box; its caller reports the
							// outcome.
							if(!autoRestoreFlag)
							{
								MessageBox.Show("DataBase Restore Complete");
							}
						}
						catch(Exception ex)
						{
							myBackUpConnection.Close();
							// During an automatic restore the failure goes on to autoRestore, which
							// reports it in place of its done message.
							if(autoRestoreFlag)
							{
								myStatus.Close();
								throw;
							}
							MessageBox.Show("Error restoring database error = " + ex.Message);
						}
						// On the rethrow path this is not reached; the catch has already closed
						// the form.
						if(myStatus != null) 
						{
							myStatus.Close();
						}
					}
					else 
					{				
						MessageBox.Show("File selected is incorrect or \r\nyou need to select a file to restore first");
					}
				}
				else 
				{
					MessageBox.Show("File selected is incorrect or \r\nyou need to select a file to restore first");
				}
			}
			catch(Exception)
			{
				// Outside an automatic restore, errors that reach this point, such as those from
				// the name checks or the status form, end the click without any message.
				if(autoRestoreFlag) throw;
			}
		}

		private void browseButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog myFileDialog = new OpenFileDialog();
			myFileDialog.InitialDirectory = myDataPath ;
			myFileDialog.Filter = "DataBase Files (*.mdb)|*.mdb";
			myFileDialog.FilterIndex = 1;
			myFileDialog.RestoreDirectory = true;
			// Cancel leaves myFileName unchanged, so Restore still sees the previous choice or the
			// data folder.
			if(myFileDialog.ShowDialog() == DialogResult.OK)
			{
				myFileName = myFileDialog.FileName;
				fileNameLabel.Text = "File: " + myFileName;
				label1.Hide();
			}
			// The label is made visible after Cancel as well; it then shows whatever text it
			// already had.
			fileNameLabel.Visible = true;
		} 


		#region Menu stuff

		private void helpMenuItem_Click(object sender, System.EventArgs e)
		{
			// The help file is looked for in the folder that contains the last "Data". A data path
			// without "Data" makes LastIndexOf return -1 and Substring throw.
			string fileName = myDataPath.Substring(0,myDataPath.LastIndexOf("Data"));
			System.Diagnostics.ProcessStartInfo si = new 
				System.Diagnostics.ProcessStartInfo();
			// The help file and the working directory are both taken from the folder above the
			// data folder.
			si.FileName = fileName + "HelpFiles.chm" ;
			si.WorkingDirectory = fileName;
			System.Diagnostics.Process.Start(si);
		}
		#endregion
        

		#region Repair a database

		private void checkFileNameButton_Click(object sender, System.EventArgs e)
		{
			// The wait cursor covers the whole folder scan and is put back once it ends.
			Cursor.Current = Cursors.WaitCursor;
			checkInvalidFileNames();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Every backup is named knockitV2- plus a number 1 to 5 plus .mdb. Any other file that
		/// matches knockitV2-*.mdb throws the numbering of getFileName off, so it is deleted and
		/// its name written to the status box.
		/// </summary>
		private void checkInvalidFileNames()
		{
			DirectoryInfo directoryInfo1 = new DirectoryInfo(myDataPath);
			foreach (FileInfo fileInfo in directoryInfo1.GetFiles("knockitV2-*.mdb"))
			{
				// The wildcard also matches names such as knockitV2-7.mdb, knockitV2-10.mdb or
				// knockitV2-old.mdb; this pattern rejects them, so they are deleted.
				if (!Regex.IsMatch(fileInfo.Name, "^knockitV2-[1-5]\\.mdb$"))
				{
					fileInfo.Delete();
					statusBox.Text += "\r\nDeleted " + fileInfo.Name;
				}
			}
		}

		/// <summary>
		/// This procedure creates a temp database and goes through each record in the 
		/// address table and verifys that the records are valid and recreates the database from 
		/// the records that pass the test. This will only work on a Version 4 database and 
		/// upwards. In version 3.7 it created the address key from the Server and 
		/// email address. This information was not available so if this happens we bomb
		/// </summary>
		/// <returns>bool</returns>
		private bool checkAddressTable()
		{
			bool retValue = true;
			// The active database is read here, and the rows are written into temp.mdb by the
			// overload below. temp.mdb must therefore already exist, as createTempFile makes it,
			// or opening the temp connection fails.
			myRepairConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myDataPath + "knockitV2.mdb;Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			string mySql = "SELECT * FROM addressStatus";
			DataSet myDataSet = new DataSet();
			myDataSet.Tables.Add("addressStatus");
			OleDbCommand myCommand = new OleDbCommand(mySql,myRepairConnection);
			OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);
			myRepairConnection.Open();
			myDataAdapter.Fill(myDataSet,"addressStatus");
			myRepairConnection.Close();
			// Save this to make sure database is correct
			myColumnCount = myDataSet.Tables ["addressStatus"].Columns.Count;
			//  if we are version 3.x adjust columns accordingly. This is for Version 3.X
			if (myColumnCount < VERSION4COUNT) 
			{
				// The typed dataset is built only for its schema; none of its rows are used.
				myRepairDataSet myAddresses = new myRepairDataSet(); 
				foreach (DataColumn myColumn in
					myAddresses.Tables ["addressStatus"].Columns) 
				{
					if (! myDataSet.Tables ["addressStatus"].Columns.Contains (myColumn.ColumnName)) 
					{
						// this table is less in the 3.7 table, so add the columns that are missing as
						// we move forward
						// with new versions this should be modified to add or subtract tables
						myDataSet.Tables ["addressStatus"].Columns.Add (myColumn.ColumnName, myColumn.DataType);
						myDataSet.Tables ["addressStatus"].Columns [myColumn.ColumnName].DefaultValue = myColumn.DefaultValue;
					}
				}
			}
			// The overload sets its result to true on every path that returns; its failures arrive
			// as exceptions instead.
			retValue = checkAddressTable(myDataSet, "temp.mdb");
			return(retValue);
		}

		/// <summary>
		/// The parameter myFileName hides the field of the same name. Here it is a bare file name
		/// inside myDataPath, joined to it on the connection string.
		/// </summary>
		private bool checkAddressTable( DataSet myDataSet, string myFileName)
		{
			bool retValue = true;
			string emailAddress = "",serverType = "",knockDelete = "",emailName="";
			string name = "";
			string subject = "";
			
			DateTime firstReceivedDate = DateTime.Today;
			DateTime lastReceivedDate = DateTime.Today;
			int numMessagesReceived = 1;
			int addressStatus = 300;
			string returnPath = "", lastServer = "";
			string ipAddresses = "none";

			myTempConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myDataPath + myFileName + ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			// The target's existing rows are loaded first, so that Find below can tell which
			// addresses are already there.
			myTempAddressDataSet addNewDataSet = new myTempAddressDataSet();
			addNewDataSet.Clear();
			myTempConnection.Open();
			myTempAddressAdapter.Fill(addNewDataSet);
			myTempConnection.Close();
			IEnumerator myEnumerator = myDataSet.Tables["addressStatus"].Rows.GetEnumerator();
			int counter = 0;
			int errorCount = 0;
			// During a restore the form Restore created is reused; in a repair a new one is made.
			// This method does not close it.
			if (myStatus == null) 
			{
				myStatus = new StatusForm();
			}
			myStatus.Show();
			myStatus.Message = "Verifying All Database entries";
			myStatus.ProgressMinValue = 0;
			// The bar runs from 0 to the number of source rows and moves by one per row, counting
			// skipped rows too.
			myStatus.ProgressMaxValue = myDataSet.Tables["addressStatus"].Rows.Count;
			while ( myEnumerator.MoveNext( ))
			{
				
				try 
				{
					DataRow myDataRow;
					counter = counter + 1;
					myStatus.ProgressCurrentValue = counter;
					myStatus.Refresh();
					myDataRow = (DataRow)( myEnumerator.Current );
					// A DBNull emailAddress makes this cast throw, so such a row is skipped by the
					// outermost catch before the null test below is reached.
					statusBox.Text = counter + "  " + (string) myDataRow ["emailAddress"];
					statusBox.Refresh();
					try 
					{
						if (myDataRow ["emailAddress"] != DBNull.Value && myDataRow ["emailAddress"] != null) 
						{
							emailAddress = checkString ((string) myDataRow ["emailAddress"],150);
							//indexEmail represents the key
							try 
							{
								// Find needs a primary key on the typed table, and the email
								// address is the value it looks up. If the source holds the same
								// address twice, the first copy is added and the second is then
								// found and skipped.
								if (addNewDataSet.Tables["addressStatus"].Rows.Find(emailAddress) == null) 
								{
									// Unlike the other fields, emailName is read with as, so a
									// DBNull value reaches checkString as null instead of failing
									// a cast.
									emailName = checkString (myDataRow ["emailName"] as string,64);
									if (myDataRow ["name"] != DBNull.Value ) 
									{
										name = checkString ((string) myDataRow ["name"],50);
									}
									else 
									{
										name = "none";
									}
									if (myDataRow ["server"] != DBNull.Value ) 
									{
										serverType = checkString ((string) myDataRow ["server"],64);
									}
									else 
									{
										serverType = "none";
									}
									if (myDataRow ["subject"] != DBNull.Value ) 
									{
										subject = checkString ((string) myDataRow ["subject"],250);
									}
									else 
									{
										subject = "none";
									}
									if (myDataRow ["knockDelete"] != DBNull.Value ) 
									{
										knockDelete = checkString ((string) myDataRow ["knockDelete"],50);
									}
									else 
									{
										knockDelete = "none";
									}
									if (myDataRow ["numMessagesReceived"] != DBNull.Value ) 
									{
										// Unboxing needs the stored value to be exactly an Int32;
										// any other type throws, and the row is counted in
										// errorCount instead of being copied.
										numMessagesReceived = (int) myDataRow ["numMessagesReceived"];
									}
									else 
									{
										numMessagesReceived = 1;
									}
									if (myDataRow ["status"] != DBNull.Value ) 
									{
										addressStatus = (int) myDataRow ["status"];
									}
									else 
									{
										addressStatus = 300;
									}
									if (myDataRow ["firstReceivedDate"] != DBNull.Value ) 
									{
										// The same exact-type rule applies here: a value that is
										// not a DateTime throws, and the row is counted and
										// skipped.
										firstReceivedDate = checkDate ((DateTime)myDataRow ["firstReceivedDate"]);
									}
									else 
									{
										firstReceivedDate = DateTime.Today;
									}
									if (myDataRow ["lastReceivedDate"] != DBNull.Value ) 
									{
										lastReceivedDate = checkDate ((DateTime)myDataRow ["lastReceivedDate"]);
									}
									else 
									{
										lastReceivedDate = DateTime.Today;
									}
									if (myDataRow ["lastServer"] != DBNull.Value ) 
									{
										lastServer = checkString ((string) myDataRow ["lastServer"],64);
									}
									else 
									{
										lastServer = "none";
									}
									if (myDataRow ["returnPath"] != DBNull.Value ) 
									{
										returnPath = checkString ((string) myDataRow ["returnPath"],100);
									}
									else 
									{
										returnPath = "none";
									}
									if (myDataRow ["ipAddresses"] != DBNull.Value ) 
									{
										ipAddresses = checkIpAddresses ((string) myDataRow ["ipAddresses"]);
									}
									else 
									{
										ipAddresses = "none";
									}
									// Every field variable is assigned in both branches above, so
									// no value carries over from the previous row.
									DataRow myNewRow = addNewDataSet.Tables["addressStatus"].NewRow();
									myNewRow ["emailAddress"] = emailAddress;
									myNewRow ["emailName"] = emailName;
									myNewRow ["name"] = name;
									myNewRow ["server"] = serverType;
									myNewRow ["knockDelete"] = knockDelete ;
									myNewRow ["numMessagesReceived"] = numMessagesReceived;
									myNewRow ["status"] = addressStatus;
									myNewRow ["subject"] = subject;
									myNewRow ["firstReceivedDate"] =firstReceivedDate;
									myNewRow ["lastReceivedDate"] =lastReceivedDate ;
									myNewRow ["lastServer"] = lastServer;
									myNewRow ["returnPath"] = returnPath;
									myNewRow ["ipAddresses"] = ipAddresses;
									try 
									{
										// A row the table refuses, for example one breaking a
										// constraint, is dropped without being counted.
										addNewDataSet.Tables["addressStatus"].Rows.Add(myNewRow);
									}
									catch(Exception) 
									{
									}
								}
                            
							}
							catch(Exception) 
							{
								// Counts rows lost to a failed Find or a failed conversion.
								errorCount = errorCount + 1;
							}
						}
					}
					catch(Exception) 
					{
					}

				}
				catch(Exception) 
				{
				}
			}
			try 
			{
				// Only rows added in the loop are changes; the rows loaded from the target are
				// unchanged, so GetChanges returns null when nothing was added.
				DataSet myChanges = addNewDataSet.GetChanges();
				// Needed if there are no changes
				if (myChanges != null) 
				{
					DataTable myDataTable = myChanges.Tables [0];
					statusBox.Text = "Updateing " + myDataTable.Rows.Count + " records";
					// If any added row carries an error, nothing at all is written, and the errors
					// are listed in a message box instead.
					DataRow [] myErrors = myDataTable.GetErrors();
					if (myErrors.Length == 0) 
					{
						myTempConnection.Open();
						myTempAddressAdapter.Update(myChanges, "addressStatus");
						myTempConnection.Close();
					}
					else 
					{
						string myString = "";
						foreach (DataRow myRow in
							myErrors) 
						{
							foreach (DataColumn myColumn in
								myRow.GetColumnsInError()) 
							{
								myString = myString + myRow.GetColumnError (myColumn) + "\n";
							}
						}
						MessageBox.Show("Errors in data: " +myString , " Please Fix " , MessageBoxButtons.OK , MessageBoxIcon.Error);
					}
				}
				// Reached on the error-message path as well. An exception from Update leaves the
				// method after the finally closes the connection.
				retValue = true;
			}
			finally 
			{
				myTempConnection.Close();	
			}
			
			return retValue;
		}

		private string checkIpAddresses(string myIpString) 
		{
			string retValue = "";

			if (myIpString.Length > 0) 
			{
				string[] ipArray = myIpString.Split(' ');
				ArrayList mySortedList = new ArrayList();
                
				for (int i=0; i<ipArray.Length; i++) 
				{
					// The shortest dotted address, 0.0.0.0, has 7 characters.
					if (ipArray[i].Trim().Length > 6) 
					{
						if (! mySortedList.Contains(ipArray[i].Trim())) 
						{
							mySortedList.Add(ipArray[i].Trim());	
						}
					}
				}
				IEnumerator myList = mySortedList.GetEnumerator();
				while (myList.MoveNext ()) 
				{
					// Every address is followed by a space; the final Trim removes the trailing one.
					retValue = retValue + myList.Current.ToString() + " " ;
				}            
			}
			// An empty input, or one in which every piece is too short, becomes "none".
			if (retValue.Trim().Length == 0 ) 
			{
				retValue = "none" ;
			}
			// Each pass drops the first address: Substring from the first space keeps the rest,
			// and Trim removes the leading space. A single address longer than 98 characters has
			// no space, so IndexOf returns -1 and Substring throws; checkAddressTable then counts
			// that row as an error.
			while (retValue.Length > 98) 
			{
				retValue = retValue.Substring(retValue.IndexOf(" ")).Trim();
			}
			return retValue.Trim();
		}

		private void checkServersTable() 
		{

			// ConnectionString cannot be changed while the connection is open, so it is closed
			// first in case an earlier step left it open.
			myRepairConnection.Close();
			myRepairConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myDataPath + "knockitV2.mdb;Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			// Clear empties rows left by an earlier call, so the dataset holds only what this Fill
			// reads.
			myServersDataSet1.Clear();
			myRepairConnection.Open();
			myServersAdapter.Fill(myServersDataSet1);
			myRepairConnection.Close();
			checkServersTable(myServersDataSet1,"temp.mdb");
		}
		private void checkServersTable(DataSet myDataSet,string myFileName) 
		{

			// if they are not express the filr name as just the name of the File
			if (myFileName.IndexOf("\\") <= 0 ) 
			{
				// Example: "knockitV2.mdb" has no backslash and becomes myDataPath plus that name,
				// while "C:\x.mdb" is kept as given. A path whose first character is a backslash
				// is prefixed as well.
				myFileName = myDataPath + myFileName;
			}

			// The connection is closed before its string is reassigned, for the same reason as in
			// checkServersTable().
			if (myTempConnection != null) 
			{
				myTempConnection.Close();					
			}
			myTempConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myFileName + ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			// DataAdapters space
			myTempServersDataSet myServerTempDataSet = new myTempServersDataSet();
			myServerTempDataSet.Clear();
			myTempConnection.Open();
			myTempServersAdapter.Fill( myServerTempDataSet );
			myTempConnection.Close();
			IEnumerator myEnumerator1;
			// The table is found by name, ignoring case if no exact match exists, so a dataset
			// whose table is named serversTable also works.
			myEnumerator1 = myDataSet.Tables["ServersTable"].Rows.GetEnumerator();
			int myCounter = 0;
			int myErrorCount = 0;
			while ( myEnumerator1.MoveNext ()) 
			{
				myCounter = myCounter + 1;
				DataRow myDataRow = (DataRow ) ( myEnumerator1.Current );
				// This cast sits outside the try below, so a row with a null Server stops the
				// whole method with an exception instead of being counted.
				statusBox.Text = myCounter + "  " + (string) myDataRow ["Server"];                
				statusBox.Refresh();
				try 
				{
					DataRow tempDataRow = myServerTempDataSet.Tables["ServersTable"].Rows.Find((string)myDataRow["Server"]);
						
					// A server not yet in the target is added; an existing one has its status and
					// listServ overwritten from the source row.
					if (tempDataRow == null) 
					{
						DataRow newRow = myServerTempDataSet.Tables["ServersTable"].NewRow();
						newRow ["server"] = checkString((string)myDataRow["server"],64);
						newRow ["status"] = checkString((string)myDataRow["status"],50);
						// A null listServ, server or status fails the cast; the row is counted as
						// an error, skipped and reported after the loop.
						newRow ["listServ"] = (bool) myDataRow ["listServ"];
						myServerTempDataSet.Tables["ServersTable"].Rows.Add(newRow);
					}
					else 
					{
						tempDataRow ["server"] = checkString((string)myDataRow["server"],64);
						tempDataRow ["status"] = checkString((string)myDataRow["status"],50);
						tempDataRow ["listServ"] = (bool) myDataRow ["listServ"];
					}
				}
				catch(Exception) 
				{
					myErrorCount = myErrorCount + 1;
				}
			}
			// Unlike the address copy, skipped server rows are reported, though the rows that were
			// read are still written below.
			if (myErrorCount > 0) 
			{
				MessageBox.Show(myErrorCount + " server records could not be read and were skipped");
			}
            
			try 
			{
				// Both added and modified rows count as changes here, since existing servers can
				// be updated in the loop.
				DataSet myChangeDataSet = myServerTempDataSet.GetChanges();
				// Needed if there are no changes
				if (myChangeDataSet != null) 
				{
					DataTable myDataTable = myChangeDataSet.Tables [0];
					DataRow [] myRows = myDataTable.GetErrors();
					if (myRows.Length == 0) 
					{
						myTempConnection.Open();
						myTempServersAdapter.Update(myChangeDataSet, "ServersTable");
						myTempConnection.Close();
					}
					else 
					{
						string myString = "";
						foreach (DataRow myRow in
							myRows) 
						{
							foreach (DataColumn myColumn in
								myRow.GetColumnsInError()) 
							{
								myString = myString + myRow.GetColumnError (myColumn) + "\n";
							}

						}
						MessageBox.Show("Errors in data: "+ myString , " Please Fix " , MessageBoxButtons.OK , MessageBoxIcon.Error);
					}
				}           }
			finally 
			{
				myTempConnection.Close();
			}
     
		}
		/// <summary>
		/// Follows the same steps as the DataSet overload. The compiler picks this one when the
		/// argument's static type is myServersDataSet.
		/// </summary>
		private void checkServersTable(myServersDataSet myDataSet, string myFileName) 
		{

			// if they are not express the filr name as just the name of the File
			if (myFileName.IndexOf("\\") <= 0 ) 
			{
				myFileName = myDataPath + myFileName;
			}

			if (myTempConnection != null) 
			{
				myTempConnection.Close();					
			}
			myTempConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myFileName + ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			// DataAdapters space
			myTempServersDataSet myServerTempDataSet = new myTempServersDataSet();
			myServerTempDataSet.Clear();
			myTempConnection.Open();
			myTempServersAdapter.Fill( myServerTempDataSet );
			myTempConnection.Close();
			IEnumerator myEnumerator1;
			myEnumerator1 = myDataSet.Tables["ServersTable"].Rows.GetEnumerator();
			int myCounter = 0;
			int myErrorCount = 0;
			while ( myEnumerator1.MoveNext ()) 
			{
				myCounter = myCounter + 1;
				DataRow myDataRow = (DataRow ) ( myEnumerator1.Current );
				statusBox.Text = myCounter + "  " + (string) myDataRow ["Server"];                
				statusBox.Refresh();
				try 
				{
					DataRow tempDataRow = myServerTempDataSet.Tables["ServersTable"].Rows.Find((string)myDataRow["Server"]);
						
					if (tempDataRow == null) 
					{
						DataRow newRow = myServerTempDataSet.Tables["ServersTable"].NewRow();
						newRow ["server"] = checkString((string)myDataRow["server"],64);
						newRow ["status"] = checkString((string)myDataRow["status"],50);
						newRow ["listServ"] = (bool) myDataRow ["listServ"];
						myServerTempDataSet.Tables["ServersTable"].Rows.Add(newRow);
					}
					else 
					{
						tempDataRow ["server"] = checkString((string)myDataRow["server"],64);
						tempDataRow ["status"] = checkString((string)myDataRow["status"],50);
						tempDataRow ["listServ"] = (bool) myDataRow ["listServ"];
					}   
				}
				catch(Exception) 
				{
					myErrorCount = myErrorCount + 1;
				}
			}
			if (myErrorCount > 0) 
			{
				MessageBox.Show(myErrorCount + " server records could not be read and were skipped");
			}
            
			try 
			{
				DataSet myChangeDataSet = myServerTempDataSet.GetChanges();
				// Needed if there are no changes
				if (myChangeDataSet != null) 
				{
					DataTable myDataTable = myChangeDataSet.Tables [0];
					DataRow [] myRows = myDataTable.GetErrors();
					if (myRows.Length == 0) 
					{
						myTempConnection.Open();
						myTempServersAdapter.Update(myChangeDataSet, "ServersTable");
						myTempConnection.Close();
					}
					else 
					{
						string myString = "";
						foreach (DataRow myRow in
							myRows) 
						{
							foreach (DataColumn myColumn in
								myRow.GetColumnsInError()) 
							{
								myString = myString + myRow.GetColumnError (myColumn) + "\n";
							}
						}
						MessageBox.Show("Errors in data: " +myString, " Please Fix " , MessageBoxButtons.OK , MessageBoxIcon.Error);
					}
				}           
			}
			finally 
			{
				myTempConnection.Close();
			}
     
		}

		/// <summary>
		/// Has the same shape as checkServersTable(): the active database is read into the cleared
		/// field dataset, and the overload taking that dataset writes the rows into temp.mdb.
		/// </summary>
		private void checkSecretsTable() 
		{
			myRepairConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + myDataPath + "knockitV2.mdb;Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
			mySecretsDataSet1.Clear();
			myRepairConnection.Open();
			mySecretsAdapter.Fill(mySecretsDataSet1);
			myRepairConnection.Close();
			checkSecretsTable(mySecretsDataSet1,"temp.mdb");
		}
		#endregion
 	}
}
