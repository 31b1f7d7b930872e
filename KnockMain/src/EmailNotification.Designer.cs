namespace KnockMain
{
	public partial class EmailNotification
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.knockItTagText = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.myEmailNotificationText = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.subjectText = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.openFileItem = new System.Windows.Forms.Button();
			this.saveKnockItEmailItem = new System.Windows.Forms.Button();
			this.closeItem = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.helpMenuItem = new System.Windows.Forms.MenuItem();
			this.aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.myNotificationConnection = new System.Data.OleDb.OleDbConnection();
			this.myNotificationAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.myNotificationDataSet1 = new KnockMain.myNotificationDataSet();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.knockItTagText);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.myEmailNotificationText);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.subjectText);
			this.groupBox1.Location = new System.Drawing.Point(8, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 336);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Notification sent to new senders";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Subject";
			// 
			// subjectText
			// 
			this.subjectText.Location = new System.Drawing.Point(16, 40);
			this.subjectText.MaxLength = 250;
			this.subjectText.Name = "subjectText";
			this.subjectText.Size = new System.Drawing.Size(448, 20);
			this.subjectText.TabIndex = 1;
			this.subjectText.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(448, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Message";
			// 
			// myEmailNotificationText
			// 
			this.myEmailNotificationText.Location = new System.Drawing.Point(16, 88);
			this.myEmailNotificationText.Name = "myEmailNotificationText";
			this.myEmailNotificationText.Size = new System.Drawing.Size(448, 152);
			this.myEmailNotificationText.TabIndex = 3;
			this.myEmailNotificationText.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 248);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(448, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Tag line";
			// 
			// knockItTagText
			// 
			this.knockItTagText.Location = new System.Drawing.Point(16, 264);
			this.knockItTagText.Name = "knockItTagText";
			this.knockItTagText.Size = new System.Drawing.Size(448, 56);
			this.knockItTagText.TabIndex = 5;
			this.knockItTagText.Text = "";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// openFileItem
			// 
			this.openFileItem.Location = new System.Drawing.Point(8, 416);
			this.openFileItem.Name = "openFileItem";
			this.openFileItem.TabIndex = 1;
			this.openFileItem.Text = "&Open";
			this.openFileItem.Click += new System.EventHandler(this.openFileItem_Click);
			// 
			// saveKnockItEmailItem
			// 
			this.saveKnockItEmailItem.Location = new System.Drawing.Point(332, 416);
			this.saveKnockItEmailItem.Name = "saveKnockItEmailItem";
			this.saveKnockItEmailItem.TabIndex = 2;
			this.saveKnockItEmailItem.Text = "&Save";
			this.saveKnockItEmailItem.Click += new System.EventHandler(this.saveKnockItEmailItem_Click);
			// 
			// closeItem
			// 
			this.closeItem.Location = new System.Drawing.Point(413, 416);
			this.closeItem.Name = "closeItem";
			this.closeItem.TabIndex = 3;
			this.closeItem.Text = "&Close";
			this.closeItem.Click += new System.EventHandler(this.closeItem_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem6});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem5});
			this.menuItem1.Text = "&File";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "&Open...";
			this.menuItem2.Click += new System.EventHandler(this.openFileItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "&Save";
			this.menuItem3.Click += new System.EventHandler(this.saveKnockItEmailItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "&Close";
			this.menuItem5.Click += new System.EventHandler(this.closeItem_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.helpMenuItem,
																					  this.aboutMenuItem});
			this.menuItem6.Text = "&Help";
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.Index = 0;
			this.helpMenuItem.Text = "&Help";
			this.helpMenuItem.Click += new System.EventHandler(this.helpMenuItem_Click);
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Index = 1;
			this.aboutMenuItem.Text = "&About";
			this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(480, 56);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// myNotificationAdapter
			// 
			this.myNotificationAdapter.DeleteCommand = this.oleDbDeleteCommand1;
			this.myNotificationAdapter.InsertCommand = this.oleDbInsertCommand1;
			this.myNotificationAdapter.SelectCommand = this.oleDbSelectCommand1;
			this.myNotificationAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "settings")});
			this.myNotificationAdapter.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT id, subjectText FROM settings";
			this.oleDbSelectCommand1.Connection = this.myNotificationConnection;
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO settings (id, subjectText) VALUES (?, ?)";
			this.oleDbInsertCommand1.Connection = this.myNotificationConnection;
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("id", System.Data.OleDb.OleDbType.Integer, 0, "id"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("subjectText", System.Data.OleDb.OleDbType.VarWChar, 250, "subjectText"));
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE settings SET subjectText = ? WHERE (id = ?)";
			this.oleDbUpdateCommand1.Connection = this.myNotificationConnection;
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("subjectText", System.Data.OleDb.OleDbType.VarWChar, 250, "subjectText"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_id", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM settings WHERE (id = ?)";
			this.oleDbDeleteCommand1.Connection = this.myNotificationConnection;
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_id", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null));
			// 
			// myNotificationDataSet1
			// 
			this.myNotificationDataSet1.DataSetName = "myNotificationDataSet";
			// 
			// EmailNotification
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 448);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.closeItem);
			this.Controls.Add(this.saveKnockItEmailItem);
			this.Controls.Add(this.openFileItem);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "EmailNotification";
			this.Text = "Email Notification";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
