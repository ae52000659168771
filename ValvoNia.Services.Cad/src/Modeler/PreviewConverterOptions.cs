/*
 * Holds the settings for one preview run: style, stream format, representation mode, B-rep flag,
 * viewport options and Rensaren flag, each a plain property over its own field.
 */
using ValvoNia.Base.Enums;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.Cad.Graphics.Options;

namespace ValvoNia.Services.Cad.Modeler
{
    internal class PreviewConverterOptions
    {
        #region Fields

        private PreviewStyle style;
        private PreviewStreamFormat format;
        private ValvoNia.Base.Enums.RepresentationMode representationMode;

        private bool brepModeling;

        /// <summary>
        /// Null by default, and PartPreviewConverter copies it into its B-rep viewports only when
        /// it is set.
        /// </summary>
        private ValvoNia.Cad.Graphics.Options.ViewportOptions viewportOptions;
        /// <summary>
        /// PartPreviewConverter picks its Rensaren views from its constructor flag, not from this
        /// value.
        /// </summary>
        private bool rensaren;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Read by the B-rep path of PartPreviewConverter to choose its display type, while the
        /// classic path uses the constructor's style.
        /// </summary>
        public PreviewStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public PreviewStreamFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public ValvoNia.Base.Enums.RepresentationMode RepresentationMode
        {
            get { return representationMode; }
            set { representationMode = value; }
        }

        /// <summary>
        /// PartPreviewConverter's SetControlOptions and SetGraphics branch on this flag.
        /// </summary>
        public bool BrepModeling
        {
            get { return brepModeling; }
            set { brepModeling = value; }
        }

        public ValvoNia.Cad.Graphics.Options.ViewportOptions ViewportOptions
        {
            get { return viewportOptions; }
            set { viewportOptions = value; }
        }

        public bool Rensaren
        {
            get { return rensaren; }
            set { rensaren = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Defaults give a 2D WebGL preview on the classic engine, with no viewport options and no
        /// Rensaren view.
        /// </summary>
        public PreviewConverterOptions()
        {
            style = PreviewStyle._2D;
            format = PreviewStreamFormat.WebGL;
            // This is the enum's zero value, and it is passed unchanged to
            // Representation2DOptions.
            representationMode = default(ValvoNia.Base.Enums.RepresentationMode);
            brepModeling = false;
            viewportOptions = null;
            rensaren = false;
        }

        #endregion Constructors
    }
}
