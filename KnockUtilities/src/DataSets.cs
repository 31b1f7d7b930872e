/*
 * Builds DataSet schemas in code: one full addressStatus table whose defaults fill gaps in rows,
 * and single-table sets that declare only a primary key and let an adapter's Fill add the other
 * columns. The Temp subclasses add nothing; they give the same schema under a second type name.
 */
using System;
using System.Data;

namespace KnockUtilities
{
	/// <summary>
	/// The version 4 addressStatus table, keyed on emailAddress. Older tables are padded with the
	/// columns they lack, taking the types and default values from here.
	/// </summary>
	public class myRepairDataSet : DataSet
	{
		public myRepairDataSet()
		{
			DataTable addressStatus = this.Tables.Add("addressStatus");
			addressStatus.Columns.Add("emailAddress", typeof(string));
			// DefaultValue is applied to rows from NewRow when a column is left unset, so padded
			// rows read none rather than DBNull.
			addressStatus.Columns.Add("emailName", typeof(string)).DefaultValue = "none";
			addressStatus.Columns.Add("name", typeof(string)).DefaultValue = "none";
			addressStatus.Columns.Add("server", typeof(string)).DefaultValue = "none";
			addressStatus.Columns.Add("knockDelete", typeof(string)).DefaultValue = "none";
			addressStatus.Columns.Add("numMessagesReceived", typeof(int)).DefaultValue = 1;
			addressStatus.Columns.Add("status", typeof(int)).DefaultValue = 300;
			addressStatus.Columns.Add("subject", typeof(string)).DefaultValue = "none";
			// The date columns have no default, so unset dates stay DBNull.
			addressStatus.Columns.Add("firstReceivedDate", typeof(DateTime));
			addressStatus.Columns.Add("lastReceivedDate", typeof(DateTime));
			addressStatus.Columns.Add("lastServer", typeof(string)).DefaultValue = "none";
			addressStatus.Columns.Add("returnPath", typeof(string)).DefaultValue = "none";
			addressStatus.Columns.Add("ipAddresses", typeof(string)).DefaultValue = "none";
			// The key rejects a null or duplicate address with a constraint exception and lets
			// Rows.Find look a row up by address.
			addressStatus.PrimaryKey = new DataColumn[] { addressStatus.Columns["emailAddress"] };
		}
	}

	public class myTempAddressDataSet : myRepairDataSet
	{
	}

	/// <summary>
	/// A data set of one table whose other columns come from the adapter's Fill.
	/// </summary>
	public class KeyedDataSet : DataSet
	{
		public KeyedDataSet(string tableName, string keyName, Type keyType)
		{
			DataTable table = this.Tables.Add(tableName);
			// With a key present, Fill merges a fetched row into the row with the same key value
			// instead of adding a copy.
			table.PrimaryKey = new DataColumn[] { table.Columns.Add(keyName, keyType) };
		}
	}

	public class myServersDataSet : KeyedDataSet
	{
		public myServersDataSet() : base("serversTable", "server", typeof(string))
		{
		}
	}

	public class myTempServersDataSet : myServersDataSet
	{
	}

	public class mySecretsDataSet : KeyedDataSet
	{
		public mySecretsDataSet() : base("secretTable", "secret", typeof(string))
		{
		}
	}

	public class myTempSecretsDataSet : mySecretsDataSet
	{
	}

	public class mySettingsDataSet : KeyedDataSet
	{
		public mySettingsDataSet() : base("settings", "id", typeof(int))
		{
		}
	}

	public class myTempSettingsDataSet : mySettingsDataSet
	{
	}
}
