/*
 * Holds two switches for Leadcuts export, Enabled on by default and OpenedLeadcutsEnabled off.
 * Each setter reports a change under its own name only when the value differs.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvLeadcutsExportOptions : DstvOptions
    {
        private bool enabled;

        private bool openedLeadcutsEnabled;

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
        public bool OpenedLeadcutsEnabled
        {
            get
            {
                return this.openedLeadcutsEnabled;
            }
            set
            {
                if (this.openedLeadcutsEnabled != value)
                {
                    this.openedLeadcutsEnabled = value;
                    base.OnPropertyChanged("OpenedLeadcutsEnabled");
                }
            }
        }
        /// <summary>
        /// The fields are written directly, so building the object raises no notification. XML
        /// deserialization starts from these values.
        /// </summary>
        public DstvLeadcutsExportOptions()
        {
            this.enabled = true;
            this.openedLeadcutsEnabled = false;
        }
    }
}
