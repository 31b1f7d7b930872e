/*
 * A form for editing a list of words and phrases that is kept in Subjects.xml, in a data folder
 * named in the registry, together with three settings stored through KnockFiler. The constructor
 * loads the schema and the data into ds, binds the grid to the Phrases table and copies the
 * settings into the controls. Add and remove change the table only in memory and set hasChanges;
 * only Save writes the file. setButtonBackColors colours light green the button for the likely
 * next step, and Save stays green while there are unsaved edits. The auto-subject checkbox and the
 * match-count spinner are kept in step, with a count of zero meaning the option is off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Text;
using Microsoft.Win32;
namespace KnockMain
{
	/// <summary>
	/// Summary description for Subjects.
	/// </summary>
	public partial class Subjects : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.TextBox phraseBox;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		/// <summary>
		/// True while the grid holds edits that are not yet saved; it decides whether the Save
		/// button stays highlighted.
		/// </summary>
		private bool hasChanges = false;
		private System.Windows.Forms.MenuItem helpMenuItem;
		private System.Windows.Forms.MenuItem aboutMenuItem;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The button colour taken from the exit button at load time and used to return the other
		/// buttons to normal.
		/// </summary>
		private System.Drawing.Color defaultColor;
		/// <summary>
		/// A typed data set whose Phrases table holds one row per word or phrase.
		/// </summary>
		private DataSet ds = new KnockMain.PhraseList();
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown subjectDeleteMatchCount;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox autoSubjectCheck;
    private System.Windows.Forms.NumericUpDown minimumWordCount;
    private System.Windows.Forms.Label label4;
		/// <summary>
		/// File names are appended directly to this path, so the registry value must end with a
		/// path separator.
		/// </summary>
		private string myDataPath;
    private System.Windows.Forms.CheckBox enablePhraseFilterCheck;
    private bool phraseFilterFlag=false;
		public Subjects()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// A single try covers every load step, so any failure shows the message and skips what
			// follows. For example, a missing Subjects.xml leaves the grid unbound and the
			// settings at their designer values.
			try
			{
				// Get the installation directory from the Registry
				RegistryKey regKey1 = Registry.LocalMachine.OpenSubKey("Software\\Caldenor Networks\\myDataPath");
				myDataPath=(string)regKey1.GetValue("DataPath");
				regKey1.Close();
				FileStream fs1 = new FileStream(myDataPath + "Subjects.xsd",FileMode.Open,FileAccess.Read,FileShare.Read);
				// The schema is read before the data so that the Phrases table has its columns,
				// and the key used by Find, before any rows arrive.
				ds.ReadXmlSchema(fs1);
				fs1.Close();
				// This colour is taken before any button has been recoloured.
				defaultColor=this.exitButton.BackColor;
				FileStream fss = new FileStream(myDataPath + "Subjects.xml",FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
				try
				{
					ds.ReadXml(fss);
				}
				finally
				{
					fss.Close();
				}
				dataGrid1.DataSource=ds.Tables["Phrases"];
				// Loading the file does not count as an edit.
				hasChanges=false;
				this.saveButton.BackColor=this.defaultColor;
				// check the number to delete from messages
				KnockFiler kf = new KnockFiler();
				kf.SettingName="subjectDeleteMatchCount";
				string myValue=kf.SettingValue;
				// Convert.ToInt32 throws on text that is not a number, and NumericUpDown throws if
				// the value is outside its Minimum and Maximum; either lands in the catch above.
				subjectDeleteMatchCount.Value=Convert.ToInt32(myValue);
				if(subjectDeleteMatchCount.Value==0)
				{
					autoSubjectCheck.Checked=false;
				}
				else
				{
					autoSubjectCheck.Checked=true;
				}
				kf.SettingName="deleteWordCount";
				myValue=kf.SettingValue;
				minimumWordCount.Value=Convert.ToInt32(myValue);

				kf.SettingValue=phraseFilterFlag.ToString();
				kf.SettingName="phraseFilterFlag";
				// The flag is stored as "True" or "False", the text that bool.ToString writes and
				// Convert.ToBoolean reads.
				phraseFilterFlag=Convert.ToBoolean(kf.SettingValue);
				enablePhraseFilterCheck.Checked=phraseFilterFlag;
				kf=null;
			}
			catch(Exception err)
			{
				MessageBox.Show("error = " + err.Message);
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Point myPoint = new Point(e.X,e.Y);
				// Only a click on a cell moves the selection; clicks on headers or empty space
				// change nothing.
				DataGrid.HitTestInfo myHit=dataGrid1.HitTest(myPoint);
				if (myHit.Type == DataGrid.HitTestType.Cell) 
				{
					dataGrid1.CurrentCell=new DataGridCell(myHit.Row,myHit.Column);
					dataGrid1.Select(myHit.Row);
					BindingManagerBase bmb;
					bmb = dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					DataRowView dv;
					DataRow dr;
					dv=(DataRowView)bmb.Current;
					dr=dv.Row;
					this.setButtonBackColors("remove");
				}
			}
			catch(Exception)
			{
			}
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				BindingManagerBase bmb;
				bmb = dataGrid1.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				DataRowView dv=(DataRowView)bmb.Current;
				DataRow dr=dv.Row;
				this.hasChanges=true;
				// Delete marks a row that came from the file as deleted and drops a row added
				// since loading. WriteXml leaves deleted rows out, so the phrase disappears from
				// the file only when Save is pressed.
				dr.Delete();
				this.setButtonBackColors("save");
			}
			catch(Exception err)
			{
				MessageBox.Show("Error writing to the Database " + err.Message);
			}

		}
		/// <summary>
		/// command is "remove", "add" or "save"; any other text, such as "default" after a save,
		/// falls through to the default case.
		/// </summary>
		private void setButtonBackColors(string command)
		{
			switch(command)
			{
				case "remove":
				{
					if(this.hasChanges==false)
					{
						this.saveButton.BackColor=this.defaultColor;
					}
					else
					{
						this.saveButton.BackColor=System.Drawing.Color.LightGreen;
					}
					this.addButton.BackColor=this.defaultColor;
					this.removeButton.BackColor=System.Drawing.Color.LightGreen;
					break;
				}
				case "add":
				{
					if(this.hasChanges==false)
					{
						this.saveButton.BackColor=this.defaultColor;
					}
					else
					{
						this.saveButton.BackColor=System.Drawing.Color.LightGreen;
					}
					this.removeButton.BackColor=this.defaultColor;
					this.addButton.BackColor=System.Drawing.Color.LightGreen;
					break;
				}


				case "save":
				{
					this.saveButton.BackColor=System.Drawing.Color.LightGreen;
					this.removeButton.BackColor=this.defaultColor;
					this.addButton.BackColor=this.defaultColor;
					break;
				}

				// Save is reset only when nothing is pending, so a failed save leaves it green.
				default:
				{
					this.removeButton.BackColor=this.defaultColor;
					this.addButton.BackColor=this.defaultColor;
					if(this.hasChanges==false)
					{
						this.saveButton.BackColor=this.defaultColor;
					}
					break;
				}
			}
			
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				string myPhrase=this.phraseBox.Text;
				myPhrase=myPhrase.Trim();
				// Find searches the table's primary key. A phrase that is already listed is
				// skipped without a message, and any exception is swallowed too.
				DataRow foundRow=ds.Tables["Phrases"].Rows.Find(myPhrase);
				// A new entry must not already be in the list and must be longer than 3
				// characters. The lookup, the length test and the stored value use the trimmed
				// text, so "win" (3) is refused and "spam" (4) is added.
				if((foundRow==null)&&(myPhrase.Length>3))
				{
					DataRow dr=ds.Tables["Phrases"].NewRow();
					dr["phrase"]=myPhrase;
					ds.Tables["Phrases"].Rows.Add(dr);
					this.hasChanges=true;
					this.setButtonBackColors("save");
					this.phraseBox.Text="";
				}

			}
			catch(Exception)
			{
			}
		}

		private void phraseBox_Enter(object sender, System.EventArgs e)
		{
				// Clears the prompt text on first focus so the user does not have to delete it.
				if(this.phraseBox.Text=="Enter a new word or Phrase here")
				{
						this.phraseBox.Clear();
				}

		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
			// hasChanges is cleared only when the write succeeds, so after a failure Save stays
			// highlighted and the edits remain pending.
			this.hasChanges=!WriteXmlToFile(this.ds);
			this.setButtonBackColors("default");
		}
		bool WriteXmlToFile(DataSet myDataSet)
		{
			try
			{
				if(myDataSet==null)
				{
					return false;
				}
				String fName=myDataPath+@"Subjects.xml";

				//Now save the XML to the file.
				FileStream myFileStream = new FileStream(fName,FileMode.Create);
				// The file is written as UTF-16. WriteXml on an XmlWriter writes the data without
				// an inline schema, which is why the constructor reads Subjects.xsd separately.
				XmlTextWriter outFile = new XmlTextWriter(myFileStream,System.Text.Encoding.Unicode);
				try
				{
					myDataSet.WriteXml(outFile);//writes XMl representation of the DS to the file
				}
				finally
				{
					// Closing the XmlTextWriter also closes the underlying FileStream.
					outFile.Close();
				}
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error Writing XML file error = " + ex.Message);
				return false;
			}
		}


		private void phraseBox_TextChanged(object sender, System.EventArgs e)
		{
			this.setButtonBackColors("add");
		}

		private void exitButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void helpMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				 // Get the installation directory from the Registry
				RegistryKey regKey1 = Registry.LocalMachine.OpenSubKey("Software\\Caldenor Networks\\myDataPath");
				myDataPath=(string)regKey1.GetValue("DataPath");
				regKey1.Close();
				// The help folder is the part of DataPath before the last "Data". For example,
				// "C:\App\Data\" gives "C:\App\". If "Data" is absent, Substring throws and the
				// catch leaves help unopened.
				string myPath=myDataPath.Substring(0,myDataPath.LastIndexOf("Data"));
				System.Diagnostics.ProcessStartInfo hlpPSI = new ProcessStartInfo();
				hlpPSI.FileName=myPath + "HelpFiles.chm";
				hlpPSI.WorkingDirectory=myPath;
				// Starting a .chm file through the shell opens it in the system's help viewer.
				System.Diagnostics.Process.Start(hlpPSI);
			}
			catch(Exception)
			{
			}
		}

		private void aboutMenuItem_Click(object sender, System.EventArgs e)
		{
					AboutBox aboutDlg = new AboutBox();
					aboutDlg.ShowDialog(this);
		}

    private void button1_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Re-reads the stored count and puts it back in the spinner, dropping any value that was
        // not saved.
        KnockFiler kf = new KnockFiler();
        kf.SettingName="subjectDeleteMatchCount";
        string myValue=kf.SettingValue;
        subjectDeleteMatchCount.Value=Convert.ToInt32(myValue);
        kf=null;
      }
      catch(Exception)
      {

      }

    }

    private void subjectDeleteMatchCount_ValueChanged(object sender, System.EventArgs e)
    {
      try
      {
        KnockFiler kf = new KnockFiler();
        kf.SettingName="subjectDeleteMatchCount";
        kf.SettingValue=subjectDeleteMatchCount.Value.ToString();
        kf.setSettingValue(subjectDeleteMatchCount.Value.ToString());
        kf=null;
        // Zero turns the auto option off and any other count turns it on. When the checkbox
        // already matches, setting Checked causes no further change.
        if(subjectDeleteMatchCount.Value==0)
        {
          autoSubjectCheck.Checked=false;
        }
        else
        {
          autoSubjectCheck.Checked=true;
        }
      }
      catch(Exception)
      {

      }	
    }

    /// <summary>
    /// Keeps the spinner consistent with the checkbox. Checking it when the count is 0 sets it to
    /// 1. Unchecking it when the count is, say, 3 sets it to 0, and that change is stored through
    /// subjectDeleteMatchCount_ValueChanged.
    /// </summary>
    private void autoSubjectCheck_CheckStateChanged(object sender, System.EventArgs e)
    {
      if(autoSubjectCheck.Checked)
      {
        if(subjectDeleteMatchCount.Value==0)
        {
          subjectDeleteMatchCount.Value=1;
        }
      }
      else
      {
        if(subjectDeleteMatchCount.Value!=0)
        {
          subjectDeleteMatchCount.Value=0;
        }

      }
    }

    private void minimumWordCount_ValueChanged(object sender, System.EventArgs e)
    {
      try
      {
        KnockFiler kf = new KnockFiler();
        // The spinner is saved under the setting name deleteWordCount, the same name the
        // constructor reads.
        kf.SettingName="deleteWordCount";
        kf.SettingValue=minimumWordCount.Value.ToString();
        kf.setSettingValue(minimumWordCount.Value.ToString());
        kf=null;
      }
      catch(Exception)
      {

      }
    }

    private void enablePhraseFilterCheck_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        phraseFilterFlag=enablePhraseFilterCheck.Checked;

        KnockFiler kf = new KnockFiler();
        kf.SettingName="phraseFilterFlag";
        kf.setSettingValue(phraseFilterFlag.ToString());
        kf=null;
      }
      catch(Exception)
      {

      }
      // The flag follows the checkbox even when storing the setting fails.
      phraseFilterFlag=enablePhraseFilterCheck.Checked;
    }


    /// <summary>
    /// Repaints the box after mouse and key input so the text shows at once.
    /// </summary>
    private void phraseBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      this.phraseBox.Refresh();
    }

    private void phraseBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      this.phraseBox.Refresh();
    }
	}
}
