/*
 * Provides a small selection dialog with a label and a database search box, plus a manager that
 * configures it and decides how it closes. The manager's properties pass straight through to the
 * search box: callers set the table, fields, query and title, then read ValeurCle or ValueToCreate
 * after the dialog closes. Escape and Return are routed to the cancel and ok buttons. The button
 * handlers close the dialog by setting DialogResult, and ok does so only when its acceptance test
 * passes.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    public class FormDbSelect : FormBaseDialog
    {
        #region Constructeur

        public FormDbSelect()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The null check keeps disposal from failing when no container was ever assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal LabelX lblSelect;
        internal DBSearchTextBox dbstbSelect;

        #endregion

        #region Fonctions

        /// <summary>
        /// The two buttons go into stateBar, both aligned far. The label sits to the left of the
        /// search box, and the search box gets tab index 0 so it takes focus first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDbSelect));
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.lblSelect = new LabelX();
            this.dbstbSelect = new DBSearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 84);
            this.stateBar.Size = new System.Drawing.Size(350, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblSelect);
            this.pnlPrincipal.Controls.Add(this.dbstbSelect);
            this.pnlPrincipal.Size = new System.Drawing.Size(350, 84);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((eBorderSide)(((eBorderSide.Left | eBorderSide.Right) | eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // lblSelect
            // 
            this.lblSelect.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSelect.Location = new System.Drawing.Point(23, 30);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(104, 23);
            this.lblSelect.TabIndex = 1;
            this.lblSelect.Text = "Sélection :";
            // 
            // dbstbSelect
            // 
            this.dbstbSelect.AffichageIcone = true;
            this.dbstbSelect.AllowDBNull = true;
            this.dbstbSelect.AllowManualBackColor = false;
            this.dbstbSelect.AutoCreation = false;
            this.dbstbSelect.bConfirmeCreation = true;
            this.dbstbSelect.Champ = null;
            this.dbstbSelect.ChampCle = null;
            this.dbstbSelect.ChampDefaultSort = null;
            this.dbstbSelect.ForbiddenChar = null;
            this.dbstbSelect.HasEmptyRow = false;
            this.dbstbSelect.Location = new System.Drawing.Point(130, 31);
            this.dbstbSelect.MandatoryField = false;
            this.dbstbSelect.Margin = new Padding(0);
            this.dbstbSelect.MaxLength = 32767;
            this.dbstbSelect.ModeRequete = false;
            this.dbstbSelect.Name = "dbstbSelect";
            this.dbstbSelect.ReadOnly = false;
            this.dbstbSelect.Requete = null;
            this.dbstbSelect.SelectionLength = 0;
            this.dbstbSelect.SelectionStart = 0;
            this.dbstbSelect.Size = new System.Drawing.Size(197, 20);
            this.dbstbSelect.TabIndex = 0;
            this.dbstbSelect.Table = null;
            this.dbstbSelect.Titre = null;
            // 
            // FormDbSelect
            // 
            this.ClientSize = new System.Drawing.Size(350, 126);
            this.DoubleBuffered = true;
            this.Name = "FormDbSelect";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sélection";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Gestionnaire du formulaire de sélection d'un enregistrement.
    /// </summary>
    public sealed class FormDbSelectManager : FormBaseDialogManager<FormDbSelect>
    {
        #region Constructeur

        /// <summary>
        /// Lets ok accept typed text that matches no record.
        /// </summary>
        private bool canCreateNew;

        /// <summary>
        /// Créé une nouvelle instance du gestionnaire
        /// </summary>
        /// <param name="canCreateNew">Permet d'indiquer si la création est autorisée</param>
        public FormDbSelectManager(bool canCreateNew = false) : base()
        {
            this.canCreateNew = canCreateNew;
            // Title writes lblSelect's text directly, so the label is passed to
            // SetTradControlException here.
            SetTradControlException(Form.lblSelect);
        }


        #endregion

        #region Propriétés

        /// <summary>
        /// Retourne, positionne le LIBELLE et le TITRE du form
        /// </summary>
        public string Title
        {
            get { return Form.dbstbSelect.Titre; }

            // Sets both the search box title and the visible label so they always show the same
            // text.
            set
            {
                Form.dbstbSelect.Titre = value;
                Form.lblSelect.Text = value;
            }
        }


        /// <summary>
        /// Renvoie le champ qui est passé à la requete
        /// </summary>
        public string Champ
        {
            get { return Form.dbstbSelect.Champ; }

            set
            {
                Form.dbstbSelect.Champ = value;
            }
        }


        /// <summary>
        /// Retourne, positionne  le champ clé de la table.
        /// </summary>
        public string ChampCle
        {
            get { return Form.dbstbSelect.ChampCle; }
            set { Form.dbstbSelect.ChampCle = value; }
        }

        /// <summary>
        /// Retourne, positionne la table
        /// </summary>
        public string Table
        {
            get { return Form.dbstbSelect.Table; }
            set { Form.dbstbSelect.Table = value; }
        }

        /// <summary>
        /// Retourne, positionne le mode requête du contrôle de recherche
        /// </summary>
        public bool ModeRequete
        {
            get { return Form.dbstbSelect.ModeRequete; }
            set { Form.dbstbSelect.ModeRequete = value; }
        }

        /// <summary>
        /// Retourne, positionne la requête a executer
        /// </summary>
        public string Requete
        {
            get { return Form.dbstbSelect.Requete; }
            set { Form.dbstbSelect.Requete = value; }
        }

        /// <summary>
        /// Retourne la valeur de la clé de la table séléctionné. Retourne -1 si aucune valeur selectionné.
        /// </summary>
        public int ValeurCle
        {
            // -1 is the fallback passed to ToInt32, and btnOk_Click rejects it because it needs a
            // key above zero.
            get { return Form.dbstbSelect.ValeurCleInt.ToInt32(-1); }
        }

        /// <summary>
        /// Retourne le texte saisi, sans espaces en début et fin
        /// </summary>
        public string ValueToCreate
        {
            // Trimming means input made only of spaces has length 0, which btnOk_Click treats as
            // empty.
            get { return Form.dbstbSelect.Text.Trim(); }
        }


        #endregion

        #region Evén

        private void FormDbSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The return prevents the Return check from running once Escape has been handled.
                Form.btnCancel.RaiseClick();
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                Form.btnOk.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // RaiseClick from the key handler reaches this handler even when the button is
                // disabled, so the Enabled check blocks that path.
                if (Form.btnOk.Enabled)
                {
                    // Validate runs first on every click. If it fails or no key is selected, the
                    // second clause is still tried. For example, with canCreateNew true, ValeurCle
                    // -1 and typed text "  Paris ", the trimmed length is 5 and the dialog closes
                    // with OK. A key of 0 with empty text leaves the dialog open.
                    if ((Form.Validate() && ValeurCle > 0) || (canCreateNew && ValueToCreate.Length > 0))
                    {
                        Form.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                if (Form.btnCancel.Enabled)
                {
                    Form.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        #endregion


        #region Fonctions

        /// <summary>
        /// Gestionnaire d'evenement du Form
        /// </summary>
        protected override void HandleEvents()
        {
            // Every handler added here is removed in UnhandleEvents, and the two lists must stay
            // matched so handlers are not attached twice or left behind.
            base.HandleEvents();
            Form.KeyDown += FormDbSelect_KeyDown;
            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= FormDbSelect_KeyDown;
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
        }

        protected override void Trad()
        {
            base.Trad();
            // The caption is translated after the base translation pass.
            Form.Text = Traduction.TradWord(Form.Text);
        }

        #endregion
    }
}
