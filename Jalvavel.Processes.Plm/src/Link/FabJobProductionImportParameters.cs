/*
 * Collects the results of a production import, one entry per processed file. Each AddResult call
 * builds a FabJobProductionImportOneEinFileResult from its arguments and appends it to a list that
 * Results exposes. The result class is a plain holder of names, a parts DataTable, plate figures,
 * a plate count and a file path. It is filled either through its full constructor or through the
 * parameterless one and its setters.
 */
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Processes.Plm.Link
{
    public class FabJobProductionImportParameters : Processes.Api.Model.Link.ILinkImportParameters
    {
        /// <summary>
        /// Created in the constructor and never reassigned, so Results is never null; entries keep
        /// the order of the AddResult calls, and duplicates are not checked.
        /// </summary>
        private List<FabJobProductionImportOneEinFileResult> results;
        public List<FabJobProductionImportOneEinFileResult> Results
        {
            // Returns the list itself, so a caller that adds or removes items changes this
            // object's results.
            get { return results; }
        }
        public FabJobProductionImportParameters()
        {
            results = new List<FabJobProductionImportOneEinFileResult>();          
        }

        public void AddResult(String wsName, String matName, DataTable producedParts, double plateLen, double plateWdt, double plateThk, double plateTime, int plateQty, string filePath)
        { 
            // Arguments are passed by position, and plateLen, plateWdt, plateThk and plateTime are
            // all doubles, so swapping any two of them on either side still compiles but stores
            // values in the wrong properties.
            results.Add(new FabJobProductionImportOneEinFileResult(wsName, matName, producedParts, plateLen, plateWdt, plateThk, plateTime, plateQty , filePath));
        }

        /// <summary>
        /// Always true for this import.
        /// </summary>
        public bool UseFileSelection => true;
    }

    public class FabJobProductionImportOneEinFileResult
    {
        #region Property
        private String wsName = "";
        public String WsName
        {
            get { return wsName; }
            set { wsName = value; }
        }

        private String matName = "";
        public String MatName
        {
            get { return matName; }
            set { matName = value; }
        }

        /// <summary>
        /// Keeps the table reference as given, so later changes to that table show through here; it
        /// stays null after the parameterless constructor.
        /// </summary>
        private DataTable producedParts;
        public DataTable ProducedParts
        {
            get { return producedParts; }
            set { producedParts = value; }
        }

        private int plateQty = 0;
        public int PlateQty
        {
            get { return plateQty; }
            set { plateQty = value; }
        }

        private double plateLen = 0.0;
        public double PlateLen
        {
            get { return plateLen; }
            set { plateLen = value; }
        }

        private double plateWdt = 0.0;
        public double PlateWdt
        {
            get { return plateWdt; }
            set { plateWdt = value; }
        }

        private double plateThk = 0.0;
        public double PlateThk
        {
            get { return plateThk; }
            set { plateThk = value; }
        }

        private double plateTime = 0.0;
        public double PlateTime
        {
            get { return plateTime; }
            set { plateTime = value; }
        }

        private String filePath = "";
        public String FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        #endregion

        public FabJobProductionImportOneEinFileResult()
        {
        }

        public FabJobProductionImportOneEinFileResult(String wsName, String matName, DataTable producedParts, double plateLen, double plateWdt, double plateThk, double plateTime, int plateQty, string filePath)
        {
            ProducedParts = producedParts;
            PlateQty = plateQty;
            PlateLen = plateLen;
            PlateWdt = plateWdt;
            PlateThk = plateThk;
            PlateTime = plateTime;
            WsName = wsName;
            MatName = matName;
            FilePath = filePath;
        }
    }
}
