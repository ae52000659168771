// FormGestionAffaire: the affair screen's designer part, InitializeComponent, came in no piece (FormGestionAffaire.Constructor.cs calls
// it); written from the form's declarations as FormWorkstation.Missing.cs is. Its controls are the fields FormGestionAffaire.cs declares.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaire
    {
        /// <summary>
        /// Creates every control and component field the form declares (the designer code that laid them out did not come),
        /// so that the manager's reads and event wiring find them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            foreach (FieldInfo field in typeof(FormGestionAffaire).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(this) == null && typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    field.SetValue(this, Activator.CreateInstance(field.FieldType));
            }
        }

        // The summary views the manager's progress-monitor load (FormGestionAffaireManager.OpenFormLoad) hands on as
        // ElnoRa.Data.Alridex.LoadView, one a level; in no piece, and no piece shows their queries, so each throws.
        internal System.Data.DataView ContractArcSummary(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView ProjectProdMonitor(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView ProjectSupplierMonitor(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView DrawingSummaryControl(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView AssemblySummary(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView PartSummary(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView DispPhaseSummaryControl(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();
        internal System.Data.DataView JobSummary(System.Collections.IList sourceList, System.Collections.Generic.List<NormeLin.SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) => throw SummaryNotInPiece();

        private static NotImplementedException SummaryNotInPiece([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return new NotImplementedException(name + ": a summary view of another version that no piece holds");
        }
    }
}
