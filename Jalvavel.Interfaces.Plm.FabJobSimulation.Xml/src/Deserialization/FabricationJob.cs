/*
 * Describes one fabrication job as two lists: input batches under a Batches element and output
 * batches under an OutputBatches element. Both lists use Batch as the item element name, so the
 * wrapper decides the class: a Batch element under Batches becomes Batch, and one under
 * OutputBatches becomes OutputBatch.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <summary>
    /// Used for Serializing / Deserializing <see cref="FabricationJobs"/>
    /// </summary>
    [System.Serializable]
    [XmlRoot("FabricationJOB")]
    public class FabricationJob
    {
        private Batches batches;
        private OutputBatches outputBatches;

        /// <summary>
        /// Initializes a new instance of the <see cref="FabricationJob"/> class.
        /// </summary>
        public FabricationJob()
        {
            // Both lists are created here so a job missing either wrapper element still has an
            // empty, non-null list.
            batches = new Batches();
            outputBatches = new OutputBatches();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArray("Batches")]
        [System.Xml.Serialization.XmlArrayItem("Batch")]
        public Batches Batches
        {
            get
            {
                return this.batches;
            }
            set
            {
                this.batches = value;
            }
        }
  
        [System.Xml.Serialization.XmlArray("OutputBatches")]
        [System.Xml.Serialization.XmlArrayItem("Batch")]
        public OutputBatches OutputBatches
        {
            get {
                return this.outputBatches;
            }
            set {
                this.outputBatches = value;
            }
        }
    }
}
