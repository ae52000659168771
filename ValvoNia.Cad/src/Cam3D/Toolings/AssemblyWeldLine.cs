/*
 * Holds the parameters of one weld line (prefix text, type, size, angle, contour, finish, root,
 * effective throat and opening) together with a link to the owning AssemblyWeld. The first
 * constructor sets every enum to None and the prefix to an empty string, and leaves the numbers at
 * zero. Clone goes through the copy constructor. The equality operator, which both Equals
 * overloads use, compares the nine parameters by value and never the Weld link.
 */
using System;

namespace ValvoNia.Cad.Cam3D.Toolings;

public class AssemblyWeldLine : ICloneable, IEquatable<AssemblyWeldLine>
{
	private string prefix;

	private AssemblyWeldType type;

	private double size;

	private double angle;

	private AssemblyWeldContour contour;

	private AssemblyWeldFinish finish;

	private double root;

	private double effectiveThroat;

	private double opening;

	private AssemblyWeld weld;

	public string Prefix
	{
		get
		{
			return prefix;
		}
		set
		{
			prefix = value;
		}
	}

	public AssemblyWeldType Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	public double Size
	{
		get
		{
			return size;
		}
		set
		{
			size = value;
		}
	}

	public double Angle
	{
		get
		{
			return angle;
		}
		set
		{
			angle = value;
		}
	}

	public AssemblyWeldContour Contour
	{
		get
		{
			return contour;
		}
		set
		{
			contour = value;
		}
	}

	public AssemblyWeldFinish Finish
	{
		get
		{
			return finish;
		}
		set
		{
			finish = value;
		}
	}

	public double Root
	{
		get
		{
			return root;
		}
		set
		{
			root = value;
		}
	}

	public double EffectiveThroat
	{
		get
		{
			return effectiveThroat;
		}
		set
		{
			effectiveThroat = value;
		}
	}

	public double Opening
	{
		get
		{
			return opening;
		}
		set
		{
			opening = value;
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

	public AssemblyWeldLine(AssemblyWeld weld)
	{
		prefix = string.Empty;
		type = AssemblyWeldType.None;
		contour = AssemblyWeldContour.None;
		finish = AssemblyWeldFinish.None;
		this.weld = weld;
	}

	/// <summary>
	/// The null check keeps a null source prefix from throwing, and in that case the copy's prefix
	/// stays null rather than the empty string the other constructor sets.
	/// </summary>
	public AssemblyWeldLine(AssemblyWeldLine clone)
	{
		if (clone.Prefix != null)
		{
			prefix = (string)clone.Prefix.Clone();
		}
		Type = clone.Type;
		Size = clone.Size;
		Angle = clone.Angle;
		Contour = clone.Contour;
		Finish = clone.Finish;
		Root = clone.Root;
		EffectiveThroat = clone.EffectiveThroat;
		Opening = clone.Opening;
	}

	public object Clone()
	{
		return new AssemblyWeldLine(this);
	}

	/// <summary>
	/// Two nulls are equal and exactly one null is never equal; otherwise all nine parameters must
	/// match. The prefix is compared by string content. Doubles are compared exactly, so a size of
	/// 0.3 and one computed as 0.1 + 0.2 differ, and a NaN in any numeric field makes a line
	/// unequal even to itself.
	/// </summary>
	public static bool operator ==(AssemblyWeldLine left, AssemblyWeldLine right)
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
		if (left.Prefix == right.Prefix && left.Type == right.Type && left.Size == right.Size && left.Contour == right.Contour && left.EffectiveThroat == right.EffectiveThroat && left.Opening == right.Opening && left.Root == right.Root && left.Angle == right.Angle && left.Finish == right.Finish)
		{
			return true;
		}
		return false;
	}

	public static bool operator !=(AssemblyWeldLine left, AssemblyWeldLine right)
	{
		return !(left == right);
	}

	public bool Equals(AssemblyWeldLine other)
	{
		return this == other;
	}

	/// <summary>
	/// Both Equals overloads defer to the operator, so all three give the same answer, and an
	/// object of any other type, or null, gives false.
	/// </summary>
	public override bool Equals(object other)
	{
		if (other is AssemblyWeldLine)
		{
			return this == (AssemblyWeldLine)other;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}
