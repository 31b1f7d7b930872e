using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;

namespace KnockMain
{
	/// <summary>
	/// Keeps each setting as a name=value line of knockSettings.txt in the data folder. A missing
	/// file reads as no settings.
	/// </summary>
	public class KnockFiler
	{
		private string fileName;
		private string settingName;
		private string settingValue;

		public KnockFiler()
		{
			RegistryKey myRegKey = Registry.LocalMachine.OpenSubKey("Software\\Caldenor Networks\\myDataPath");
			fileName = (string)myRegKey.GetValue("DataPath") + "knockSettings.txt";
			myRegKey.Close();
		}

		/// <summary>
		/// Setting the name loads that setting's stored value into SettingValue when the file has
		/// it; otherwise SettingValue keeps what it held, which serves as the default.
		/// </summary>
		public string SettingName
		{
			get { return settingName; }
			set
			{
				settingName = value;
				foreach (string line in readLines())
				{
					if (line.StartsWith(settingName + "="))
					{
						settingValue = line.Substring(settingName.Length + 1);
					}
				}
			}
		}

		public string SettingValue
		{
			get { return settingValue; }
			set { settingValue = value; }
		}

		/// <summary>
		/// Stores the value under SettingName, replacing that setting's line or adding one.
		/// </summary>
		public void setSettingValue(string myValue)
		{
			settingValue = myValue;
			ArrayList lines = new ArrayList(readLines());
			int index = lines.Count;
			for (int i = 0; i < lines.Count; i++)
			{
				if (((string)lines[i]).StartsWith(settingName + "="))
				{
					index = i;
					lines.RemoveAt(i);
					break;
				}
			}
			lines.Insert(index, settingName + "=" + settingValue);
			File.WriteAllLines(fileName, (string[])lines.ToArray(typeof(string)));
		}

		private string[] readLines()
		{
			return File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0];
		}
	}
}
