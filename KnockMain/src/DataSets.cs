using System;
using System.Data;

namespace KnockMain
{
	/// <summary>
	/// The settings table of knockitV2.mdb, keyed on id; the adapter's Fill adds the other columns.
	/// </summary>
	public class myNotificationDataSet : DataSet
	{
		public myNotificationDataSet()
		{
			DataTable settings = this.Tables.Add("settings");
			settings.PrimaryKey = new DataColumn[] { settings.Columns.Add("id", typeof(int)) };
		}
	}

	/// <summary>
	/// The phrase list of the subject filter. Its "Phrases" table comes from Subjects.xsd.
	/// </summary>
	public class PhraseList : DataSet
	{
	}
}
