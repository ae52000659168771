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
    }
}
