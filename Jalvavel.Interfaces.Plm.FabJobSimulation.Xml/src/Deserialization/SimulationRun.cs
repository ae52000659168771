/*
 * Is the root of the simulation result graph that XmlSerializer reads from a SimulationRun
 * element: run metadata, per-resource performance indicators and the fabrication jobs. Each job
 * holds input Batch items with their Transform steps and OutputBatch items with their Bar, so the
 * whole result is reached from this one object.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("SimulationRun", IsNullable=false)]
    public class SimulationRun {
    
        /// <summary>
        /// The attribute name is lowercase version, unlike the other mapped names.
        /// </summary>
        private string versionField = "";
    
        private string projectIDField = "";
    
        /// <summary>
        /// Kept as the raw element text; nothing here parses it as a date.
        /// </summary>
        private string dateTimeField = "";
    
        /// <summary>
        /// Each PerformancesIndicators element sits directly under the root with no wrapper; the
        /// array is null on a new instance.
        /// </summary>
        private PerformancesIndicators[] performanceIndicatorsField;

        private FabricationJobs fabricationJobs;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationRun"/> class.
        /// </summary>
        public SimulationRun()
        {
            // Created here so a run without a FabricationJOBs element still has an empty job list.
            fabricationJobs = new FabricationJobs();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("version")]
        public string Version
        {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProjectID")]
        public string ProjectID {
            get {
                return this.projectIDField;
            }
            set {
                this.projectIDField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DateTime")]
        public string DateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PerformancesIndicators")]
        public PerformancesIndicators[] PerformanceIndicators {
            get {
                return this.performanceIndicatorsField;
            }
            set {
                this.performanceIndicatorsField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlArray("FabricationJOBs")]
[System.Xml.Serialization.XmlArrayItem("FabricationJOB")]
        public FabricationJobs FabricationJobs
        {
            get {
                return this.fabricationJobs;
            }
            set {
                this.fabricationJobs = value;
            }
        }
    }
}
