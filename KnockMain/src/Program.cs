using System;
using System.Windows.Forms;

namespace KnockMain
{
	public class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// Only the first argument is read: "subjects" runs the phrase filter form, and
			// anything else, or nothing, runs the notification form.
			if(args.Length > 0 && args[0] == "subjects")
			{
				Application.Run(new Subjects());
			}
			else
			{
				Application.Run(new EmailNotification());
			}
		}
	}
}
