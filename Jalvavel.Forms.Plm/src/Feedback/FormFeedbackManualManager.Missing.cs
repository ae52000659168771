// Members of the manual feedback screen's manager that its pieces use and no piece declares, written from their callers (sibling pieces and screens); where nothing shows the work, they throw.
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackManualManager
    {
        /// <summary>The grid a load request is for (.ResetAndUpdateSelectedTab queues them, .cs keeps the queue).</summary>
        private enum LoadRequest
        {
            Parts,
            Nesting,
            Bundles,
        }

        /// <summary>Set while the nesting grid loads (.UnhandleEvents's begin/complete handlers), so its selection changes are ignored.</summary>
        private bool nestingGridLoading;

        /// <summary>.btnImportPartNesting_Click's one automatic load of a missing tab table on a tab change.</summary>
        private bool _isFF;

        /// <summary>Set by .btnImportPartNesting_Click's Excel import when it starts reading a file.</summary>
        private bool _blnImprt;

        /// <summary>.UpdateDataBinding's pending-update signals: a frozen data binding and stock tracking items still to send; nothing in the pieces sets them.</summary>
        private bool? m_FreezeUpdateDatabinding;
        private readonly Queue<object> m_stockItemsTrackingQueue = new Queue<object>();

        /// <summary>Each tab's default edit controls (.UnhandleEvents's Initialize fills it; nothing reads it).</summary>
        private readonly Dictionary<SuperTabItem, IEditControl[]> DefaultControlbyTabControl = new Dictionary<SuperTabItem, IEditControl[]>();

        /// <summary>
        /// Drops the waiting load requests: the queue and the set are cleared together, as .cs's fields say they must be
        /// (cancel and save call it).
        /// </summary>
        private void ResetLoadQueue()
        {
            _pendingLoads.Clear();
            _pendingLoadSet.Clear();
        }

        private void FieldBinding()
        {
            throw new NotImplementedException("FormFeedbackManualManager.FieldBinding: no piece shows what the constructor binds");
        }

        /// <summary>The part grid's columns (Initialize builds the nesting grid with CreateGrid and the bundle grid with ConfigureBundleGrid).</summary>
        private void aeqv()
        {
            throw new NotImplementedException("FormFeedbackManualManager.aeqv: no piece shows the part grid's columns");
        }

        private void CreateFormulaireColumns()
        {
            throw new NotImplementedException("FormFeedbackManualManager.CreateFormulaireColumns: no piece shows the form columns");
        }

        private void SetControlStateConfiguration(bool value)
        {
            throw new NotImplementedException("FormFeedbackManualManager.SetControlStateConfiguration: no piece shows the configuration state of the controls");
        }

        private void SetControlState_Import(bool value)
        {
            throw new NotImplementedException("FormFeedbackManualManager.SetControlState_Import: no piece shows the import state of the controls");
        }

        private void SetControlState_FastMode(bool value)
        {
            throw new NotImplementedException("FormFeedbackManualManager.SetControlState_FastMode: no piece shows the fast-mode state of the controls");
        }

        private void SetControlState_FastMode_Tabs()
        {
            throw new NotImplementedException("FormFeedbackManualManager.SetControlState_FastMode_Tabs: no piece shows the fast-mode state of the tabs");
        }

        private void SupprimeControleTabFbk()
        {
            throw new NotImplementedException("FormFeedbackManualManager.SupprimeControleTabFbk: no piece shows which tab controls are removed");
        }

        private void LoadControls()
        {
            throw new NotImplementedException("FormFeedbackManualManager.LoadControls: no piece shows which controls a tab loads");
        }

        /// <summary>The column names the edit controls are bound through (.UpdateDataBinding); they did not come.</summary>
        private static class View_Feedback_Man
        {
            private static string Missing(string name) => throw new NotImplementedException("View_Feedback_Man." + name + ": the column-name table did not come");
            public static string EMPNAM => Missing(nameof(EMPNAM));
            public static string WROLAB => Missing(nameof(WROLAB));
            public static string WORSTA => Missing(nameof(WORSTA));
            public static string WORSTALAB => Missing(nameof(WORSTALAB));
            public static string ENDD => Missing(nameof(ENDD));
            public static string DURA => Missing(nameof(DURA));
            public static string DURABS => Missing(nameof(DURABS));
            public static string FBQ => Missing(nameof(FBQ));
            public static string INTFQ => Missing(nameof(INTFQ));
            public static string TRID => Missing(nameof(TRID));
            public static string NUML => Missing(nameof(NUML));
            public static string MAT_HEAT_LAB => Missing(nameof(MAT_HEAT_LAB));
            public static string MAT => Missing(nameof(MAT));
            public static string FCT_NUM_LAB => Missing(nameof(FCT_NUM_LAB));
        }

        /// <summary>The status texts (.UpdateDataBinding's UpdateStatusText); the text table did not come.</summary>
        private static class ConstFeedbackManualTable
        {
            private static string Missing(string name) => throw new NotImplementedException("ConstFeedbackManualTable." + name + ": the text table did not come");
            public static string TXT_ITEM_SELECTED => Missing(nameof(TXT_ITEM_SELECTED));
            public static string TXT_PART => Missing(nameof(TXT_PART));
            public static string TXT_NESTING => Missing(nameof(TXT_NESTING));
            public static string TXT_BUNDLE => Missing(nameof(TXT_BUNDLE));
            public static string STATUS_MSG_ITEM => Missing(nameof(STATUS_MSG_ITEM));
        }

        /// <summary>The grid filters' connectors (.ApplyPartFilter); the text table did not come.</summary>
        private static class GML
        {
            private static string Missing(string name) => throw new NotImplementedException("GML." + name + ": the text table did not come");
            public static string CST_CtAt => Missing(nameof(CST_CtAt));
            public static string CST_AddInputDateFilter => Missing(nameof(CST_AddInputDateFilter));
            public static string CST_SearchButtonDropSearch => Missing(nameof(CST_SearchButtonDropSearch));
        }

        /// <summary>The part filter's column names and clause (.ApplyPartFilter); the text table did not come.</summary>
        private static class View_Feedback_Man_Part_Sat
        {
            private static string Missing(string name) => throw new NotImplementedException("View_Feedback_Man_Part_Sat." + name + ": the text table did not come");
            public static string CST_ColBarCodeIdName => Missing(nameof(CST_ColBarCodeIdName));
            public static string CST_LabelPseudoTechName => Missing(nameof(CST_LabelPseudoTechName));
            public static string CST_ComponentsFDNEventsEquipmentName => Missing(nameof(CST_ComponentsFDNEventsEquipmentName));
        }

        /// <summary>The column names the Excel import (.btnImportPartNesting_Click) looks rows up by; they did not come.</summary>
        private static class PRD_Resources
        {
            public static string RFB_ID => throw new NotImplementedException("PRD_Resources.RFB_ID: the column-name table did not come");
        }

        private static class NPG_Nesting
        {
            public static string NEST_ID => throw new NotImplementedException("NPG_Nesting.NEST_ID: the column-name table did not come");
        }
    }
}
