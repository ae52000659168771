/*
 * Lists one company's execution classes in a tree and lets the user rename them. Open turns the
 * key into a company id, loads that company's table and rebuilds the tree through RefreshBinding
 * and MakeNode, storing each row in its node's Tag. Selecting a node copies its name into tbNom,
 * and typing in tbNom writes the text back into both the node's name cell and that row, so renames
 * live in the loaded rows. Initialize, Cancel and a left click on empty tree space clear the
 * selection and reset the editing fields.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.ExecutionClass;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace Jalvavel.Forms.Plm.ExecutionClass
{
    public partial class FormExecutionClassesManager : FormStandardManager<FormExecutionClasses>
    {
        /// <summary>
        /// Rows of the company opened last; RefreshBinding builds the tree from it and
        /// AfterOpenAndNew registers it with SpDatabase.
        /// </summary>
        private ExecutionClass_Table currentTable;
        /// <summary>
        /// Company id, starting at -1; Initialize replaces it with the current company's id and
        /// Open with the parsed key.
        /// </summary>
        private int cpyId = -1;
        /// <summary>
        /// The color label and picker are hidden, although the handlers below still set the
        /// picker's color; the name box gets the required-field back color.
        /// </summary>
        public FormExecutionClassesManager() : base()
        {
            this.LockStandard = new LockStandard(Name, SpTranslate(S.ClasseExecution_Verrou));
            ((FormExecutionClasses)form).lblCouleur.Visible = false;
            ((FormExecutionClasses)form).cpbColor.Visible = false;
            DisableBtnDelete = true;
            ((FormExecutionClasses)form).tbNom.BackColor = Variables.ColorChampObligatoire;

        }

        protected override void AfterSave()
        {
            base.AfterSave();
            // Resetting after the save leaves no node selected and the name box empty.
            Initialize();
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Taken from the current company, not from the key passed to the last Open.
            cpyId = CurrentCompany.ID;
            ((FormExecutionClasses)form).errorProviderForm.Clear();
            ((FormExecutionClasses)form).tvExecutionClasses.SelectedNode = null;
            ((FormExecutionClasses)form).tbNom.Text = string.Empty;
            ((FormExecutionClasses)form).cpbColor.SelectedColor = Color.White;
            ((FormExecutionClasses)form).tbNom.Focus();
        }

        protected override void Open(string key)
        {
            // The key is read as the company id handed to ExecutionClass_Factory.GetByCpyId.
            cpyId = key.ToInt32(-1);
            currentTable = ExecutionClass_Factory.GetByCpyId(cpyId);
            RefreshBinding();
        }

        protected override void AfterOpenAndNew()
        {
            SpDatabase.Add(currentTable);
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Initialize rereads the current company's id, which can differ from the id
            // of the table passed to Open.
            Initialize();
            ((FormExecutionClasses)form).errorProviderForm.Clear();
            ((FormExecutionClasses)form).tvExecutionClasses.SelectedNode = null;
            ((FormExecutionClasses)form).tbNom.Text = string.Empty;
            // The nodes are rebuilt from currentTable as it stands after base.Cancel.
            RefreshBinding();
            ((FormExecutionClasses)form).cpbColor.SelectedColor = Color.White;
        }
        protected override void FormVisible()
        {
            ((FormExecutionClasses)form).ActiveControl = ((FormExecutionClasses)form).tbNom;
            ((FormExecutionClasses)form).tbNom.Focus();
        }
        protected override void HandleEvents()
        {
            // Every handler attached below is detached in UnhandleEvents; keep the two lists
            // matched so a handler never fires twice.
            base.HandleEvents();

            ((FormExecutionClasses)form).tvExecutionClasses.SelectedIndexChanged += Tv_SelectedIndexChanged;
            ((FormExecutionClasses)form).tvExecutionClasses.MouseClick += Tv_MouseClick;
            ((FormExecutionClasses)form).tbNom.TextChanged += TextBox_TextChanged;
            ((FormExecutionClasses)form).ecCle0.Enter += ECClassEx_Entry;
            ((FormExecutionClasses)form).cpbColor.SelectedColorChanged += Color_SelectedColorChanged;
        }

        private void Color_SelectedColorChanged(object sender, EventArgs e)
        {
            if (((FormExecutionClasses)form).tvExecutionClasses.SelectedNode is null)
                return;

        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // An empty box is never copied, so clearing tbNom never blanks a row's name.
            if (((FormExecutionClasses)form).tbNom.Text != string.Empty)
            {
                // Cell 1 is the name cell in the layout MakeNode builds, and the row in Tag gets
                // the same text, which is how a rename reaches the table.
                if (((FormExecutionClasses)form).tvExecutionClasses.SelectedNode != null)
                {
                    ((FormExecutionClasses)form).tvExecutionClasses.SelectedNode.Cells[1].Text = ((FormExecutionClasses)form).tbNom.Text;
                    ((ExecutionClass_Row)((FormExecutionClasses)form).tvExecutionClasses.SelectedNode.Tag).EXC_CLS_NAM = ((FormExecutionClasses)form).tbNom.Text;
                }
            }
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            ((FormExecutionClasses)form).tvExecutionClasses.SelectedIndexChanged -= Tv_SelectedIndexChanged;
            ((FormExecutionClasses)form).tvExecutionClasses.MouseClick -= Tv_MouseClick;
            ((FormExecutionClasses)form).tbNom.TextChanged -= TextBox_TextChanged;
            ((FormExecutionClasses)form).ecCle0.Enter -= ECClassEx_Entry;
            ((FormExecutionClasses)form).cpbColor.SelectedColorChanged -= Color_SelectedColorChanged;
        }
        private void Control_Validated()
        {
        }
        private void RefreshBinding()
        {
            ((FormExecutionClasses)form).tvExecutionClasses.Nodes.Clear();

            // The tree shows rows in the order the table enumerates them.
            foreach (ExecutionClass_Row r in currentTable)
            {
                Node n = MakeNode(r);
                ((FormExecutionClasses)form).tvExecutionClasses.Nodes.Add(n);
            }
        }
        private Node MakeNode(ExecutionClass_Row r)
        {
            Node node = new Node();
            MakeNode(node, r);
            return node;
        }
        private void MakeNode(Node nd, ExecutionClass_Row r)
        {
            // Every node gets Silver as its second back color, which Tv_SelectedIndexChanged later
            // copies into the picker.
            Color defaultBackColor = Color.Silver;
            string label = string.Empty;
            int num = r.EXC_CLS_ORD.ToInt32(0);

            Cell cellNum = new Cell(num.ToString());
            // For example, an EXC_CLS_ORD of 2 gives a number cell of 2 and, if 2 is a
            // DefaultExigencyLevel value, that member's translated name as the label; an undefined
            // ordinal leaves the label empty before translation.
            if (Enum.IsDefined(typeof(DefaultExigencyLevel), r.EXC_CLS_ORD.ToInt32(0)))
                label = ((DefaultExigencyLevel)r.EXC_CLS_ORD.ToInt32(0)).ToString();

            Cell cellLab = new Cell(Traduction.TradWord(label));
            Cell cellName = new Cell(r.EXC_CLS_NAM.ToString());

            // Cells are cleared first so this overload can refill an existing node, and the order
            // number, name, label fixes the index 1 used for the name elsewhere.
            nd.Cells.Clear();
            nd.Cells.Add(cellNum);
            nd.Cells.Add(cellName);
            nd.Cells.Add(cellLab);
            nd.Style = new ElementStyle();
            nd.Style.ApplyStyle(((FormExecutionClasses)form).elementStyleGroupNode);
            nd.Style.BackColor2 = defaultBackColor;
            // The row stored in Tag is the object TextBox_TextChanged edits.
            nd.Tag = r;
        }
        private void ECClassEx_Entry(object sender, EventArgs e)
        {
            ((FormExecutionClasses)form).ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void Tv_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control_Validated();

            // Setting tbNom fires TextBox_TextChanged, which writes the same name back to the node
            // and its row.
            if (((FormExecutionClasses)form).tvExecutionClasses.SelectedNode != null)
            {
                ((FormExecutionClasses)form).tbNom.Text = ((FormExecutionClasses)form).tvExecutionClasses.SelectedNode.Cells[1].Text;
                ((FormExecutionClasses)form).cpbColor.SelectedColor = ((FormExecutionClasses)form).tvExecutionClasses.SelectedNode.Style.BackColor2;
            }


        }

        private void Tv_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click on empty space clears the fields; a click on a node leaves
            // selection to the tree.
            if (e.Button == MouseButtons.Left)
                if (((FormExecutionClasses)form).tvExecutionClasses.GetNodeAt(e.X, e.Y) is null)
                {
                    ((FormExecutionClasses)form).tvExecutionClasses.SelectedNode = null;
                    ((FormExecutionClasses)form).tbNom.Text = string.Empty;
                    ((FormExecutionClasses)form).cpbColor.SelectedColor = Color.White;
                }
        }
    }
}
