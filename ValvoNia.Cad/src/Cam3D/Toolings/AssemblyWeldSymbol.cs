/*
 * Holds the placement data of a weld symbol: a part id, a part item id, a part plane, a 2D
 * location and an arrow side, plus a link to the owning AssemblyWeld. The first constructor sets
 * both ids to -1, the face to Unknown, the location to null and the arrow to Left. Equality
 * compares these five fields and never the Weld link, and the hash is built from the same fields
 * except the location.
 */
using System;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.Toolings;

public class AssemblyWeldSymbol : ICloneable, IEquatable<AssemblyWeldSymbol>
{
	private int partId;

	private int partItemId;

	private PartPlane face;

	private Point2D location;

	private ArrowLocation arrow;

	private AssemblyWeld weld;

	public int PartId
	{
		get
		{
			return partId;
		}
		set
		{
			partId = value;
		}
	}

	public int PartItemId
	{
		get
		{
			return partItemId;
		}
		set
		{
			partItemId = value;
		}
	}

	public PartPlane Face
	{
		get
		{
			return face;
		}
		set
		{
			face = value;
		}
	}

	public Point2D Location
	{
		get
		{
			return location;
		}
		set
		{
			location = value;
		}
	}

	public ArrowLocation Arrow
	{
		get
		{
			return arrow;
		}
		set
		{
			arrow = value;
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

	public AssemblyWeldSymbol(AssemblyWeld weld)
	{
		partId = -1;
		partItemId = -1;
		face = PartPlane.Unknown;
		location = null;
		arrow = ArrowLocation.Left;
		this.weld = weld;
	}

	public AssemblyWeldSymbol(AssemblyWeldSymbol clone)
	{
	}

	public object Clone()
	{
		return new AssemblyWeldSymbol(this);
	}

	public static bool operator ==(AssemblyWeldSymbol left, AssemblyWeldSymbol right)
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
		// Ids, face and arrow are compared by value. The location goes through object.Equals,
		// which handles nulls: two symbols that both have no location match, a null and a set
		// point never do, and two set points use the point type's own Equals.
		return left.partId == right.partId && left.partItemId == right.partItemId && left.face == right.face && object.Equals(left.location, right.location) && left.arrow == right.arrow;
	}

	public static bool operator !=(AssemblyWeldSymbol left, AssemblyWeldSymbol right)
	{
		return !(left == right);
	}

	public bool Equals(AssemblyWeldSymbol other)
	{
		return this == other;
	}

	public override bool Equals(object other)
	{
		if (other is AssemblyWeldSymbol)
		{
			return this == (AssemblyWeldSymbol)other;
		}
		return false;
	}

	/// <summary>
	/// The hash XORs the four integer fields, and equal symbols always share these fields, so their
	/// hashes agree. Matching ids cancel out: partId 3 with partItemId 3 gives 0, the same as -1
	/// with -1.
	/// </summary>
	public override int GetHashCode()
	{
		// The location is left out: points compare with a tolerance.
		return partId ^ partItemId ^ (int)face ^ (int)arrow;
	}
}
