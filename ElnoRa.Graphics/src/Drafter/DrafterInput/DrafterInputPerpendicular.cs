using System.ComponentModel;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Enums;
using devDept.Geometry;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    /// <summary>
    /// Input panel of the perpendicular mode (no part holds it; written from DrafterInputManager, which builds it with
    /// the arguments of the point inputs): the perpendicular is drawn from points, so the panel takes its points as the
    /// point input does.
    /// </summary>
    public class DrafterInputPerpendicular : DrafterInputPoint
    {
        public DrafterInputPerpendicular(DraftMode draftMode, BindingList<Point3D> draftingPoints,
            BindingEntityList selectedEntities, Unite unit)
            : base(draftMode, draftingPoints, selectedEntities, unit)
        {
        }
    }
}
