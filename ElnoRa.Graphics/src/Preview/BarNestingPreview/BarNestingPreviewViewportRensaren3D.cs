/*
 * Rensaren3D variant of the bar nesting 3D preview viewport, built on the Solid3D preview
 * viewport. It uses its own work unit type and makes sure a fixed set of piece and chute color
 * layers exists. After the base read, it adds the work unit's edge lines to the default layer,
 * moved by the bar matrix.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Cad;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    [DesignTimeVisible(false)]
    public class BarNestingPreviewViewportRensaren3D : BarNestingPreviewViewportSolid3D
    {

        #region Properties

        /// <summary>
        /// Marks whether the one-time removal in SetLayersSettings has already run for this
        /// instance. It starts false.
        /// </summary>
        private bool firstLayerRemoved;

        public new BarNestingPreviewWorkUnitRensaren3D WorkUnit
        {
            get
            {
                return (BarNestingPreviewWorkUnitRensaren3D)workUnit;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="manager">Manager.</param>
        /// <param name="name">Viewport name.</param>
        public BarNestingPreviewViewportRensaren3D(GraphicManager manager, string name = "")
            : base(manager, name)
        {
            type = ViewportType.Rensaren3D;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does not call base.SetLayersSettings, so the layer set comes only from this method and
        /// whatever Layers already holds.
        /// </summary>
        protected override void SetLayersSettings()
        {
            // Each layer is added only when absent, so repeated calls never add a layer twice.
            if (!Layers.Contains(Settings.PiecesColorLayerId))
            {
                Layers.Add(Settings.PiecesColorLayerId, Color.Gray);
            }

            if (!Layers.Contains(Settings.PiecesColorLayerId2))
            {
                Layers.Add(Settings.PiecesColorLayerId2, Color.Gray);
            }

            if (!Layers.Contains(Settings.ChuteOneColorLayerId))
            {
                Layers.Add(Settings.ChuteOneColorLayerId, Color.Green);
            }

            if (!Layers.Contains(Settings.ChuteTwoTopColorLayerId))
            {
                Layers.Add(Settings.ChuteTwoTopColorLayerId, Color.Green);
            }

            if (!Layers.Contains(Settings.ChuteTwoBottomColorLayerId))
            {
                Layers.Add(Settings.ChuteTwoBottomColorLayerId, Color.Yellow);
            }

            if (!Layers.Contains(Settings.ChuteThreeColorLayerId))
            {
                Layers.Add(Settings.ChuteThreeColorLayerId, Color.Green);
            }

            if (!Layers.Contains(Settings.ChuteThreeBottomColorLayerId))
            {
                Layers.Add(Settings.ChuteThreeBottomColorLayerId, Color.Green);
            }

            // The first layer is removed after the adds on the first call only, so the result
            // depends on which layer sits at index 0 at that point.
            if (!firstLayerRemoved)
            {
                Layers.RemoveAt(0);
                firstLayerRemoved = true;
            }
        }

        protected override void BuildWorkUnit()
        {
            this.workUnit = new BarNestingPreviewWorkUnitRensaren3D(this);
        }

        protected override void ReadWorkUnit()
        {
            base.ReadWorkUnit();

            // Edge lines are computed before Edges is read, so the loop sees lines for the current
            // data.
            WorkUnit.ComputeEdgeLines();

            if (WorkUnit.Edges != null)
            {
                for (int i = 0; i < WorkUnit.Edges.Count; i++)
                {
                    // Each edge is cloned so the transformation applies to the copy and leaves the
                    // entities in WorkUnit.Edges untouched for later reads.
                    Entity entity = (Entity)WorkUnit.Edges[i].Clone();
                    // The bar matrix is flattened with ToArray to build the Transformation that
                    // places each edge.
                    entity.TransformBy(new Transformation(WorkUnit.BarMatrix.ToArray()));
                    // Edges go to the default layer instead of any of the piece or chute color
                    // layers.
                    Entities.Add(entity, Settings.DefaultLayerId);
                }
            }
        }

        #endregion
    }
}
