/*
 * Builds an editable list of priorities from the nesting detail rows, shows it in a grid and, on
 * OK, copies the edited values back onto the nesting rows. The constructor merges rows into one
 * entry per COM_ID in Project mode, or per COM_ID and DWG_ID pair otherwise. It seeds each entry
 * from the project's COM_PRI or the drawing's DWG_PRI. Entries are edited in place through the
 * grid binding, and OnOkClick reads them back; Cancel writes nothing to the nesting rows.
 */
using System.Collections.Generic;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormNestingPriorityManager : FormBaseDialogManager<FormNestingPriority>
    {
        private readonly Nestdet_Table _nestingTable;
        private readonly NormeLin.Plm.Fabdet.Fabdet_Table _fabdetTable;
        /// <summary>
        /// Bound to the grid as its data source, so grid edits change these objects, which
        /// OnOkClick then reads.
        /// </summary>
        private List<EditPriority> _editPriorities = new List<EditPriority>();

        /// <summary>
        /// One grid row. Its key is COM_ID alone in Project mode, or COM_ID with DWG_ID otherwise,
        /// and NED_PRI is the value the user edits.
        /// </summary>
        public class EditPriority
        {
            public int COM_ID { get; set; }
            public int DWG_ID { get; set; }
            public string COM_NAM { get; set; }
            public string DWG_NAM { get; set; }
            public int NED_PRI { get; set; }
        }

        public FormNestingPriorityManager(Nestdet_Table nestdetTable, NormeLin.Plm.Fabdet.Fabdet_Table fabdetTable, int nesId)
        {
            _fabdetTable = fabdetTable;
            _nestingTable = nestdetTable;

            NormeLin.Base.Project.Project_Table project = null;
            NormeLin.Plm.Drawing.Drawing_Table drawing = null;
            // A positive NES_ID on the first nesting row replaces the nesId argument; an empty
            // table or a non-positive id keeps the argument.
            if (_nestingTable.Count != 0 && _nestingTable.First().NES_ID.ToInt32(0) > 0)
            {
                nesId = _nestingTable.First().NES_ID.ToInt32(0);

            }
            project = NormeLin.Base.Project.Project_Factory.GetByNesId(nesId);
            // Drawings are loaded only in Drawing mode, and only the non-Project branches below
            // read them.
            if (Param.ProdPriorityMode == ProdPriorityMode.Drawing)
            {
                drawing = NormeLin.Plm.Drawing.Drawing_Factory.GetByNesId(nesId);
            }


            foreach (var item in _nestingTable)
            {
                var editPriority = new EditPriority
                {
                    COM_NAM = item.COM_NAM.ToString(),
                    COM_ID = item.COM_ID.ToInt32(0),
                    DWG_NAM =item.DWG_NAM.ToString(),
                    DWG_ID = item.DWG_ID.ToInt32(0),
                };

                // Project mode checks every row here, including rows without a drawing, and the
                // first row seen for each COM_ID wins. First throws if the project has no row with
                // that COM_ID.
                if (Param.ProdPriorityMode == ProdPriorityMode.Project)
                {
                    if (_editPriorities.Any(n => n.COM_ID == item.COM_ID.ToInt32(0)) == false)
                    {
                        editPriority.NED_PRI =
                            project.First(p => p.COM_ID.ToInt32(0) == editPriority.COM_ID).COM_PRI.ToInt32(0);
                        _editPriorities.Add(editPriority);
                    }
                }
                else if (item.DWG_ID.ToInt32(0) == 0)
                {
                   
                    // For a row without a drawing, the priority is the smallest DWG_PRI among
                    // drawings linked through fabdet rows sharing its PCE_ID. For example, linked
                    // drawings at 5 and 3 give 3. If no drawing matches, the value stays
                    // int.MaxValue.
                    var value = int.MaxValue;
                    foreach (NormeLin.Plm.Fabdet.Fabdet_Row fabdet_Row in _fabdetTable.Where(p => p.PCE_ID.ToInt32(0) == item.PCE_ID.ToInt32(0)))
                    {
                        var drawing_Row = drawing.FirstOrDefault(d => d.DWG_ID.ToInt32(0) == fabdet_Row.DWG_ID.ToInt32(0));
                        if (drawing_Row != null && drawing_Row.DWG_PRI.ToInt32(0) < value)
                            value = drawing_Row.DWG_PRI.ToInt32(0);
                    }
                    editPriority.NED_PRI = value;
                    // Each COM_ID keeps a single no-drawing entry, and later rows can only lower
                    // it: an existing 3 and a new 2 leave 2, while a new 4 leaves 3.
                    if (_editPriorities.Any(n =>n.COM_ID == item.COM_ID.ToInt32(0) && n.DWG_ID == 0) == false)
                    {
                        _editPriorities.Add(editPriority);
                    }
                    else
                    {
                        if (_editPriorities.First(n => n.COM_ID == item.COM_ID.ToInt32(0) && n.DWG_ID == 0).NED_PRI > value)
                            _editPriorities.First(n => n.COM_ID == item.COM_ID.ToInt32(0) && n.DWG_ID == 0).NED_PRI = value;
                    }
                }
                else
                {
                    // For a row with a drawing, one entry is made per COM_ID and DWG_ID pair,
                    // priced from that drawing's DWG_PRI. First throws if no drawing with that
                    // DWG_ID is found.
                    if (_editPriorities.Any(n => n.COM_ID == item.COM_ID.ToInt32(0) && n.DWG_ID ==item.DWG_ID.ToInt32(0)) == false)
                    {
                        editPriority.NED_PRI =
                            drawing.First(p => p.DWG_ID.ToInt32(0) == editPriority.DWG_ID).DWG_PRI.ToInt32(0);
                        _editPriorities.Add(editPriority);
                    }
                }
                
            }
            // The columns go in this order: a text column, a second text column only in Drawing
            // mode, then an integer input column with a translated header.
            var sp3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(384037), global::aps.aicm(384063), true);
            Form.dgvPriority.Columns.Add(sp3);
            if (Param.ProdPriorityMode == ProdPriorityMode.Drawing)
            {
                var sp1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(384015), global::aps.aicm(384096), true);
                Form.dgvPriority.Columns.Add(sp1);
            }
            var sp2 = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn(global::aps.aicm(384112), global::aps.aicm(383770), false);
            sp2.HeaderText = Traduction.TradWord(global::aps.aicm(383849));
            Form.dgvPriority.Columns.Add(sp2);
            
            Form.dgvPriority.DataSource = _editPriorities;

        }

        protected override void HandleEvents()
        {
            Form.btnCancel.Click += OnCancelClick;
            Form.btnOK.Click += OnOkClick;
        }

        /// <summary>
        /// Detaches exactly the two handlers attached in HandleEvents, so the pair stays symmetric.
        /// </summary>
        protected override void UnhandleEvents()
        {
            Form.btnCancel.Click -= OnCancelClick;
            Form.btnOK.Click -= OnOkClick;
        }

        private void OnCancelClick(object sender, System.EventArgs e)
        {
            Log.WriteLog(LogEventType.Information, global::aps.aicm(383936));
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void OnOkClick(object sender, System.EventArgs e)
        {
            Form.dgvPriority.EditGrid = false;
            // Each entry is compared against every nesting row, so one entry can update several
            // rows.
            foreach (var editPriority in _editPriorities)
            {
                foreach (var nesting in _nestingTable)
                {
                    // Drawing mode matches both ids. Any other mode matches COM_ID alone, so all
                    // nesting rows of a project get that entry's priority.
                    if (Param.ProdPriorityMode == ProdPriorityMode.Drawing)
                    {
                        if (nesting.COM_ID.ToInt32(0) == editPriority.COM_ID
                            && nesting.DWG_ID.ToInt32(0) == editPriority.DWG_ID)
                        {
                            nesting.NED_PRIORITY = editPriority.NED_PRI;
                        }
                    }
                    else
                    {
                        if (nesting.COM_ID.ToInt32(0) == editPriority.COM_ID)
                        {
                            nesting.NED_PRIORITY = editPriority.NED_PRI;
                        }

                    }
                }
            }

            // The dialog closes with OK only after all matching nesting rows carry the edited
            // priorities.
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
