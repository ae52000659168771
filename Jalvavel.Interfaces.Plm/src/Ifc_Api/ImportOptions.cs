/*
 * Holds the IFC import settings, the unit mode and the converter options, and raises
 * PropertyChanged whenever either is set. When Param.UniteDefaut is on, the application's unit
 * overrides the stored one. Each read of ConverterOptions copies the effective unit into the
 * converter options, and in technical debug mode it also clears the write flags and the assembly
 * filter.
 */
namespace Jalvavel.Interfaces.Plm.Ifc_Api
{
    using System;
    using System.ComponentModel;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
	using ValvoNia.Cad.Ifc;
    using ElnoRa.Link;
    using Jalvavel.Processes.Api.Model.Link;

    [Serializable]
    public class ImportOptions : LinkImportFilesOptions, INotifyPropertyChanged
    {
        #region Fields

        private LinkImportUnitMode unitMode;

        private IfcConverterOptions converterOptions;
		
        #endregion Fields

        #region Properties

        public override bool CanDeleteImportedFiles => false;

        public int UnitMode
        {
            // With UniteDefaut on, the setter ignores the value yet still raises the change event,
            // and the getter keeps returning Param.Unite.
            get => Param.UniteDefaut ? (int)Param.Unite : (int)unitMode;
            set
            {
                if (!Param.UniteDefaut)
                {
                    unitMode = (LinkImportUnitMode)value;
                }

                OnPropertyChanged("UnitMode");
            }
        }

        public IfcConverterOptions ConverterOptions
        {
            get
            {
                if(converterOptions != null)
                {
                    // Enum.ToObject maps by numeric value, so the integer UnitMode must match the
                    // numbering of the Unite enum.
                    converterOptions.Unit = (ValvoNia.Base.Enums.Unite)Enum.ToObject(typeof(ValvoNia.Base.Enums.Unite), UnitMode);

                    // These assignments change the stored object, so the cleared values remain
                    // after the getter returns.
                    if (Variables.IsModeDebugTech)
                    {
                        converterOptions.WriteCam3D = false;
                        converterOptions.WriteCam = false;
                        converterOptions.AssemblyNameFilter = string.Empty;
                    }

                    return converterOptions;
                }
                return null;
            }
            set
            {
                this.converterOptions = value;
                OnPropertyChanged("ConverterOptions");
            }
        }

        #endregion

        #region Methods

        private void OnPropertyChanged(string name = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged Membres

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        public ImportOptions()
        {
            this.unitMode  = LinkImportUnitMode.Metric;// If unit is defined in the app param, it overwrite the unit param! 
            // Starts non-null, so the getter returns an object unless a caller assigns null.
            this.converterOptions = new IfcConverterOptions();
        }

        #endregion Constructor
    }
}
