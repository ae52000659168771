/*
 * Holds the feedback export settings: the last processed feedback id, the feedback mode, which
 * supplier info goes into a second field and its separator, and lists that map workstations and
 * employees to names. XML serialization stores the underlying values. Properties marked
 * [XmlIgnore] are views for binding: an int form of the enum, a separator-needed flag, and two
 * opposite booleans over one mode field. Their setters raise PropertyChanged so bound views
 * re-read dependent properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Feedback.Export
{
	[Serializable()]
    public class ExportOptions: FsApiBaseOptions , INotifyPropertyChanged
    {
        //Finishing feedback will only be export items with export id greater than the last feedback done
        private int lastProcessedFeedbackId = 0;

        public int LastProcessedFeedbackId
        {
            get { return lastProcessedFeedbackId; }
            set { lastProcessedFeedbackId = value; }
        }


        private SollaVioFeedbackMode exportMode = SollaVioFeedbackMode.BarTFSCut;
        public SollaVioFeedbackMode FeedbackMode
        {
            get{ return exportMode; }
            set{ exportMode = value; }
        }

        private SupplierInfoEnum infoIn2ndField;
        public SupplierInfoEnum InfoIn2ndField
        {
            get
            {
                return infoIn2ndField;
            }
            set
            {
                infoIn2ndField = value;
                // A new value can flip InfoIn2ndNeedsSeparator, so listeners are told to re-read
                // it.
                OnPropertyChanged("InfoIn2ndNeedsSeparator");
            }
        }
        /// <summary>
        /// Integer form of InfoIn2ndField for binding; XML skips it because InfoIn2ndField already
        /// stores the value, and the cast does not check that the int is a defined member.
        /// </summary>
        [XmlIgnore]
        public int BindableInfoIn2ndField
        {
            get
            {
                return (int)InfoIn2ndField;
            }
            set
            {
                InfoIn2ndField = (SupplierInfoEnum) value;
            }
        }

        private string infoIn2ndFieldSeparator = "-";
        public string InfoIn2ndFieldSeparator
        {
            get
            {
                return infoIn2ndFieldSeparator;
            }
            set
            {
                infoIn2ndFieldSeparator = value;
            }
        }

        /// <summary>
        /// Only LocationAnsSubLocation joins two values, so only that choice needs a separator.
        /// </summary>
        [XmlIgnore]
        public bool InfoIn2ndNeedsSeparator
        {
            get
            {
                return infoIn2ndField == SupplierInfoEnum.LocationAnsSubLocation;
            }
        }
        //----------------------------------------------
        //-- Method to match Jalvavel workstation to SollaVio Stations
        //--------------------------------------------

        [XmlArrayItem("WorkstationMapping")]
        [XmlArray("WorkstationMappings")]
        public List<PriroBexWorkstation2SollaVioStation> WorkstationMapping { get; set; }

        [XmlArrayItem("EmployeeMapping")]
        [XmlArray("EmployeeMappings")]
        public List<SpEmployee2FabsSuiteEmployee> EmployeeMapping { get; set; }
        public string DefaultEmployee { get => defaultEmployee; set => defaultEmployee = value; }


        /// <summary>
        /// Both booleans read and write exportMode, so setting this false selects
        /// PartsShopFloorSave and the pair always stays opposite; the setter notifies FeedbackMode
        /// and the other flag since both change with it.
        /// </summary>
        [XmlIgnore]
        public bool BarTFSCutEnabled
        {
            get { return exportMode == SollaVioFeedbackMode.BarTFSCut; }
            set
            {
                exportMode = (value ? SollaVioFeedbackMode.BarTFSCut : SollaVioFeedbackMode.PartsShopFloorSave);
                OnPropertyChanged("FeedbackMode");
                OnPropertyChanged("PartsShopFloorSaveEnabled");
            }
        }

        [XmlIgnore]
        public bool PartsShopFloorSaveEnabled
        {
            get { return exportMode == SollaVioFeedbackMode.PartsShopFloorSave; }
            set
            {
                exportMode = (value ? SollaVioFeedbackMode.PartsShopFloorSave : SollaVioFeedbackMode.BarTFSCut);
                OnPropertyChanged("FeedbackMode");
                OnPropertyChanged("BarTFSCutEnabled");
            }
        }

        private string defaultEmployee;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional skips raising the event when nobody has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
