using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    /// <summary>
    /// The precutting of a part's shape: its order (Id) and the angle the shape is turned by. NormeLin.Plm stores it
    /// as a PART_PRECUTTING_DEFORMATION_ITEM row (PartPrecuttingDeformationItem_Row), hence the deformation item type.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [RotationAngle={this.RotationAngle}]")]
    public class PartShapePrecutting : Cam3DList<ICam3DItem>
    {
        public double RotationAngle { get; set; }

        public PartShapePrecutting() : base(ItemType.PartDeformationItem) { }

        public PartShapePrecutting(PartShapePrecutting clone) : base(clone)
        {
            RotationAngle = clone.RotationAngle;
        }

        public override object Clone()
        {
            return new PartShapePrecutting(this);
        }
    }
}
