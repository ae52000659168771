using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    /// <summary>
    /// Summary description for Machine.
    /// </summary>
    /// 
    /// Allows to find just by a string if this machine is in the productiontree
    /// 
    [Serializable]
    [XmlRoot("Machine")]
    [DebuggerDisplay("Name={this.MachineName}")]
    public class TransformMachine
    {
        private string machineName = "";
        private Machine internalMachine = null;


        [XmlAttribute("MachineName")]
        public string MachineName
        {
            get
            {
                // Whenever InternalMachine is set, its Name replaces the stored name, and this
                // happens on every read, including during serialization. A value given to the
                // setter is therefore lost as soon as the getter runs.
                if (internalMachine != null)
                    machineName = internalMachine.Name;
                return machineName;
            }
            // After loading, only this string is restored, because InternalMachine is XmlIgnore.
            // The caller must look the Machine up again by this name.
            set { machineName = value; }
        }

        /// <summary>
        /// Contains tooling time of the transformation
        /// </summary>
        [XmlElement("Time")]
        public ToolingTime ToolingTime
        {
            get { return toolingTime; }
            set { toolingTime = value; }
        }

        /// <summary>
        /// The machine doing the tooling
        /// </summary>
        [XmlIgnore]
        public Machine InternalMachine
        {
            get { return internalMachine; }
            set { internalMachine = value; }
        }
        #region private attributes
        /// <summary>
        /// Contains tooling time of the transformation
        /// </summary>
        private ToolingTime toolingTime;
        #endregion

        public TransformMachine()
        {
            // ToolingTime is created here so the Time element is always written. Each time starts
            // at 0.0 until set.
            toolingTime = new ToolingTime();
        }
        public TransformMachine(Machine sourceMachine) : this()
        {
            // The name is not copied here. MachineName reads it from sourceMachine each time it is
            // called.
            this.internalMachine = sourceMachine;
        }
    }

    /// <summary>
    /// Summary description for Tooling Time.
    /// </summary>
    /// 
    /// Allows to know the duration on the tooling machine and the type of tooling performed
    /// 
    [Serializable]
    [XmlRoot("Time")]
    [DebuggerDisplay("Cut={this.CuttingTime},Drill={this.DrillingTime},Cope={this.CopingTime}")]
    public class ToolingTime
    {
        private double drillingTime;
        private double cuttingTime;
        private double copingTime;
        private double markingTime;
        private double scribingTime = 0.0;

        [XmlAttribute("DrillingTime")]
        public double DrillingTime
        {
            get { return drillingTime; }
            set { drillingTime = value; }
        }

        [XmlAttribute("CuttingTime")]
        public double CuttingTime
        {
            get { return cuttingTime; }
            set { cuttingTime = value; }
        }

        [XmlAttribute("CopingTime")]
        public double CopingTime
        {
            get { return copingTime; }
            set { copingTime = value; }
        }

        [XmlAttribute("MarkingTime")]
        public double MarkingTime
        {
            get { return markingTime; }
            set { markingTime = value; }
        }

        [XmlAttribute("ScribingTime")]
        public double ScribingTime
        {
            get { return scribingTime; }
            set { scribingTime = value; }
        }
    }

    /// <summary>
    /// Summary description for FabricationJOBs.
    /// </summary>
    /// 
    /// All the batches are regarded as one fabrication job
    /// So the whole  jobs for the all plans are regarded as one 
    /// 
    [Serializable]
    [XmlRoot("FabricationJOBs")]
    public class FabricationJobs:List<FabricationJob>
    {	
	}

    /// <summary>
    /// Summary description for FabricationJob.
    /// </summary>
    [Serializable]
    [XmlRoot("FabricationJOB")]
    public class FabricationJob
    {
        #region private attributes
        private Batches batches;
        /// <summary>
        /// OnlyCurrentPath has no setter and is XmlIgnore, so a job loaded from XML always has
        /// false here. Only the constructor with a flag can set it to true.
        /// </summary>
        private bool onlyCurrentPath = false;
        #endregion

        /// <summary>
        /// Constructeur par défaut, utile pour la sauvegarde
        /// </summary>
        public FabricationJob():this(false)
        {
        }

        /// <summary>
        /// Constructeur par défaut, utile pour la sauvegarde
        /// </summary>
        /// <param name="onlyCurrentPath"></param>		
        public FabricationJob(bool onlyCurrentPath)
        {
            // Batches is never null after construction, but the public setter can still set it to
            // null.
            batches = new Batches();
            this.onlyCurrentPath = onlyCurrentPath;
        }

        #region for each plan

        [XmlArray("Batches")]
        [XmlArrayItem("Batch")]
        public Batches Batches
        {
            get { return batches; }
            set { batches = value; }
        }

        [XmlIgnore]
        public bool OnlyCurrentPath
        {
            get { return onlyCurrentPath; }
        }

        /// <summary>
        /// The level and workstation a job restarts from (another version's members that the legacy helper's bundle step
        /// reads); nothing sets them in this version, so they stay null and the step plans every level.
        /// </summary>
        [XmlIgnore]
        public int? Level { get; set; }

        [XmlIgnore]
        public int? Ws { get; set; }
        #endregion // for each plan

    }
}
