/*
 * Computes production-quantity progress for a set of parts and stores it as ReportPartMonitor rows
 * tagged with a GUID. The constructor takes a DataMonitor that either names an existing part
 * select or lists the component IDs of a project. OnRun loads or builds the matching Select_Part
 * table and progress view for that kind. It then asks ProgressMonitorHelper for each part's values
 * and writes one report row per value, and the rows are saved together once all parts are
 * processed.
 */
using System;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;

using NormeLin;
using NormeLin.Plm.ReportPartMonitor;
using NormeLin.Plm.Select_Part;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.ProgressMonitor;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportPartMonitor : ApplicationProcess
    {
        private string _guid;
        private DataMonitor _data;

        public override string Name
        {
            get
            {
                return "GenerateReportPartMonitor";
            }
        }

        public override string Text
        {
            get
            {
                return "Génération du rapport de monitoring des pièces";
            }
        }

        public string Guid
        {
            get
            {
                return _guid;
            }
        }

        public DataMonitor Data
        {
            get
            {
                return _data;
            }
        }

        #region Constructors

        public GenerateReportPartMonitor(string guid, DataMonitor data)
            : base()
        {
            // data is required because OnRun reads its DataType and casts it with no null check.
            if (data == null)
                throw new ArgumentNullException("data");

            this.CanCancel = true;
            this._guid = guid;
            this._data = data;

            this.TradStatus = false;
        }

        #endregion

        #region Methods

        protected override void OnRun(RunParam<object, object> param)
        {
            // The converter uses the configured unit with metric measurement and is passed to
            // every progress calculation below.
            UnitConverter uc = new UnitConverter();
            uc.SP_Unite = Param.Unite;
            uc.SP_Type = MeasurementType.Metric;

            Select_Part_Table tbl;
            DataView partsToUpdate;

            // The cast in each branch relies on DataType matching the concrete DataMonitor
            // subclass.
            if (_data.DataType == DataPartMonitorType.SelectPart)
            {
                // The data is a select.

                SelectPartDataMonitor data = (SelectPartDataMonitor)_data;
                tbl = Select_Part_Factory.GetById(data.SlcId);

                partsToUpdate = Select_Part_Factory.GetDataMonitor(data.SlcId);
            }
            else if (_data.DataType == DataPartMonitorType.ProjectFilter)
            {
                // The data is a project.

                ProjectFilterDataMonitor data = (ProjectFilterDataMonitor)_data;

                // Generate the contract element definitions of the components.
                ContractElementDefCollection comIdDefs = new ContractElementDefCollection();
                foreach (int comId in data.ComIdList)
                {
                    ContractElement ce = new ContractElement(Level.Position, comId);
                    ContractElementDef ced = new ContractElementDef(null, ce, null, null, null, Level.Position);

                    comIdDefs.Add(ced);
                }

                // For a project no stored select exists, so an empty table is built and then
                // filled from one position-level contract element per component ID.
                tbl = Select_Part_Factory.GetEmpty();
                partsToUpdate = Select_Part_Factory.GetDataMonitor(data.ComIdList);

                // The five-column key is set before AddPartInSelect fills the table, so rows are
                // keyed by their ASS, PCE, PFI, DWG and PAG IDs as they are added.
                tbl.SetPrimaryKey(new string[] { Select_Part_Row.COL_ASS_ID, Select_Part_Row.COL_PCE_ID, Select_Part_Row.COL_PFI_ID, Select_Part_Row.COL_DWG_ID, Select_Part_Row.COL_PAG_ID });

                // Add the contracts of the components.
                Select_Part_Factory.AddPartInSelect(tbl, -1, comIdDefs, false, false, false);
            }
            else
            {
                // OnRun has no try block, so this exception leaves OnRun instead of going through
                // OnAborted.
                throw new InvalidOperationException("Unknown DataMonitor type.");
            }

            // The using block disposes the progress view once every part has been processed and
            // saved.
            using (DataView partsToUpdateView = partsToUpdate)
            {
                ReportPartMonitor_Table tblReport = ReportPartMonitor_Factory.GetEmptyTable();
                SP_Database dtb = new SP_Database();
                dtb.Add(tblReport);

                foreach (Select_Part_Row row in tbl)
                {
                    ProgressMonitorData progressMonitorData = ProgressMonitorHelper.GetProgressMonitorData(
                        row, partsToUpdateView, ProgressType.ProductionQuantity, true, uc, null);            

                    // A part with no progress data adds no report rows.
                    if (progressMonitorData != null)
                    {
                        foreach (ProgressMonitorValues progressMonitorValues in progressMonitorData)
                        {
                            foreach (ProgressMonitorValue progressMonitorValue in progressMonitorValues.Values)
                            {
                                // One row is added per value in each value list of each part; for
                                // example, a part with two lists of three values adds six rows,
                                // each storing the percent with the value and list texts.
                                ReportPartMonitor_Row rowReport = new ReportPartMonitor_Row(tblReport.GetTable());

                                rowReport.GUID = this.Guid;
                                rowReport.ASS_ID = row.ASS_ID;
                                rowReport.DWG_ID = row.DWG_ID;

                                rowReport.RPM_VALUE = progressMonitorValue.Value.Percent;
                                rowReport.PCE_ID = row.PCE_ID;
                                rowReport.RPM_VALUE_NAME = progressMonitorValue.Text;
                                rowReport.RPM_VALUE_LIST_NAME = progressMonitorValues.Text;

                                tblReport.NewRow(rowReport);
                            }
                        }
                    }
                }

                // tblReport was added to dtb, so this Save writes all collected rows, and nothing
                // is stored if an earlier part throws.
                dtb.Save();
            }

        }

        #endregion
    }
}
