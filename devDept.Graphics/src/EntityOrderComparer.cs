/*
 * Compares two entities by deriving a boolean for each through a Workspace helper, then passing
 * both entities and flags to the inherited comparison.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

internal sealed class EntityOrderComparer : EntityComparerBase
{
	public EntityOrderComparer(Point3D point, LayerKeyedCollection layers, MaterialKeyedCollection materials) : base(point, layers, materials)
	{
	}

	public override int Compare(Entity x, Entity y)
	{
		// Both flags use the same inherited gom and gon arguments, so x and y are tested alike.
		bool xFlag = Workspace.ahxo(x, null, gom, gon, null);
		bool yFlag = Workspace.ahxo(y, null, gom, gon, null);
		return goo(x, y, xFlag, yFlag);
	}
}
