/*
 * Holds one name/value pair and renders it as name=value, or as name="value" when quoting is on,
 * which is the default.
 */
using System;

namespace Jalvavel.SqlServerInstall.SqlServerConfigFile
{
	public class ConfigKey
	{
		private string _key;

		public string Key => _key;

		private string _value;

		public string Value => _value;


		private bool _quotesValue = true;

		public ConfigKey(string key, string value, bool quotesValue = true)
		{
			// An empty key also throws ArgumentNullException; a null value is allowed.
			if (string.IsNullOrEmpty(key))
				throw new ArgumentNullException();
			
			_key = key;
			_value = value;
			_quotesValue = quotesValue;
		}

		public override string ToString()
		{
			if (!_quotesValue)
				return string.Format("{0}={1}",_key,_value);
			
			return string.Format("{0}=\"{1}\"",_key,_value);
		}
	}
}
