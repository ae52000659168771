/*
 * A settable holder for a database parameter's name, DbType and value. The three-argument
 * constructor assigns them through the properties, while the parameterless one leaves name and
 * value null.
 */
using System;
using System.Data;

namespace NormeLin
{
	public class SpDbParameter
	{
		private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private DbType _type;

		public DbType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		private object _value;

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public SpDbParameter()
		{
		}

		public SpDbParameter(string name, DbType type, object value)
		{
			Name = name;
			Type = type;
			Value = value;
		}
	}
}
