/*
 * Shows revision history for an operation row: FormOperationRev is a FormHisto whose constructor
 * only runs the designer layout, and FormOperationRevManager is built from an Operation_Row and
 * adds a single grid column showing each revision's date and time.
 */
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    public partial class FormOperationRev : FormHisto
    {
        public FormOperationRev()
        {
            InitializeComponent();
        }
    }

    public sealed class FormOperationRevManager : FormHistoManager<FormOperationRev>
    {
        /// <summary>
        /// The row goes to the base manager unchanged.
        /// </summary>
        public FormOperationRevManager(NormeLin.Base.Operation.Operation_Row row) :
            base(row)
        {

        }

        protected override void AddColumns(DataGridViewColumnCollection columns)
        {
            var dateRevision = new LongTimeSpanEditColumn();
            // The header is translated, but the column name and bound property stay the fixed
            // field name DOPERATION.
            dateRevision.HeaderText = Traduction.TradWord("Date");
            dateRevision.Name = "DOPERATION";
            dateRevision.CellValueType = ElnoRa.ValueType.ShortDateWithTime;
            dateRevision.DataPropertyName = "DOPERATION";
            columns.Add(dateRevision);
        }

    }
}
