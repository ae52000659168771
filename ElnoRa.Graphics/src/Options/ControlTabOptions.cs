/*
 * Stores on/off settings for a tab control: an overall enabled flag, a visibility flag and one
 * flag for each of four tabs. No property reads or writes any field other than its own. The
 * constructor turns every flag on, and Clone returns a fully separate copy.
 */
namespace ElnoRa.Graphics.Options
{
    using System;

    public class ControlTabOptions : ICloneable
    {
        /// <summary>
        /// Each field backs exactly one public property, and no code here ties the per-tab flags to
        /// the overall flag.
        /// </summary>
        private bool enabled;
        private bool isVisible;
        private bool tab2dEnabled;
        private bool tab3dEnabled;
        private bool tabCadEnabled;
        private bool tabImageEnabled;

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }
        public bool Tab2DEnabled
        {
            get { return this.tab2dEnabled; }
            set { this.tab2dEnabled = value; }
        }
        public bool Tab3DEnabled
        {
            get { return this.tab3dEnabled; }
            set { this.tab3dEnabled = value; }
        }
        public bool TabCADEnabled
        {
            get { return this.tabCadEnabled; }
            set { this.tabCadEnabled = value; }
        }
        public bool TabImageEnabled
        {
            get { return this.tabImageEnabled; }
            set { this.tabImageEnabled = value; }
        }

        /// <summary>
        /// All six flags default to true, so a fresh instance shows the control with every tab
        /// enabled.
        /// </summary>
        public ControlTabOptions()
        {
            this.enabled = true;
            this.isVisible = true;
            this.tab2dEnabled = true;
            this.tab3dEnabled = true;
            this.tabCadEnabled = true;
            this.tabImageEnabled = true;
        }
        /// <summary>
        /// The fields are all bools, so the memberwise copy is fully independent of the source.
        /// </summary>
        public Object Clone()
        {
            return (ControlTabOptions)this.MemberwiseClone();
        }
    }
}
