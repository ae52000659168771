/*
 * Represents a project row in an AdvTree with a read-only name cell and an editable date cell.
 * ImageIndex doubles as the check state: 0 means unchecked, and any other value means checked.
 */
using DevComponents.AdvTree;
using System;

namespace Jalvavel.Forms.Plm.Import
{
    class RevisionCheckNode : Node
    {
        Cell nodeTitle;
        Cell nodeDate;

        public string prjName => nodeTitle?.Text;
        /// <summary>
        /// An empty date reads as the current time, while unparseable text makes DateTime.Parse
        /// throw.
        /// </summary>
        public DateTime revDate => string.IsNullOrEmpty(nodeDate?.Text) ? DateTime.Now : DateTime.Parse(nodeDate.Text);

        public RevisionCheckNode(string prjName)
        {
            // An empty name returns before the cells are built, so prjName then reads null and
            // revDate the current time.
            if (string.IsNullOrEmpty(prjName))
                return;

            ImageIndex = 0;
            nodeTitle = new Cell(prjName);
            nodeDate = new Cell("");

            Cells.Add(nodeTitle);
            Cells.Add(nodeDate);

            nodeTitle.Editable = false;
            nodeDate.Editable = true;
            nodeDate.EditorType = eCellEditorType.DateTimeAdv;
        }

        public void SetCheck(short forceValue = -1)
        {
            if (forceValue < 0)
            {
                // With no argument, 0 becomes 1 and any other index becomes 0.
                ImageIndex = (ImageIndex == 0) ? (short)1 : (short)0;
                return;
            }
            // The forced value is stored as given, so 2 would also read as checked in IsCheck.
            ImageIndex = forceValue;
        }

        public bool IsCheck()
        {
            return (ImageIndex == 0) ? false : true;
        }
    }
}
