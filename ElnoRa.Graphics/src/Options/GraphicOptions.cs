using System;

namespace ElnoRa.Graphics.Options
{
    /// <summary>
    /// All the options of a graphic control, in one place: its viewports, control (menu and
    /// tabs), previews, dimensioning, shop drawing and the 2D representation of the profile shown.
    /// Each group is created with the options, so a new instance has no null group.
    /// </summary>
    public partial class GraphicOptions : ICloneable
    {
        private ViewportOptions viewportOptions;
        private ControlOptions controlOptions;
        private PreviewOptions previewOptions;
        private DimensioningOptions dimensioningOptions;
        private ShopDrawingOptions shopDrawingOptions;
        private ProfileRepresentation2DOptions representationOptions;

        public ViewportOptions ViewportOptions
        {
            get { return viewportOptions; }
            set { viewportOptions = value; }
        }

        public ControlOptions ControlOptions
        {
            get { return controlOptions; }
            set { controlOptions = value; }
        }

        public PreviewOptions PreviewOptions
        {
            get { return previewOptions; }
            set { previewOptions = value; }
        }

        public DimensioningOptions DimensioningOptions
        {
            get { return dimensioningOptions; }
            set { dimensioningOptions = value; }
        }

        public ShopDrawingOptions ShopDrawingOptions
        {
            get { return shopDrawingOptions; }
            set { shopDrawingOptions = value; }
        }

        /// <summary>
        /// The representation of the profile in 2D; null until a caller sets the one of the
        /// profile shown (the 2D work units then fall back to their own default).
        /// </summary>
        public ProfileRepresentation2DOptions RepresentationOptions
        {
            get { return representationOptions; }
            set { representationOptions = value; }
        }

        public GraphicOptions()
        {
            viewportOptions = new ViewportOptions();
            controlOptions = new ControlOptions();
            previewOptions = new PreviewOptions();
            dimensioningOptions = new DimensioningOptions();
            shopDrawingOptions = new ShopDrawingOptions();
            representationOptions = null;
        }

        /// <summary>
        /// Clones the groups that can be cloned; the dimensioning and shop drawing options are
        /// shared with the source.
        /// </summary>
        public object Clone()
        {
            GraphicOptions graphicOptions = (GraphicOptions)MemberwiseClone();
            if (viewportOptions != null) graphicOptions.ViewportOptions = (ViewportOptions)viewportOptions.Clone();
            if (controlOptions != null) graphicOptions.ControlOptions = (ControlOptions)controlOptions.Clone();
            if (previewOptions != null) graphicOptions.PreviewOptions = (PreviewOptions)previewOptions.Clone();
            if (representationOptions != null) graphicOptions.RepresentationOptions = (ProfileRepresentation2DOptions)representationOptions.Clone();
            return graphicOptions;
        }
    }
}
