/*
 * Exercises the utilities form's restore, repair, backup-slot and file-name tools against the data
 * folder Knock provides. Tests seed the live and backup databases with parameterized statements
 * through Knock.Scalar, click buttons by field name, and then read the results back through the
 * same helper. The texts expected in message boxes are checked in knock.Messages in order. RunMain
 * starts the form through its static Main with a command-line switch, then clears the static flags
 * Main leaves set, so later tests in the same process start clear. Backup copies the live
 * database, giving a file with the same schema that a test can alter before a restore.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KnockUtilities;
using Xunit;

public class UtilitiesTests
{
	/// <summary>
	/// One message covers both no file chosen and a chosen file that is not .mdb; it contains a
	/// CRLF.
	/// </summary>
	private const string Incorrect = "File selected is incorrect or \r\nyou need to select a file to restore first";
	/// <summary>
	/// Thirteen values in column order: emailAddress, emailName, name, server, knockDelete,
	/// numMessagesReceived, status, subject, firstReceivedDate, lastReceivedDate, lastServer,
	/// returnPath, ipAddresses.
	/// </summary>
	private const string Address = "INSERT INTO addressStatus VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
	/// <summary>
	/// Three values in order: server, status, listServ.
	/// </summary>
	private const string Server = "INSERT INTO serversTable VALUES (?, ?, ?)";
	private const string Secret = "INSERT INTO secretTable VALUES (?, ?, ?, ?, ?)";
	/// <summary>
	/// The column or expression is spliced in by string.Format; the address stays a bound
	/// parameter.
	/// </summary>
	private const string Column = "SELECT {0} FROM addressStatus WHERE emailAddress = ?";

	private static utilities Show()
	{
		utilities form = new utilities();
		form.Show();
		return form;
	}

	// Main keeps the flag it set, as in a real start; the next test starts without it.
	private static void RunMain(Knock knock, params string[] args)
	{
		knock.WhenShown = delegate(Form form) { Knock.Click(form, "exitButton"); };
		knock.RunMain(typeof(utilities), args);
		// GetField returns null for a renamed field, and SetValue would then throw, failing every
		// test that uses this helper.
		typeof(utilities).GetField("restoreDefault", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(utilities).GetField("fixErrors", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	private static string Backup(Knock knock, string name)
	{
		// A name that starts with "Data/" lands beside the live database, where restoreDefault and
		// the backup slots look; File.Copy throws if that file already exists.
		string backup = knock.Folder + "/" + name;
		File.Copy(knock.DataPath + "knockitV2.mdb", backup);
		return backup;
	}

	[Fact]
	public void StartOpensTheWindowAndExitClosesIt()
	{
		using (Knock knock = new Knock())
		{
			Form shown = null;
			knock.WhenShown = delegate(Form form) { shown = form; Knock.Click(form, "exitButton"); };
			knock.RunMain(typeof(utilities));
			Assert.True(shown.IsDisposed);
			Assert.Empty(knock.Messages);
		}
	}

	[Fact]
	public void BrowseShowsTheChosenFile()
	{
		using (Knock knock = new Knock())
		{
			utilities form = Show();
			// The chosen path is set after Show but before Browse, because only Browse reads it.
			knock.ChooseFile = Backup(knock, "backup.mdb");
			Knock.Click(form, "browseButton");
			Label fileNameLabel = (Label)Knock.Field(form, "fileNameLabel");
			Assert.Equal("File: " + knock.ChooseFile, fileNameLabel.Text);
			Assert.True(fileNameLabel.Visible);
			// Once a file is chosen, its name label replaces label1.
			Assert.False(((Label)Knock.Field(form, "label1")).Visible);
		}
	}

	[Fact]
	public void RestoreMergesTheCleanedBackupIntoTheDatabase()
	{
		using (Knock knock = new Knock())
		{
			string live = knock.DataPath + "knockitV2.mdb";
			string backup = Backup(knock, "backup.mdb");
			// Live and backup both hold this address with different subjects; after the restore
			// the live subject is kept, so an existing address is not overwritten.
			Knock.Scalar(live, Address, "keep@x.com", "Keep", "Live", "pop", "no", 2, 200, "live", DateTime.Today, DateTime.Today, "srv", "path", "none");
			Knock.Scalar(live, Server, "mail.x.com", "old", false);
			Knock.Scalar(backup, Address, "keep@x.com", "Keep", "Backup", "pop", "no", 2, 200, "backup", DateTime.Today, DateTime.Today, "srv", "path", "none");
			// This backup-only row checks the cleaning. The padded address is trimmed, quotes
			// leave the name, and null name and empty subject become "none". The time of day is
			// dropped from the first date, and the repeated entry in the list is kept once.
			Knock.Scalar(backup, Address, " new@x.com ", "\"Quoted\" Name", null, "pop", "no", 2, 200, "", new DateTime(2026, 3, 1, 14, 30, 0), DateTime.Today, "srv", "path", "10.10.0.100 10.10.0.100 10.10.0.200");
			// Unlike addresses, a server present in both files takes the backup's status, "new"
			// replacing "old".
			Knock.Scalar(backup, Server, "mail.x.com", "new", true);
			Knock.Scalar(backup, Secret, "sec1", 3, 10, DateTime.Today, true);
			// The quotes are expected to be stripped from the stored subject, giving "Subject A".
			Knock.Scalar(backup, "UPDATE settings SET subjectText = ?", "Subject \"A\"");
			utilities form = Show();
			knock.ChooseFile = backup;
			Knock.Click(form, "browseButton");
			Knock.Click(form, "restoreButton");

			Assert.Equal(new[] { "DataBase Restore Complete" }, knock.Messages);
			Assert.Equal("live", Knock.Scalar(live, string.Format(Column, "subject"), "keep@x.com"));
			Assert.Equal("Quoted Name", Knock.Scalar(live, string.Format(Column, "emailName"), "new@x.com"));
			Assert.Equal("none", Knock.Scalar(live, string.Format(Column, "name"), "new@x.com"));
			Assert.Equal("none", Knock.Scalar(live, string.Format(Column, "subject"), "new@x.com"));
			Assert.Equal(new DateTime(2026, 3, 1), Knock.Scalar(live, string.Format(Column, "firstReceivedDate"), "new@x.com"));
			string[] ipAddresses = ((string)Knock.Scalar(live, string.Format(Column, "ipAddresses"), "new@x.com")).Split(' ');
			// Sorted before comparing because only the set of entries is asserted, not their
			// order.
			Assert.Equal(new[] { "10.10.0.100", "10.10.0.200" }, ipAddresses.OrderBy(ip => ip));
			Assert.Equal("new", Knock.Scalar(live, "SELECT status FROM serversTable WHERE server = ?", "mail.x.com"));
			Assert.Equal(3, Knock.Scalar(live, "SELECT count FROM secretTable WHERE secret = ?", "sec1"));
			Assert.Equal("Subject A", Knock.Scalar(live, "SELECT subjectText FROM settings WHERE id = 1"));
		}
	}

	[Fact]
	public void RestorePadsAVersion3Backup()
	{
		using (Knock knock = new Knock())
		{
			string backup = Backup(knock, "version3.mdb");
			Knock.Scalar(backup, "DROP TABLE addressStatus");
			// Rebuilds addressStatus with only the first ten columns, lacking lastServer,
			// returnPath and ipAddresses.
			Knock.Scalar(backup, "CREATE TABLE addressStatus (emailAddress VARCHAR(150), emailName VARCHAR(64), name VARCHAR(50), server VARCHAR(64), knockDelete VARCHAR(50), numMessagesReceived INT, status INT, subject VARCHAR(250), firstReceivedDate DATETIME, lastReceivedDate DATETIME)");
			Knock.Scalar(backup, "INSERT INTO addressStatus VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", "old@x.com", "Old", "Old", "pop", "no", 1, 200, "hi", DateTime.Today, DateTime.Today);
			utilities form = Show();
			knock.ChooseFile = backup;
			Knock.Click(form, "browseButton");
			Knock.Click(form, "restoreButton");
			// Each of the three missing columns is expected to be filled with "none", so their
			// concatenation reads "nonenonenone".
			Assert.Equal("nonenonenone", Knock.Scalar(knock.DataPath + "knockitV2.mdb", string.Format(Column, "lastServer || returnPath || ipAddresses"), "old@x.com"));
		}
	}

	[Fact]
	public void RestoreReportsABackupItCannotRead()
	{
		using (Knock knock = new Knock())
		{
			string backup = Backup(knock, "noservers.mdb");
			// Without serversTable the restore fails, and the message keeps its prefix followed by
			// the error text.
			Knock.Scalar(backup, "DROP TABLE serversTable");
			utilities form = Show();
			knock.ChooseFile = backup;
			Knock.Click(form, "browseButton");
			Knock.Click(form, "restoreButton");
			Assert.StartsWith("Error restoring database error = ", Assert.Single(knock.Messages));
		}
	}

	[Fact]
	public void RestoreRefusesNothingChosenAndFilesThatAreNotMdb()
	{
		using (Knock knock = new Knock())
		{
			utilities form = Show();
			// The first click has nothing chosen; the second follows a browse to a text file. Both
			// are refused with the same message.
			Knock.Click(form, "restoreButton");
			knock.ChooseFile = knock.Folder + "/notes.txt";
			File.WriteAllText(knock.ChooseFile, "not a database");
			Knock.Click(form, "browseButton");
			Knock.Click(form, "restoreButton");
			Assert.Equal(new[] { Incorrect, Incorrect }, knock.Messages);
		}
	}

	[Fact]
	public void RepairRebuildsTheDatabaseAndKeepsTheOldOneAsABackup()
	{
		using (Knock knock = new Knock())
		{
			string live = knock.DataPath + "knockitV2.mdb";
			// Ten space-separated entries of 14 characters make 149 characters; after repair the
			// list is expected to be 80 to 98 characters long.
			string ipAddresses = string.Join(" ", Enumerable.Range(100, 10).Select(i => "192.168.10." + i));
			// The blank emailName should become "none" and the 300-character subject should be cut
			// to 250. The time should be dropped from the last date.
			Knock.Scalar(live, Address, "a@x.com", "  ", "A", "pop", "no", 2, 200, new string('s', 300), DateTime.Today, new DateTime(2026, 3, 2, 9, 15, 0), "srv", "path", ipAddresses);
			Knock.Scalar(live, Server, "mail.x.com", "ok", true);
			Knock.Scalar(live, Secret, "sec1", 3, 10, DateTime.Today, true);
			// Files left in the Retry and Relay folders are expected to be deleted by the repair.
			File.WriteAllText(knock.Folder + "/Messages/Retry/1.eml", "retry");
			File.WriteAllText(knock.Folder + "/Messages/Relay/2.eml", "relay");
			Knock.Click(Show(), "repairButton");

			Assert.Empty(knock.Messages);
			// The temp.mdb working copy is gone afterwards, and the old database survives as slot
			// 1 with its 300-character subject.
			Assert.False(File.Exists(knock.DataPath + "temp.mdb"));
			Assert.Equal(300L, Knock.Scalar(knock.DataPath + "knockitV2-1.mdb", "SELECT length(subject) FROM addressStatus"));
			Assert.Equal(250L, Knock.Scalar(live, "SELECT length(subject) FROM addressStatus"));
			Assert.Equal("none", Knock.Scalar(live, "SELECT emailName FROM addressStatus"));
			Assert.Equal(new DateTime(2026, 3, 2), Knock.Scalar(live, "SELECT lastReceivedDate FROM addressStatus"));
			string repaired = (string)Knock.Scalar(live, "SELECT ipAddresses FROM addressStatus");
			Assert.InRange(repaired.Length, 80, 98);
			Assert.Equal(1L, Knock.Scalar(live, "SELECT count(*) FROM serversTable WHERE listServ = 1"));
			Assert.Equal(1L, Knock.Scalar(live, "SELECT count(*) FROM secretTable"));
			Assert.Empty(Directory.GetFiles(knock.Folder + "/Messages/Retry"));
			Assert.Empty(Directory.GetFiles(knock.Folder + "/Messages/Relay"));
		}
	}

	[Fact]
	public void RepairKeepsAddressesWithoutANameAndReportsTheRowsItSkips()
	{
		using (Knock knock = new Knock())
		{
			string live = knock.DataPath + "knockitV2.mdb";
			// A null emailName keeps its row as "none", while the null server status and null
			// secret date make those rows unreadable; each table reports its skipped count.
			Knock.Scalar(live, Address, "a@x.com", null, "A", "pop", "no", 2, 200, "s", DateTime.Today, DateTime.Today, "srv", "path", "none");
			Knock.Scalar(live, Server, "mail.x.com", null, true);
			Knock.Scalar(live, Secret, "sec1", 3, 10, null, true);
			Knock.Click(Show(), "repairButton");
			Assert.Equal("none", Knock.Scalar(live, string.Format(Column, "emailName"), "a@x.com"));
			Assert.Equal(new[] { "1 server records could not be read and were skipped", "1 secret records could not be read and were skipped" }, knock.Messages);
		}
	}

	// A table of temp.mdb that refuses every write stands for a locked or damaged file.
	[Theory]
	[InlineData("addressStatus", "2365 Error checking addresses error = ")]
	[InlineData("serversTable", "2373 Error checking servers table error = ")]
	[InlineData("secretTable", "2382 Error checking secrets table error = ")]
	[InlineData("settings", "2390 Error checking settings table error = ")]
	public void RepairReportsATableItCannotWrite(string table, string message)
	{
		using (Knock knock = new Knock())
		{
			string live = knock.DataPath + "knockitV2.mdb";
			Knock.Scalar(live, Address, "marker@x.com", "M", "M", "pop", "no", 2, 200, "m", DateTime.Today, DateTime.Today, "srv", "path", "none");
			Knock.Scalar(live, Server, "mail.x.com", "ok", true);
			Knock.Scalar(live, Secret, "sec1", 3, 10, DateTime.Today, true);
			Knock.Scalar(live, "UPDATE settings SET subjectText = ?", "Changed");
			// Repair builds its new database from template.mdb, as the no-template test shows, so
			// these triggers make every insert or update to the chosen table abort during the
			// rebuild.
			Knock.Scalar(knock.DataPath + "template.mdb", string.Format("CREATE TRIGGER refuseInsert BEFORE INSERT ON {0} BEGIN SELECT RAISE(ABORT, 'refused'); END; CREATE TRIGGER refuseUpdate BEFORE UPDATE ON {0} BEGIN SELECT RAISE(ABORT, 'refused'); END", table));
			Knock.Click(Show(), "repairButton");
			Assert.StartsWith(message, Assert.Single(knock.Messages));
			// Only a failed address table keeps the old database in place.
			Assert.Equal(table != "addressStatus", File.Exists(knock.DataPath + "knockitV2-1.mdb"));
			// Whichever table fails, the live database still holds the marker row.
			Assert.Equal(1L, Knock.Scalar(live, "SELECT count(*) FROM addressStatus"));
		}
	}

	[Fact]
	public void RepairReusesTheOldestOfFiveBackupSlots()
	{
		using (Knock knock = new Knock())
		{
			// Slots are made out of order so creation order cannot decide. Slot 3 gets a far older
			// write time; the others are 1 to 5 days old. Only slot 3, the oldest, should receive
			// the database holding the marker row.
			foreach (int slot in new[] { 4, 2, 5, 1, 3 })
			{
				string backup = Backup(knock, "Data/knockitV2-" + slot + ".mdb");
				File.SetLastWriteTime(backup, slot == 3 ? new DateTime(2020, 1, 1) : DateTime.Today.AddDays(-slot));
			}
			Knock.Scalar(knock.DataPath + "knockitV2.mdb", Address, "marker@x.com", "M", "M", "pop", "no", 2, 200, "m", DateTime.Today, DateTime.Today, "srv", "path", "none");
			Knock.Click(Show(), "repairButton");
			for (int slot = 1; slot <= 5; slot++)
			{
				Assert.Equal(slot == 3 ? 1L : 0L, Knock.Scalar(knock.DataPath + "knockitV2-" + slot + ".mdb", "SELECT count(*) FROM addressStatus"));
			}
		}
	}

	[Fact]
	public void RepairWithoutTheTemplateLeavesTheDatabase()
	{
		using (Knock knock = new Knock())
		{
			// With no template the repair is expected to stop: it shows one message, leaves the
			// live rows in place and writes no slot.
			File.Delete(knock.DataPath + "template.mdb");
			Knock.Scalar(knock.DataPath + "knockitV2.mdb", Address, "marker@x.com", "M", "M", "pop", "no", 2, 200, "m", DateTime.Today, DateTime.Today, "srv", "path", "none");
			Knock.Click(Show(), "repairButton");
			Assert.Equal(new[] { "Error creating files" }, knock.Messages);
			Assert.Equal(1L, Knock.Scalar(knock.DataPath + "knockitV2.mdb", "SELECT count(*) FROM addressStatus"));
			Assert.False(File.Exists(knock.DataPath + "knockitV2-1.mdb"));
		}
	}

	[Fact]
	public void RestoreDefaultRestoresTheNamedBackupOnlyWhenItExists()
	{
		using (Knock knock = new Knock())
		{
			// With no knockitV2Bak.mdb present, the switch is expected to do nothing and show
			// nothing.
			RunMain(knock, "restoreDefault");
			Assert.Empty(knock.Messages);

			string backup = Backup(knock, "Data/knockitV2Bak.mdb");
			Knock.Scalar(backup, Address, "saved@x.com", "S", "S", "pop", "no", 2, 200, "s", DateTime.Today, DateTime.Today, "srv", "path", "none");
			// An empty knockitV2-old.mdb is placed beforehand; the restore is expected to remove
			// it.
			File.WriteAllText(knock.DataPath + "knockitV2-old.mdb", "");
			RunMain(knock, "restoreDefault");
			Assert.Equal(new[] { "Done restoring Database, you may now exit" }, knock.Messages);
			Assert.Equal(1L, Knock.Scalar(knock.DataPath + "knockitV2.mdb", string.Format(Column, "count(*)"), "saved@x.com"));
			Assert.False(File.Exists(knock.DataPath + "knockitV2-old.mdb"));
		}
	}

	[Fact]
	public void RestoreDefaultReportsABackupItCannotRead()
	{
		using (Knock knock = new Knock())
		{
			// A backup missing secretTable produces two messages, the first starting with the
			// restore-problem text.
			Knock.Scalar(Backup(knock, "Data/knockitV2Bak.mdb"), "DROP TABLE secretTable");
			RunMain(knock, "restoreDefault");
			Assert.Equal(2, knock.Messages.Count);
			Assert.StartsWith("There was a problem restoring your database", knock.Messages[0]);
		}
	}

	[Fact]
	public void FixErrorsRepairsTheDatabase()
	{
		using (Knock knock = new Knock())
		{
			// The fixErrors switch runs a repair at start, so slot 1 appears along with the
			// completion message.
			RunMain(knock, "fixErrors");
			Assert.Equal(new[] { "Database Verification Complete, you may now exit" }, knock.Messages);
			Assert.True(File.Exists(knock.DataPath + "knockitV2-1.mdb"));
		}
	}

	[Fact]
	public void CheckFileNamesDeletesStrayBackupNames()
	{
		using (Knock knock = new Knock())
		{
			// Names 1 to 5 are the valid slots; 6, 12 and old are expected to be deleted, and old
			// is expected to be named in the status box.
			foreach (string name in new[] { "1", "2", "3", "4", "5", "6", "12", "old" })
			{
				File.WriteAllText(knock.DataPath + "knockitV2-" + name + ".mdb", "");
			}
			utilities form = Show();
			Knock.Click(form, "checkFileNameButton");
			// File names are sorted so the comparison does not depend on directory order.
			string[] left = Directory.GetFiles(knock.DataPath, "knockitV2-*.mdb").Select(Path.GetFileName).OrderBy(name => name).ToArray();
			Assert.Equal(new[] { "knockitV2-1.mdb", "knockitV2-2.mdb", "knockitV2-3.mdb", "knockitV2-4.mdb", "knockitV2-5.mdb" }, left);
			Assert.Contains("knockitV2-old.mdb", ((TextBox)Knock.Field(form, "statusBox")).Text);
		}
	}
}
