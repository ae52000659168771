// FormAppointmentDetails: the appointment details dialog that FormAppointmentDetailsManager drives; it came in no part, written from its manager.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The appointment's detail lines in a tree (its project and comment columns, which the manager shows once a line
    /// fills them), the search box whose text the description cells are searched for, and the line count.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormAppointmentDetails : FormEditBindingSource
    {
        internal DevComponents.AdvTree.AdvTree tvProd;
        internal DevComponents.AdvTree.ColumnHeader chProject;
        internal DevComponents.AdvTree.ColumnHeader chComment;
        internal TextBoxX tbElement;
        internal LabelX lblStatus;

        public FormAppointmentDetails()
        {
            chProject = new DevComponents.AdvTree.ColumnHeader { Name = "chProject" };
            chComment = new DevComponents.AdvTree.ColumnHeader { Name = "chComment" };
            tvProd = new DevComponents.AdvTree.AdvTree { Name = "tvProd", Dock = DockStyle.Fill };
            tvProd.Columns.Add(chProject);
            tvProd.Columns.Add(chComment);
            tbElement = new TextBoxX { Name = "tbElement", Dock = DockStyle.Top };
            lblStatus = new LabelX { Name = "lblStatus", Dock = DockStyle.Bottom };
            pnlPrincipal.Controls.Add(tvProd);
            pnlPrincipal.Controls.Add(tbElement);
            pnlPrincipal.Controls.Add(lblStatus);
        }
    }
}
