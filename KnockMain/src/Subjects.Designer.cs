namespace KnockMain
{
	public partial class Subjects
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.removeButton = new System.Windows.Forms.Button();
			this.phraseBox = new System.Windows.Forms.TextBox();
			this.addButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.saveButton = new System.Windows.Forms.Button();
			this.exitButton = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.helpMenuItem = new System.Windows.Forms.MenuItem();
			this.aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.subjectDeleteMatchCount = new System.Windows.Forms.NumericUpDown();
			this.autoSubjectCheck = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.minimumWordCount = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.enablePhraseFilterCheck = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.subjectDeleteMatchCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minimumWordCount)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "Phrases";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Location = new System.Drawing.Point(8, 72);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(280, 256);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] { this.dataGridTableStyle1});
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] { this.dataGridTextBoxColumn1});
			this.dataGridTableStyle1.MappingName = "Phrases";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Phrase";
			this.dataGridTextBoxColumn1.MappingName = "phrase";
			this.dataGridTextBoxColumn1.Width = 220;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(504, 56);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(296, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 32);
			this.label1.TabIndex = 2;
			this.label1.Text = "Mail whose subject holds one of these phrases is filtered.";
			// 
			// phraseBox
			// 
			this.phraseBox.Location = new System.Drawing.Point(296, 112);
			this.phraseBox.Name = "phraseBox";
			this.phraseBox.Size = new System.Drawing.Size(216, 20);
			this.phraseBox.TabIndex = 3;
			this.phraseBox.Text = "Enter a new word or Phrase here";
			this.phraseBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.phraseBox_KeyUp);
			this.phraseBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.phraseBox_MouseUp);
			this.phraseBox.TextChanged += new System.EventHandler(this.phraseBox_TextChanged);
			this.phraseBox.Enter += new System.EventHandler(this.phraseBox_Enter);
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(296, 144);
			this.addButton.Name = "addButton";
			this.addButton.TabIndex = 4;
			this.addButton.Text = "&Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(376, 144);
			this.removeButton.Name = "removeButton";
			this.removeButton.TabIndex = 5;
			this.removeButton.Text = "&Remove";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.autoSubjectCheck);
			this.groupBox1.Controls.Add(this.subjectDeleteMatchCount);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(296, 176);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 72);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Auto delete";
			// 
			// autoSubjectCheck
			// 
			this.autoSubjectCheck.Location = new System.Drawing.Point(8, 16);
			this.autoSubjectCheck.Name = "autoSubjectCheck";
			this.autoSubjectCheck.Size = new System.Drawing.Size(200, 24);
			this.autoSubjectCheck.TabIndex = 0;
			this.autoSubjectCheck.Text = "Delete matching messages";
			this.autoSubjectCheck.CheckStateChanged += new System.EventHandler(this.autoSubjectCheck_CheckStateChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Matches before deleting";
			// 
			// subjectDeleteMatchCount
			// 
			this.subjectDeleteMatchCount.Location = new System.Drawing.Point(152, 42);
			this.subjectDeleteMatchCount.Name = "subjectDeleteMatchCount";
			this.subjectDeleteMatchCount.Size = new System.Drawing.Size(56, 20);
			this.subjectDeleteMatchCount.TabIndex = 2;
			this.subjectDeleteMatchCount.ValueChanged += new System.EventHandler(this.subjectDeleteMatchCount_ValueChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.enablePhraseFilterCheck);
			this.groupBox2.Controls.Add(this.minimumWordCount);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(296, 256);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(216, 72);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Phrase filter";
			// 
			// enablePhraseFilterCheck
			// 
			this.enablePhraseFilterCheck.Location = new System.Drawing.Point(8, 16);
			this.enablePhraseFilterCheck.Name = "enablePhraseFilterCheck";
			this.enablePhraseFilterCheck.Size = new System.Drawing.Size(200, 24);
			this.enablePhraseFilterCheck.TabIndex = 0;
			this.enablePhraseFilterCheck.Text = "Enable the phrase filter";
			this.enablePhraseFilterCheck.CheckedChanged += new System.EventHandler(this.enablePhraseFilterCheck_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "Minimum words";
			// 
			// minimumWordCount
			// 
			this.minimumWordCount.Location = new System.Drawing.Point(104, 42);
			this.minimumWordCount.Name = "minimumWordCount";
			this.minimumWordCount.Size = new System.Drawing.Size(56, 20);
			this.minimumWordCount.TabIndex = 2;
			this.minimumWordCount.ValueChanged += new System.EventHandler(this.minimumWordCount_ValueChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(168, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 20);
			this.label4.TabIndex = 3;
			this.label4.Text = "words";
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(356, 336);
			this.saveButton.Name = "saveButton";
			this.saveButton.TabIndex = 8;
			this.saveButton.Text = "&Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(437, 336);
			this.exitButton.Name = "exitButton";
			this.exitButton.TabIndex = 9;
			this.exitButton.Text = "E&xit";
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem5});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4});
			this.menuItem1.Text = "&File";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "&Save";
			this.menuItem2.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "E&xit";
			this.menuItem4.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.helpMenuItem,
																					  this.menuItem6,
																					  this.aboutMenuItem});
			this.menuItem5.Text = "&Help";
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.Index = 0;
			this.helpMenuItem.Text = "&Help";
			this.helpMenuItem.Click += new System.EventHandler(this.helpMenuItem_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Index = 2;
			this.aboutMenuItem.Text = "&About";
			this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
			// 
			// Subjects
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 368);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.phraseBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "Subjects";
			this.Text = "Subject Phrases";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.subjectDeleteMatchCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minimumWordCount)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
