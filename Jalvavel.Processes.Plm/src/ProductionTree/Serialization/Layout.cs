using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    /// <summary>
    /// Layout is the root of the serialization element
    /// It registers all the physical unit of the production
    /// </summary>
    /// 
    [Serializable]
    [XmlRoot("Layout")]
    public class Layout
    {
        #region private attributes

        private string name = "";

        #endregion

        public Layout()
        {
            // All three lists are created here, so a Layout read from XML with a missing section
            // gets an empty list instead of null.
            loadingAreas = new LoadingAreas();
            machines = new Machines();
            // Unloading areas use the same Machines type as machines, so they can be looked up by
            // WsId or by name in the same way.
            unloadingAreas = new Machines();
        }

        /// <summary>
        /// Create a layout with a name
        /// </summary>
        /// <param name="name"></param>
        public Layout(string name) : this()
        {
            this.Name = name;
        }

        #region Methods
        /// <summary>
        /// returns a machine given its ID or null
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Machine GetMachineOrUnloadingAreaById(int id)
        {
            // Machines are searched before unloading areas. If an id appears in both lists, the
            // machine is returned.
            foreach (Machine m in Machines)
                if (m.WsId == id)
                    return m;
            // Returns null when the id is in neither list. A Machine created without an id has
            // WsId -1, so looking up -1 can return any such entry.
            for (int i = 0; i < UnloadingAreas.Count; i++)
                if (UnloadingAreas[i].WsId == id)
                    return UnloadingAreas[i];
            return null;
        }

        #endregion
        #region Properties

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlArray("LoadingAreas")]
        [XmlArrayItem("LoadingArea")]
        public LoadingAreas LoadingAreas
        {
            get { return loadingAreas; }
            set { loadingAreas = value; }
        }

        [XmlArray("Machines")]
        [XmlArrayItem("Machine")]
        public Machines Machines
        {
            get { return machines; }
            set { machines = value; }
        }

        [XmlArray("UnloadingAreas")]
        [XmlArrayItem("UnloadingArea")]
        public Machines UnloadingAreas
        {
            get { return unloadingAreas; }
            set { unloadingAreas = value; }
        }
        #region private properties
        private LoadingAreas loadingAreas;
        private Machines machines;
        private Machines unloadingAreas;

        #endregion
        #endregion
    }

    /// <summary>
    /// Summary description for LoadingAreas.
    /// </summary>
    [Serializable]
    [XmlRoot("LoadingAreas")]
    public class LoadingAreas : System.Collections.Generic.List<LoadingArea>
    {
        public LoadingArea this[string name]
        {
            get
            {
                // The search is linear, case-sensitive and returns the first match, so with
                // duplicate names later entries can't be reached. Returns null when the name is
                // not found.
                for (int i = 0; i < Count; i++)
                    if (this[i].Name == name)
                        return this[i];

                return null;
            }
        }
    }

    /// <summary>
    /// Allows to record the link between one location and the following one
    /// </summary>
    [Serializable]
    [XmlRoot("LoadingArea")]
    public class LoadingArea
    {
        #region private attributes
        /// <summary>
        /// This name is just referencing the loading area name
        /// </summary>
        protected string name = "";

        /// <summary>
        ///	this field will be used to display some machine's informations at simulation or runtime such as Bar ID, Work Order Name or Header.
        /// ExtendedName is currently implemented for MACHINE
        /// </summary>
        string extendedId = "";

        protected Links links;
        #endregion
        public LoadingArea()
        {
            // Links is created here so LinksSpecified can read links.Count without a null check.
            // If the setter is given null, LinksSpecified will throw.
            links = new Links();
        }

        /// <summary>
        /// Create a LoadingArea with a name
        /// </summary>
        public LoadingArea(string name):this()
        {
            this.name = name;
        }

        #region Properties
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlIgnore]
        public string ExtendedId
        {
            get { return extendedId; }
            set { extendedId = value; }
        }

        [XmlArray("Links")]
        [XmlArrayItem("DownLink")]
        public Links Links
        {
            get { return links; }
            set { links = value; }
        }

        #region Visibility

        /// <summary>
        /// specify if the element Links is shown
        /// </summary>
        [XmlIgnore]
        public bool LinksSpecified
        {
            // With no links, the Links element is left out of the XML entirely. It reads back as
            // the empty list the constructor created.
            get { return links.Count > 0; }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Summary description for Machines.
    /// </summary>
    [Serializable]
    [XmlRoot("Machines")]
    public class Machines : System.Collections.Generic.List<Machine>
    {
        /// <summary>
        /// Accessor on machine name
        /// </summary>
        public Machine this[string name]
        {
            get
            {
                // Like the LoadingAreas indexer, this uses an exact, case-sensitive match on Name
                // and returns the first match, or null.
                for (int i = 0; i < Count; i++)
                    if (this[i].Name == name)
                        return this[i];
                return null;
            }
        }
        /// <summary>
        /// WsId is not serialized. After loading from XML every machine has -1 until the id is set
        /// again, so this lookup works only on ids set in memory.
        /// </summary>
        public Machine GetById(int id)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].WsId == id)
                    return this[i];
            return null;
        }

    }


    /// <summary>
    /// Summary description for Machine.
    /// </summary>
    /// 
    [Serializable]
    [XmlRoot("Machine")]
    public class Machine : LoadingArea
    {
        #region private attributes
        /// <summary>
        ///	this field is the Work station ID. it is used with optimisation web service
        /// </summary>
        private int wsId = -1;

        /// <summary>
        /// This field specifies the maximum length of a bar entering the machine, -1 equals to no limit
        /// </summary>
        private double barMaxLen = -1;

        /// <summary>
        /// This field specifies the maximum length of a bar exiting the machine, -1 equals to no limit
        /// </summary>
        private double barMaxLenExit = -1;

        /// <summary>
        /// keep the parallel output containing the input bar of the machine
        /// </summary>
        private string aRollerWay = "";

        /// <summary>
        /// This attribut allows to manage machine management with several gripper. Same name machine could call different graphical representatoin regarding activatedgrippers
        /// </summary>
        private string aGripper = "";

        /// <summary>
        /// This attribute could override the Interface attribute aGripperPart if a referential part is describe
        /// </summary>
        private string aGripperPart = "";

        /// <summary>
        /// This attribut allows to manage machine management with several magnetisable system. Same name machine could call different graphical representatoin, show and import part data  regarding activatedgrippers
        /// </summary>
        private string aMagnetic = "";

        /// <summary>
        /// This attribute could override the Interface attribute aGripperPart if a referential part is describe
        /// </summary>
        private string aMagneticPart = "";

        /// <summary>
        /// Allows to show or hide the conveyor in the machine
        /// </summary>
        private string aConveyor = "";

        /// <summary>
        /// allows to show or hide the availability of the machine
        /// </summary>
        private string aAvailability = "";

        /// <summary>
        /// Allows to show average of the machine
        /// </summary>
        private string aAverage = "";

        /// <summary>
        /// Allows to show the time of the mark on the bar
        /// </summary>
        private string aMarkTime = "";


        /// <summary>
        /// allows to show or hide the RollerwayInfeed of the machine
        /// </summary>
        private string aRollerwayInfeed = "";

        private string aBatch = "";

        private DowloadPart downloadPart;

        private ScrapManagement scrapManagement;

        private Gripper gripper;

        private Transfert transfert;

        /// <summary>
        /// Allow the laser support the different status possible
        /// </summary>
        private bool supportFeedback = false;

        #endregion

        /// <summary>
        /// Create a machine
        /// </summary>
        public Machine()
        {
            // All four child objects are created here so the Specified getters can call IsEmpty on
            // them without a null check. Setting any of them to null through its property will
            // make the matching getter throw.
            downloadPart = new DowloadPart();
            transfert = new Transfert();
            gripper = new Gripper();
            scrapManagement = new ScrapManagement();
        }

        /// <summary>
        /// Create a machine with a name
        /// </summary>
        public Machine(string name):this()
        {
            // name is the protected field from LoadingArea; it is set directly instead of through
            // the Name property.
            this.name = name;
        }

        /// <summary>
        /// Create a machine with a name and a work station id
        /// </summary>
        public Machine(string name, int id):this()
        {
            this.name = name;
            wsId = id;
        }

        #region ActionScript Attributes
        [XmlAttribute("RollerWay")]
        public string ARollerWay
        {
            get { return aRollerWay; }
            set { aRollerWay = value; }
        }

        [XmlAttribute("Gripper")]
        public string AGripper
        {
            get { return aGripper; }
            set { aGripper = value; }
        }

        [XmlAttribute("GripperPart")]
        public string AGripperPart
        {
            get { return aGripperPart; }
            set { aGripperPart = value; }
        }

        [XmlAttribute("Magnetic")]
        public string AMagnetic
        {
            get { return aMagnetic; }
            set { aMagnetic = value; }
        }
        [XmlAttribute("MagneticPart")]
        public string AMagneticPart
        {
            get { return aMagneticPart; }
            set { aMagneticPart = value; }
        }

        [XmlAttribute("Conveyor")]
        public string AConveyor
        {
            get { return aConveyor; }
            set { aConveyor = value; }
        }

        [XmlAttribute("Availability")]
        public string AAvailability
        {
            get { return aAvailability; }
            set { aAvailability = value; }
        }


        [XmlAttribute("Average")]
        public string AAverage
        {
            get { return aAverage; }
            set { aAverage = value; }
        }


        [XmlAttribute("MarkTime")]
        public string AMarkTime
        {
            get { return aMarkTime; }
            set { aMarkTime = value; }
        }


        [XmlAttribute("RollerwayInfeed")]
        public string ARollerwayInfeed
        {
            get { return aRollerwayInfeed; }
            set { aRollerwayInfeed = value; }
        }


        [XmlAttribute("Batch")]
        public string ABatch
        {
            get { return aBatch; }
            set { aBatch = value; }
        }

        /// <summary>
        /// SupportFeedbackSpecified always returns false, so this attribute is never written. A
        /// value read from existing XML is still applied through the setter.
        /// </summary>
        [XmlAttribute("SupportFeedback")]
        public bool SupportFeedback
        {
            get 
            {
                return supportFeedback;
            }
            set
            {
                supportFeedback = value;
            }

        }
        #endregion

        #region Child element
        [XmlElement("DownloadPart")]
        public DowloadPart DownloadPart
        {
            get { return downloadPart; }
            set { downloadPart = value; }
        }

        [XmlElement("ScrapManagement")]
        public ScrapManagement ScrapManagement
        {
            get { return scrapManagement; }
            set { scrapManagement = value; }
        }

        [XmlElement("Gripper")]
        public Gripper Gripper
        {
            get { return gripper; }
            set { gripper = value; }
        }

        [XmlElement("Transfert")]
        public Transfert Transfert
        {
            get { return transfert; }
            set { transfert = value; }
        }
        #endregion

        #region Visibility
        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool ARollerWaySpecified
        { get { return aRollerWay.Trim().Length > 0; } }


        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AGripperSpecified
        { get { return aGripper.Trim().Length > 0; } }


        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool ARollerwayInfeedSpecified
        { get { return aRollerwayInfeed.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AGripperPartSpecified
        { get { return aGripperPart.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AMagneticSpecified
        { get { return aMagnetic.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AMagneticPartSpecified
        { get { return aMagneticPart.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AConveyorSpecified
        { get { return aConveyor.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AAvailabilitySpecified
        { get { return aAvailability.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AAverageSpecified
        { get { return aAverage.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool AMarkTimeSpecified
        { get { return aMarkTime.Trim().Length > 0; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool ABatchSpecified
        { get { return aBatch.Trim().Length > 0; } }
        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool DownloadPartSpecified
        { get { return !downloadPart.IsEmpty; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool ScrapManagementSpecified
        { get { return !scrapManagement.IsEmpty; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool GripperSpecified
        { get { return !gripper.IsEmpty; } }
        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool TransfertSpecified
        { get { return !transfert.IsEmpty; } }
        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool SupportFeedbackSpecified
        { get { return supportFeedback == true && false; } }
        #endregion

        #region Not Serializable
        /// <summary>
        /// WsId, BarMaxLen and BarMaxLenExit are XmlIgnore. After loading from XML they go back to
        /// their defaults: -1 for the id and -1 for both lengths, which means no limit.
        /// </summary>
        [XmlIgnore]
        public int WsId
        {
            get { return wsId; }
            set { wsId = value; }
        }
        /// <summary>
        /// This field specifies the maximum length of a bar entering the machine, -1 equals to no limit
        /// </summary>
        [XmlIgnore]
        public double BarMaxLen
        {
            get { return barMaxLen; }
            set { barMaxLen = value; }
        }

        /// <summary>
        /// This field specifies the maximum length of a bar exiting the machine, -1 equals to no limit
        /// </summary>
        [XmlIgnore]
        public double BarMaxLenExit
        {
            get { return barMaxLenExit; }
            set { barMaxLenExit = value; }
        }
        #endregion
    }

    /// <summary>
    /// Summary description for Links.
    /// </summary>
    [Serializable]
    [XmlRoot("Links")]
    public class Links: System.Collections.Generic.List<DownLink>
    {
    }

    /// <summary>
    /// Summary description for DownLink.
    /// </summary>
    [Serializable]
    [XmlRoot("DownLink")]
    public class DownLink
    {
        #region private attributes
        /// <summary>
        /// Only the destination name is stored in XML. After loading, DestinationMachine is null
        /// until it is linked again, for example through Machines[ResourceName].
        /// </summary>
        private string machineName = "";
        private Machine destinationMachine;
        #endregion

        public DownLink()
        {
        }
		
		public DownLink(Machine destMachine)
		{
			destinationMachine = destMachine;
		}

        [XmlAttribute("ResourceName")]
        public string ResourceName
        {
            // Whenever DestinationMachine is set, its Name takes priority and is copied into
            // machineName. That way the cached name still matches the machine's last known name if
            // the link is later set to null.
            get { if (destinationMachine != null) { machineName = destinationMachine.Name; return destinationMachine.Name; } return machineName; }
            set { machineName = value; }
        }

        [XmlIgnore]
        public Machine DestinationMachine
        {
            get { return destinationMachine; }
            set { destinationMachine = value; }
        }
    }
}
