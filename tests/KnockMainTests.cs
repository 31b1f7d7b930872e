/*
 * Drives the KnockMain forms end to end. Each test creates a Knock in a using block and seeds the
 * database, text files or chosen-file path it exposes. It then opens a form, reaches its private
 * controls by field name and clicks its items. Last, it checks control values, stored files, the
 * settings row and the texts gathered in knock.Messages. Show builds and displays a form so its
 * Load handler has filled the controls before any field is read. Phrases and Raise are reflection
 * helpers built on Knock.Field. Tests that close a Subjects form and open a fresh one check what
 * the first form stored, so the order of their steps matters.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using KnockMain;
using Xunit;

public class KnockMainTests
{
	/// <summary>
	/// Reads the stored subject back from the single settings row with id 1, to check what a save
	/// wrote.
	/// </summary>
	private const string Settings = "SELECT subjectText FROM settings WHERE id = 1";

	/// <summary>
	/// The new() constraint lets one helper build any form type; Form.Show raises Load on first
	/// display, so the test sees loaded values.
	/// </summary>
	private static T Show<T>() where T : Form, new()
	{
		T form = new T();
		form.Show();
		return form;
	}

	/// <summary>
	/// Casts the grid's DataSource straight to DataTable, so another source type throws
	/// InvalidCastException; callers use Rows.Find, which needs the table to carry a primary key.
	/// </summary>
	private static DataTable Phrases(Subjects form)
	{
		return (DataTable)((DataGrid)Knock.Field(form, "dataGrid1")).DataSource;
	}

	// Raises an event as the user's mouse does.
	private static void Raise(Control control, string method, EventArgs e)
	{
		// GetMethod finds the protected handler on Control, and Invoke dispatches virtually, so a
		// DataGrid's override of OnMouseUp runs as it would for real input; a misspelt name makes
		// GetMethod return null and the call throw.
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}

	[Fact]
	public void StartOpensEachFormAndCloseClosesIt()
	{
		using (Knock knock = new Knock())
		{
			Form shown = null;
			// The callback receives whatever form Main shows and closes it from inside, so RunMain
			// can finish and the assertion can find that form disposed.
			knock.WhenShown = delegate(Form form) { shown = form; Knock.Click(form, "closeItem"); };
			knock.RunMain(typeof(Program));
			Assert.True(shown is EmailNotification && shown.IsDisposed);

			knock.WhenShown = delegate(Form form) { shown = form; Knock.Click(form, "exitButton"); };
			// The "subjects" argument picks the Subjects form; with no argument the
			// EmailNotification form is expected.
			knock.RunMain(typeof(Program), "subjects");
			Assert.True(shown is Subjects && shown.IsDisposed);
			Assert.Empty(knock.Messages);
		}
	}

	[Fact]
	public void EmailNotificationLoadsTheSubjectAndBothTexts()
	{
		using (Knock knock = new Knock())
		{
			// Seeded before Show, because the form reads the subject and both text files during
			// Load.
			Knock.Scalar(knock.DataPath + "knockitV2.mdb", "UPDATE settings SET subjectText = ?", "Stored subject");
			File.WriteAllText(knock.DataPath + "userMessage.txt", "Line one\nLine two");
			File.WriteAllText(knock.DataPath + "knockMessage.txt", "Tag");
			EmailNotification form = Show<EmailNotification>();
			Assert.Equal("Stored subject", ((TextBox)Knock.Field(form, "subjectText")).Text);
			// The file holds "\n"-separated lines, yet the box is expected to show each line ended
			// by "\r\n", the last one included.
			Assert.Equal("Line one\r\nLine two\r\n", ((RichTextBox)Knock.Field(form, "myEmailNotificationText")).Text);
			RichTextBox knockItTagText = (RichTextBox)Knock.Field(form, "knockItTagText");
			Assert.Equal("Tag\r\n", knockItTagText.Text);
			Assert.False(knockItTagText.Enabled);
			Assert.Empty(knock.Messages);
		}
	}

	[Fact]
	public void OpenReplacesTheMessageWithTheChosenFile()
	{
		using (Knock knock = new Knock())
		{
			// The open-file item is expected to load the file at the path given in ChooseFile,
			// replacing the current message.
			knock.ChooseFile = knock.Folder + "/other.txt";
			File.WriteAllText(knock.ChooseFile, "Other message");
			EmailNotification form = Show<EmailNotification>();
			Knock.Click(form, "openFileItem");
			Assert.Equal("Other message\r\n", ((RichTextBox)Knock.Field(form, "myEmailNotificationText")).Text);
		}
	}

	[Fact]
	public void SaveStoresTheTrimmedSubjectAndTextsAndCloses()
	{
		using (Knock knock = new Knock())
		{
			// The padded subject and the message wrapped in blank lines check that save trims both
			// before storing.
			EmailNotification form = Show<EmailNotification>();
			((TextBox)Knock.Field(form, "subjectText")).Text = "  New subject  ";
			((RichTextBox)Knock.Field(form, "myEmailNotificationText")).Text = "\r\n New message \r\n";
			Knock.Click(form, "saveKnockItEmailItem");
			Assert.True(form.IsDisposed);
			Assert.Equal("New subject", Knock.Scalar(knock.DataPath + "knockitV2.mdb", Settings));
			Assert.Equal("New message", File.ReadAllText(knock.DataPath + "userMessage.txt"));
			// The tag file receives a fixed sentence, not the text the disabled tag box showed.
			Assert.Equal("This address is protected by Knock Knock.", File.ReadAllText(knock.DataPath + "knockMessage.txt"));
		}
	}

	[Fact]
	public void SaveOfAnEmptySubjectStoresTheDefaultAndAFailedWriteKeepsTheFormOpen()
	{
		using (Knock knock = new Knock())
		{
			Knock.Scalar(knock.DataPath + "knockitV2.mdb", "UPDATE settings SET subjectText = ?", "Old subject");
			EmailNotification form = Show<EmailNotification>();
			// Replacing the message file with a directory of the same name makes writing it throw,
			// since File.WriteAllText cannot open a directory.
			File.Delete(knock.DataPath + "userMessage.txt");
			Directory.CreateDirectory(knock.DataPath + "userMessage.txt");
			((TextBox)Knock.Field(form, "subjectText")).Text = "";
			Knock.Click(form, "saveKnockItEmailItem");
			Assert.StartsWith("Error updating Notification", Assert.Single(knock.Messages));
			Assert.True(form.Visible);
			// The blank subject is stored as the default even though the later file write failed,
			// so the subject is written before the message file.
			Assert.Equal("This Email Address Protected by Knock Knock", Knock.Scalar(knock.DataPath + "knockitV2.mdb", Settings));
		}
	}

	[Fact]
	public void AboutShowsTheNameAndVersionOnEitherForm()
	{
		using (Knock knock = new Knock())
		{
			((MenuItem)Knock.Field(Show<EmailNotification>(), "aboutMenuItem")).PerformClick();
			((MenuItem)Knock.Field(Show<Subjects>(), "aboutMenuItem")).PerformClick();
			Assert.Equal(2, knock.Messages.Count);
			// The pattern wants the title line, any number of whole lines, then the version line;
			// the unescaped dots in the version match any character.
			Assert.All(knock.Messages, text => Assert.Matches("^About KnockMain\n(.*\n)*Version 1.0.0.0", text));
		}
	}

	[Fact]
	public void SubjectsLoadsThePhrasesAndTheStoredSettings()
	{
		using (Knock knock = new Knock())
		{
			// Key=value lines, one per setting; no line names autoSubjectCheck, yet it is expected
			// checked next to a delete count of 3.
			File.WriteAllLines(knock.DataPath + "knockSettings.txt", new[] { "subjectDeleteMatchCount=3", "deleteWordCount=5", "phraseFilterFlag=True" });
			Subjects form = Show<Subjects>();
			Assert.Equal(3, Phrases(form).Rows.Count);
			Assert.Equal(3m, ((NumericUpDown)Knock.Field(form, "subjectDeleteMatchCount")).Value);
			Assert.True(((CheckBox)Knock.Field(form, "autoSubjectCheck")).Checked);
			Assert.Equal(5m, ((NumericUpDown)Knock.Field(form, "minimumWordCount")).Value);
			Assert.True(((CheckBox)Knock.Field(form, "enablePhraseFilterCheck")).Checked);
			Assert.Empty(knock.Messages);
		}
	}

	[Fact]
	public void AddTakesOnlyNewPhrasesLongerThanThreeCharacters()
	{
		using (Knock knock = new Knock())
		{
			Subjects form = Show<Subjects>();
			TextBox phraseBox = (TextBox)Knock.Field(form, "phraseBox");
			// Three loaded rows become four. "win" has only three characters and is refused, "free
			// offer" counts as already listed, and only "spam" is added.
			foreach (string phrase in new[] { "win", "free offer", "spam" })
			{
				phraseBox.Text = phrase;
				Knock.Click(form, "addButton");
			}
			Assert.Equal(4, Phrases(form).Rows.Count);
			Assert.NotNull(Phrases(form).Rows.Find("spam"));
			// After a successful add the save button is expected to turn LightGreen.
			Assert.Equal(Color.LightGreen, ((Button)Knock.Field(form, "saveButton")).BackColor);
		}
	}

	[Fact]
	public void RemoveDeletesTheClickedRowAndSaveWritesTheList()
	{
		using (Knock knock = new Knock())
		{
			Subjects form = Show<Subjects>();
			DataGrid grid = (DataGrid)Knock.Field(form, "dataGrid1");
			// Row 1, column 0 is the second phrase; the click lands 5 pixels inside that cell so
			// the grid selects it before Remove.
			Rectangle cell = grid.GetCellBounds(1, 0);
			Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
			Knock.Click(form, "removeButton");
			Knock.Click(form, "saveButton");
			// A fresh form loads from storage, so the checks below see what Save wrote, not the
			// first form's in-memory table.
			form.Close();

			DataTable phrases = Phrases(Show<Subjects>());
			Assert.Equal(2, phrases.Rows.Count);
			Assert.Null(phrases.Rows.Find("you have won"));
		}
	}

	[Fact]
	public void FilterSettingsAreStoredAtOnceAndComeBack()
	{
		using (Knock knock = new Knock())
		{
			Subjects form = Show<Subjects>();
			NumericUpDown count = (NumericUpDown)Knock.Field(form, "subjectDeleteMatchCount");
			CheckBox autoSubjectCheck = (CheckBox)Knock.Field(form, "autoSubjectCheck");
			// A nonzero count set before the toggles shows that rechecking does not restore it.
			count.Value = 4;
			Assert.True(autoSubjectCheck.Checked);
			// Unchecking is expected to zero the count; checking again sets it to 1, not back to
			// 4.
			Raise(autoSubjectCheck, "OnClick", EventArgs.Empty);
			Assert.Equal(0m, count.Value);
			Raise(autoSubjectCheck, "OnClick", EventArgs.Empty);
			Assert.Equal(1m, count.Value);
			((NumericUpDown)Knock.Field(form, "minimumWordCount")).Value = 7;
			((CheckBox)Knock.Field(form, "enablePhraseFilterCheck")).Checked = true;
			form.Close();

			form = Show<Subjects>();
			Assert.Equal(1m, ((NumericUpDown)Knock.Field(form, "subjectDeleteMatchCount")).Value);
			Assert.True(((CheckBox)Knock.Field(form, "autoSubjectCheck")).Checked);
			Assert.Equal(7m, ((NumericUpDown)Knock.Field(form, "minimumWordCount")).Value);
			Assert.True(((CheckBox)Knock.Field(form, "enablePhraseFilterCheck")).Checked);
		}
	}
}
