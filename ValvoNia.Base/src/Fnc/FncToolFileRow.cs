/*
 * Models one row of a tool file, with a type, validity flag, material id and life time, plus
 * helpers that turn text into a number or DBNull.Value.
 */
using System;

namespace ValvoNia.Base.Fnc;

[System.Diagnostics.DebuggerDisplay("Type={this.Type}")]
public abstract partial class FncToolFileRow
{
	protected Enums.ToolType typ;

	protected bool isValid;

	protected object matID;

	protected int lifeTime;

	public Enums.ToolType Type => typ;

	public bool IsValid => isValid;

	public object MatId => matID;

	public int LifeTime
	{
		get
		{
			return lifeTime;
		}
		set
		{
			lifeTime = value;
		}
	}

	public FncToolFileRow(string pLine)
	{
		isValid = true;
		// Stores the token as a string, so MatId holds a string despite its object type.
		matID = GetTokenValue(pLine, bz.byx(53279)).ToString();
	}

	public FncToolFileRow()
	{
		isValid = false;
	}

	protected object DoubleOrDBNull(string value)
	{
		double doubleValue;
		// Parsing follows the number format of Variables.Culture, and text that fails to parse
		// yields DBNull.Value rather than an exception.
		if (double.TryParse(value, System.Globalization.NumberStyles.Float, (IFormatProvider)Variables.Culture.NumberFormat, out doubleValue))
		{
			return doubleValue;
		}
		return DBNull.Value;
	}

	protected object IntegerOrDBNull(string value)
	{
		int intValue;
		if (int.TryParse(value, System.Globalization.NumberStyles.Integer, (IFormatProvider)Variables.Culture.NumberFormat, out intValue))
		{
			return intValue;
		}
		return DBNull.Value;
	}
}
