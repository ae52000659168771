/*
 * Builds a settings text made of one section header line followed by one key=value line per key,
 * and writes it to disk. The typed Add methods turn values into strings and all pass through
 * AddKey, which keeps the first key stored under a name and silently ignores later ones with the
 * same name. Save writes the text from ToString to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jalvavel.SqlServerInstall.SqlServerConfigFile
{
	public class ConfigFile
	{
		private string _section;
		Dictionary<string, ConfigKey> _keys = new Dictionary<string, ConfigKey>();

		public ConfigFile(string section)
		{
			// A null section is rejected here.
			if(section==null) throw new ArgumentNullException("section");
			_section=section;
		}

		public void AddIntKey(string key, int value)
		{
			var k = new ConfigKey(key, value.ToString());
			AddKey(k);
		}
		
		public void AddBoolKey(string key, bool value)
		{
			string v = "True";
			if(!value) v = "False";
            
			// No quoting flag is passed, so ConfigKey's default applies and the value is quoted,
			// e.g. X="False"; AddIntKey behaves the same way.
			var k = new ConfigKey(key, v);
			AddKey(k);
		}
		
		public void AddStringKey(string key, string value, bool quotesValue = true)
		{
			var k = new ConfigKey(key, value ,quotesValue);
			AddKey(k);
		}
		
		public void AddKey(ConfigKey key)
		{
			// A duplicate name is dropped without an exception, so the first value added wins.
			if(!_keys.ContainsKey(key.Key))
				_keys.Add(key.Key,key);
		}
		
		public void Save(string fileName)
		{

			// Little-endian UTF-16 with no byte-order mark; the StreamWriter's false argument
			// overwrites any existing file.
			Encoding encoding = new UnicodeEncoding( false, false);

			using(StreamWriter sw=new StreamWriter(fileName,false, encoding))
			{
				sw.Write(ToString());
			}
		}
		
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			
			// The header is written exactly as passed in.
			sb.AppendLine(_section);
			foreach(var key in _keys)
			{
				sb.AppendLine(key.Value.ToString());
			}
			
			return sb.ToString();
		}
	}
}
