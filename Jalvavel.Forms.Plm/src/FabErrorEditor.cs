/*
 * Edits one fab error row through data binding: every editor control is bound to m_bsSource, which
 * holds either the current row or, when none is set, only the row type. Setting FabErrorRow swaps
 * that source and enables the editor panel only while a row is present. The constructor loads the
 * reason list into m_bsRaisons for the position combo and hides the quantity input. Changing the
 * combo selection turns the repair type box on or off, and at index 0 it clears WS_ID_D on the
 * current row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using NormeLin.Plm;
using ValvoNia.Base.TradCombos;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    ///  La classe FabErrorEditor
    /// </summary>
    public class FabErrorEditor : ValvoNia.UI.SpUserControl
    {

        /// <summary>
        /// Renvoi ou fixe la ligne d'erreur
        /// </summary>
        public NormeLin.Plm.Fab_Error.Fab_Error_Row FabErrorRow
        {
            get { return m_fabErrorRow; }
            set 
            { 
                m_fabErrorRow = value;
                // With no row the whole panel is disabled, so nothing can be typed into controls
                // that have no item behind them.
                ugpEditor.Enabled = (m_fabErrorRow != null);

                if (value == null)
                {
                    // Binding to the type rather than null gives an empty list of that type, so
                    // the control bindings still find their properties.
                    m_bsSource.DataSource = typeof(NormeLin.Plm.Fab_Error.Fab_Error_Row);
                    return;
                }

                m_bsSource.DataSource = m_fabErrorRow;
            }
        }

        /// <summary>
        /// Définit ou renvoie la quantité maximale de rebut
        /// </summary>
        public int MaxQuantity
        {
            get { return iiQuantity.MaxValue; }
            // The lower bound stays at 1, as set on iiQuantity in InitializeComponent.
            set { iiQuantity.MaxValue = value; }
        }

        /// <summary>
        /// Crée un nouvelle instance de FabErrorEditor
        /// </summary>
        public FabErrorEditor()
        {
            InitializeComponent();
            // The reasons are loaded once per instance and shown in the combo by Name, with Cle as
            // the value.
            m_userRaisons = FabErrorRazCollection.GetAll();
            m_bsRaisons.DataSource = m_userRaisons;
            
            lblQuantity.Visible = false;
            iiQuantity.Visible = false;

        }

        private void spCbRaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1 enables the repair type box; any other index disables it.
            textBoxItem1.Enabled = spCbPosteRaison.SelectedIndex == 1;

            // The null check covers a selection change while no row is bound.
            if ((m_fabErrorRow != null) && (spCbPosteRaison.SelectedIndex == 0))
                m_fabErrorRow.WS_ID_D = DBNull.Value;
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libère les ressources système utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ugpEditor = new DevComponents.DotNetBar.PanelEx();
            this.spCbPosteRaison = new ElnoRa.SpComboBox();
            this.m_bsSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblPosteRaison = new DevComponents.DotNetBar.LabelX();
            this.lblRaison = new DevComponents.DotNetBar.LabelX();
            this.ugpError = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbcError = new ElnoRa.Data.DBSearchTextBox();
            this.lblError = new DevComponents.DotNetBar.LabelX();
            this.textBoxItem1 = new ElnoRa.Data.DBSearchTextBox();
            this.lblRepair = new DevComponents.DotNetBar.LabelX();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.spComment = new ElnoRa.SPTextBox();
            this.m_bsRaisons = new System.Windows.Forms.BindingSource(this.components);
            this.ugpEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_bsSource)).BeginInit();
            this.ugpError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bsRaisons)).BeginInit();
            this.SuspendLayout();
            // 
            // ugpEditor
            // 
            this.ugpEditor.CanvasColor = System.Drawing.SystemColors.Control;
            this.ugpEditor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ugpEditor.Controls.Add(this.spCbPosteRaison);
            this.ugpEditor.Controls.Add(this.lblPosteRaison);
            this.ugpEditor.Controls.Add(this.lblRaison);
            this.ugpEditor.Controls.Add(this.ugpError);
            this.ugpEditor.Controls.Add(this.lblQuantity);
            this.ugpEditor.Controls.Add(this.iiQuantity);
            this.ugpEditor.Controls.Add(this.spComment);
            this.ugpEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugpEditor.Location = new System.Drawing.Point(0, 0);
            this.ugpEditor.Name = "ugpEditor";
            this.ugpEditor.Size = new System.Drawing.Size(497, 173);
            this.ugpEditor.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ugpEditor.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ugpEditor.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ugpEditor.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.ugpEditor.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ugpEditor.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ugpEditor.Style.GradientAngle = 90;
            this.ugpEditor.TabIndex = 3;
            // 
            // spCbPosteRaison
            // 
            this.spCbPosteRaison.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.m_bsSource, "WS_ID_D", true));
            this.spCbPosteRaison.DataSource = this.m_bsRaisons;
            this.spCbPosteRaison.DisplayMember = "Name";
            this.spCbPosteRaison.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spCbPosteRaison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spCbPosteRaison.FormattingEnabled = true;
            this.spCbPosteRaison.ItemHeight = 14;
            this.spCbPosteRaison.Location = new System.Drawing.Point(91, 65);
            this.spCbPosteRaison.Name = "spCbPosteRaison";
            this.spCbPosteRaison.Size = new System.Drawing.Size(157, 20);
            this.spCbPosteRaison.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.spCbPosteRaison.TabIndex = 10;
            this.spCbPosteRaison.ValueMember = "Cle";
            this.spCbPosteRaison.SelectedIndexChanged += new System.EventHandler(this.spCbRaison_SelectedIndexChanged);
            // 
            // m_bsSource
            // 
            this.m_bsSource.DataSource = typeof(NormeLin.Plm.Fab_Error.Fab_Error_Row);
            // 
            // lblPosteRaison
            // 
            // 
            // 
            // 
            this.lblPosteRaison.BackgroundStyle.Class = "";
            this.lblPosteRaison.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPosteRaison.Location = new System.Drawing.Point(23, 62);
            this.lblPosteRaison.Name = "lblPosteRaison";
            this.lblPosteRaison.Size = new System.Drawing.Size(62, 23);
            this.lblPosteRaison.TabIndex = 9;
            this.lblPosteRaison.Text = "Repair posit&ion";
            // 
            // lblRaison
            // 
            // 
            // 
            // 
            this.lblRaison.BackgroundStyle.Class = "";
            this.lblRaison.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRaison.Location = new System.Drawing.Point(22, 90);
            this.lblRaison.Name = "lblRaison";
            this.lblRaison.Size = new System.Drawing.Size(75, 23);
            this.lblRaison.TabIndex = 8;
            this.lblRaison.Text = "R&epair";
            // 
            // ugpError
            // 
            this.ugpError.CanvasColor = System.Drawing.SystemColors.Control;
            this.ugpError.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ugpError.Controls.Add(this.dbcError);
            this.ugpError.Controls.Add(this.lblError);
            this.ugpError.Controls.Add(this.textBoxItem1);
            this.ugpError.Controls.Add(this.lblRepair);
            this.ugpError.Location = new System.Drawing.Point(260, 12);
            this.ugpError.Name = "ugpError";
            this.ugpError.Size = new System.Drawing.Size(217, 84);
            // 
            // 
            // 
            this.ugpError.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ugpError.Style.BackColorGradientAngle = 90;
            this.ugpError.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ugpError.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ugpError.Style.BorderBottomWidth = 1;
            this.ugpError.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ugpError.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ugpError.Style.BorderLeftWidth = 1;
            this.ugpError.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ugpError.Style.BorderRightWidth = 1;
            this.ugpError.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ugpError.Style.BorderTopWidth = 1;
            this.ugpError.Style.Class = "";
            this.ugpError.Style.CornerDiameter = 4;
            this.ugpError.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ugpError.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ugpError.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ugpError.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.ugpError.StyleMouseDown.Class = "";
            this.ugpError.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ugpError.StyleMouseOver.Class = "";
            this.ugpError.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ugpError.TabIndex = 7;
            this.ugpError.Text = "Repair   ";
            // 
            // dbcError
            // 
            // 
            // 
            // 
            this.dbcError.AffichageIcone = true;
            this.dbcError.AllowDBNull = true;
            this.dbcError.AutoCreation = false;
            this.dbcError.BackColor = System.Drawing.Color.Transparent;
            this.dbcError.bConfirmeCreation = true;
            this.dbcError.Champ = "Name";
            this.dbcError.ChampCle = "Cle";
            this.dbcError.DataBindings.Add(new System.Windows.Forms.Binding("DataMember", this.m_bsSource, "Cle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbcError.HasEmptyRow = false;
            this.dbcError.Location = new System.Drawing.Point(76, 5);
            this.dbcError.Margin = new System.Windows.Forms.Padding(0);
            this.dbcError.MaximumSize = new System.Drawing.Size(1000, 20);
            this.dbcError.MaxLength = 32767;
            this.dbcError.MinimumSize = new System.Drawing.Size(60, 20);
            this.dbcError.ModeRequete = false;
            this.dbcError.Name = "dbcError";
            this.dbcError.ReadOnly = false;
            this.dbcError.Requete = null;
            this.dbcError.SelectionLength = 0;
            this.dbcError.SelectionStart = 0;
            this.dbcError.Size = new System.Drawing.Size(132, 20);
            this.dbcError.TabIndex = 4;
            this.dbcError.Table = "Fab_Error";
            this.dbcError.Titre = "Repair   ";
            // 
            // lblError
            // 
            // 
            // 
            // 
            this.lblError.BackgroundStyle.Class = "";
            this.lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblError.Location = new System.Drawing.Point(8, 3);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(61, 23);
            this.lblError.TabIndex = 6;
            this.lblError.Text = "E&rror";
            // 
            // textBoxItem1
            // 
            // 
            // 
            // 
            this.textBoxItem1.AllowDBNull = true;
            this.textBoxItem1.AffichageIcone = true;
            this.textBoxItem1.AutoCreation = false;
            this.textBoxItem1.BackColor = System.Drawing.Color.Transparent;
            this.textBoxItem1.bConfirmeCreation = true;
            this.textBoxItem1.Champ = "Name";
            this.textBoxItem1.ChampCle = "Cle";
            this.textBoxItem1.DataBindings.Add(new System.Windows.Forms.Binding("DataMember", this.m_bsSource, "Repair_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxItem1.HasEmptyRow = false;
            this.textBoxItem1.Location = new System.Drawing.Point(76, 34);
            this.textBoxItem1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxItem1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.textBoxItem1.MaxLength = 32767;
            this.textBoxItem1.MinimumSize = new System.Drawing.Size(60, 20);
            this.textBoxItem1.ModeRequete = false;
            this.textBoxItem1.Name = "textBoxItem1";
            this.textBoxItem1.ReadOnly = false;
            this.textBoxItem1.Requete = null;
            this.textBoxItem1.SelectionLength = 0;
            this.textBoxItem1.SelectionStart = 0;
            this.textBoxItem1.Size = new System.Drawing.Size(132, 20);
            this.textBoxItem1.TabIndex = 3;
            this.textBoxItem1.Table = "Fab_Error";
            this.textBoxItem1.Titre = "Repair   ";
            // 
            // lblRepair
            // 
            // 
            // 
            // 
            this.lblRepair.BackgroundStyle.Class = "";
            this.lblRepair.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRepair.Location = new System.Drawing.Point(8, 32);
            this.lblRepair.Name = "lblRepair";
            this.lblRepair.Size = new System.Drawing.Size(61, 23);
            this.lblRepair.TabIndex = 5;
            this.lblRepair.Text = "R&epair type";
            // 
            // lblQuantity
            // 
            // 
            // 
            // 
            this.lblQuantity.BackgroundStyle.Class = "";
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(22, 34);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(63, 23);
            this.lblQuantity.TabIndex = 2;
            this.lblQuantity.Text = "Q&uantity";
            // 
            // iiQuantity
            // 
            // 
            // 
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.m_bsSource, "Quantity", true));
            this.iiQuantity.Location = new System.Drawing.Point(91, 36);
            this.iiQuantity.MinValue = 1;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(54, 20);
            this.iiQuantity.TabIndex = 1;
            this.iiQuantity.Value = 1;
            // 
            // spComment
            // 
            // 
            // 
            // 
            this.spComment.Border.Class = "TextBoxBorder";
            this.spComment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spComment.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bsSource, "Comment", true));
            this.spComment.Location = new System.Drawing.Point(23, 117);
            this.spComment.MaxLength = 200;
            this.spComment.Multiline = true;
            this.spComment.Name = "spComment";
            this.spComment.Size = new System.Drawing.Size(454, 34);
            this.spComment.TabIndex = 0;
            // 
            // m_bsRaisons
            // 
            this.m_bsRaisons.DataSource = typeof(ValvoNia.Base.TradCombos.FabErrorRazCollection);
            // 
            // FabErrorEditor
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ugpEditor);
            this.Name = "FabErrorEditor";
            this.Size = new System.Drawing.Size(497, 173);
            this.ugpEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_bsSource)).EndInit();
            this.ugpError.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bsRaisons)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx ugpEditor;
        private DevComponents.DotNetBar.LabelX lblRaison;
        private DevComponents.DotNetBar.Controls.GroupPanel ugpError;
        private ElnoRa.Data.DBSearchTextBox dbcError;
        private DevComponents.DotNetBar.LabelX lblError;
        private ElnoRa.Data.DBSearchTextBox textBoxItem1;
        private DevComponents.DotNetBar.LabelX lblRepair;
        private DevComponents.DotNetBar.LabelX lblQuantity;
        private ElnoRa.SpIntegerInput iiQuantity;
        private ElnoRa.SPTextBox spComment;
        private System.Windows.Forms.BindingSource m_bsSource;
        private ElnoRa.SpComboBox spCbPosteRaison;
        private DevComponents.DotNetBar.LabelX lblPosteRaison;
        private System.Windows.Forms.BindingSource m_bsRaisons;

        /// <summary>
        /// Holds the row being edited, or null when none is set; both the property setter and the
        /// combo handler use it.
        /// </summary>
        NormeLin.Plm.Fab_Error.Fab_Error_Row   m_fabErrorRow;

        FabErrorRazCollection  m_userRaisons;
    }
}
