/*
 * Defines the model section: six named blocks, each with its own header, created and registered
 * once in the constructor under the section header.
 */
namespace Jalvavel.Solrozo.Base.Ini
{
    public class ModelSection : DrafterIniSection
    {
        #region Properties

        /// <summary>
        /// These properties return the same block instances stored in the dictionary, so lines
        /// added through them appear in the section's WriteTo output.
        /// </summary>
        public DrafterIniBlock Project { get; private set; }

        public DrafterIniBlock Drawing { get; private set; }

        public DrafterIniBlock FinalDate { get; private set; }

        public DrafterIniBlock Unit { get; private set; }

        public DrafterIniBlock Default { get; private set; }

        public DrafterIniBlock DrawRevisionNumber { get; private set; }

        #endregion

        #region Ctor

        public ModelSection()
        {
            // The section header is written before all six block headers, so every block follows
            // it in the file.
            BeginTag = "[MODEL]";

            this.Project = new DrafterIniBlock { BeginTag = "[PROJECT]" };
            // Output order comes from the numeric DictionaryKeys values, not from the order of
            // these Add calls. A repeated key value would make Add throw ArgumentException.
            blocks.Add((int)DictionaryKeys.Project, Project);

            this.Drawing = new DrafterIniBlock { BeginTag = "[DRAWING]" };
            blocks.Add((int)DictionaryKeys.Drawing, Drawing);

            this.FinalDate = new DrafterIniBlock { BeginTag = "[FINALDATE]" };
            blocks.Add((int)DictionaryKeys.FinalDate, FinalDate);

            this.Unit = new DrafterIniBlock { BeginTag = "[UNIT]" };
            blocks.Add((int)DictionaryKeys.Unit, Unit);

            this.Default = new DrafterIniBlock { BeginTag = "[DEFAULT]" };
            blocks.Add((int)DictionaryKeys.Default, Default);

            this.DrawRevisionNumber = new DrafterIniBlock { BeginTag = "[DRAWREVISIONNUMBER]" };
            blocks.Add((int)DictionaryKeys.DrawRevisionNumber, DrawRevisionNumber);
        }

        #endregion
    }
}
