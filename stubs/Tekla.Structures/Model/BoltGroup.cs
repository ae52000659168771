// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>
    /// A group of bolts from FirstPosition towards SecondPosition. Its system: X towards the second
    /// position, Z (the bolts' axis) across the part bolted to: a plate's normal, a member's local Z.
    /// </summary>
    [Serializable]
    public abstract class BoltGroup : ModelObject, IAssemblable
    {
        public enum BoltHoleTypeEnum { HOLE_TYPE_OVERSIZED, HOLE_TYPE_SLOTTED, HOLE_TYPE_NO_HOLE, HOLE_TYPE_TAPPED }
        public enum BoltPlainHoleTypeEnum { HOLE_TYPE_THROUGH, HOLE_TYPE_BLIND }
        public enum BoltRotateSlotsEnum { ROTATE_SLOTS_ODD, ROTATE_SLOTS_EVEN, ROTATE_SLOTS_PARALLEL }
        public enum BoltThreadInMaterialEnum { THREAD_IN_MATERIAL_NO, THREAD_IN_MATERIAL_YES }
        public enum BoltTypeEnum { BOLT_TYPE_SITE, BOLT_TYPE_WORKSHOP }

        public bool Bolt { get; set; } = true;
        public double BlindHoleDepth { get; set; }
        public double BoltSize { get; set; }
        public string BoltStandard { get; set; } = string.Empty;
        public BoltTypeEnum BoltType { get; set; }
        public double CutLength { get; set; }
        public double ExtraLength { get; set; }
        public double Length { get; set; }
        public double Tolerance { get; set; }
        public Point FirstPosition { get; set; } = new Point();
        public Point SecondPosition { get; set; } = new Point();
        public Offset StartPointOffset { get; set; } = new Offset();
        public Offset EndPointOffset { get; set; } = new Offset();
        public Position Position { get; set; } = new Position();
        public bool Hole1 { get; set; }
        public bool Hole2 { get; set; }
        public bool Hole3 { get; set; }
        public bool Hole4 { get; set; }
        public bool Hole5 { get; set; }
        public bool Nut1 { get; set; }
        public bool Nut2 { get; set; }
        public bool Washer1 { get; set; }
        public bool Washer2 { get; set; }
        public bool Washer3 { get; set; }
        public BoltHoleTypeEnum HoleType { get; set; }
        public BoltPlainHoleTypeEnum PlainHoleType { get; set; }
        public BoltRotateSlotsEnum RotateSlots { get; set; }
        public BoltThreadInMaterialEnum ThreadInMaterial { get; set; }
        public double SlottedHoleX { get; set; }
        public double SlottedHoleY { get; set; }
        public IList<BoltHoleAttributes> BoltHolesAttributes { get; set; } = new List<BoltHoleAttributes>();
        public Part PartToBeBolted { get; set; }
        public Part PartToBoltTo { get; set; }
        public ArrayList OtherPartsToBolt { get; set; } = new ArrayList();

        public bool AddOtherPartToBolt(Part M)
        {
            if (M == null)
                return false;
            OtherPartsToBolt.Add(M);
            return true;
        }

        public bool RemoveOtherPartToBolt(Part M)
        {
            for (int i = 0; i < OtherPartsToBolt.Count; i++)
                if (((Part)OtherPartsToBolt[i]).Identifier.ID == M.Identifier.ID)
                {
                    OtherPartsToBolt.RemoveAt(i);
                    return true;
                }
            return false;
        }

        public ArrayList GetOtherPartsToBolt() { return new ArrayList(OtherPartsToBolt); }

        internal bool Bolts(int partId)
        {
            if (Part.Is(PartToBeBolted, partId) || Part.Is(PartToBoltTo, partId))
                return true;
            foreach (Part p in OtherPartsToBolt)
                if (Part.Is(p, partId))
                    return true;
            return false;
        }

        public Assembly GetAssembly() { return PartToBoltTo == null ? null : PartToBoltTo.GetAssembly(); }

        internal override CoordinateSystem GetGlobalCoordinateSystem()
        {
            Vector x = new Vector(SecondPosition - FirstPosition).GetNormal();
            Vector z = new Vector(0, 0, 1);
            Part to = PartToBoltTo == null ? null : (Part)PartToBoltTo.Stored;
            if (to is ContourPlate)
                z = ((ContourPlate)to).GetNormal();
            else if (to != null)
            {
                CoordinateSystem partSystem = to.GetGlobalCoordinateSystem();
                z = partSystem.AxisX.Cross(partSystem.AxisY);
            }
            z = (z - x * x.Dot(z)).GetNormal();
            return new CoordinateSystem(new Point(FirstPosition), x, z.Cross(x).GetNormal());
        }

        /// <summary>The bolts' places in the group's system (X along the group, Y across it).</summary>
        internal abstract List<Point> GetLocalPositions();

        /// <summary>The bolts' positions in the current plane.</summary>
        public ArrayList BoltPositions
        {
            get
            {
                BoltGroup me = (BoltGroup)Stored;
                Matrix toGlobal = MatrixFactory.FromCoordinateSystem(me.GetGlobalCoordinateSystem());
                ArrayList result = new ArrayList();
                foreach (Point p in me.GetLocalPositions())
                    result.Add(ToCurrent(toGlobal.Transform(new Point(p.X + me.StartPointOffset.Dx, p.Y + me.StartPointOffset.Dy, me.StartPointOffset.Dz))));
                return result;
            }
        }

        internal override bool GetBoundingBox(out Point min, out Point max)
        {
            min = max = null;
            foreach (Point p in BoltPositions)
            {
                min = min == null ? new Point(p) : new Point(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
                max = max == null ? new Point(p) : new Point(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
            }
            return min != null;
        }

        internal override object GetReportValue(string name)
        {
            switch (name)
            {
                case "BOLT_STANDARD": return BoltStandard;
                case "BOLT_SIZE": return BoltSize;
                case "BOLT_TYPE": return BoltType == BoltTypeEnum.BOLT_TYPE_SITE ? "Site" : "Workshop";
                case "NUMBER": return GetLocalPositions().Count;
            }
            return base.GetReportValue(name);
        }
    }
}
