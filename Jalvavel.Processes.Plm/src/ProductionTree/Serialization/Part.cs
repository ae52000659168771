/*
 * Describes one part for XML output: ID, name, contract, quantity, length and weight as
 * attributes, with nested Angles and SupplyChainInfo elements. The constructor creates the Angles,
 * Toolings and SupplyChainInfo objects up front, so the Specified properties can query them
 * directly as long as nobody assigns null. GetToolings fills Toolings from the part-tool rows for
 * this part, keeping only those that a group tooling table matches for the current GrpId.
 * Toolings, GrpMan and GrpId are not serialized.
 */
using ValvoNia.Base.Collections;
using NormeLin;
using NormeLin.Plm.PartTool;
using Jalvavel.Fnc.Entity;
using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Part")]
    [Serializable]
    [DebuggerDisplay("PartId={this.PartId}, Name={this.PartName}")]
    public class Part
    {
        private string partId = "";
        private string partName = "";
        private string contract = "";
        private int quantity;
        private double length;
        private double weight;
        private Angles angles;
        private SupplyChainInfo supplyChainInfo;
        private bool grpMan;
        private int grpId;
        private Toolings toolings;



        [XmlAttribute("ID")]
        public string PartId
        {
            get { return partId; }
            set { partId = value; }
        }

        [XmlAttribute("Name")]
        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }

        [XmlAttribute("Contract")]
        public string Contract
        {
            get { return contract; }
            set { contract = value; }
        }

        [XmlAttribute("Quantity")]
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        [XmlAttribute("Length")]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        [XmlAttribute("Weight")]
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        [XmlElement("Angles")]
        public Angles Angles
        {
            get { return angles; }
            set { angles = value; }
        }

        /// <summary>
        /// XmlSerializer looks for a public bool named after the member plus "Specified" and writes
        /// the Angles element only when it returns true, here once any Angles setter has run since
        /// construction or Clear.
        /// </summary>
        [XmlIgnore]
        public bool AnglesSpecified
        {
            get { return !angles.IsEmpty; }
        }

        [XmlElement("SupplyChainInfo")]
        public SupplyChainInfo SupplyChainInfo
        {
            get { return supplyChainInfo; }
            set { supplyChainInfo = value; }
        }

        /// <summary>
        /// Same pattern: the SupplyChainInfo element is left out while that object still reports
        /// empty.
        /// </summary>
        [XmlIgnore]
        public bool SupplyChainInfoSpecified
        {
            get { return !supplyChainInfo.IsEmpty; }
        }

        [XmlIgnore]
        public Toolings Toolings
        {
            get { return toolings; }
            set { toolings = value; }
        }



        [XmlIgnore]
        public bool GrpMan
        {
            get { return grpMan; }
            set { grpMan = value; }
        }

        [XmlIgnore]
        public int GrpId
        {
            get { return grpId; }
            set { grpId = value; }
        }

        public Part()
        {
            angles = new Angles();
            toolings = new Toolings();
            supplyChainInfo = new SupplyChainInfo();
        }
        public Part(string id, string name) : this()
        {
            partName = name;
            partId = id;
        }
        /// <summary>
        /// Rebuilds the list from scratch on each call. PartId must convert to an int, so the
        /// default "" makes Convert.ToInt32 throw a FormatException; set GrpId first because it
        /// goes into the filter.
        /// </summary>
        public void GetToolings(SP_DataTable prfGroupToolingsTable)
        {
            int tolId;

            toolings.Clear();
            foreach (PartTool_Row row in PartTool_Factory.GetByPceId(Convert.ToInt32(partId), false, false))
            {
                // Skips any row whose PTO_USI converts to a value above zero.
                if (Convert.ToInt32(row.PTO_USI) > 0)
                    continue;

                tolId = Convert.ToInt32(row.TOL_ID);
                // The filter text comes from abc.lch, with GrpId and the row's TOL_ID as format
                // arguments; the tooling is added only when that filter selects at least one row.
                if(prfGroupToolingsTable.Select(string.Format(abc.lch(17294), grpId, tolId)).Count() <= 0)
                    continue;
                toolings.Add(new Tooling(Convert.ToInt32(row.TOL_ID)));
            }
        }


    }
}
