/*
 * The repair workflow for a Jet database: rows are copied from loaded datasets into a temporary
 * database file, with strings trimmed and cut to column limits and dates cut to the day, and the
 * changes are written back through adapters. myTempConnection is shared by the secret and settings
 * checks, and each check resets its connection string before opening it. repairButton_Click runs
 * the steps in a fixed order: createTempFile, the address check, then the servers, secrets and
 * settings checks, then saveDatabaseFiles, and after that it clears the pending message folders.
 * autoRestore and fixDbErrors drive the restore and repair buttons from code.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace KnockUtilities
{
    public partial class utilities : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Static flags, shared by every instance of the form and starting false.
        /// </summary>
        private static bool restoreDefault = false;
        private static bool fixErrors = false;

        /// <summary>
        /// Copies every row of the given dataset's SecretTable into a fresh dataset filled from
        /// myDataPath plus myFileName, updating rows with the same key and adding the rest, then
        /// writes the changes back if no row reports errors.
        /// </summary>
        private void checkSecretsTable(DataSet myDataSet, string myFileName)
        {
            // The connection string is rebuilt on each call so the shared connection points at the
            // requested file, and it must be set before Open.
            myTempConnection.ConnectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;"+
                "Data Source="+myDataPath + myFileName+";"+
                "Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";" + 
                "Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";" +
                "Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;" + 
                "Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";" +
                "Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;" + 
                "Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;" + 
                "Jet OLEDB:SFP=False";

            // A new dataset on each call keeps rows from an earlier check out of this one.
            myTempSecretsDataSet myTempSecretsDataSet1 = new myTempSecretsDataSet();

            myTempConnection.Open(); 

            myTempSecretsAdapter.Fill(myTempSecretsDataSet1);
            myTempConnection.Close();
	
            int count=0;
            int badData=0;

            
            System.Collections.IEnumerator myEnumerator = myDataSet.Tables ["SecretTable"].Rows.GetEnumerator ();
            while ( myEnumerator.MoveNext ()){
                count++;
                System.Data.DataRow dr= (System.Data.DataRow) myEnumerator.Current;
                // Shows a running count and the current secret, and Refresh repaints it during the
                // loop.
                statusBox.Text = count+"  "+(string)dr["Secret"];
                statusBox.Refresh();

                try
                {
                    try
                    {
                        // Find searches by the table's primary key. The table names differ only in
                        // case, and DataSet name lookup falls back to a case-insensitive match
                        // when only one table fits.
                        System.Data.DataRow workRow = myTempSecretsDataSet1.Tables ["secretTable"].Rows.Find (dr ["secret"]);
					    if (workRow == null ) 
					    {
						    DataRow newRow=myTempSecretsDataSet1.Tables["SecretTable"].NewRow();

                            // Values are cleaned the same way for new and existing rows: strings
                            // go through checkString with a 100-character limit and dates through
                            // checkDate.
                            newRow["secret"] = checkString((string)dr["secret"],100);
                            newRow["count"] = (int)dr["count"];
                            newRow["days"] = (int)dr["days"];
                            newRow["created"] = checkDate((System.DateTime)dr["created"]);
                            newRow["select"] = (bool)dr["select"];
						    myTempSecretsDataSet1.Tables["SecretTable"].Rows.Add(newRow);
					    }
					    else
					    {
                            workRow["secret"] = checkString((string)dr["secret"],100);
                            workRow["count"] = (int)dr["count"];
                            workRow["days"] = (int)dr["days"];
                            workRow["created"] = checkDate((System.DateTime)dr["created"]);
                            workRow["select"] = (bool)dr["select"];
					    }
				    }
				    catch(Exception)
				    {
					    // A row whose cast or cleaning fails is skipped and counted, and the loop
					    // goes on with the next row. The count is shown after the loop.
					    badData++;
				    }
                }
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
            // Skipped rows are reported once, as a total, rather than once per row.
            if (badData > 0)
            {
                MessageBox.Show(badData + " secret records could not be read and were skipped");
            }
		

            try
            {
                // GetChanges returns null when no row was added or modified since Fill, and then
                // nothing is written.
                System.Data.DataSet changes = myTempSecretsDataSet1.GetChanges(); 
                if (changes != null)
                {
                    System.Data.DataTable aTable = changes.Tables[0];
	
                    DataRow[] dtErrors;
                    // If any changed row carries a row or column error, nothing is written and the
                    // errors are shown instead.
                    dtErrors=aTable.GetErrors();
                    if (dtErrors.Length==0)
                    {
                        myTempConnection.Open();
                        // Update sends only the added and modified rows of the changes set to the
                        // database.
                        myTempSecretsAdapter.Update(changes, "SecretTable");
                        myTempConnection.Close();
                    }
                    else
                    {
                        string theError = "";
                        foreach (System.Data.DataRow aRow in dtErrors)
                        {
                            foreach (System.Data.DataColumn aColumn in aRow.GetColumnsInError())
                            {
                                // Builds the message with one line for each column error in each
                                // faulty row.
                                theError += aRow.GetColumnError(aColumn) + "\n";
                            }
                        }
                        MessageBox.Show("Errors in data: " + theError, " Please Fix ",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            finally{myTempConnection.Close();}
        }

        /// <summary>
        /// Overwrites the settings row with key 1 in the file's Settings table with cleaned values
        /// from the matching row of the given dataset, then saves the change like checkSecretsTable
        /// does.
        /// </summary>
        private void checkSettingsTable(mySettingsDataSet myDataSet, string fileName)
        {
            myTempConnection.ConnectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;"+
                "Data Source="+myDataPath +fileName+";"+
                "Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";" + 
                "Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";" +
                "Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;" +
                "Jet OLEDB:Global Partial Bulk Ops=2;" + 
                "Jet OLEDB:Global Bulk Transactions=1;" +
                "Jet OLEDB:New Database Password=\"\";" +
                "Jet OLEDB:Create System Database=False;" +
                "Jet OLEDB:Encrypt Database=False;" + 
                "Jet OLEDB:Don't Copy Locale on Compact=False;" +
                "Jet OLEDB:Compact Without Replica Repair=False;" + 
                "Jet OLEDB:SFP=False";
			
            myTempConnection.Open(); 
            myTempSettingsAdapter.Fill(myTempSettingsDataSet1);
            myTempConnection.Close();
	
			// Both tables are read through the row with key 1, which is taken to be the single
			// settings row.
			DataRow dr= myDataSet.Tables["settings"].Rows.Find(1);
			DataRow workRow=myTempSettingsDataSet1.Tables["Settings"].Rows.Find(1);

            // If the temporary file has no settings row, nothing is copied and only a message is
            // shown. The save step still runs and finds no changes.
            if (workRow != null)
			{
				// Each string has its own length limit, which checkString enforces, for example 64
				// for username and 255 for the notification text.
				workRow["username"] = checkString((string)dr["username"],64);
				workRow["password"] = checkString((string)dr["password"],50);
				workRow["popServer"] = checkString((string)dr["popServer"],64);
				workRow["smtpServer"] = checkString((string)dr["smtpServer"],64);
				workRow["emailAddress"] = checkString((string)dr["emailAddress"],150);
				workRow["popPort"] = (int)dr["popPort"];
				workRow["smtpPort"] = (int)dr["smtpPort"];
				workRow["sendEmailRecievedMessage"] = (bool)dr["sendEmailRecievedMessage"];
			    workRow["sendKnockItTagLine"] = (bool)dr["sendKnockItTagLine"];
				workRow["allowCodedSubject"] = (bool)dr["allowCodedSubject"];
				workRow["secretSubjectCode"] = checkString((string)dr["secretSubjectCode"],100);
				workRow["secretCodeDays"] = (int)dr["secretCodeDays"];
			    workRow["deleteOldCheck"] = (bool)dr["deleteOldCheck"];
				workRow["deniedAddressDays"] = (int)dr["deniedAddressDays"];
				workRow["pendingEmailDays"] = (int)dr["pendingEmailDays"];
				// checkDate strips the time of day from each stored date.
				workRow["trialInstallDate"] = checkDate((DateTime)dr["trialInstallDate"]);
				workRow["lastCheckDate"] = checkDate((DateTime)dr["lastCheckDate"]);
				workRow["myEmailNotification"] = checkString((string)dr["myEmailNotification"],255);
				workRow["knockItTagLine"] = checkString((string)dr["knockItTagLine"],255);
				workRow["subjectText"] = checkString((string)dr["subjectText"], 250);
				workRow["deniedDays"] = (int)dr["deniedDays"];
				workRow["registered"] = (bool)dr["registered"];
				workRow["registeredDate"] = checkDate((DateTime)dr["registeredDate"]);
				workRow["registrationCode"] = checkString((string)dr["registrationCode"],50);
			}
			else
			{
                System.Windows.Forms.MessageBox.Show ("Major error in your database");
			}
			
			try
			{
				DataSet changes = myTempSettingsDataSet1.GetChanges(); 
				if (changes != null)
				{
					DataTable aTable = changes.Tables[0];
	
					DataRow[] dtErrors;
					dtErrors=aTable.GetErrors();
					if (dtErrors.Length==0)
					{
						myTempConnection.Open();
                        myTempSettingsAdapter.Update(changes, "Settings");
						myTempConnection.Close();
					}
					else
					{
						string theError ="";
						foreach (DataRow aRow in dtErrors)
						{
							foreach (DataColumn aColumn in aRow.GetColumnsInError())
							{
								theError +=aRow.GetColumnError(aColumn) + "\n";
							}
						}
                        MessageBox.Show("Errors in data: " + theError, " Please Fix ", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			finally
			{
				myTempConnection.Close();
			}
		}

        /// <summary>
        /// Loads the settings from knockitV2.mdb into mySettingsDataSet1 first, because the
        /// overload called next reads its source row from that dataset.
        /// </summary>
        private void checkSettingsTable()
        {
            myTargetConnection.ConnectionString =
			"Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source="+myDataPath +"knockitV2.mdb;Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
            myTargetConnection.Open();
            mySettingsAdapter.Fill(mySettingsDataSet1);
            myTargetConnection.Close();
            // The cleaned settings go into temp.mdb, not back into knockitV2.mdb.
            checkSettingsTable(mySettingsDataSet1, "temp.mdb");
        }

        /// <summary>
        /// Returns "none" for null input or input that is empty after trimming. Otherwise it trims,
        /// cuts to length and trims again, then removes double quotes.
        /// </summary>
        private string checkString(string myString,int length)
        {
            string returnString = "none";
            
            if (myString != null)
            {
                myString = myString.Trim();
                // Example with length 5: "  abc\"def  " trims to abc"def (7 characters), is cut to
                // abc"d and becomes abcd after quote removal. Because the quotes are removed last,
                // the result can be shorter than length.
                if (myString.Length > length) myString = myString.Substring(0,length).Trim();
                if (myString.Length > 0)
                {
                    // The empty check runs before the quotes are removed, so an input made only of
                    // quotes returns an empty string, not "none".
                    returnString = myString.Replace("\"","");
                }
            }
            return returnString;
        }

        private DateTime checkDate(DateTime myDate)
        {
            // Formatting to a short date and parsing it back, both in the current culture, drops
            // the time, so 14:30 on a day becomes 00:00 on that day.
            return Convert.ToDateTime(myDate.ToShortDateString());
        }
           
        private void exitButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the whole repair. A failed temp-file creation or address check skips the later
        /// steps. Each later step has its own try, so one failure shows a message and the remaining
        /// steps still run.
        /// </summary>
        private void repairButton_Click(object sender, System.EventArgs e)
        {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                myStatus = new StatusForm();
                
				try
				{
					bool success = createTempFile();
					if (success)
					{
						try
						{
							statusBox.Text = "Checking Address Table";
							// The progress bar values rise with each step: 25, 65, 80, 90, 98,
							// 100.
							myStatus.RestoreBarCurrent = 25;
							myStatus.Refresh();
							success = checkAddressTable();
							statusBox.Text += "\r\nDone checking Address Table";
							myStatus.RestoreBarCurrent = 65;
                            myStatus.Refresh();
						}
						catch (Exception exAddress)
						{
							MessageBox.Show("2365 Error checking addresses error = "+exAddress.Message);
							success = false;
						}

						// The servers, secrets, settings and save steps run only if the address
						// check succeeded.
						if (success)
						{
							try
							{
								statusBox.Text = "Checking Servers Table";
								myStatus.RestoreBarCurrent = 80;
								myStatus.Refresh();
	                            checkServersTable();
								statusBox.Text += "\r\nDone checking Servers Table";
							}
							catch (Exception exServer)
							{
								MessageBox.Show("2373 Error checking servers table error = "+exServer.Message);
							}

							try
							{
								statusBox.Text = "checking Secrets Table";
								myStatus.RestoreBarCurrent = 90;
								myStatus.Refresh();
								checkSecretsTable();
								statusBox.Text += "\r\nDone checking SecretsTable";
							}
							catch (Exception exSecret)
							{
								MessageBox.Show("2382 Error checking secrets table error = "+exSecret.Message);
							}

							try
							{
								statusBox.Text = "Checking Settings Table";
								myStatus.RestoreBarCurrent = 98;
								myStatus.Refresh();
								checkSettingsTable();
								statusBox.Text += "Done checking Settings Table";
							}
							catch (Exception exSetting)
							{
								MessageBox.Show("2390 Error checking settings table error = "+exSetting.Message);
							}

							try
							{
								statusBox.Text = "Saving Databases";
								myStatus.Message="Saving Files";
								myStatus.RestoreBarCurrent = 100;
								myStatus.Refresh();
								saveDatabaseFiles();
								// The status form is closed only when the save succeeds.
								myStatus.Close();
								statusBox.Text += "\r\nDone Saving Databases";
							}
							catch (Exception exBD)
							{
								MessageBox.Show("2398Error saving Database files error = "+exBD.Message);
							}
						}
					}
					else
					{
						MessageBox.Show("Error creating files");
					}	
					statusBox.Text += "\r\nDone checking Database";
					// If an exception reaches the outer catch, the wait cursor is not reset here.
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				catch(Exception f)
				{
					MessageBox.Show("2433 ku error = "+f.Message);
				}
				finally
				{
					// All four connections are closed whatever happened, so no file stays open for
					// the next attempt.
					if (myTargetConnection != null) myTargetConnection.Close();
					if (mySourceConnection != null) mySourceConnection.Close();
					if (myTempConnection != null) myTempConnection.Close();
					if (myRepairConnection != null) myRepairConnection.Close();
				}

                // The message folders are cleared after every repair attempt, including failed
                // ones.
                clearEmailFiles();
        }

        /// <summary>
        /// Restores from knockitV2Bak.mdb in myDataPath if that file exists. If it does not, only
        /// the form is shown and the flag is set.
        /// </summary>
        private void autoRestore()
        {
                Show();
              
				myFileName = myDataPath + "knockitV2Bak.mdb";
                autoRestoreFlag = true;
				FileInfo fi= new FileInfo(myFileName);
				try
				{
					if (fi.Exists)
					{
						Show();
						Refresh();
						// PerformClick raises Click only when the button can be selected, which
						// needs a visible form, so Show comes first. The handler runs to its end
						// before checkInvalidFileNames is called.
						restoreButton.PerformClick();
						checkInvalidFileNames();
                        MessageBox.Show("Done restoring Database, you may now exit");
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show("There was a problem restoring your database,\r\ntry restarting your computer and use\r\nUse KnockUtilites to check and restore your database");
					MessageBox.Show("Error = " + ex.Message);
				}
        }
        /// <summary>
        /// Runs the repair as if the button had been clicked. Most failures are already reported
        /// inside the handler, so the completion message usually still appears.
        /// </summary>
        private void fixDbErrors()
        {
		    try
		    {
				Show();
				Refresh();
				repairButton.PerformClick();
				MessageBox.Show("Database Verification Complete, you may now exit");
          	}
        	catch(Exception ex)
		    {
		    	MessageBox.Show("Error = " + ex.Message);
		    }
        }

		private void clearEmailFiles()
		{
			string myPath = myDataPath;
			// Derives the messages folder by replacing the last "Data" in the path. For example,
			// C:\App\Data\ becomes C:\App\Messages\, and the pending folders are then
			// C:\App\Messages\Retry and C:\App\Messages\Relay.
			myPath = System.Text.RegularExpressions.Regex.Replace(myPath,"Data(?!.*Data)","Messages");
			string retryPath = myPath + "Retry";
			string relayPath = myPath + "Relay";
			DirectoryInfo d;
			FileInfo[] Files;
			// Each folder is cleared in its own try, so a missing Relay folder does not stop Retry
			// from being cleared. A file that cannot be deleted ends the clearing of its folder,
			// and the error is dropped without a message.
			try
			{
				d = new DirectoryInfo(relayPath);
				// GetFiles lists only files at the top of the folder, so subfolders and their
				// contents stay.
				Files = d.GetFiles();
				foreach(FileInfo file in Files)
				{
					file.Delete();
				}
     		}
			catch(Exception){}

			try
			{
				d = new DirectoryInfo(retryPath);
				Files = d.GetFiles();
				foreach(FileInfo file in Files)
				{
					file.Delete();
				}
			}
			catch(Exception){}
		}

        private void utilities_Load(object sender, EventArgs e)
        {
            // Gives the browse button focus when the form loads.
            browseButton.Select();
        }
    }
}
