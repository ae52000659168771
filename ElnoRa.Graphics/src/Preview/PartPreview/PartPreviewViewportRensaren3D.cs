/*
 * A solid 3D part preview whose only changes are its viewport type and a Rensaren work unit.
 * WorkUnit casts the shared field, so it throws if workUnit holds a different non-null work unit
 * type.
 */
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics;
using System.ComponentModel;

namespace ElnoRa.Graphics.Preview.PartPreview
{
    [DesignTimeVisible(false)]
    public class PartPreviewViewportRensaren3D : PartPreviewViewportSolid3D
    {
        #region Properties
        public new PartPreviewWorkUnitRensaren3D WorkUnit
        {
            get { return (PartPreviewWorkUnitRensaren3D)workUnit; }
        }
        #endregion

        #region Constructors
        public PartPreviewViewportRensaren3D(GraphicManager manager, string name = "") :
            base(manager, name)
        {
            type = ViewportType.Rensaren3D;
        }
        #endregion

        #region WorkUnits
        protected override void BuildWorkUnit()
        {
            workUnit = new PartPreviewWorkUnitRensaren3D(this);
        }
        #endregion
    }
}
