/*
 * Holds Excel bill-of-materials import options, serialized with BomImportOptions as the XML root,
 * and re-raises changes as its own PropertyChanged notifications. Setting Unit stores the value,
 * passes it to autocadOptions and raises a notification. The ExcelOptions setter moves the change
 * subscription from the old instance to the new one, so only the current instance forwards its
 * events. The four Show flags are constant true and are left out of the XML.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Import.Nomenclature.Excel;
using Jalvavel.Processes.Api.Model.Link;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    [XmlRoot("BomImportOptions")]
    public class ExcelBomImportOptions : BomImportOptions
    {
        /// <summary>
        /// The setter dereferences autocadOptions, so that object must be non-null before Unit is
        /// assigned, or a NullReferenceException follows.
        /// </summary>
        public override ValvoNia.Base.Enums.Unite Unit
        {
            get { return unit; }
            set
            {
                unit = value;

                this.autocadOptions.Unit = value;
                this.OnPropertyChanged("DstvOptions");
            }
        }

        private ExcelOptions _excelOptions;

        public ExcelOptions ExcelOptions
        {
            get { return _excelOptions; }
            set
            {
                // Unhooking the old instance first means that setting the same instance again
                // still leaves exactly one handler, and setting null leaves none.
                if (_excelOptions != null)
                {
                    _excelOptions.PropertyChanged -= _excelOptions_PropertyChanged;
                }

                _excelOptions = value;

                if (_excelOptions != null)
                {
                    _excelOptions.PropertyChanged += _excelOptions_PropertyChanged;
                }
                this.OnPropertyChanged("ExcelOptions");
            }
        }

        /// <summary>
        /// These getter-only constants are marked XmlIgnore so they are not written to the XML.
        /// </summary>
        [XmlIgnore]
        public override bool ShowDSTVOptions
        {
            get
            {
                return true;
            }
        }

        [XmlIgnore]
        public override bool ShowAutocadOptions
        {
            get
            {
                return true;
            }
        }

        [XmlIgnore]
        public override bool ShowTecnometalOptions
        {
            get
            {
                return true;
            }
        }
        [XmlIgnore]
        public override bool ShowStepOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// XmlSerializer calls this constructor and then the ExcelOptions setter, so a deserialized
        /// ExcelOptions replaces and unhooks the default created here.
        /// </summary>
        public ExcelBomImportOptions()
        {
            _excelOptions = new ExcelOptions();
            _excelOptions.PropertyChanged += _excelOptions_PropertyChanged;
        }

        /// <summary>
        /// Any change inside ExcelOptions is reported under the name BomImportFieldOptions, not
        /// under the inner property's name.
        /// </summary>
        private void _excelOptions_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("BomImportFieldOptions");
        }
    }
}
