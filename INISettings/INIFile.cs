using System;
using System.Collections.Generic;
using System.IO;

namespace INISettings
{
	/// <summary>
	/// Reads an INI file as the Windows profile functions do: section and key names match
	/// without regard to case, values are trimmed and ';' lines are comments. A missing file
	/// has no sections.
	/// </summary>
	public class INIFile
	{
		private Dictionary<string, Dictionary<string, string>> _sections =
			new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public INIFile(string path)
		{
			string[] lines;
			try
			{
				lines = File.ReadAllLines(path);
			}
			catch (IOException)
			{
				lines = new string[0];
			}
			Dictionary<string, string> section = null;
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				int equals = line.IndexOf('=');
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					string name = line.Substring(1, line.Length - 2).Trim();
					if (!_sections.TryGetValue(name, out section))
					{
						section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						_sections[name] = section;
					}
				}
				else if (section != null && !line.StartsWith(";") && equals > 0)
				{
					section[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
				}
			}
		}

		public string[] getSectionNames()
		{
			return new List<string>(_sections.Keys).ToArray();
		}

		public string getValue(string section, string key, string defaultValue)
		{
			Dictionary<string, string> keys;
			string value;
			if (_sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
			{
				return value;
			}
			return defaultValue;
		}
	}
}
