using System;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// The factory of the part selection. Only Save is called from this part (Select_Part_Table.GoFactorySave);
    /// the factory's body did not come with the commit.
    /// </summary>
    public static partial class Select_Part_Factory
    {
        public static void Save(Select_Part_Table table)
        {
            throw new NotSupportedException("Select_Part_Factory.Save: its body did not come with the commit");
        }

        /// <summary>
        /// Sets the weight kind (a TradCombos.Report_Weight name) of the given order, as 196's report screen does when
        /// its weight button changes; no piece shows where the kind is kept, so it throws.
        /// </summary>
        public static void SetWeight(int orderId, string weightType)
        {
            throw new NotImplementedException("Select_Part_Factory.SetWeight: no piece shows where an order's weight kind is kept");
        }

        /// <summary>
        /// The part selection table of the given selection, as Selection_Factory.GetById gives the selection
        /// (089's and 128's Excel imports start a new selection from GetById(-1)); its body did not come with the commit.
        /// </summary>
        public static Select_Part_Table GetById(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.GetById: its body did not come with the commit");
        }

        /// <summary>
        /// Adds the parts of the given contract elements to the selection and tells what was added
        /// (053's SaveProject and SelectionPart call it); its body did not come with the commit either.
        /// </summary>
        public static SelectInfo AddToSelectionTable(ValvoNia.Base.ContractElementDefCollection elements, NormeLin.Plm.Selection.Selection_Row selection,
            Select_Part_Table parts, bool newSelection, bool productManagement)
        {
            throw new NotSupportedException("Select_Part_Factory.AddToSelectionTable: its body did not come with the commit");
        }

        /// <summary>
        /// The assembly's ventilation in a selection, as Fabdet_Factory.GetAssemblyVentilationByMefId gives it for a job
        /// (116's EasyCheck export reads its project, drawing and assembly names from it); its body did not come with the commit.
        /// </summary>
        public static System.Data.DataTable GetAssemblyVentilationBySelectId(int selectId, int assId)
        {
            throw new NotSupportedException("Select_Part_Factory.GetAssemblyVentilationBySelectId: its body did not come with the commit");
        }

        /// <summary>
        /// Loads the part rows of the given selection into the table (082's WeightMefBuilder starts an empty one with -1,
        /// 053's SelectionPart refills its own); its body did not come with the commit.
        /// </summary>
        public static void SetById(Select_Part_Table table, int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.SetById: its body did not come with the commit");
        }

        /// <summary>
        /// Turns the selection into a job (MEF) under the given name, or a generated one when it is null, and gives the
        /// new job's id (082's WeightMefBuilder, 053's part selection and nesting screens); its body did not come with the commit.
        /// </summary>
        public static int SelectToMef(int iIdSelection, string mefName)
        {
            throw new NotSupportedException("Select_Part_Factory.SelectToMef: its body did not come with the commit");
        }

        /// <summary>
        /// The bar-code rows of a selection's parts and their instance keys (KEYDI_ID, KEYRI_ID), which 082's
        /// GenerateReportBarcode prints; their bodies did not come with the commit.
        /// </summary>
        public static System.Data.DataTable GetByIdForReportBarcode(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.GetByIdForReportBarcode: its body did not come with the commit");
        }

        public static System.Data.DataTable GetInfoKeydiIdKeyriId(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.GetInfoKeydiIdKeyriId: its body did not come with the commit");
        }

        /// <summary>
        /// The part rows of a selection with their order (COM_NAM, COM_STR1), part (PCE_NAM, PCE_QTY_USI) and tool (TOL_ID) columns,
        /// and the selection's part toolings, which 164's Seldelio counting-sheet export (Exp2) reads; the caller shows no query
        /// (no table or join), so their bodies did not come with the commit.
        /// </summary>
        public static System.Data.DataTable GetPartInfosBySelectId(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.GetPartInfosBySelectId: its body did not come with the commit");
        }

        public static System.Data.DataTable GetPartToolInfosBySelectId(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.GetPartToolInfosBySelectId: its body did not come with the commit");
        }

        /// <summary>
        /// 053's part-selection control (SelectionPart) reads the jobs' quantities of a selection under the company's job checking
        /// mode, marks the selection's drawings as sent to production, and reads the keys of the selection's parts that its
        /// filter keeps (SLC_ID, PRJ_ID, SLT_ID, KEYP_ID, KEYR_ID, PLT_USR_INF_3); no piece shows their queries, so they throw.
        /// </summary>
        public static System.Data.DataTable GetMefQtyTable(int iIdSelection, ValvoNia.Base.Enums.MefCheckingMode mode)
        {
            throw new NotSupportedException("Select_Part_Factory.GetMefQtyTable: its body did not come with the commit");
        }

        public static void UpdateDrawingToProduction(int iIdSelection)
        {
            throw new NotSupportedException("Select_Part_Factory.UpdateDrawingToProduction: its body did not come with the commit");
        }

        public static System.Data.Common.DbDataReader GetReaderSelectFilter(object iIdSelection, FiltreSelection filter)
        {
            throw new NotSupportedException("Select_Part_Factory.GetReaderSelectFilter: its body did not come with the commit");
        }
    }
}
