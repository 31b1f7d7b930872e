namespace KnockUtilities
{
	public partial class utilities
	{
		private System.Windows.Forms.TextBox statusBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Button restoreButton;
		private System.Windows.Forms.Button repairButton;
		private System.Windows.Forms.Button checkFileNameButton;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem helpMenuItem;
		private System.Data.OleDb.OleDbConnection myRepairConnection;
		private System.Data.OleDb.OleDbConnection myTempConnection;
		private System.Data.OleDb.OleDbConnection myTargetConnection;
		private System.Data.OleDb.OleDbConnection mySourceConnection;
		private System.Data.OleDb.OleDbDataAdapter myServersAdapter;
		private System.Data.OleDb.OleDbDataAdapter mySecretsAdapter;
		private System.Data.OleDb.OleDbDataAdapter mySettingsAdapter;
		private System.Data.OleDb.OleDbDataAdapter myTempAddressAdapter;
		private System.Data.OleDb.OleDbDataAdapter myTempServersAdapter;
		private System.Data.OleDb.OleDbDataAdapter myTempSecretsAdapter;
		private System.Data.OleDb.OleDbDataAdapter myTempSettingsAdapter;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand3;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand4;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand5;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand6;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand3;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand2;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand7;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand3;
		private KnockUtilities.myServersDataSet myServersDataSet1;
		private KnockUtilities.mySecretsDataSet mySecretsDataSet1;
		private KnockUtilities.mySettingsDataSet mySettingsDataSet1;
		private KnockUtilities.myTempSettingsDataSet myTempSettingsDataSet1;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.restoreButton = new System.Windows.Forms.Button();
			this.repairButton = new System.Windows.Forms.Button();
			this.checkFileNameButton = new System.Windows.Forms.Button();
			this.exitButton = new System.Windows.Forms.Button();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.helpMenuItem = new System.Windows.Forms.MenuItem();
			this.myRepairConnection = new System.Data.OleDb.OleDbConnection();
			this.myTempConnection = new System.Data.OleDb.OleDbConnection();
			this.myTargetConnection = new System.Data.OleDb.OleDbConnection();
			this.mySourceConnection = new System.Data.OleDb.OleDbConnection();
			this.myServersAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.mySecretsAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.mySettingsAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.myTempAddressAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.myTempServersAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.myTempSecretsAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.myTempSettingsAdapter = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand4 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand5 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand6 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand7 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand3 = new System.Data.OleDb.OleDbCommand();
			this.myServersDataSet1 = new KnockUtilities.myServersDataSet();
			this.mySecretsDataSet1 = new KnockUtilities.mySecretsDataSet();
			this.mySettingsDataSet1 = new KnockUtilities.mySettingsDataSet();
			this.myTempSettingsDataSet1 = new KnockUtilities.myTempSettingsDataSet();
			this.SuspendLayout();
			// 
			// statusBox
			// 
			this.statusBox.Location = new System.Drawing.Point(16, 48);
			this.statusBox.Multiline = true;
			this.statusBox.Name = "statusBox";
			this.statusBox.ReadOnly = true;
			this.statusBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.statusBox.Size = new System.Drawing.Size(328, 168);
			this.statusBox.TabIndex = 0;
			this.statusBox.Text = "";
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(360, 48);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(104, 23);
			this.browseButton.TabIndex = 1;
			this.browseButton.Text = "&Browse";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// restoreButton
			// 
			this.restoreButton.Location = new System.Drawing.Point(360, 80);
			this.restoreButton.Name = "restoreButton";
			this.restoreButton.Size = new System.Drawing.Size(104, 23);
			this.restoreButton.TabIndex = 2;
			this.restoreButton.Text = "&Restore";
			this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
			// 
			// repairButton
			// 
			this.repairButton.Location = new System.Drawing.Point(360, 112);
			this.repairButton.Name = "repairButton";
			this.repairButton.Size = new System.Drawing.Size(104, 23);
			this.repairButton.TabIndex = 3;
			this.repairButton.Text = "Re&pair";
			this.repairButton.Click += new System.EventHandler(this.repairButton_Click);
			// 
			// checkFileNameButton
			// 
			this.checkFileNameButton.Location = new System.Drawing.Point(360, 144);
			this.checkFileNameButton.Name = "checkFileNameButton";
			this.checkFileNameButton.Size = new System.Drawing.Size(104, 23);
			this.checkFileNameButton.TabIndex = 4;
			this.checkFileNameButton.Text = "&Check File Names";
			this.checkFileNameButton.Click += new System.EventHandler(this.checkFileNameButton_Click);
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(360, 192);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(104, 23);
			this.exitButton.TabIndex = 5;
			this.exitButton.Text = "E&xit";
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.Location = new System.Drawing.Point(16, 16);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(448, 23);
			this.fileNameLabel.TabIndex = 6;
			this.fileNameLabel.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "Browse for a backup to restore, or repair the current database.";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.helpMenuItem});
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.Index = 0;
			this.helpMenuItem.Text = "&Help";
			this.helpMenuItem.Click += new System.EventHandler(this.helpMenuItem_Click);
			// 
			// myServersAdapter
			// 
			this.myServersAdapter.SelectCommand = this.oleDbSelectCommand1;
			this.myServersAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "serversTable")});
			// 
			// mySecretsAdapter
			// 
			this.mySecretsAdapter.SelectCommand = this.oleDbSelectCommand2;
			this.mySecretsAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "secretTable")});
			// 
			// mySettingsAdapter
			// 
			this.mySettingsAdapter.SelectCommand = this.oleDbSelectCommand3;
			this.mySettingsAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "settings")});
			// 
			// myTempAddressAdapter
			// 
			this.myTempAddressAdapter.SelectCommand = this.oleDbSelectCommand4;
			this.myTempAddressAdapter.InsertCommand = this.oleDbInsertCommand1;
			this.myTempAddressAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "addressStatus")});
			// 
			// myTempServersAdapter
			// 
			this.myTempServersAdapter.SelectCommand = this.oleDbSelectCommand5;
			this.myTempServersAdapter.InsertCommand = this.oleDbInsertCommand2;
			this.myTempServersAdapter.UpdateCommand = this.oleDbUpdateCommand1;
			this.myTempServersAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "serversTable")});
			// 
			// myTempSecretsAdapter
			// 
			this.myTempSecretsAdapter.SelectCommand = this.oleDbSelectCommand6;
			this.myTempSecretsAdapter.InsertCommand = this.oleDbInsertCommand3;
			this.myTempSecretsAdapter.UpdateCommand = this.oleDbUpdateCommand2;
			this.myTempSecretsAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "secretTable")});
			// 
			// myTempSettingsAdapter
			// 
			this.myTempSettingsAdapter.SelectCommand = this.oleDbSelectCommand7;
			this.myTempSettingsAdapter.UpdateCommand = this.oleDbUpdateCommand3;
			this.myTempSettingsAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "settings")});
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT server, status, listServ FROM serversTable";
			this.oleDbSelectCommand1.Connection = this.myRepairConnection;
			// 
			// oleDbSelectCommand2
			// 
			this.oleDbSelectCommand2.CommandText = "SELECT secret, count, days, created, [select] FROM secretTable";
			this.oleDbSelectCommand2.Connection = this.myRepairConnection;
			// 
			// oleDbSelectCommand3
			// 
			this.oleDbSelectCommand3.CommandText = "SELECT * FROM settings";
			this.oleDbSelectCommand3.Connection = this.myTargetConnection;
			// 
			// oleDbSelectCommand4
			// 
			this.oleDbSelectCommand4.CommandText = "SELECT emailAddress, emailName, name, server, knockDelete, numMessagesReceived, status, subject, firstReceivedDate, lastReceivedDate, lastServer, returnPath, ipAddresses FROM addressStatus";
			this.oleDbSelectCommand4.Connection = this.myTempConnection;
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO addressStatus (emailAddress, emailName, name, server, knockDelete, numMessagesReceived, status, subject, firstReceivedDate, lastReceivedDate, lastServer, returnPath, ipAddresses) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand1.Connection = this.myTempConnection;
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("emailAddress", System.Data.OleDb.OleDbType.VarWChar, 150, "emailAddress"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("emailName", System.Data.OleDb.OleDbType.VarWChar, 64, "emailName"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("name", System.Data.OleDb.OleDbType.VarWChar, 50, "name"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("server", System.Data.OleDb.OleDbType.VarWChar, 64, "server"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("knockDelete", System.Data.OleDb.OleDbType.VarWChar, 50, "knockDelete"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("numMessagesReceived", System.Data.OleDb.OleDbType.Integer, 0, "numMessagesReceived"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("status", System.Data.OleDb.OleDbType.Integer, 0, "status"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("subject", System.Data.OleDb.OleDbType.VarWChar, 250, "subject"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("firstReceivedDate", System.Data.OleDb.OleDbType.Date, 0, "firstReceivedDate"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("lastReceivedDate", System.Data.OleDb.OleDbType.Date, 0, "lastReceivedDate"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("lastServer", System.Data.OleDb.OleDbType.VarWChar, 64, "lastServer"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("returnPath", System.Data.OleDb.OleDbType.VarWChar, 100, "returnPath"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ipAddresses", System.Data.OleDb.OleDbType.VarWChar, 100, "ipAddresses"));
			// 
			// oleDbSelectCommand5
			// 
			this.oleDbSelectCommand5.CommandText = "SELECT server, status, listServ FROM serversTable";
			this.oleDbSelectCommand5.Connection = this.myTempConnection;
			// 
			// oleDbInsertCommand2
			// 
			this.oleDbInsertCommand2.CommandText = "INSERT INTO serversTable (server, status, listServ) VALUES (?, ?, ?)";
			this.oleDbInsertCommand2.Connection = this.myTempConnection;
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("server", System.Data.OleDb.OleDbType.VarWChar, 64, "server"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("status", System.Data.OleDb.OleDbType.VarWChar, 50, "status"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("listServ", System.Data.OleDb.OleDbType.Boolean, 0, "listServ"));
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE serversTable SET server = ?, status = ?, listServ = ? WHERE (server = ?)";
			this.oleDbUpdateCommand1.Connection = this.myTempConnection;
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("server", System.Data.OleDb.OleDbType.VarWChar, 64, "server"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("status", System.Data.OleDb.OleDbType.VarWChar, 50, "status"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("listServ", System.Data.OleDb.OleDbType.Boolean, 0, "listServ"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_server", System.Data.OleDb.OleDbType.VarWChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "server", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbSelectCommand6
			// 
			this.oleDbSelectCommand6.CommandText = "SELECT secret, count, days, created, [select] FROM secretTable";
			this.oleDbSelectCommand6.Connection = this.myTempConnection;
			// 
			// oleDbInsertCommand3
			// 
			this.oleDbInsertCommand3.CommandText = "INSERT INTO secretTable (secret, count, days, created, [select]) VALUES (?, ?, ?, ?, ?)";
			this.oleDbInsertCommand3.Connection = this.myTempConnection;
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("secret", System.Data.OleDb.OleDbType.VarWChar, 100, "secret"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("count", System.Data.OleDb.OleDbType.Integer, 0, "count"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("days", System.Data.OleDb.OleDbType.Integer, 0, "days"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("created", System.Data.OleDb.OleDbType.Date, 0, "created"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("select", System.Data.OleDb.OleDbType.Boolean, 0, "select"));
			// 
			// oleDbUpdateCommand2
			// 
			this.oleDbUpdateCommand2.CommandText = "UPDATE secretTable SET secret = ?, count = ?, days = ?, created = ?, [select] = ? WHERE (secret = ?)";
			this.oleDbUpdateCommand2.Connection = this.myTempConnection;
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("secret", System.Data.OleDb.OleDbType.VarWChar, 100, "secret"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("count", System.Data.OleDb.OleDbType.Integer, 0, "count"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("days", System.Data.OleDb.OleDbType.Integer, 0, "days"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("created", System.Data.OleDb.OleDbType.Date, 0, "created"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("select", System.Data.OleDb.OleDbType.Boolean, 0, "select"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_secret", System.Data.OleDb.OleDbType.VarWChar, 100, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "secret", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbSelectCommand7
			// 
			this.oleDbSelectCommand7.CommandText = "SELECT * FROM settings";
			this.oleDbSelectCommand7.Connection = this.myTempConnection;
			// 
			// oleDbUpdateCommand3
			// 
			this.oleDbUpdateCommand3.CommandText = "UPDATE settings SET username = ?, password = ?, popServer = ?, smtpServer = ?, emailAddress = ?, popPort = ?, smtpPort = ?, sendEmailRecievedMessage = ?, sendKnockItTagLine = ?, allowCodedSubject = ?, secretSubjectCode = ?, secretCodeDays = ?, deleteOldCheck = ?, deniedAddressDays = ?, pendingEmailDays = ?, trialInstallDate = ?, lastCheckDate = ?, myEmailNotification = ?, knockItTagLine = ?, subjectText = ?, deniedDays = ?, registered = ?, registeredDate = ?, registrationCode = ? WHERE (id = ?)";
			this.oleDbUpdateCommand3.Connection = this.myTempConnection;
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("username", System.Data.OleDb.OleDbType.VarWChar, 64, "username"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("password", System.Data.OleDb.OleDbType.VarWChar, 50, "password"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("popServer", System.Data.OleDb.OleDbType.VarWChar, 64, "popServer"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("smtpServer", System.Data.OleDb.OleDbType.VarWChar, 64, "smtpServer"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("emailAddress", System.Data.OleDb.OleDbType.VarWChar, 150, "emailAddress"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("popPort", System.Data.OleDb.OleDbType.Integer, 0, "popPort"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("smtpPort", System.Data.OleDb.OleDbType.Integer, 0, "smtpPort"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("sendEmailRecievedMessage", System.Data.OleDb.OleDbType.Boolean, 0, "sendEmailRecievedMessage"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("sendKnockItTagLine", System.Data.OleDb.OleDbType.Boolean, 0, "sendKnockItTagLine"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("allowCodedSubject", System.Data.OleDb.OleDbType.Boolean, 0, "allowCodedSubject"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("secretSubjectCode", System.Data.OleDb.OleDbType.VarWChar, 100, "secretSubjectCode"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("secretCodeDays", System.Data.OleDb.OleDbType.Integer, 0, "secretCodeDays"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("deleteOldCheck", System.Data.OleDb.OleDbType.Boolean, 0, "deleteOldCheck"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("deniedAddressDays", System.Data.OleDb.OleDbType.Integer, 0, "deniedAddressDays"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("pendingEmailDays", System.Data.OleDb.OleDbType.Integer, 0, "pendingEmailDays"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("trialInstallDate", System.Data.OleDb.OleDbType.Date, 0, "trialInstallDate"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("lastCheckDate", System.Data.OleDb.OleDbType.Date, 0, "lastCheckDate"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("myEmailNotification", System.Data.OleDb.OleDbType.VarWChar, 255, "myEmailNotification"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("knockItTagLine", System.Data.OleDb.OleDbType.VarWChar, 255, "knockItTagLine"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("subjectText", System.Data.OleDb.OleDbType.VarWChar, 250, "subjectText"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("deniedDays", System.Data.OleDb.OleDbType.Integer, 0, "deniedDays"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("registered", System.Data.OleDb.OleDbType.Boolean, 0, "registered"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("registeredDate", System.Data.OleDb.OleDbType.Date, 0, "registeredDate"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("registrationCode", System.Data.OleDb.OleDbType.VarWChar, 50, "registrationCode"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_id", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null));
			// 
			// myServersDataSet1
			// 
			this.myServersDataSet1.DataSetName = "myServersDataSet";
			// 
			// mySecretsDataSet1
			// 
			this.mySecretsDataSet1.DataSetName = "mySecretsDataSet";
			// 
			// mySettingsDataSet1
			// 
			this.mySettingsDataSet1.DataSetName = "mySettingsDataSet";
			// 
			// myTempSettingsDataSet1
			// 
			this.myTempSettingsDataSet1.DataSetName = "myTempSettingsDataSet";
			// 
			// utilities
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 232);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fileNameLabel);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.checkFileNameButton);
			this.Controls.Add(this.repairButton);
			this.Controls.Add(this.restoreButton);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.statusBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "utilities";
			this.Text = "Knock Utilities";
			this.Load += new System.EventHandler(this.utilities_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
