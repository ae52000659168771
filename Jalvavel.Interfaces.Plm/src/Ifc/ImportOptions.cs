/*
 * Holds the serializable import settings: a unit mode and the converter options handed to each
 * file conversion. Both getters rewrite what they return. UnitMode yields the global unit when
 * Param.UniteDefaut is set. ConverterOptions copies that unit into the converter options on every
 * read and, outside debug tech mode, also switches debug outputs off. Both setters raise
 * PropertyChanged.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Ifc;
using ElnoRa.Link;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Ifc
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions, INotifyPropertyChanged
    {
        private LinkImportUnitMode unitMode;
        private IfcConverterOptions converterOptions;

        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// While Param.UniteDefaut is set, the stored value is ignored on read and left unchanged
        /// on write, but PropertyChanged still fires.
        /// </summary>
        public int UnitMode
        {
            get
            {
                if (Param.UniteDefaut)
                {
                    return (int)Param.Unite;
                }
                return (int)unitMode;
            }
            set
            {
                if (!Param.UniteDefaut)
                {
                    unitMode = (LinkImportUnitMode)value;
                }
                OnPropertyChanged(ih.ffq(9476));
            }
        }

        /// <summary>
        /// Each read changes the stored object: Unit is reset from UnitMode. Outside debug tech
        /// mode WriteCam3D and WriteCam also become false and AssemblyNameFilter becomes empty, so
        /// earlier values in those fields do not survive a read. Returns null only after null has
        /// been assigned.
        /// </summary>
        public IfcConverterOptions ConverterOptions
        {
            get
            {
                if (converterOptions != null)
                {
                    // Enum.ToObject maps the int from UnitMode onto Unite by numeric value.
                    converterOptions.Unit = (Unite)Enum.ToObject(typeof(Unite), UnitMode);
                    if (!Variables.IsModeDebugTech)
                    {
                        converterOptions.WriteCam3D = false;
                        converterOptions.WriteCam = false;
                        converterOptions.AssemblyNameFilter = string.Empty;
                    }
                    return this.converterOptions;
                }
                return null;
            }
            set
            {
                converterOptions = value;
                OnPropertyChanged(ih.ffq(9522));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ImportOptions()
        {
            // Metric by default; with Param.UniteDefaut set, reads return the global unit instead.
            unitMode = LinkImportUnitMode.Metric;
            converterOptions = new IfcConverterOptions();
        }

        private void OnPropertyChanged(string propertyName = "")
        {
            // Copied to a local so the handler list cannot change between the null test and the
            // call.
            PropertyChangedEventHandler val = this.PropertyChanged;
            if (val != null)
            {
                val(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
