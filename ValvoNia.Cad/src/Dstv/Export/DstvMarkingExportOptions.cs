/*
 * Holds two switches for marking export, Enabled and CanRotate, both on by default. Each setter
 * reports a change under its own name only when the value actually differs.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvMarkingExportOptions : DstvOptions
    {
        private bool enabled;

        private bool canRotate;

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    base.OnPropertyChanged("Enabled");
                }
            }
        }
        public bool CanRotate
        {
            get
            {
                return this.canRotate;
            }
            set
            {
                if (this.canRotate != value)
                {
                    this.canRotate = value;
                    base.OnPropertyChanged("CanRotate");
                }
            }
        }
        /// <summary>
        /// The fields are written directly, so construction raises no notification. A deserialized
        /// object keeps these values for anything the XML omits.
        /// </summary>
        public DstvMarkingExportOptions()
        {
            this.enabled = true;
            this.canRotate = true;
        }
    }
}
