/*
 * Holds an increment count, a length and a pitch for a weld, plus a link to the owning
 * AssemblyWeld. Clone goes through the copy constructor. The equality operator, which both Equals
 * overloads use, compares only the three numbers.
 */
using System;

namespace ValvoNia.Cad.Cam3D.Toolings;

public class AssemblyWeldShapeLine : ICloneable, IEquatable<AssemblyWeldShapeLine>
{
	/// <summary>
	/// This starts at 1 rather than 0, so a shape line made with the first constructor has one
	/// increment. The setter checks nothing, so a zero or negative count is kept as given.
	/// </summary>
	private int nbIncrements = 1;

	private double length;

	private double pitch;

	private AssemblyWeld weld;

	public int NbIncrements
	{
		get
		{
			return nbIncrements;
		}
		set
		{
			nbIncrements = value;
		}
	}

	public double Length
	{
		get
		{
			return length;
		}
		set
		{
			length = value;
		}
	}

	public double Pitch
	{
		get
		{
			return pitch;
		}
		set
		{
			pitch = value;
		}
	}

	public AssemblyWeld Weld
	{
		get
		{
			return weld;
		}
		set
		{
			weld = value;
		}
	}

	public AssemblyWeldShapeLine(AssemblyWeld weld)
	{
		this.weld = weld;
	}

	public AssemblyWeldShapeLine(AssemblyWeldShapeLine clone)
	{
		NbIncrements = clone.NbIncrements;
		Length = clone.Length;
		Pitch = clone.Pitch;
	}

	public object Clone()
	{
		return new AssemblyWeldShapeLine(this);
	}

	public static bool operator ==(AssemblyWeldShapeLine left, AssemblyWeldShapeLine right)
	{
		if ((object)left == null && (object)right == null)
		{
			return true;
		}
		if ((object)left == null)
		{
			return false;
		}
		if ((object)right == null)
		{
			return false;
		}
		// Length and pitch are compared exactly, so 100.0 and a computed 99.9999999 count as
		// different shape lines.
		if (left.NbIncrements == right.NbIncrements && left.Pitch == right.Pitch && left.Length == right.Length)
		{
			return true;
		}
		return false;
	}

	public static bool operator !=(AssemblyWeldShapeLine left, AssemblyWeldShapeLine right)
	{
		return !(left == right);
	}

	public bool Equals(AssemblyWeldShapeLine other)
	{
		return this == other;
	}

	public override bool Equals(object other)
	{
		if (other is AssemblyWeldShapeLine)
		{
			return this == (AssemblyWeldShapeLine)other;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}
