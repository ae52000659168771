/*
 * Rensaren2D variant of the bar nesting 2D preview viewport, built on the Eyeshot CAM 2D preview
 * viewport. It swaps in its own work unit type and extends the base layer set with fixed colors
 * for cotations, arrows, bars, shapes and cuts. After the base has read the work unit, it adds
 * background entities to the scene and face-name and cotation labels to the active viewport.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Cad;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    [DesignTimeVisible(false)]
    public class BarNestingPreviewViewportRensaren2D : BarNestingPreviewViewportEyeshotCam2D
    {

        #region Properties

        /// <summary>
        /// Hides the base WorkUnit with a typed view of the same field. The cast throws
        /// InvalidCastException if workUnit holds any other type.
        /// </summary>
        public new BarNestingPreviewWorkUnitRensaren2D WorkUnit
        {
            get
            {
                return (BarNestingPreviewWorkUnitRensaren2D)workUnit;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="manager">Manager.</param>
        /// <param name="name">Viewport name.</param>
        public BarNestingPreviewViewportRensaren2D(GraphicManager manager, string name = "")
            : base(manager, name)
        {
            // This is assigned after the base constructor has run, so it is the value the viewport
            // keeps over any type set there.
            type = ViewportType.Rensaren2D;
        }

        #endregion

        #region Methods

        protected override void SetLayersSettings()
        {
            // The base layers are set first. AddOrReplace then replaces entries that share these
            // ids with the colors below instead of adding duplicates.
            base.SetLayersSettings();

            Layers.AddOrReplace(new Layer(Settings.CotationsLayerId, Color.Black));
            Layers.AddOrReplace(new Layer(Settings.FacesTextNameLayerId, Color.Black));
            Layers.AddOrReplace(new Layer(Settings.ArrowLayerId, Color.Black));
            // Layers created without a color keep the Layer default color.
            Layers.AddOrReplace(new Layer(Settings.FacesIdsLayerId));
            Layers.AddOrReplace(new Layer(Settings.ShapeIndexLayerId, Color.Cyan));
            Layers.AddOrReplace(new Layer(Settings.ShapePreformatedLayerId, Color.Yellow));
            Layers.AddOrReplace(new Layer(Settings.BarNumberLayerId, Color.Red));
            Layers.AddOrReplace(new Layer(Settings.BarLayerId, Color.LightGreen));
            Layers.AddOrReplace(new Layer(Settings.ShapeLayerId, Color.DeepPink));
            // Opaque orange, with alpha 255 and red 255, green 128, blue 0.
            Layers.AddOrReplace(new Layer(Settings.BarIndexLayerId, Color.FromArgb(255, 255, 128, 0)));
            Layers.AddOrReplace(new Layer(Settings.ShapeNumberLayerId));
            Layers.AddOrReplace(new Layer(Settings.ArrowTextLayerId));
            Layers.AddOrReplace(new Layer(Settings.PiecesIdsLayerId));
            // Light gray at alpha 150, so the cut lines are drawn partly transparent.
            Layers.AddOrReplace(new Layer(Settings.HorizontalCutLayerId, Color.FromArgb(150, 180, 180, 180)));
            // Green at alpha 100, more transparent than the horizontal cut layer.
            Layers.AddOrReplace(new Layer(Settings.ShapeBorderLayerId, Color.FromArgb(100, 0, 250, 0)));
        }

        protected override void BuildWorkUnit()
        {
            // Creating this derived work unit type is what makes the typed WorkUnit cast above
            // succeed.
            this.workUnit = new BarNestingPreviewWorkUnitRensaren2D(this);
        }

        protected override void ReadWorkUnit()
        {
            // The base read runs first, so everything added below comes after the base entities
            // and labels.
            base.ReadWorkUnit();

            if ((WorkUnit.Backgrounds != null) && (WorkUnit.Backgrounds.Count > 0))
            {
                // Backgrounds go into Entities, while the text items below go into the active
                // viewport's Labels.
                foreach (Entity entity in WorkUnit.Backgrounds)
                {
                    Entities.Add(entity);
                }
            }

            if ((WorkUnit.FacesTextName != null) && (WorkUnit.FacesTextName.Count > 0))
            {
                foreach (TextOnly text in WorkUnit.FacesTextName)
                {
                    this.ActiveViewport.Labels.Add(text);
                }
            }

            if ((WorkUnit.Cotations != null) && (WorkUnit.Cotations.Count > 0))
            {
                foreach (LeaderAndText text in WorkUnit.Cotations)
                {
                    // The color is overwritten on every read with the overlay line color, so any
                    // color the work unit gave a cotation is not kept.
                    text.Color = GetOverlayLineColor();
                    this.ActiveViewport.Labels.Add(text);
                }
            }
        }

        #endregion
    }
}
