/*
 * Holds the process-wide graphics options in static properties and hands out per-control copies of
 * them. LoadGraphicsOptions gives a control a fresh GraphicsOptions built from clones, and
 * SaveGraphicOptions writes clones back. A control's edits therefore reach the shared store only
 * through a save.
 */
using ValvoNia.Cad.Graphics.Options;



namespace ValvoNia.Cad
{
    public static class LocalSettings
    {
        static GraphicOptions _graphicOptions = default;

        public static GraphicOptions GraphicOptions
        {
            get => LocalSettings._graphicOptions;
            set => LocalSettings._graphicOptions = value;
        }

        static GraphicsOptions _graphicsOptions = default;

        public static GraphicsOptions GraphicsOptions
        {
            get => LocalSettings._graphicsOptions;
            set => LocalSettings._graphicsOptions = value;
        }

        /// <summary>
        /// Returns an empty GraphicsOptions when the store is null; otherwise the result holds a
        /// clone of the "Base" entry plus one entry for the control.
        /// </summary>
        public static GraphicsOptions LoadGraphicsOptions(string controlName)
        {
            var options = new GraphicsOptions();

            if (GraphicsOptions != null)
            {
                // нужно делать копию, т.к. при поулчении глобальных настроек, будут установлены их свойства для конкретного контрола
                options["Base"] = GraphicsOptions["Base"]?.Clone() as ControlOptions;

                var controlOptions = GraphicsOptions[controlName] as ControlOptions;
                if (controlOptions != null)
                {
                    options.Controls.Add(controlOptions.Clone() as ControlOptions);
                }
                else // еще нет настроек отдельно для данного контрола
                {
                    // For example, a control named "Plan" with no entry gets Base plus a Base
                    // clone renamed "Plan" whose viewport options are emptied.
                    var newOptsControl = GraphicsOptions["Base"].Clone() as ControlOptions;

                    newOptsControl.ControlName = controlName;

                    newOptsControl.ViewportOptions.Clear();

                    options.Controls.Add(newOptsControl);
                }
            }

            return options;
        }

        /// <summary>
        /// An empty controlName replaces the whole store. Otherwise only that control's entry is
        /// copied back, nothing happens if options lacks that entry, and the store must already be
        /// set.
        /// </summary>
        public static void SaveGraphicOptions(GraphicsOptions options, string controlName = "")
        {
            if (string.IsNullOrEmpty(controlName))
            {
                // The clone keeps later edits to the caller's object from reaching the shared
                // store.
                GraphicsOptions = options.Clone() as GraphicsOptions;
                return;
            }

            var optionsControl = options[controlName];
            if (optionsControl != null)
            {
                GraphicsOptions[controlName] = optionsControl.Clone() as ControlOptions;
            }
        }
    }
}
