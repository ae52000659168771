/*
 * Serializable container for the production section, holding one ProductionFeedback element per
 * list item inside a ProductionFeedbacks element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Production
{
    [Serializable]
    public class _Production
    {
        List<_ProductionFeedback> productionFeedbacks;
        [XmlArray("ProductionFeedbacks")]
        [XmlArrayItem("ProductionFeedback")]
        public List<_ProductionFeedback> ProductionFeedbacks
        {
            get { return this.productionFeedbacks; }
            set { this.productionFeedbacks = value; }
        }

        public _Production()
        {
            // Stays null until XmlSerializer or WriteProductionFeedbacks assigns a list, which is
            // why the reader tests for null before Count.
            this.productionFeedbacks = null;
        }
    }
}
