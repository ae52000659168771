using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Base.Document;
using ValvoNia.Base;
using ValvoNia.Base.Support;
using ValvoNia.UI;

namespace ElnoRa.Data.Documents
{
    /// <summary>
    /// Liste des documents attachés à un objet: the documents that the links of DocLinkTable name
    /// (their DOC_NUM), loaded into DocTable for the current company. Removing a document takes its
    /// links out of DocLinkTable (the screen's SpDatabase saves the change).
    /// </summary>
    public class DocumentList : SpUserControl
    {
        private DocLink_Table _docLinkTable;
        private bool _viewOnly;
        private bool _simpleMode;

        internal DataGridView dgvDocuments;
        internal ButtonX btnRemove;

        public DocumentList()
        {
            this.dgvDocuments = new DataGridView
            {
                Dock = DockStyle.Fill,
                Name = "dgvDocuments",
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            this.AddColumn("DOC_NUM", "Number", false);
            this.AddColumn("DOC_NAM", "Name", true);
            this.AddColumn("DOC_REV", "Revision", true);
            this.AddColumn("DOC_AUTHOR", "Author", false);
            this.AddColumn("DOC_DATM", "Modified", false);
            this.AddColumn("DOC_SIZE", "Size", false);
            this.btnRemove = new ButtonX { Text = ValvoNia.Base.Traduction.TradWord("Remove"), Name = "btnRemove", Dock = DockStyle.Top };
            this.btnRemove.Click += (s, e) => this.RemoveCurrentDocument();
            this.Controls.Add(this.dgvDocuments);
            this.Controls.Add(this.btnRemove);
            this.Name = "DocumentList";
        }

        private void AddColumn(string property, string header, bool simple)
        {
            this.dgvDocuments.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, Name = property, HeaderText = ValvoNia.Base.Traduction.TradWord(header), Tag = simple });
        }

        #region Propriétés

        /// <summary>The screen's database: the documents loaded are saved with the screen.</summary>
        [Browsable(false)]
        public SP_Database SpDatabase { get; set; }

        /// <summary>The documents of the links.</summary>
        [Browsable(false)]
        public Document_Table DocTable { get; private set; }

        /// <summary>The links of the object shown; setting it loads their documents.</summary>
        [Browsable(false)]
        public DocLink_Table DocLinkTable
        {
            get { return this._docLinkTable; }
            set
            {
                this._docLinkTable = value;
                this.LoadDocuments();
            }
        }

        /// <summary>Only the name and revision columns are shown.</summary>
        public bool SimpleMode
        {
            get { return this._simpleMode; }
            set
            {
                this._simpleMode = value;
                foreach (DataGridViewColumn column in this.dgvDocuments.Columns)
                    column.Visible = !value || (bool)column.Tag;
            }
        }

        /// <summary>The list is shown only: no document can be removed.</summary>
        public bool ViewOnly
        {
            get { return this._viewOnly; }
            set
            {
                this._viewOnly = value;
                this.btnRemove.Visible = !value;
            }
        }

        #endregion

        #region Méthodes

        private void LoadDocuments()
        {
            this.dgvDocuments.DataSource = null;
            this.DocTable = null;
            if (this._docLinkTable == null)
                return;
            HashSet<int> docNums = this._docLinkTable.GetDocNumList();
            this.DocTable = docNums.Count == 0 ? new Document_Table() : Document_Factory.GetByCpyIdDocNums(CurrentCompany.ID, docNums);
            if (this.SpDatabase != null)
                this.SpDatabase.Add(this.DocTable);
            this.ShowDocuments();
        }

        /// <summary>Shows the documents that a link still names.</summary>
        private void ShowDocuments()
        {
            HashSet<int> docNums = this._docLinkTable.GetDocNumList();
            this.dgvDocuments.DataSource = new BindingList<Document_Row>(this.DocTable.Where(d => docNums.Contains(d.DOC_NUM.ToInt32(0))).ToList());
        }

        /// <summary>Takes the links of the current document out of DocLinkTable.</summary>
        internal void RemoveCurrentDocument()
        {
            Document_Row current = this.dgvDocuments.CurrentRow?.DataBoundItem as Document_Row;
            if (current == null || this._viewOnly || this._docLinkTable == null)
                return;
            int docNum = current.DOC_NUM.ToInt32(0);
            foreach (DocLink_Row link in this._docLinkTable.Where(l => l.DOC_NUM.ToInt32(0) == docNum).ToList())
                this._docLinkTable.Remove(link);
            this.ShowDocuments();
        }

        #endregion
    }
}
