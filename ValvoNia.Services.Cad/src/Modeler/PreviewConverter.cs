/*
 * Shared base for turning one Cam3D item into a preview stream through the 3D modelling process.
 * The constructor stores the style and the B-rep and Rensaren flags before setting up the modeler.
 * ReadParams then takes the output stream, the options and the item from the run's argument list,
 * and UpdateParams hands that same stream back as the run's result. BuildPreviewControls creates
 * either the base control or a B-rep control, depending on the B-rep flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes;
using ValvoNia.UI.Cad.Preview;
using ElnoRa.Graphics;
using ValvoNia.UI.Cad.Controls;


namespace ValvoNia.Services.Cad.Modeler
{
    /// <summary>
    /// Classe astratta per la conversione di oggetti Cam3D in uno stream di byte del formato Preview.
    /// </summary>
    internal abstract class PreviewConverter<T> : Modelling3DProcess<T> where T : ICam3DItem
    {
        #region Fields

        /// <summary>
        /// Set from the run arguments, or filled with defaults by ReadOptions if it is still null.
        /// </summary>
        protected PreviewConverterOptions options;
        /// <summary>
        /// The stream found in the run arguments; the same object is handed back as the result.
        /// </summary>
        protected MemoryStream ms;
        /// <summary>
        /// Both values are fixed at construction, and PartPreviewConverter uses them for its
        /// classic viewports instead of the matching option values.
        /// </summary>
        protected bool rensarenPreview;
        protected PreviewStyle previewStyle;

        #endregion Fields

        #region Properties

        public PreviewConverterOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The modeler is set up only after the B-rep and Rensaren flags are stored, so it is
        /// initialised in the chosen mode.
        /// </summary>
        public PreviewConverter(PreviewStyle previewStyle, bool brepModeling, bool rensaren)
        {
            this.previewStyle = previewStyle;
            BrepModeling = brepModeling;
            rensarenPreview = rensaren;
            InitModeler();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Defaults are filled in only when no options were supplied, so options passed in the
        /// arguments are kept.
        /// </summary>
        protected virtual void ReadOptions()
        {
            if (options == null)
            {
                options = new PreviewConverterOptions();
            }
        }

        protected override void ReadParams(RunParam<object, object> param)
        {
            if (param != null)
            {
                if (param.Args != null)
                {
                    // Arguments that are not a List<object> are ignored, as are list items of
                    // other types. When a type appears more than once, the last item of that type
                    // wins.
                    if (param.Args is List<object>)
                    {
                        foreach (var item in param.Args as List<object>)
                        {
                            if (item is MemoryStream)
                                ms = item as MemoryStream;
                            else if (item is PreviewConverterOptions)
                                options = item as PreviewConverterOptions;
                            else if (item is T)
                                row = (T)item;
                        }
                    }
                }

            }
        }

        protected override void UpdateParams(RunParam<object, object> param)
        {
            if (param != null)
            {
                // Without a stream, Result is left as it was.
                if (ms != null)
                {
                    param.Result = ms;
                }
            }
        }

        protected override void BuildPreviewControls()
        {
            // The classic control comes from the base, so only the B-rep control is built here.
            if (!BrepModeling)
            {
                base.BuildPreviewControls();
                return;
            }

            this.brepPreviewControl = new ValvoNia.UI.Cad.Preview.PreviewControl(string.Empty);
            if (this.brepPreviewControl == null) return;
            // The B-rep control runs synchronously and without hardware acceleration, and it is
            // initialised before its control is created.
            this.brepPreviewControl.ControlOptions.WorkAsync = false;

            this.brepPreviewControl.GraphicsOptions.UseHardwardAcceleration = false;
            this.brepPreviewControl.GraphicsOptions.ForceHardwareAcceleration = false;
            this.brepPreviewControl.Initialize();
            this.brepPreviewControl.CreateControl();

            this.brepPreviewControl.Size = new System.Drawing.Size(300, 300);
        }

        // Modelling3DProcess.OnRun calls it after SetGraphics; its body did not come with the commit.
        protected override void DoAction()
        {
            throw new NotSupportedException("PreviewConverter.DoAction: its body did not come with the commit");
        }

        #endregion Methods

    }
}
