/*
 * A progress window whose write-only properties pass values straight to a message label and two
 * progress bars: progressBar for the current table and restoreBar for the job's stages. Nothing is
 * stored here; each setter changes its control at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KnockUtilities
{
	/// <summary>
	/// Shows what a restore or repair is doing: a message, the progress through the current table
	/// and the progress through the stages of the whole job.
	/// </summary>
	public class StatusForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.ProgressBar restoreBar;

		public StatusForm()
		{
			InitializeComponent();
		}

		public string Message
		{
			set { messageLabel.Text = value; }
		}

		public int ProgressMinValue
		{
			set { progressBar.Minimum = value; }
		}

		public int ProgressMaxValue
		{
			set { progressBar.Maximum = value; }
		}

		public int ProgressCurrentValue
		{
			// A value outside the bar's Minimum to Maximum throws ArgumentOutOfRangeException, so
			// set the range first.
			set { progressBar.Value = value; }
		}

		public int RestoreBarMin
		{
			set { restoreBar.Minimum = value; }
		}

		public int RestoreBarMax
		{
			set { restoreBar.Maximum = value; }
		}

		public int RestoreBarCurrent
		{
			set { restoreBar.Value = value; }
		}

		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.restoreBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(16, 16);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(328, 23);
			this.messageLabel.TabIndex = 0;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 48);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(328, 20);
			this.progressBar.TabIndex = 1;
			// 
			// restoreBar
			// 
			this.restoreBar.Location = new System.Drawing.Point(16, 80);
			this.restoreBar.Name = "restoreBar";
			this.restoreBar.Size = new System.Drawing.Size(328, 20);
			this.restoreBar.TabIndex = 2;
			// 
			// StatusForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 116);
			this.Controls.Add(this.restoreBar);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "StatusForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please Wait";
			this.ResumeLayout(false);
		}
	}
}
