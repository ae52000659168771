using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Interfaces.Velrevia.Base;

namespace Jalvavel.Interfaces.Velrevia.Data
{
    [System.Diagnostics.DebuggerDisplay("{this.CuttingSheet} / {this.Branch} / {this.ParkMark}, {this.ItemCode}")]
    public class VelreviaPlateFeedback_Row : NormeLin.Row
    {
        /// <summary>
        /// Each property reads and writes a single column through the base row indexer, and the
        /// column code is the only link to the stored field: renaming a property leaves the field
        /// unchanged, while editing the code string moves it to another column.
        /// </summary>
        public string BarBarcode
        {
            get { return this["ATFK01"].ToDefaultString(); }
            set { this["ATFK01"] = value; }
        }
		public string Branch
        {
            get { return this["ATFK02"].ToDefaultString(); }
            set { this["ATFK02"] = value; }
        }
		public int ItemCode
        {
            get { return this["ATPCI"].ToInt32(); }
            set { this["ATPCI"] = value; }
        }
		public int Contract
        {
            get { return this["ATORD"].ToInt32(); }
            set { this["ATORD"] = value; }
        }
		public string ParkMark
        {
            get { return this["ATBAK"].ToDefaultString(); }
            set { this["ATBAK"] = value; }
        }
		public int PartQty
        {
            get { return this["ATKZS"].ToInt32(); }
            set { this["ATKZS"] = value; }
        }
		public double PartSurface
        {
            get { return this["ATIC$"].ToDouble(); }
            set { this["ATIC$"] = value; }
        }
		public int PlateQty
        {
            get { return this["ATIC1"].ToInt32(); }
            set { this["ATIC1"] = value; }
        }
		public string Operator
        {
            get { return this["ATKZE"].ToDefaultString(); }
            set { this["ATKZE"] = value; }
        }
		/// <summary>
		/// Date1, Date2 and Time are held as plain integers and are not converted to DateTime here.
		/// </summary>
		public int Date1
        {
            get { return this["GRMXPJUL"].ToInt32(); }
            set { this["GRMXPJUL"] = value; }
        }
		public string Workstation
        {
            get { return this["GRUSER"].ToDefaultString(); }
            set { this["GRUSER"] = value; }
        }
		public string Program
        {
            get { return this["GRJOBN"].ToDefaultString(); }
            set { this["GRJOBN"] = value; }
        }
		public int Date2
        {
            get { return this["GRUPMJUL"].ToInt32(); }
            set { this["GRUPMJUL"] = value; }
        }
		public int Time
        {
            get { return this["GRTDAY"].ToInt32(); }
            set { this["GRTDAY"] = value; }
        }
		public string User
        {
            get { return this["GRUSER2"].ToDefaultString(); }
            set { this["GRUSER2"] = value; }
        }
		public string Bundle
        {
            get { return this["GRUSER4"].ToDefaultString(); }
            set { this["GRUSER4"] = value; }
        }
		public string Sequence
        {
            get { return this["GRTNN"].ToDefaultString(); }
            set { this["GRTNN"] = value; }
        }
		#region Constructor
        public VelreviaPlateFeedback_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        { }
        public VelreviaPlateFeedback_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion

        /// <summary>
        /// Writes fixed text for branch, user, workstation and program, zero into ATUPMJ, and the
        /// one-space DefaultFlag into each other listed column, including several columns that have
        /// no typed property.
        /// </summary>
        public override void SetDefaultValue()
        {
            // Same text as TableConstants.DefaultSite, but written as a literal.
            Branch = "BMC"; // default value

            this["ATPAZE"] = TableConstants.DefaultFlag; // default value
            this["ATPU"] = TableConstants.DefaultFlag; // default value
            this["ATUPMJ"] = 0; // default value
            User = "MexC3Server"; // default value
            // Bundle is the only typed property that gets the one-space flag.
            Bundle = TableConstants.DefaultFlag; // default value
            this["ATPU1"] = TableConstants.DefaultFlag; // default value
            Workstation = "Sp.Interfaces.Velrevia"; // default value
            this["GRSFX"] = TableConstants.DefaultFlag; // default value
            this["GREDER"] = TableConstants.DefaultFlag; // default value
            this["GREDBT"] = TableConstants.DefaultFlag; // default value
            this["GREDSP"] = TableConstants.DefaultFlag; // default value
            this["GRSEQ3"] = TableConstants.DefaultFlag; // default value
            Program = "MexC3Server"; // default value
            this["GREDTN"] = TableConstants.DefaultFlag; // default value
            this["GREDBM"] = TableConstants.DefaultFlag; // default value
        }

        public override string ToString()
        {
            List<string> bradavanFeedbackStr = new List<string>();
            string retVal = base.ToString();

            // UserName and CuttingMachine are read straight from DataRow, and reading a column the
            // table lacks from a DataRow throws, so the table needs both columns even though no
            // property maps them.
            bradavanFeedbackStr.Add("User name: " + DataRow["UserName"].ToDefaultString());
            bradavanFeedbackStr.Add("Cutting machine: " + DataRow["CuttingMachine"].ToDefaultString());
            bradavanFeedbackStr.Add("Barcode: " + DataRow["ATFK01"].ToDefaultString());
            bradavanFeedbackStr.Add("Branch: " + DataRow["ATFK02"].ToDefaultString());
            bradavanFeedbackStr.Add("Item code: " + DataRow["ATPCI"].ToDefaultString());
            bradavanFeedbackStr.Add("Contract: " + DataRow["ATORD"].ToDefaultString());
            bradavanFeedbackStr.Add("Park mark: " + DataRow["ATBAK"].ToDefaultString());
            bradavanFeedbackStr.Add("Part qty: " + DataRow["ATKZS"].ToDefaultString());
            bradavanFeedbackStr.Add("Part surface: " + DataRow["ATIC$"].ToDefaultString());
            bradavanFeedbackStr.Add("Plate qty: " + DataRow["ATIC1"].ToDefaultString());
            bradavanFeedbackStr.Add("Operator: " + DataRow["ATKZE"].ToDefaultString());
            bradavanFeedbackStr.Add("Bundle: " + DataRow["GRUSER4"].ToDefaultString());

            // Twelve entries are always added above, so this branch always runs and the joined
            // list replaces the base text.
            if (bradavanFeedbackStr.Count > 0)
                retVal = string.Join(", ", bradavanFeedbackStr.Select(str => { return $"{str.Replace("_", "__")}"; }));

            return retVal;
        }
	}
}
