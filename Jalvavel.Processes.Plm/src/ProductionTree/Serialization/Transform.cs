using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    /// <summary>
    /// Summary description for Transform.
    /// </summary>
    ///

    [Serializable]
    [XmlRoot("Transform")]
    [DebuggerDisplay("TrfId={this.TrfId}, Machine={this.Machine.MachineName}, InBar={this.InBar.BarRefId}, PassThrue={this.PassThrough}, Chosen={this.Chosen}")]
    public class Transform 
    {		
        #region private attributes
        /// <summary>
        /// With XmlSerializer, the PassThroughSpecified getter returns this flag, so the
        /// PassThrough attribute is written only when it is true; a false value is left out of the
        /// XML and reads back as this default.
        /// </summary>
        private bool passThrough = false;
        /// <summary>
        /// Done works the same way through DoneSpecified: the attribute appears only when true, and
        /// a missing attribute loads as false.
        /// </summary>
        private bool done = false;

        private TransformMachine machine;
        private BarRef inBar;
        private BarRefs outBars;
        /// <summary>
        /// Confirmed has no XmlAttribute or XmlElement and no setter, so a reloaded Transform
        /// always starts unconfirmed. Only Confirm() sets it, and nothing shown sets it back to
        /// false.
        /// </summary>
        private bool confirmed = false;

        private int trfNum = 0;
        private bool chosen = false;
        private bool cuttingLevel = false;
        private bool didTransform = false;
        private string trfId = "";

        private TimeSpan duration = TimeSpan.Zero;
        private double startTime = 0.0;
        private double endTime  = 0.0;

        bool onlyCutForced = false;
        /// <summary>
        /// Toolings is XmlIgnore, so this list exists only in memory. Each instance starts with its
        /// own empty list, but the setter can replace it with a list shared with other code.
        /// </summary>
        private System.Collections.Generic.List<(int Macro, int Param, int Start, int Stop, bool Not, bool Value)> toolings = new System.Collections.Generic.List<(int Macro, int Param, int Start, int Stop, bool Not, bool Value)>();

        #region #HPrun #Conso
        /// <summary>
        /// Way and Level start at -1 and are not serialized, so after loading they stay at -1 until
        /// set again.
        /// </summary>
        int way = -1; // Used by PostProcess to find the consumptions
        int level = -1; // Used by PostProcess to find the consumptions
        #endregion // #HPrun #Conso

        /// <summary>
        /// Only code in the same assembly can set Prune, through its internal setter, but any
        /// caller can read it.
        /// </summary>
        bool prune = false;
        #endregion // private attributes

        /// <summary>
        /// Constructeur par défaut, utile pour la sauvegarde
        /// </summary>
        public Transform()
        {
            // The parameterless constructor is the one XmlSerializer calls. It creates OutBars
            // here so the list is never null, even when the XML has no OutBars element.
            outBars = new BarRefs();
        }

        /// <summary>
        /// Constructeur avec identifiant, barre d'entrée, machine et numéro
        /// </summary>
        public Transform(string id, BarRef inbar, TransformMachine machine, int num):this()
		{
			this.trfId			= id;
			this.machine		= machine;
			this.inBar			= inbar;
			this.trfNum			= num;
		}

        /// <summary>
        /// confirms the transform. You cannot discard it anymore
        /// </summary>
        public void Confirm()
        {
            // This flag cannot be undone, so calling Confirm() again has no further effect.
            confirmed = true;
        }

        [XmlAttribute("ID")]
        public string TrfId
        {
            get { return trfId; }
            set { trfId = value; }
        }
        /// <summary>
        /// Is this transform a pass thrue
        /// </summary>
        [XmlAttribute("PassThrough")]
        public bool PassThrough
        {
            get { return passThrough; }
            set { passThrough = value; }
        }

        [XmlAttribute("Done")]
        public bool Done
        {
            get { return done; }
            set { done = value; }
        }
        /// <summary>
        /// The machine performing the transformation
        /// </summary>
        [XmlElement("Machine")]
        public TransformMachine Machine
        {
            get { return machine; }
            set { machine = value; }
        }
        /// <summary>
        /// The next bar to pass through the transform
        /// </summary>
        [XmlElement("InBar")]
        public BarRef InBar
        {
            get { return inBar; }
            set { inBar = value; }
        }
        /// <summary>
        /// The bars resulting from the operation
        /// </summary>
        [XmlArray("OutBars")]
        [XmlArrayItem("Bar")]
        public BarRefs OutBars
        {
            get { return outBars; }
            set { outBars = value; }
        }
        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool PassThroughSpecified
        { get { return passThrough; } }

        /// <summary>
        /// Visibility attribute
        /// </summary>
        [XmlIgnore]
        public bool DoneSpecified
        { get { return done; } }

        /// <summary>
        /// true if the transform has been manually confirmed (by selecting it and in the 
        /// popup menu choose Confirm transform)
        /// A trasnform cannot be confirmed if its come from a contractual probe (for example
        /// on the ProductionTree viewer see : Use contractual probe
        /// A transform cannot be unconfirmed and is not saved in the produtiontees so after
        /// a new cutting plan, it should be confirmed again.
        /// </summary>
        [XmlIgnore]
        public bool Confirmed
        {
            get { return confirmed; }
        }

        /// <summary>
        /// The transform number in the tree
        /// </summary>
        [XmlIgnore]
        public int TrfNum
        {
            get { return trfNum; }
            set { trfNum = value; }
        }

        /// <summary>
        /// Is the transform part of the wining path in the tree
        /// </summary>
        [XmlIgnore]
        public bool Chosen
        {
            get { return chosen; }
            set { chosen = value; }
        }

        /// <summary>
        /// The duration on the tooling machine
        /// </summary>
        [XmlIgnore]
        public TimeSpan Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// The start time of the transfert 
        /// </summary>
        [XmlIgnore]
        public double StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        /// <summary>
        /// The stop time of the transfert 
        /// </summary>
        [XmlIgnore]
        public double EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Is the transfert the highest level (LEVEL_MAX)
        /// </summary>
        [XmlIgnore]
        public bool CuttingLevel
        {
            get { return cuttingLevel; }
            set { cuttingLevel = value; }
        }

        /// <summary>
        /// Do we really computed the transform (false for pass thrue)
        /// </summary>
        [XmlIgnore]
        public bool DidTransform
        {
            get { return didTransform; }
            set { didTransform = value; }
        }

        /// <summary>
        /// true if the only optimization is the cut on the floor and with a contractual probe
        /// </summary>
        [XmlIgnore]
        public bool OnlyCutForced
        {
            get { return onlyCutForced; }
            set { onlyCutForced = value; }
        }

        /// <summary>
        /// list of the parameters that explain why a tooling has been transform
        /// because of tooling rules
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<(int Macro, int Param, int Start, int Stop, bool Not, bool Value)> Toolings
        {
            get { return toolings; }
            set { toolings = value; }
        }

        /// <summary>
        /// The way number of the current transfert (before job optimization)
        /// </summary>
        #region #HPrun #Conso
        [XmlIgnore]
        public int Way
        {
            get { return way; }
            set { way = value; }
        }
        #endregion

        /// <summary>
        /// The level number of the current transfert (before job optimization)
        /// </summary>
        #region #HPrun #Conso
        [XmlIgnore]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        #endregion

        /// <summary>
        /// drop this transfert 
        /// </summary>
        [XmlIgnore]
        public bool Prune
        {
            get { return prune; }
            internal set { prune = value; }
        }
    }
}
