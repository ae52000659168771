/*
 * Edits which length and width pairs are selected in a grid, and keeps a side panel listing the
 * thicknesses of the current cell. A PlateBizLenList model comes in through LoadBizLen, and the
 * editor subscribes to its events. Length and width events rebuild the whole grid through Reload;
 * thickness and copy events update a single cell's sector value, usually after reloading the
 * thickness panel. User actions (add and delete buttons, committed cell edits, double clicks, the
 * "all thicknesses" box, thickness row deletion) go to the model rather than the grid, so the
 * display follows the model through those events. EditorMode chooses Normal, Exclusion or Filter
 * layout, and Filter transposes the grid so that columns are pairs and rows are thicknesses.
 */
namespace ElnoRa.Data.PlateBizLen;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.PlateBizLen;

/// <summary>
/// Editeur des longueurs et largeurs pour planche.
/// </summary>
/// <seealso cref="ValvoNia.UI.SpUserControl" />
[ToolboxBitmap(typeof(ButtonX))]
public class PlateBizLenEditor : SpUserControl
{
    private const int DATA_ON_NEW_LINE_WIDTH = 52;
    private const int DATA_ON_NEW_LINE_HEIGHT = 50;

    /// <summary>
    /// Backing field for EditorMode. The grid rebuild, the thickness panel and most handlers branch
    /// on it. Writing the field directly skips InitUserInterface, so only the property setter
    /// rebuilds the layout.
    /// </summary>
    private PlateBizLenEditorMode editorMode;
    /// <summary>
    /// Formats lengths, widths and thicknesses for grid headers, with two decimals, a point
    /// separator and the unit from Param.Unite. It is created in FinalizeSetup, so it is null
    /// before the constructor reaches that step.
    /// </summary>
    private UnitConverter unitConverter;

    /// <summary>
    /// Liste des épaisseurs disponibles.
    /// </summary>
    private List<double> allThicknesses;

    /// <summary>
    /// Scales logical sizes to device sizes with GetX and GetY, and converts back with SetX in
    /// ThicknessPanelWidth. It is obtained before InitializeComponent because FinalizeSetup scales
    /// the header sizes with it.
    /// </summary>
    private DpiManager dpiManager;
    /// <summary>
    /// True while the handlers attached by SubscribeEvents are on the current model.
    /// UnsubscribeEvents clears it.
    /// </summary>
    private bool thicknessesShown;

    private IContainer components;
    private PanelEx panelExBizLen;
    private PanelEx panelExMain;
    private CheckAllButtons checkAllButtons;
    private DgvPlateBizLen dgvPlateBizLen;
    private PanelEx panelExThicknesses;
    private ExpandableSplitter expandableSplitterThicknesses;
    private Panel panelThicknessInput;
    private CheckBoxX checkBoxXThicknessesAll;
    private PanelEx panelExGrid;
    private PanelEx panelExWidths;
    private PanelEx panelExLengths;
    private PanelEx panelExLengthsLabel;
    private LabelX labelXLengths;
    private BizLenInput txtThickness;
    private BizLenInput txtLength;
    private BizLenInput txtWidth;
    private Panel panelThicknesses;
    private PanelEx panelExThicknessesHeader;
    private BindingSource bndSrcThicknesses;
    private SP_DataGridView dataGridViewThicknesses;
    private LabelX labelXWidths;
    private LabelX labelXThicknesses;
    private SpCamembertCaptions spCamembertCaptions;
    /// <summary>
    /// Built lazily from the first excluded row's cell font, then reused for every later excluded
    /// row. Dispose releases it.
    /// </summary>
    private Font strikeoutFont;
    /// <summary>
    /// Built lazily for Extra rows the same way as strikeoutFont, and also released in Dispose.
    /// </summary>
    private Font boldFont;

    /// <summary>
    /// The model being edited. It starts as an empty list so the constructor's SubscribeEvents has
    /// something to attach to, and LoadBizLen replaces it. It may become null through LoadBizLen,
    /// which is why most methods check it before use.
    /// </summary>
    private PlateBizLenList thicknesses = new();

    /// <summary>
    /// Indique si les légendes sont affichées.
    /// </summary>
    private bool showBizLenCaptions = true;

    /// <summary>
    /// Indique si les contrôles de saisie des longueurs et des largeurs sont
    /// visibles.
    /// </summary>
    private bool showBizLenInputs = true;

    /// <summary>
    /// Indique si les boutons "Sélectionner tout" et "Désélectionner tout" sont
    /// affichés.
    /// </summary>
    private bool showChkButtons = true;

    /// <summary>
    /// The steps run in a fixed order: controls are created, FinalizeSetup configures them, then
    /// the thickness panel and labels get their initial state. The mode layout is not applied and
    /// no grid is built until EditorMode is assigned or LoadBizLen is called.
    /// </summary>
    public PlateBizLenEditor()
        : base(false)
    {
        // Must be set before FinalizeSetup, which uses it to scale the grid header sizes.
        this.dpiManager = DpiManager.GetDefault();

        this.InitializeComponent();
        this.FinalizeSetup();
        this.ResetThicknessesPanel();
        this.SetDefaultCaptions();
    }

    /// <summary>
    /// Obtient ou définit le mode d'utilisation de l'éditeur.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(PlateBizLenEditorMode.Normal)]
    [Description("Mode d'utilisation de l'éditeur.")]
    public PlateBizLenEditorMode EditorMode
    {
        get
        {
            return this.editorMode;
        }

        set
        {
            // Each assignment rebuilds the interface and reloads the grid, even when the mode has
            // not changed.
            this.editorMode = value;
            this.InitUserInterface();
        }
    }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si les légendes sont affichées.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Indique si les légendes sont affichées.")]
    public bool ShowBizLenCaptions
    {
        get
        {
            return this.showBizLenCaptions;
        }

        set
        {
            this.showBizLenCaptions = value;
            // Only changes visibility. InitUserInterface goes through this setter for each mode,
            // so the field and the control stay in step.
            this.spCamembertCaptions.Visible = this.showBizLenCaptions;
        }
    }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si les contrôles de saisie des
    /// longueurs et des largeurs sont visibles.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Indique si les contrôles de saisie des longueurs et des largeurs sont visibles.")]
    public bool ShowBizLenInputs
    {
        get
        {
            return this.showBizLenInputs;
        }

        set
        {
            this.showBizLenInputs = value;
            // Hides the whole top bar holding the length and width inputs. Exclusion and Filter
            // modes switch it off.
            this.panelExBizLen.Visible = this.showBizLenInputs;
        }
    }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si les boutons "Sélectionner tout"
    /// et "Désélectionner tout" sont affichés.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Indique si les boutons Sélectionner tout / Désélectionner tout sont visibles.")]
    public bool ShowChkButtons
    {
        get
        {
            return this.showChkButtons;
        }

        set
        {
            this.showChkButtons = value;
            // The check-all buttons are shown in Normal and Exclusion modes and hidden in Filter
            // mode.
            this.checkAllButtons.ShowButtons = this.showChkButtons;
        }
    }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si le séparateur est activé.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Indique si le séparateur est activé.")]
    public bool SplitterEnabled
    {
        get
        {
            // The value is read straight from the splitter, so there is no separate field.
            // InitUserInterface enables the splitter only in Normal mode.
            return this.expandableSplitterThicknesses.Enabled;
        }

        set
        {
            this.expandableSplitterThicknesses.Enabled = value;
        }
    }

    /// <summary>
    /// Obtient ou définit la largeur du panel d'épaisseurs.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(400)]
    [Description("Largeur de la zone Epaisseur.")]
    public int ThicknessPanelWidth
    {
        get
        {
            // The getter returns the width in logical units and the setter scales by DPI, so the
            // default of 400 stays logical.
            return this.dpiManager.SetX(this.panelExThicknesses.Width);
        }

        set
        {
            // Example: with a DPI factor of 1.5, assigning 400 gives a 600-pixel panel, and
            // reading the property back returns 400.
            this.panelExThicknesses.Width = this.dpiManager.GetX(value);
        }
    }

    private void SetThicknessInputEnabled(bool enabled)
    {
        this.txtThickness.Enabled = enabled;
    }

    /// <summary>
    /// Mise en place par défaut de certaines valeurs pour l'onglet.
    /// </summary>
    private void FinalizeSetup()
    {
        // The three inputs and the converter all use Param.Unite, so typed values and header texts
        // are in the same unit.
        this.txtLength.SP_Unite = Param.Unite;
        this.txtWidth.SP_Unite = Param.Unite;
        this.txtThickness.SP_Unite = Param.Unite;
        // Starting at 0 means AddLength and AddWidth add nothing until a positive value is typed.
        this.txtLength.SP_Val = 0;
        this.txtWidth.SP_Val = 0;
        this.txtThickness.SP_Val = 0;
        this.unitConverter = new UnitConverter();
        this.unitConverter.SP_Nb_Decimale = 2;
        this.unitConverter.SP_separation_decimale = DecimalSeparator.Point;
        this.unitConverter.SP_Type = MeasurementType.Distance;
        this.unitConverter.SP_Unite = Param.Unite;

        // Header sizes are scaled once, at construction. Running this again would scale them
        // twice.
        this.dgvPlateBizLen.RowHeadersWidth = this.dpiManager.GetX(this.dgvPlateBizLen.RowHeadersWidth);
        this.dgvPlateBizLen.ColumnHeadersHeight = this.dpiManager.GetY(this.dgvPlateBizLen.ColumnHeadersHeight);

        // Columns are built by code and AutoGenerateColumns is off, so the list shows only this
        // read-only measurement column. It is bound to the thickness value property named in
        // Resources.
        this.dataGridViewThicknesses.Columns.Clear();
        var thicknessColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(MessageResources.Thickness2, string.Empty);
        thicknessColumn.VideSiZero = false;
        thicknessColumn.Unite = Param.Unite;
        thicknessColumn.Type = MeasurementType.Distance;
        thicknessColumn.AffichageUnite = false;
        // Read-only because thicknesses change only through the input box and the model, never by
        // editing a cell.
        thicknessColumn.ReadOnly = true;
        thicknessColumn.DataPropertyName = Resources.ThicknessValuePropertyName;
        thicknessColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.dataGridViewThicknesses.Columns.Add(thicknessColumn);

        this.spCamembertCaptions.Visible = this.showBizLenCaptions;
        this.spCamembertCaptions.lblCaptionDisponible.Visible = false;

        this.SubscribeEvents();
    }

    /// <summary>
    /// Remise à zéro du panneau des épaisseurs.
    /// </summary>
    private void ResetThicknessesPanel()
    {
        try
        {
            // The handler is detached so that forcing Checked to true here does not run
            // RemoveAllThicknesses on the current pair. The finally block reattaches it even if a
            // step throws.
            this.checkBoxXThicknessesAll.CheckedChanged -= this.CheckBoxXThicknessesAll_CheckedChanged;

            // Length input starts disabled. AddWidth or SetupDataGridView enable it once at least
            // one width exists.
            this.txtLength.Enabled = false;
            this.txtThickness.Enabled = false;
            // Checked means "all thicknesses", which is the state of a pair with no explicit list.
            this.checkBoxXThicknessesAll.Checked = true;
            this.txtLength.DeleteButtonEnabled = false;
            this.txtWidth.DeleteButtonEnabled = false;
            // The panel stays disabled until UpdateThicknessesPanel finds a single selected cell.
            this.panelThicknesses.Enabled = false;
        }
        catch (Exception)
        {
        }
        finally
        {
            this.checkBoxXThicknessesAll.CheckedChanged += this.CheckBoxXThicknessesAll_CheckedChanged;
        }
    }

    /// <summary>
    /// Libellés par défaut des longueurs et largeurs.
    /// </summary>
    private void SetDefaultCaptions()
    {
        // Filter mode replaces these texts. Normal and Exclusion modes restore them by calling
        // this method.
        this.labelXLengths.Text = MessageResources.BizLen;
        this.labelXWidths.Text = MessageResources.Width;
    }

    /// <summary>
    /// Fonction de mise en place de toutes les souscriptions aux évènements.
    /// </summary>
    private void SubscribeEvents()
    {
        // The thicknessesShown flag stops handlers from being attached twice. Double handlers
        // would make every model event reload the grid twice. The constructor subscribes to the
        // initial empty list, and LoadBizLen subscribes again after UnsubscribeEvents resets the
        // flag.
        if (!this.thicknessesShown)
        {
            // With a null model, for example after LoadBizLen(null), nothing is attached and
            // thicknessesShown stays false.
            if (this.thicknesses != null)
            {
                // Mise en place des actions à utiliser lorsque l'utilisateur réalise
                // une action dans le module PlateBizLen...
                this.thicknesses.LengthAdded += this.BizLenChanged;
                this.thicknesses.LengthDeleted += this.BizLenChanged;
                this.thicknesses.WidthDeleted += this.BizLenChanged;
                this.thicknesses.WidthAdded += this.BizLenChanged;

                this.thicknesses.ThicknessAdded += this.BizLenThicknessAdded;
                this.thicknesses.ThicknessDeleted += this.BizLenThicknessDeleted;

                this.thicknesses.AllThicknessesDeleted += this.Bizlen_AllThicknessesDeleted;

                this.thicknesses.AfterCopy += this.Bizlen_AfterCopy;

                // The thickness grid's row-deleting handler is attached together with the model
                // handlers, so it is absent while the model is null.
                this.dataGridViewThicknesses.UserDeletingRow += this.DataGridViewThicknesses_UserDeletingRow;

                this.thicknessesShown = true;
            }
        }
    }

    /// <summary>
    /// Fonction de retrait de toutes les souscriptions aux évènements.
    /// </summary>
    private void UnsubscribeEvents()
    {
        if (this.thicknesses != null)
        {
            // The same nine handlers that SubscribeEvents attaches are removed here, in a
            // different order.
            this.thicknesses.LengthAdded -= this.BizLenChanged;
            this.thicknesses.WidthDeleted -= this.BizLenChanged;
            this.thicknesses.ThicknessAdded -= this.BizLenThicknessAdded;
            this.thicknesses.ThicknessDeleted -= this.BizLenThicknessDeleted;
            this.thicknesses.LengthDeleted -= this.BizLenChanged;

            this.thicknesses.AfterCopy -= this.Bizlen_AfterCopy;

            this.thicknesses.AllThicknessesDeleted -= this.Bizlen_AllThicknessesDeleted;
            this.thicknesses.WidthAdded -= this.BizLenChanged;

            this.dataGridViewThicknesses.UserDeletingRow -= this.DataGridViewThicknesses_UserDeletingRow;
        }

        // Reset even when the model is null, so the next SubscribeEvents attaches to whatever list
        // is then current.
        this.thicknessesShown = false;
    }

    /// <summary>
    /// Active le panneau des épaisseurs lorsqu'une seule cellule sélectionnée est saisie.
    /// </summary>
    private void UpdateThicknessesPanel()
    {
        // The panel is enabled only for a single-cell selection: no whole rows or columns
        // selected, a current cell, and a non-zero selection on that cell.
        var enabled = this.dgvPlateBizLen.SelectedColumns.Count == 0
            && this.dgvPlateBizLen.SelectedRows.Count == 0
            && this.dgvPlateBizLen.CurrentCell != null
            && this.dgvPlateBizLen.GetCurrentSelection() != 0;

        this.panelThicknesses.Enabled = enabled;
        // Always reloads the panel. When the panel is disabled, InitThicknessesPanel binds null,
        // which checks the "all" box and clears the input.
        this.InitThicknessesPanel();
    }

    /// <summary>
    /// Rebinds the thickness list of the current cell's length and width. It then sets the "all"
    /// box, its enabled state, the delete button and the input from the number of entries.
    /// </summary>
    private void InitThicknessesPanel()
    {
        IList bizLenThicknesses = null;

        if (this.thicknesses != null && this.panelThicknesses.Enabled)
        {
            // The returned list becomes the binding source's data. Later handlers read it back as
            // List<PlateBizLenThickness> or as IList.
            bizLenThicknesses = this.thicknesses.GetThicknesses(
                this.dgvPlateBizLen.CurrentLength,
                this.dgvPlateBizLen.CurrentWidth);
        }

        // Binding null empties the thickness grid when there is no model or the panel is disabled.
        this.bndSrcThicknesses.DataSource = bizLenThicknesses;
        var count = bizLenThicknesses != null ? bizLenThicknesses.Count : 0;

        // An empty thickness list for the pair means "all thicknesses", so the box is checked.
        // This raises CheckedChanged, but the handler only clears thicknesses when the list has
        // items, so nothing is removed here.
        this.checkBoxXThicknessesAll.Checked = count == 0;
        // Only Normal mode lets the user switch between "all thicknesses" and an explicit list.
        this.checkBoxXThicknessesAll.Enabled = this.editorMode == PlateBizLenEditorMode.Normal;
        // The delete button is enabled only when the pair has at least one thickness to remove.
        this.txtThickness.DeleteButtonEnabled = count > 0;

        if (count == 0)
        {
            // With no entries, the thickness input is cleared so a value from the previous pair
            // does not linger.
            this.txtThickness.Reset();
        }
    }

    /// <summary>
    /// Initialise l'interface en fonction du mode courant.
    /// </summary>
    private void InitUserInterface()
    {
        // The grid receives the mode before the rebuild at the end of this method.
        this.dgvPlateBizLen.EditorMode = this.editorMode;

        switch (this.editorMode)
        {
            // Full editing: both inputs, captions, an expanded splitter and thickness typing are
            // on.
            case PlateBizLenEditorMode.Normal:
                this.SplitterEnabled = true;
                this.ShowBizLenInputs = true;
                this.ShowBizLenCaptions = true;
                this.txtThickness.InputEnabled = true;
                this.expandableSplitterThicknesses.Expanded = true;
                this.expandableSplitterThicknesses.Visible = true;
                this.ShowChkButtons = true;
                this.SetDefaultCaptions();
                // The widths band height and the lengths band width match the 50 and 52 constants.
                // Filter mode narrows them to 30 and 32.
                this.panelExWidths.Height = 50;
                this.panelExLengths.Width = 52;
                // A new Font is built on each mode change. The family is kept and only the size
                // changes: 15 in Normal and Exclusion, 12 in Filter.
                this.labelXLengths.Font = new Font(this.labelXLengths.Font.FontFamily, 15f);
                this.labelXWidths.Font = new Font(this.labelXWidths.Font.FontFamily, 15f);
                break;

            // Inputs, captions and the splitter are off, but the thickness panel stays visible.
            // With thickness typing off, the add button takes the branch of AddThickness that
            // lifts exclusions on the selected rows.
            case PlateBizLenEditorMode.Exclusion:
                this.SplitterEnabled = false;
                this.ShowBizLenInputs = false;
                this.ShowBizLenCaptions = false;
                this.txtThickness.InputEnabled = false;
                this.expandableSplitterThicknesses.Visible = true;
                this.ShowChkButtons = true;
                this.SetDefaultCaptions();
                this.panelExWidths.Height = 50;
                this.panelExLengths.Width = 52;
                this.labelXLengths.Font = new Font(this.labelXLengths.Font.FontFamily, 15f);
                this.labelXWidths.Font = new Font(this.labelXWidths.Font.FontFamily, 15f);
                break;

            // The thickness panel is collapsed and hidden and the check-all buttons are hidden.
            // The labels are reworded because the grid is transposed, with pairs as columns and
            // thicknesses as rows.
            case PlateBizLenEditorMode.Filter:
                this.SplitterEnabled = false;
                this.ShowBizLenInputs = false;
                this.ShowBizLenCaptions = false;
                this.txtThickness.InputEnabled = false;
                this.expandableSplitterThicknesses.Expanded = false;
                this.expandableSplitterThicknesses.Visible = false;
                this.ShowChkButtons = false;
                this.labelXLengths.Text = MessageResources.Exclusion;
                this.labelXWidths.Text = MessageResources.ExclusionZoneModeThicknesses;
                // With a 30-high band, the check-all buttons below end up 28 high.
                this.panelExWidths.Height = 30;
                this.panelExLengths.Width = 32;
                this.labelXLengths.Font = new Font(this.labelXLengths.Font.FontFamily, 12f);
                this.labelXWidths.Font = new Font(this.labelXWidths.Font.FontFamily, 12f);
                break;

            // An unknown mode changes no layout, but the grid is still reloaded below.
            default:
                break;
        }

        // The check-all buttons are 2 pixels shorter than the widths band, allowing for its
        // 1-pixel padding on each side. For example, 50 gives 48.
        this.checkAllButtons.Height = this.panelExWidths.Height - 2;
        // Every mode change ends in a full rebuild of the grid.
        this.Reload();
    }

    /// <summary>
    /// Rows or columns change whenever a length or width is added or deleted, so the whole grid is
    /// rebuilt.
    /// </summary>
    private void BizLenChanged(object sender, double value)
    {
        this.Reload();
    }

    /// <summary>
    /// Only the panel and one cell are updated, not the whole grid. The panel is reloaded for the
    /// current cell first, and its list then gives the sector value for the cell at the event's
    /// length and width.
    /// </summary>
    private void BizLenThicknessAdded(object sender, double length, double width, double thickness)
    {
        this.InitThicknessesPanel();

        if (this.bndSrcThicknesses.DataSource != null)
        {
            // The cast to List<PlateBizLenThickness> makes FindIndex available. It throws if
            // GetThicknesses returned another IList type.
            var bizLenThicknesses = (List<PlateBizLenThickness>)this.bndSrcThicknesses.DataSource;

            // The cell's sector value is recomputed from the pair's new thickness list, so the pie
            // drawing follows the change.
            this.dgvPlateBizLen.SetSelection(
                this.dgvPlateBizLen.GetLengthIndex(length),
                this.dgvPlateBizLen.GetWidthIndex(width),
                PlateBizLenList.GetIntSectorValue(bizLenThicknesses));

            // This selects the row of the thickness just added. FindIndex returns -1 when the
            // value is not in the list.
            this.bndSrcThicknesses.Position = bizLenThicknesses.FindIndex(p => p.Value == thickness);
        }
    }

    private void BizLenThicknessDeleted(object sender, double length, double width, double thickness)
    {
        // The panel is reloaded first so the bound list no longer holds the deleted thickness
        // before the sector value is computed from it.
        this.InitThicknessesPanel();

        var bizLenThicknesses = (IList)this.bndSrcThicknesses.DataSource;

        // The bound list is passed as it is, null included, when the panel is disabled.
        this.dgvPlateBizLen.SetSelection(
            this.dgvPlateBizLen.GetLengthIndex(length),
            this.dgvPlateBizLen.GetWidthIndex(width),
            PlateBizLenList.GetIntSectorValue(bizLenThicknesses));
    }

    private void Bizlen_AllThicknessesDeleted(object sender, double length, double width)
    {
        // Once a pair has no thicknesses left, it is drawn with selection value 1, the same value
        // a plain selected cell gets.
        this.dgvPlateBizLen.SetSelection(
            this.dgvPlateBizLen.GetLengthIndex(length),
            this.dgvPlateBizLen.GetWidthIndex(width),
            1);
    }

    /// <summary>
    /// The cell updated is the copy's destination (newLength, newWidth). Its value comes from the
    /// panel list, which InitThicknessesPanel loads for the current cell. copiedThicknesses is not
    /// read here.
    /// </summary>
    private void Bizlen_AfterCopy(
        object sender,
        double length,
        double width,
        double newLength,
        double newWidth,
        List<double> copiedThicknesses)
    {
        this.InitThicknessesPanel();

        var bizLenThicknesses = (IList)this.bndSrcThicknesses.DataSource;

        this.dgvPlateBizLen.SetSelection(
            this.dgvPlateBizLen.GetLengthIndex(newLength),
            this.dgvPlateBizLen.GetWidthIndex(newWidth),
            PlateBizLenList.GetIntSectorValue(bizLenThicknesses));
    }

    private void DataGridViewThicknesses_UserDeletingRow(
        object sender,
        DataGridViewRowCancelEventArgs e)
    {
        // The grid's own row removal is cancelled. Removal goes through the model, whose events
        // then rebuild the bound list.
        e.Cancel = true;
        // The selected rows are handled by the same path as the delete button of the thickness
        // input.
        this.RemoveSelectedThicknesses();
    }

    /// <summary>
    /// Retirer les épaisseurs sélectionnées.
    /// </summary>
    private void RemoveSelectedThicknesses()
    {
        // Nothing happens without a model or at least one selected row. SelectedRow is the
        // selection list of SP_DataGridView.
        if (this.thicknesses != null && this.dataGridViewThicknesses.SelectedRow.Count > 0)
        {
            var indexesRow = new List<int>();

            for (var i = 0; i < this.dataGridViewThicknesses.SelectedRow.Count; i++)
            {
                // Row indexes are gathered first because each model removal rebinds the list and
                // changes the selection.
                indexesRow.Add(this.dataGridViewThicknesses.SelectedRow[i].Index);
            }

            // Indexes are handled from highest to lowest. A removal then cannot shift the row
            // indexes still waiting to be processed.
            indexesRow.Sort();
            indexesRow.Reverse();

            foreach (var index in indexesRow)
            {
                // Each row's bound value is removed from the current pair. ThicknessDeleted then
                // reloads the panel and updates the cell.
                if (this.editorMode == PlateBizLenEditorMode.Normal)
                {
                    var value = ((PlateBizLenThickness)this.dataGridViewThicknesses.Rows[index].DataBoundItem).Value;
                    this.thicknesses.RemoveSelection(this.dgvPlateBizLen.CurrentLength, this.dgvPlateBizLen.CurrentWidth, value);
                }
                else if (this.editorMode == PlateBizLenEditorMode.Exclusion)
                {
                    // The values to exclude and the values to re-include are collected separately,
                    // then passed to the model in at most two calls.
                    var excluded = new List<double>();
                    var included = new List<double>();

                    for (var i = 0; i < this.dataGridViewThicknesses.SelectedRow.Count; i++)
                    {
                        var thickness = (PlateBizLenThickness)this.dataGridViewThicknesses.SelectedRow[i].DataBoundItem;

                        // In Exclusion mode, an Accepted thickness becomes NotAccepted and is
                        // excluded. A NoThickness entry has its exclusion removed. A NotAccepted
                        // entry is left as it is.
                        if (thickness.Status == PlateBizLenThicknessStatus.Normal)
                        {
                            // The status is changed on the bound item before the model call, so
                            // the Refresh below draws the row struck through.
                            thickness.Status = PlateBizLenThicknessStatus.Excluded;
                            excluded.Add(thickness.Value);
                        }
                        else if (thickness.Status == PlateBizLenThicknessStatus.Extra)
                        {
                            included.Add(thickness.Value);
                        }
                    }

                    // The model is called only when there is something to exclude.
                    if (excluded.Count > 0)
                    {
                        this.thicknesses.AddExclusion(this.dgvPlateBizLen.CurrentLength, this.dgvPlateBizLen.CurrentWidth, excluded);
                    }

                    // The model is called only when there is an exclusion to lift.
                    if (included.Count > 0)
                    {
                        this.thicknesses.RemoveExclusion(this.dgvPlateBizLen.CurrentLength, this.dgvPlateBizLen.CurrentWidth, included);
                    }

                    // The row status was changed in place, so the grid is repainted to pick up the
                    // new strike-out or bold style.
                    this.dataGridViewThicknesses.Refresh();
                }
            }
        }
    }

    /// <summary>
    /// Builds the transposed Filter grid: one column for every combination of the model's lengths
    /// and widths, and one row for each distinct thickness of allThicknesses, in ascending order.
    /// Each cell is set from IsThicknessAllowed. Example: 2 lengths and 3 widths give 6 columns,
    /// and thicknesses {3, 1, 3} give two rows, 1 then 3.
    /// </summary>
    private void SetupDataGridViewFilterMode()
    {
        // Filter mode needs the global thickness list. If it is null or empty, nothing is built
        // and the grid stays empty.
        if (this.allThicknesses == null || this.allThicknesses.Count == 0)
        {
            return;
        }

        var currentCell = this.dgvPlateBizLen.CurrentCellAddress;

        // Création des colonnes (couples longueur, largeur)
        foreach (var length in this.thicknesses.Lengths)
        {
            foreach (var width in this.thicknesses.Widths)
            {
                var dgvColumn = new SpCamembertColumn();
                // The header shows both values through LengthWidthSummaryFormat, each formatted by
                // unitConverter.
                dgvColumn.HeaderText = string.Format(MessageResources.LengthWidthSummaryFormat, this.unitConverter.SetVal(length), this.unitConverter.SetVal(width));
                // Columns are 115 logical units wide here, against 60 in the other layout, so the
                // two-value header fits.
                dgvColumn.Width = this.dpiManager.GetX(115);
                // CellValueChanged reads this PlateBizLenPair back in Filter mode to recover the
                // length and width.
                dgvColumn.Tag = new PlateBizLenPair(length, width);
                this.dgvPlateBizLen.Columns.Add(dgvColumn);
            }
        }

        // Création des lignes (épaisseurs)
        foreach (var row in new SortedSet<double>(this.allThicknesses))
        {
            var dgvRow = new DataGridViewRow();

            var dgvHeaderCell = new DataGridViewRowHeaderCell()
            {
                Value = this.unitConverter.SetVal(row)
            };

            dgvRow.HeaderCell = dgvHeaderCell;
            // The thickness is stored as a double because CellValueChanged unboxes it with a
            // direct (double) cast.
            dgvRow.Tag = row;
            dgvRow.Height = this.dpiManager.GetY(60);

            this.dgvPlateBizLen.Rows.Add(dgvRow);
        }

        // Création des cellules en fonction des couples (longueur, largeur) et des épaisseurs.
        for (var i = 0; i < this.dgvPlateBizLen.Columns.Count; i++)
        {
            var pair = this.dgvPlateBizLen.Columns[i].Tag as PlateBizLenPair;

            for (var j = 0; j < this.dgvPlateBizLen.Rows.Count; j++)
            {
                var thicknessValue = this.dgvPlateBizLen.Rows[j].Tag.ToDouble(0d);
                var isSelected = this.thicknesses.IsThicknessAllowed(pair.Length, pair.Width, thicknessValue);

                // In Filter mode a cell is 1 when the thickness is allowed for the pair, and -1
                // when it is not.
                this.dgvPlateBizLen.SetSelection(
                    j,
                    i,
                    isSelected ? 1 : -1);
                // UpdateCellValue takes the column then the row, the reverse of SetSelection's
                // order.
                this.dgvPlateBizLen.UpdateCellValue(i, j);
            }
        }

        this.dgvPlateBizLen.RefreshEdit();
        this.dgvPlateBizLen.Refresh();

        // The previous current cell is restored only if its address still fits the rebuilt grid.
        // Columns or rows may have been removed.
        if (currentCell.X >= 0
         && currentCell.Y >= 0
         && currentCell.X < this.dgvPlateBizLen.Columns.Count
         && currentCell.Y < this.dgvPlateBizLen.Rows.Count)
        {
            this.dgvPlateBizLen.CurrentCell = this.dgvPlateBizLen.Rows[currentCell.Y].Cells[currentCell.X];
        }
    }

    /// <summary>
    /// Setups the data grid view.
    /// </summary>
    private void SetupDataGridView()
    {
        // Builds the Normal and Exclusion layout. Each width becomes a 60-unit column with the
        // width in its Tag, and each length a row with the length in its Tag. Every cell is then
        // filled from GetSelectionValue. Example: widths {1000, 2000} and lengths {3000} give one
        // row of two cells.
        var currentCell = this.dgvPlateBizLen.CurrentCellAddress;

        foreach (var width in this.thicknesses.Widths)
        {
            var column = new SpCamembertColumn();
            column.HeaderText = this.unitConverter.SetVal(width);
            column.Width = this.dpiManager.GetX(60);
            column.Tag = width;

            this.dgvPlateBizLen.Columns.Add(column);
        }

        // With no lengths, only columns are added and the cell loop below has no rows to visit.
        if (this.thicknesses.Lengths.Count > 0)
        {
            foreach (var length in this.thicknesses.Lengths)
            {
                var row = new DataGridViewRow();

                var headerCell = new DataGridViewRowHeaderCell();
                headerCell.Value = this.unitConverter.SetVal(length);

                row.HeaderCell = headerCell;
                row.Tag = length;
                row.Height = this.dpiManager.GetY(60);
                this.dgvPlateBizLen.Rows.Add(row);
            }

            // Length input opens once rows exist. Reload only reaches this point when there is at
            // least one width.
            if (!this.txtLength.Enabled)
            {
                this.txtLength.Enabled = true;
            }
        }

        for (var i = 0; i < this.dgvPlateBizLen.Columns.Count; i++)
        {
            var width = this.dgvPlateBizLen.Columns[i].Tag.ToDouble(0d);

            for (var j = 0; j < this.dgvPlateBizLen.Rows.Count; j++)
            {
                var length = this.dgvPlateBizLen.Rows[j].Tag.ToDouble(0d);
                // The last argument is the value used for a pair the model has no entry for: 0 in
                // Normal mode, -1 in the other modes.
                var selection = this.thicknesses.GetSelectionValue(length, width, this.editorMode == PlateBizLenEditorMode.Normal ? 0 : -1);

                // The value is written while Reload has CellValueChanged detached, so it is not
                // written back into the model.
                this.dgvPlateBizLen.SetSelection(j, i, selection);
                this.dgvPlateBizLen.UpdateCellValue(i, j);
            }
        }

        this.dgvPlateBizLen.RefreshEdit();
        this.dgvPlateBizLen.Refresh();

        if (currentCell.X >= 0
         && currentCell.Y >= 0
         && currentCell.X < this.dgvPlateBizLen.Columns.Count
         && currentCell.Y < this.dgvPlateBizLen.Rows.Count)
        {
            this.dgvPlateBizLen.CurrentCell = this.dgvPlateBizLen.Rows[currentCell.Y].Cells[currentCell.X];
        }

        // The thickness panel is refreshed because the rebuild may have changed the current cell
        // or its selection.
        this.UpdateThicknessesPanel();
    }

    /// <summary>
    /// Copies the selected thickness row into the input, so it can be deleted or typed again.
    /// </summary>
    private void BizLenBindingSource_CurrentItemChanged(object sender, EventArgs e)
    {
        // Current is null when the bound list is empty or null, and then the input is left
        // unchanged.
        if (this.bndSrcThicknesses.Current != null)
        {
            var value = ((PlateBizLenThickness)this.bndSrcThicknesses.Current).Value;

            // The value is compared first, so the input is only written when it actually differs.
            if (this.txtThickness.SP_Val != value)
            {
                this.txtThickness.SP_Val = value;
            }
        }
    }

    /// <summary>
    /// Ajout d'une longueur.
    /// </summary>
    private void AddLength(object sender, EventArgs e)
    {
        // Without a model, the typed value is ignored.
        if (this.thicknesses != null)
        {
            // Zero or negative lengths are ignored, and the input keeps its value.
            if (this.txtLength.SP_Val > 0)
            {
                // The model's LengthAdded event rebuilds the grid. The input is reset only after
                // the call returns.
                this.thicknesses.AddLength(this.txtLength.SP_Val);
                this.txtLength.Reset();
            }
        }
    }

    /// <summary>
    /// Retirer les longueurs sélectionnées.
    /// </summary>
    private void RemoveSelectedLengths(object sender, EventArgs e)
    {
        // When every cell is selected, the whole editor is cleared instead of removing rows one by
        // one.
        if (this.dgvPlateBizLen.AreAllCellsSelected(false))
        {
            this.Clear();
        }
        else if (this.thicknesses != null && this.dgvPlateBizLen.SelectedRows.Count > 0)
        {
            // Removing one length makes LengthDeleted rebuild the grid. Indexes are therefore
            // handled from highest to lowest, so the lower ones still point at the same rows when
            // GetLength reads them.
            var indexesRow = new List<int>();

            for (var i = 0; i < this.dgvPlateBizLen.SelectedRows.Count; i++)
            {
                indexesRow.Add(this.dgvPlateBizLen.SelectedRows[i].Index);
            }

            indexesRow.Sort();
            indexesRow.Reverse();

            foreach (var index in indexesRow)
            {
                // The length value is read from the grid at this index, then removed from the
                // model.
                this.thicknesses.RemoveLength(this.dgvPlateBizLen.GetLength(index));
            }
        }
    }

    /// <summary>
    /// Ajout d'une largeur.
    /// </summary>
    private void AddWidth(object sender, EventArgs e)
    {
        if (this.thicknesses != null)
        {
            if (this.txtWidth.SP_Val > 0)
            {
                // WidthAdded rebuilds the grid, which now has at least one column.
                this.thicknesses.AddWidth(this.txtWidth.SP_Val);

                // Adding the first width unlocks length input. Lengths are disabled until a width
                // exists.
                if (!this.txtLength.Enabled)
                {
                    this.txtLength.Enabled = true;
                }

                this.txtWidth.Reset();
            }
        }
    }

    /// <summary>
    /// Retirer les largeurs sélectionnées.
    /// </summary>
    private void RemoveSelectedWidths(object sender, EventArgs e)
    {
        if (this.dgvPlateBizLen.AreAllCellsSelected(false))
        {
            this.Clear();
        }
        else if (this.thicknesses != null && this.dgvPlateBizLen.SelectedColumns.Count > 0)
        {
            // Same highest-first order as for lengths, because each WidthDeleted rebuilds the
            // columns.
            var indexesColumn = new List<int>();

            for (var i = 0; i < this.dgvPlateBizLen.SelectedColumns.Count; i++)
            {
                indexesColumn.Add(this.dgvPlateBizLen.SelectedColumns[i].Index);
            }

            indexesColumn.Sort();
            indexesColumn.Reverse();

            foreach (var index in indexesColumn)
            {
                // The width value is read from the grid at this index, then removed from the
                // model.
                this.thicknesses.RemoveWidth(this.dgvPlateBizLen.GetWidth(index));
            }
        }
    }

    /// <summary>
    /// Ajout d'une épaisseur.
    /// </summary>
    private void AddThickness(object sender, EventArgs e)
    {
        if (this.thicknesses != null)
        {
            // In Normal mode, the typed thickness is added to the current pair only if it is
            // positive. Exclusion mode has no such check.
            if (this.editorMode == PlateBizLenEditorMode.Normal
                && this.txtThickness.SP_Val > 0)
            {
                // Adds the typed thickness to the pair of the current cell. ThicknessAdded then
                // refreshes the panel and selects the new row.
                this.thicknesses.AddSelection(
                    this.dgvPlateBizLen.CurrentLength,
                    this.dgvPlateBizLen.CurrentWidth,
                    this.txtThickness.SP_Val);

                return;
            }

            // In Normal mode with a value of 0 or less, nothing happens: the first branch was
            // skipped and this one does not match.
            if (this.editorMode == PlateBizLenEditorMode.Exclusion)
            {
                // With input enabled, the typed value is excluded. Otherwise the selected rows are
                // accepted again and their exclusions removed.
                if (this.txtThickness.InputEnabled)
                {
                    // The typed value is passed as it is. No positive check is made in this
                    // branch.
                    this.thicknesses.AddExclusion(
                        this.dgvPlateBizLen.CurrentLength,
                        this.dgvPlateBizLen.CurrentWidth,
                        this.txtThickness.SP_Val);
                }
                else
                {
                    var thicknessesRemoved = new List<double>();

                    for (var i = 0; i < this.dataGridViewThicknesses.SelectedRow.Count; i++)
                    {
                        var thickness = (PlateBizLenThickness)this.dataGridViewThicknesses.SelectedRow[i].DataBoundItem;
                        // The status is reset on the bound item before the model call, so the
                        // Refresh below draws the rows without strike-out.
                        thickness.Status = PlateBizLenThicknessStatus.Normal;
                        thicknessesRemoved.Add(thickness.Value);
                    }

                    this.thicknesses.RemoveExclusion(
                        this.dgvPlateBizLen.CurrentLength,
                        this.dgvPlateBizLen.CurrentWidth,
                        thicknessesRemoved);
                }

                // The grid is repainted in both Exclusion branches, because bound items may have
                // changed in place.
                this.dataGridViewThicknesses.Refresh();
            }
        }
    }

    private void TxtThickness_DeleteButtonClick(object sender, EventArgs e)
    {
        this.RemoveSelectedThicknesses();
    }

    private void CheckBoxXThicknessesAll_CheckedChanged(object sender, EventArgs e)
    {
        // Checked means "all thicknesses", so individual input and the list are disabled.
        // Unchecking keeps the stored list. Checking clears the pair's thicknesses.
        this.txtThickness.Enabled = !this.checkBoxXThicknessesAll.Checked;
        this.dataGridViewThicknesses.Enabled = !this.checkBoxXThicknessesAll.Checked;

        if (!this.checkBoxXThicknessesAll.Checked)
        {
            this.txtThickness.Focus();
            return;
        }

        // Checking the box with an empty or null bound list removes nothing, which lets
        // InitThicknessesPanel set Checked without side effects.
        if (this.thicknesses != null && this.bndSrcThicknesses.DataSource != null)
        {
            if (((IList)this.bndSrcThicknesses.DataSource).Count > 0)
            {
                this.thicknesses.RemoveAllThicknesses(
                    this.dgvPlateBizLen.CurrentLength,
                    this.dgvPlateBizLen.CurrentWidth);

                // The panel is reloaded so it shows the now empty list for the pair.
                this.InitThicknessesPanel();
            }
        }
    }

    private void CheckAllButtons_CheckAllButtonClick(object sender, EventArgs e)
    {
        // Same action as the public SelectSelection, applied to the cells selected in the grid.
        this.SelectSelection();
    }

    private void CheckAllButtons_UncheckAllButtonClick(object sender, EventArgs e)
    {
        // Same action as the public DeselectSelection.
        this.DeselectSelection();
    }

    private void Dgv_CopyRequired(
        object sender,
        double length,
        double width,
        double newLength,
        double newWidth,
        List<double> copiedThicknesses)
    {
        if (this.thicknesses != null)
        {
            // The copy is only forwarded. The model's AfterCopy event then updates the destination
            // cell.
            this.thicknesses.Copy(length, width, newLength, newWidth, copiedThicknesses);
        }
    }

    /// <summary>
    /// Turns a committed cell value into a model call. With a null model, the edit stays only in
    /// the grid.
    /// </summary>
    private void CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (this.thicknesses != null)
        {
            // These -1 placeholders are overwritten in every handled mode. An unknown mode leaves
            // them unused.
            var length = -1d;
            var width = -1d;
            // Cell values are read as integers. In Normal mode only 1 (select) and 0 (deselect)
            // change the model; other values are ignored.
            var selectionValue = this.dgvPlateBizLen.
                Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32(0);

            switch (this.editorMode)
            {
                // Example: a cell going from 0 to 1 adds the pair to the selection, and 1 to 0
                // removes it. Any other value, such as -1, changes nothing.
                case PlateBizLenEditorMode.Normal:
                    length = this.dgvPlateBizLen.GetLength(e.RowIndex);
                    width = this.dgvPlateBizLen.GetWidth(e.ColumnIndex);

                    if (selectionValue == 1)
                    {
                        this.thicknesses.AddSelection(length, width);
                    }
                    else if (selectionValue == 0)
                    {
                        this.thicknesses.RemoveSelection(length, width);
                    }

                    break;

                case PlateBizLenEditorMode.Exclusion:
                    length = this.dgvPlateBizLen.GetLength(e.RowIndex);
                    width = this.dgvPlateBizLen.GetWidth(e.ColumnIndex);

                    // In Exclusion mode, 0 excludes the pair and any other value lifts the
                    // exclusion.
                    if (selectionValue == 0)
                    {
                        this.thicknesses.AddExclusion(length, width);
                    }
                    else
                    {
                        this.thicknesses.RemoveExclusion(length, width);
                    }

                    break;

                // The length and width come from the column's PlateBizLenPair and the thickness
                // from the row, so each change targets one thickness of one pair.
                case PlateBizLenEditorMode.Filter:
                    var pair = (PlateBizLenPair)this.dgvPlateBizLen.
                        Columns[e.ColumnIndex].Tag;
                    length = pair.Length;
                    width = pair.Width;
                    // The row Tag holds the thickness as a double, set when the Filter grid was
                    // built.
                    var thicknessSelection = (double)this.dgvPlateBizLen.Rows[e.RowIndex].Tag;

                    if (selectionValue == 0)
                    {
                        // A cell set to 0 excludes this single thickness for the pair.
                        this.thicknesses.AddExclusion(length, width, thicknessSelection);
                    }
                    else
                    {
                        // Any value other than 0 lifts the exclusion. The removal call takes a
                        // list, so the single value is wrapped.
                        this.thicknesses.RemoveExclusion(length, width, new List<double> { thicknessSelection });
                    }

                    break;
            }
        }
    }

    private void CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        // The edit is committed as soon as the cell becomes dirty. CellValueChanged then fires on
        // the click itself rather than when the cell loses focus.
        this.dgvPlateBizLen.CommitEdit(DataGridViewDataErrorContexts.Commit);
    }

    private void DataGridViewPlateBizLen_CellClick(
        object sender,
        DataGridViewCellEventArgs e)
    {
    }

    private void DataGridViewPlateBizLen_CellDoubleClick(
        object sender,
        DataGridViewCellEventArgs e)
    {
        // Header cells report index -1 and are ignored.
        if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
        {
            // A double click toggles the cell, then the thickness panel is refreshed for the new
            // state.
            this.dgvPlateBizLen.ToggleSelection(e.RowIndex, e.ColumnIndex);
            // The panel is refreshed even when the selection itself did not change, because the
            // toggle can change whether a single selected cell has a value.
            this.UpdateThicknessesPanel();
        }
    }

    private void DataGridViewPlateBizLen_ColumnHeaderMouseClick(
        object sender,
        DataGridViewCellMouseEventArgs e)
    {
        // A column header click gives RowIndex -1 but a valid ColumnIndex. The top-left corner
        // gives -1 and is skipped.
        if (e.ColumnIndex >= 0)
        {
            // Clicking a header copies its value into the matching input, ready for deletion.
            this.txtWidth.SP_Val = this.dgvPlateBizLen.GetWidth(e.ColumnIndex);
        }
    }

    private void DataGridViewPlateBizLen_RowHeaderMouseClick(
        object sender,
        DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex >= 0)
        {
            // The length input now holds the clicked row's value.
            this.txtLength.SP_Val = this.dgvPlateBizLen.GetLength(e.RowIndex);
        }
    }

    private void DataGridViewPlateBizLen_SelectionChanged(object sender, EventArgs e)
    {
        // The delete buttons follow the selection. A whole column enables width deletion and a
        // whole row enables length deletion. Selecting every cell enables both, and either one
        // then clears the editor.
        this.txtWidth.DeleteButtonEnabled = this.dgvPlateBizLen.SelectedColumns.Count > 0
            || this.dgvPlateBizLen.AreAllCellsSelected(false);
        this.txtLength.DeleteButtonEnabled = this.dgvPlateBizLen.SelectedRows.Count > 0
            || this.dgvPlateBizLen.AreAllCellsSelected(false);

        // An input is reset when no whole row or column is selected, so it does not keep a stale
        // value.
        if (this.dgvPlateBizLen.SelectedRows.Count == 0)
        {
            this.txtLength.Reset();
        }

        if (this.dgvPlateBizLen.SelectedColumns.Count == 0)
        {
            this.txtWidth.Reset();
        }

        // Ends by checking whether the thickness panel applies to the new selection.
        this.UpdateThicknessesPanel();
    }

    private int Dgv_OriginalSelectionRequired(object sender, int rowIndex, int columnIndex)
    {
        // The row gives the length and the column gives the width, which matches the Normal and
        // Exclusion layout, not the transposed Filter one.
        var length = this.dgvPlateBizLen.GetLength(rowIndex);
        var width = this.dgvPlateBizLen.GetWidth(columnIndex);
        // The grid calls this to get the model's original selection for a cell. It reads
        // this.thicknesses without a null check.
        return this.thicknesses.GetOriginalSelectionValue(length, width);
    }

    private void DataGridViewThicknesses_KeyPressDelete(object sender, EventArgs e)
    {
        // A Delete key press in the thickness grid removes the selected rows the same way as the
        // input's delete button.
        this.RemoveSelectedThicknesses();
    }

    private void DataGridViewThicknesses_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
    {
        // Only the font changes. Rows with Normal status keep the grid's default style.
        if (this.dataGridViewThicknesses.Rows[e.RowIndex].DataBoundItem is PlateBizLenThickness)
        {
            var thicknessViewModel = this.dataGridViewThicknesses.Rows[e.RowIndex].DataBoundItem as PlateBizLenThickness;

            if (thicknessViewModel != null)
            {
                // Excluded thicknesses are drawn struck through, and NoThickness entries are drawn
                // in bold.
                if (thicknessViewModel.Status == PlateBizLenThicknessStatus.Excluded)
                {
                    // ??= creates the font only once. Every later excluded row shares it, whatever
                    // font later cells carry.
                    this.strikeoutFont ??= new Font(e.CellStyle.Font, FontStyle.Strikeout);
                    e.CellStyle.Font = this.strikeoutFont;
                }
                else if (thicknessViewModel.Status == PlateBizLenThicknessStatus.Extra)
                {
                    this.boldFont ??= new Font(e.CellStyle.Font, FontStyle.Bold);
                    e.CellStyle.Font = this.boldFont;
                }
            }
        }
    }

    /// <inheritdoc />
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Focus starts on width input, because length input stays disabled until a width exists.
        this.ActiveControl = this.txtWidth;
    }

    /// <summary>
    /// Efface tout.
    /// </summary>
    public void Clear()
    {
        // The model is cleared only when there is one. The grid and the panel are reset in every
        // case.
        if (this.thicknesses != null)
        {
            // The model is cleared first. The grid is then cleared separately, since no Reload
            // follows.
            this.thicknesses.Clear();
        }

        this.dgvPlateBizLen.Clear();

        // Returns the panel to its initial state: disabled, with "all thicknesses" checked and no
        // handler run.
        this.ResetThicknessesPanel();
    }

    /// <summary>
    /// Désélectionner la sélection courante.
    /// </summary>
    public void DeselectSelection()
    {
        // Each selected cell is set to 0. In Normal mode, a resulting CellValueChanged would
        // remove the pair from the selection.
        foreach (DataGridViewCell cell in this.dgvPlateBizLen.SelectedCells)
        {
            this.dgvPlateBizLen.SetSelection(cell.RowIndex, cell.ColumnIndex, 0);
        }
    }

    /// <summary>
    /// Désélectionner tout.
    /// </summary>
    public void DeselectAll()
    {
        // Same as DeselectSelection, but for every cell whether selected or not.
        foreach (DataGridViewRow row in this.dgvPlateBizLen.Rows)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                this.dgvPlateBizLen.SetSelection(cell.RowIndex, cell.ColumnIndex, 0);
            }
        }
    }

    /// <summary>
    /// Inverser la sélection.
    /// </summary>
    public void InvertSelection()
    {
        // Each selected cell goes through the grid's ToggleSelection, the same call a double click
        // uses.
        foreach (DataGridViewCell cell in this.dgvPlateBizLen.SelectedCells)
        {
            this.dgvPlateBizLen.ToggleSelection(cell.RowIndex, cell.ColumnIndex);
        }
    }

    /// <summary>
    /// Inverser tout.
    /// </summary>
    public void InvertAll()
    {
        // Same as InvertSelection, but for every cell in the grid.
        foreach (DataGridViewRow row in this.dgvPlateBizLen.Rows)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                this.dgvPlateBizLen.ToggleSelection(cell.RowIndex, cell.ColumnIndex);
            }
        }
    }

    /// <summary>
    /// Charger les longeurs et largeurs.
    /// </summary>
    public void LoadBizLen(PlateBizLenList bizLenList, List<double> thicknessesList = null)
    {
        // Handlers come off the old list before it is replaced, so the old list no longer drives
        // reloads of this editor. allThicknesses is assigned before Reload because Filter mode
        // reads it while building the grid.
        this.UnsubscribeEvents();
        // thicknessesList may be null or empty. Filter mode then builds no grid.
        this.allThicknesses = thicknessesList;
        // The list passed in is kept by reference, and its events drive this editor from now on.
        this.thicknesses = bizLenList;
        this.SubscribeEvents();
        // The grid is rebuilt once handlers are in place, so later model events also rebuild it.
        this.Reload();
    }

    /// <summary>
    /// Recharger tout.
    /// </summary>
    public void Reload()
    {
        // Grid events are detached while the grid is cleared and rebuilt. Otherwise each value
        // written during the rebuild would raise CellValueChanged and write selections back into
        // the model. The finally block always reattaches them. An exception is swallowed, so the
        // grid may be left partly built.
        try
        {
            this.dgvPlateBizLen.CellValueChanged -= this.CellValueChanged;

            this.dgvPlateBizLen.SelectionChanged -= this.DataGridViewPlateBizLen_SelectionChanged;
            // The grid is cleared before any rebuild. With a null model or no widths, it stays
            // empty.
            this.dgvPlateBizLen.Clear();

            // No grid is built until at least one width exists. With lengths but no widths, the
            // grid stays empty.
            if (this.thicknesses != null && this.thicknesses.Widths.Count > 0)
            {
                // Filter uses pairs as columns and thicknesses as rows. The other modes use widths
                // as columns and lengths as rows.
                if (this.editorMode == PlateBizLenEditorMode.Filter)
                {
                    this.SetupDataGridViewFilterMode();
                }
                else
                {
                    this.SetupDataGridView();
                }
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            this.dgvPlateBizLen.CellValueChanged += this.CellValueChanged;
            this.dgvPlateBizLen.SelectionChanged += this.DataGridViewPlateBizLen_SelectionChanged;
        }
    }

    /// <summary>
    /// Sélectionner la sélection.
    /// </summary>
    public void SelectSelection()
    {
        // Example in Exclusion mode: a selected cell at 0 whose pair's original value is 2 goes
        // back to 2. A cell at -1 or 1 is skipped.
        foreach (DataGridViewCell cell in this.dgvPlateBizLen.SelectedCells)
        {
            // Only cells at 0 are changed. In Exclusion mode they get back their original model
            // value instead of 1.
            if (this.dgvPlateBizLen.GetSelection(cell.RowIndex, cell.ColumnIndex) != 0)
            {
                continue;
            }

            if (this.editorMode == PlateBizLenEditorMode.Exclusion)
            {
                var length = this.dgvPlateBizLen.GetLength(cell.RowIndex);
                var width = this.dgvPlateBizLen.GetWidth(cell.ColumnIndex);
                // In Exclusion mode, the value is asked from the model, which reads
                // this.thicknesses without a null check.
                this.dgvPlateBizLen.SetSelection(
                    cell.RowIndex,
                    cell.ColumnIndex,
                    this.thicknesses.GetOriginalSelectionValue(length, width));
            }
            else
            {
                this.dgvPlateBizLen.SetSelection(cell.RowIndex, cell.ColumnIndex, 1);
            }
        }
    }

    /// <summary>
    /// Sélectionner tout.
    /// </summary>
    public void SelectAll()
    {
        // Same rule as SelectSelection, but for every cell whether selected or not.
        foreach (DataGridViewRow row in this.dgvPlateBizLen.Rows)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                // Same rule as SelectSelection, applied to every cell in the grid.
                if (this.dgvPlateBizLen.GetSelection(cell.RowIndex, cell.ColumnIndex) != 0)
                {
                    continue;
                }

                if (this.editorMode == PlateBizLenEditorMode.Exclusion)
                {
                    var length = this.dgvPlateBizLen.GetLength(cell.RowIndex);
                    var width = this.dgvPlateBizLen.GetWidth(cell.ColumnIndex);
                    this.dgvPlateBizLen.SetSelection(
                        cell.RowIndex,
                        cell.ColumnIndex,
                        this.thicknesses.GetOriginalSelectionValue(length, width));
                }
                else
                {
                    this.dgvPlateBizLen.SetSelection(cell.RowIndex, cell.ColumnIndex, 1);
                }
            }
        }
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // The container disposes the components created with it, such as the binding source. The
        // two cached fonts are disposed explicitly because no container owns them.
        if (disposing)
        {
            this.components?.Dispose();
            this.strikeoutFont?.Dispose();
            this.boldFont?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the panels, grids and inputs, then docks them: the input bar on top, the thickness
    /// panel on the right behind a splitter, and the lengths band on the left and widths band on
    /// top around the grid. It also wires the user event handlers. Layout is suspended during setup
    /// and resumed at the end, and FinalizeSetup must run afterwards because it rescales values set
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        var dgvCellStyle1 = new DataGridViewCellStyle();
        var dgvCellStyle2 = new DataGridViewCellStyle();
        var dgvCellStyle3 = new DataGridViewCellStyle();
        var dgvCellStyle4 = new DataGridViewCellStyle();
        var resources = new ComponentResourceManager(typeof(PlateBizLenEditor));
        this.panelExBizLen = new PanelEx();
        this.txtLength = new BizLenInput();
        this.txtWidth = new BizLenInput();
        this.panelExMain = new PanelEx();
        this.panelExGrid = new PanelEx();
        this.dgvPlateBizLen = new DgvPlateBizLen();
        this.panelExWidths = new PanelEx();
        this.labelXWidths = new LabelX();
        this.panelExLengths = new PanelEx();
        this.panelExLengthsLabel = new PanelEx();
        this.labelXLengths = new LabelX();
        this.checkAllButtons = new CheckAllButtons();
        this.expandableSplitterThicknesses = new ExpandableSplitter();
        this.panelExThicknesses = new PanelEx();
        this.panelThicknesses = new Panel();
        this.dataGridViewThicknesses = new SP_DataGridView();
        this.bndSrcThicknesses = new BindingSource(this.components);
        this.panelThicknessInput = new Panel();
        this.txtThickness = new BizLenInput();
        this.checkBoxXThicknessesAll = new CheckBoxX();
        this.spCamembertCaptions = new SpCamembertCaptions();
        this.panelExThicknessesHeader = new PanelEx();
        this.labelXThicknesses = new LabelX();
        this.panelExBizLen.SuspendLayout();
        this.panelExMain.SuspendLayout();
        this.panelExGrid.SuspendLayout();
        ((ISupportInitialize)this.dgvPlateBizLen).BeginInit();
        this.panelExWidths.SuspendLayout();
        this.panelExLengths.SuspendLayout();
        this.panelExLengthsLabel.SuspendLayout();
        this.panelExThicknesses.SuspendLayout();
        this.panelThicknesses.SuspendLayout();
        ((ISupportInitialize)this.dataGridViewThicknesses).BeginInit();
        ((ISupportInitialize)this.bndSrcThicknesses).BeginInit();
        this.panelThicknessInput.SuspendLayout();
        this.panelExThicknessesHeader.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelExBizLen
        // 
        this.panelExBizLen.CanvasColor = SystemColors.Control;
        this.panelExBizLen.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExBizLen.Controls.Add(this.txtLength);
        this.panelExBizLen.Controls.Add(this.txtWidth);
        this.panelExBizLen.DisabledBackColor = Color.Empty;
        this.panelExBizLen.Dock = DockStyle.Top;
        this.panelExBizLen.Location = new Point(0, 0);
        this.panelExBizLen.Name = Resources.PanelExBizLen;
        this.panelExBizLen.Size = new Size(1030, 30);
        this.panelExBizLen.Style.Alignment = StringAlignment.Center;
        this.panelExBizLen.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExBizLen.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExBizLen.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExBizLen.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExBizLen.Style.GradientAngle = 90;
        this.panelExBizLen.TabIndex = 0;
        // 
        // txtLength
        // 
        this.txtLength.BackColor = Color.Transparent;
        this.txtLength.Enabled = false;
        this.txtLength.Label = MessageResources.Length;
        this.txtLength.Location = new Point(52, 2);
        this.txtLength.Margin = new Padding(0);
        this.txtLength.MinimumSize = new Size(280, 28);
        this.txtLength.Name = Resources.TxtLength;
        this.txtLength.ShowDeleteButton = true;
        this.txtLength.Size = new Size(290, 28);
        this.txtLength.TabIndex = 0;
        this.txtLength.AddButtonClick += this.AddLength;
        this.txtLength.DeleteButtonClick += this.RemoveSelectedLengths;
        // 
        // txtWidth
        // 
        this.txtWidth.BackColor = Color.Transparent;
        this.txtWidth.Label = MessageResources.Width;
        this.txtWidth.Location = new Point(356, 2);
        this.txtWidth.Margin = new Padding(0);
        this.txtWidth.MinimumSize = new Size(280, 28);
        this.txtWidth.Name = Resources.TxtWidth;
        this.txtWidth.ShowDeleteButton = true;
        this.txtWidth.Size = new Size(290, 28);
        this.txtWidth.TabIndex = 1;
        this.txtWidth.AddButtonClick += this.AddWidth;
        this.txtWidth.DeleteButtonClick += this.RemoveSelectedWidths;
        // 
        // panelExMain
        // 
        this.panelExMain.CanvasColor = SystemColors.Control;
        this.panelExMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExMain.Controls.Add(this.panelExGrid);
        this.panelExMain.Controls.Add(this.expandableSplitterThicknesses);
        this.panelExMain.Controls.Add(this.panelExThicknesses);
        this.panelExMain.DisabledBackColor = Color.Empty;
        this.panelExMain.Dock = DockStyle.Fill;
        this.panelExMain.Location = new Point(0, 30);
        this.panelExMain.Name = Resources.PanelExMain;
        this.panelExMain.Size = new Size(1030, 620);
        this.panelExMain.Style.Alignment = StringAlignment.Center;
        this.panelExMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExMain.Style.Border = eBorderType.SingleLine;
        this.panelExMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExMain.Style.GradientAngle = 90;
        this.panelExMain.TabIndex = 1;
        // 
        // panelExGrid
        // 
        this.panelExGrid.CanvasColor = SystemColors.Control;
        this.panelExGrid.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExGrid.Controls.Add(this.dgvPlateBizLen);
        this.panelExGrid.Controls.Add(this.panelExWidths);
        this.panelExGrid.Controls.Add(this.panelExLengths);
        this.panelExGrid.DisabledBackColor = Color.Empty;
        this.panelExGrid.Dock = DockStyle.Fill;
        this.panelExGrid.Location = new Point(0, 0);
        this.panelExGrid.Name = Resources.PanelExGrid;
        this.panelExGrid.Size = new Size(624, 620);
        this.panelExGrid.Style.Alignment = StringAlignment.Center;
        this.panelExGrid.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExGrid.Style.Border = eBorderType.SingleLine;
        this.panelExGrid.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExGrid.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExGrid.Style.GradientAngle = 90;
        this.panelExGrid.TabIndex = 0;
        // 
        // dataGridViewPlateBizLen
        // 
        this.dgvPlateBizLen.AllowDrop = true;
        this.dgvPlateBizLen.AllowUserToAddRows = false;
        this.dgvPlateBizLen.AllowUserToDeleteRows = false;
        this.dgvPlateBizLen.AllowUserToResizeColumns = false;
        this.dgvPlateBizLen.AllowUserToResizeRows = false;
        this.dgvPlateBizLen.BackgroundColor = Color.FromArgb(255, 255, 255);
        this.dgvPlateBizLen.BorderStyle = BorderStyle.None;
        dgvCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgvCellStyle1.BackColor = SystemColors.Control;
        dgvCellStyle1.Font = new Font(MessageResources.SegoeUI, 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dgvCellStyle1.ForeColor = Color.Black;
        dgvCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dgvCellStyle1.SelectionForeColor = Color.Black;
        dgvCellStyle1.WrapMode = DataGridViewTriState.True;
        this.dgvPlateBizLen.ColumnHeadersDefaultCellStyle = dgvCellStyle1;
        this.dgvPlateBizLen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgvCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
        dgvCellStyle2.Font = new Font(MessageResources.SegoeUI, 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dgvCellStyle2.ForeColor = Color.Black;
        dgvCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dgvCellStyle2.SelectionForeColor = Color.Black;
        dgvCellStyle2.WrapMode = DataGridViewTriState.False;
        this.dgvPlateBizLen.DefaultCellStyle = dgvCellStyle2;
        this.dgvPlateBizLen.Dock = DockStyle.Fill;
        this.dgvPlateBizLen.EnableHeadersVisualStyles = false;
        this.dgvPlateBizLen.EnableWaitAnim = false;
        this.dgvPlateBizLen.GridColor = Color.FromArgb(200, 200, 200);
        this.dgvPlateBizLen.Location = new Point(52, 50);
        this.dgvPlateBizLen.Margin = new Padding(0);
        this.dgvPlateBizLen.Name = Resources.DataGridViewPlateBizLen;
        this.dgvPlateBizLen.OverSelection = false;
        dgvCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgvCellStyle3.BackColor = SystemColors.Control;
        dgvCellStyle3.Font = new Font(MessageResources.SegoeUI, 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dgvCellStyle3.ForeColor = Color.Black;
        dgvCellStyle3.SelectionBackColor = SystemColors.Highlight;
        dgvCellStyle3.SelectionForeColor = Color.Black;
        dgvCellStyle3.WrapMode = DataGridViewTriState.True;
        this.dgvPlateBizLen.RowHeadersDefaultCellStyle = dgvCellStyle3;
        this.dgvPlateBizLen.RowHeadersWidth = 100;
        this.dgvPlateBizLen.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvPlateBizLen.ShowCellErrors = false;
        this.dgvPlateBizLen.ShowEditingIcon = false;
        this.dgvPlateBizLen.ShowRowErrors = false;
        this.dgvPlateBizLen.Size = new Size(572, 570);
        this.dgvPlateBizLen.StandardTab = true;
        this.dgvPlateBizLen.TabIndex = 2;
        this.dgvPlateBizLen.CopyRequired += this.Dgv_CopyRequired;
        this.dgvPlateBizLen.PreviousSelectionRequired += this.Dgv_OriginalSelectionRequired;
        this.dgvPlateBizLen.CellClick += this.DataGridViewPlateBizLen_CellClick;
        this.dgvPlateBizLen.CellDoubleClick += this.DataGridViewPlateBizLen_CellDoubleClick;
        this.dgvPlateBizLen.CellValueChanged += this.CellValueChanged;
        this.dgvPlateBizLen.ColumnHeaderMouseClick += this.DataGridViewPlateBizLen_ColumnHeaderMouseClick;
        this.dgvPlateBizLen.CurrentCellDirtyStateChanged += this.CurrentCellDirtyStateChanged;
        this.dgvPlateBizLen.RowHeaderMouseClick += this.DataGridViewPlateBizLen_RowHeaderMouseClick;
        this.dgvPlateBizLen.SelectionChanged += this.DataGridViewPlateBizLen_SelectionChanged;
        // 
        // panelExWidths
        // 
        this.panelExWidths.CanvasColor = SystemColors.Control;
        this.panelExWidths.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExWidths.Controls.Add(this.labelXWidths);
        this.panelExWidths.DisabledBackColor = Color.Empty;
        this.panelExWidths.Dock = DockStyle.Top;
        this.panelExWidths.Font = new Font(MessageResources.SegoeUI, 15.75F);
        this.panelExWidths.Location = new Point(52, 0);
        this.panelExWidths.Name = Resources.LabelXBizLen;
        this.panelExWidths.Padding = new Padding(1);
        this.panelExWidths.Size = new Size(572, 50);
        this.panelExWidths.Style.Alignment = StringAlignment.Center;
        this.panelExWidths.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExWidths.Style.Border = eBorderType.SingleLine;
        this.panelExWidths.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExWidths.Style.BorderSide = eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom;
        this.panelExWidths.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExWidths.Style.GradientAngle = 90;
        this.panelExWidths.TabIndex = 0;
        // 
        // labelXWidths
        // 
        this.labelXWidths.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelXWidths.Dock = DockStyle.Fill;
        this.labelXWidths.Font = new Font(MessageResources.SegoeUI, 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.labelXWidths.Location = new Point(1, 1);
        this.labelXWidths.Margin = new Padding(0);
        this.labelXWidths.Name = Resources.LabelXWidths;
        this.labelXWidths.Size = new Size(570, 48);
        this.labelXWidths.TabIndex = 0;
        this.labelXWidths.Text = MessageResources.Width;
        this.labelXWidths.TextAlignment = StringAlignment.Center;
        // 
        // panelExLengths
        // 
        this.panelExLengths.CanvasColor = SystemColors.Control;
        this.panelExLengths.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExLengths.Controls.Add(this.panelExLengthsLabel);
        this.panelExLengths.Controls.Add(this.checkAllButtons);
        this.panelExLengths.DisabledBackColor = Color.Empty;
        this.panelExLengths.Dock = DockStyle.Left;
        this.panelExLengths.Location = new Point(0, 0);
        this.panelExLengths.Name = Resources.PanelExLengths;
        this.panelExLengths.Padding = new Padding(1);
        this.panelExLengths.Size = new Size(52, 620);
        this.panelExLengths.Style.Alignment = StringAlignment.Center;
        this.panelExLengths.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExLengths.Style.Border = eBorderType.SingleLine;
        this.panelExLengths.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExLengths.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExLengths.Style.GradientAngle = 90;
        this.panelExLengths.TabIndex = 0;
        // 
        // panelExLengthsLabel
        // 
        this.panelExLengthsLabel.CanvasColor = SystemColors.Control;
        this.panelExLengthsLabel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExLengthsLabel.Controls.Add(this.labelXLengths);
        this.panelExLengthsLabel.DisabledBackColor = Color.Empty;
        this.panelExLengthsLabel.Dock = DockStyle.Fill;
        this.panelExLengthsLabel.Location = new Point(1, 49);
        this.panelExLengthsLabel.Name = Resources.PanelExLengthsLabel;
        this.panelExLengthsLabel.Size = new Size(50, 570);
        this.panelExLengthsLabel.Style.Alignment = StringAlignment.Center;
        this.panelExLengthsLabel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExLengthsLabel.Style.Border = eBorderType.SingleLine;
        this.panelExLengthsLabel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExLengthsLabel.Style.BorderSide = eBorderSide.Top;
        this.panelExLengthsLabel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExLengthsLabel.Style.GradientAngle = 90;
        this.panelExLengthsLabel.TabIndex = 0;
        // 
        // labelXLengths
        // 
        this.labelXLengths.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelXLengths.Dock = DockStyle.Fill;
        this.labelXLengths.Font = new Font(MessageResources.SegoeUI, 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.labelXLengths.Location = new Point(0, 0);
        this.labelXLengths.Margin = new Padding(0);
        this.labelXLengths.Name = Resources.LabelXLengths;
        this.labelXLengths.Size = new Size(50, 570);
        this.labelXLengths.TabIndex = 0;
        this.labelXLengths.Text = MessageResources.Length;
        this.labelXLengths.TextAlignment = StringAlignment.Center;
        this.labelXLengths.TextOrientation = eOrientation.Vertical;
        this.labelXLengths.VerticalTextTopUp = false;
        // 
        // checkAllButtons
        // 
        this.checkAllButtons.BackColor = Color.Transparent;
        this.checkAllButtons.Border = eBorderType.None;
        this.checkAllButtons.Dock = DockStyle.Top;
        this.checkAllButtons.Location = new Point(1, 1);
        this.checkAllButtons.Margin = new Padding(0);
        this.checkAllButtons.MinimumSize = new Size(25, 25);
        this.checkAllButtons.Name = Resources.CheckAllButtons;
        this.checkAllButtons.Size = new Size(50, 48);
        this.checkAllButtons.TabIndex = 1;
        this.checkAllButtons.CheckAllButtonClick += this.CheckAllButtons_CheckAllButtonClick;
        this.checkAllButtons.UncheckAllButtonClick += this.CheckAllButtons_UncheckAllButtonClick;
        // 
        // expandableSplitterThicknesses
        // 
        this.expandableSplitterThicknesses.BackColor = Color.FromArgb(255, 255, 255);
        this.expandableSplitterThicknesses.BackColor2 = Color.FromArgb(204, 204, 204);
        this.expandableSplitterThicknesses.BackColor2SchemePart = eColorSchemePart.PanelBorder;
        this.expandableSplitterThicknesses.BackColorSchemePart = eColorSchemePart.PanelBackground;
        this.expandableSplitterThicknesses.Dock = DockStyle.Right;
        this.expandableSplitterThicknesses.Expandable = false;
        this.expandableSplitterThicknesses.ExpandableControl = this.panelExThicknesses;
        this.expandableSplitterThicknesses.ExpandFillColor = Color.FromArgb(204, 204, 204);
        this.expandableSplitterThicknesses.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
        this.expandableSplitterThicknesses.ExpandLineColor = Color.Black;
        this.expandableSplitterThicknesses.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
        this.expandableSplitterThicknesses.ForeColor = Color.Black;
        this.expandableSplitterThicknesses.GripDarkColor = Color.Black;
        this.expandableSplitterThicknesses.GripDarkColorSchemePart = eColorSchemePart.ItemText;
        this.expandableSplitterThicknesses.GripLightColor = Color.FromArgb(241, 241, 241);
        this.expandableSplitterThicknesses.GripLightColorSchemePart = eColorSchemePart.BarBackground;
        this.expandableSplitterThicknesses.HotBackColor = Color.FromArgb(0, 76, 151);
        this.expandableSplitterThicknesses.HotBackColor2 = Color.Empty;
        this.expandableSplitterThicknesses.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
        this.expandableSplitterThicknesses.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
        this.expandableSplitterThicknesses.HotExpandFillColor = Color.FromArgb(204, 204, 204);
        this.expandableSplitterThicknesses.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
        this.expandableSplitterThicknesses.HotExpandLineColor = Color.Black;
        this.expandableSplitterThicknesses.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
        this.expandableSplitterThicknesses.HotGripDarkColor = Color.FromArgb(204, 204, 204);
        this.expandableSplitterThicknesses.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
        this.expandableSplitterThicknesses.HotGripLightColor = Color.FromArgb(241, 241, 241);
        this.expandableSplitterThicknesses.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
        this.expandableSplitterThicknesses.Location = new Point(624, 0);
        this.expandableSplitterThicknesses.Name = Resources.ExpandableSplitterThicknesses;
        this.expandableSplitterThicknesses.Size = new Size(6, 620);
        this.expandableSplitterThicknesses.Style = eSplitterStyle.Office2007;
        this.expandableSplitterThicknesses.TabIndex = 9;
        this.expandableSplitterThicknesses.TabStop = false;
        // 
        // panelExThicknesses
        // 
        this.panelExThicknesses.CanvasColor = SystemColors.Control;
        this.panelExThicknesses.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExThicknesses.Controls.Add(this.panelThicknesses);
        this.panelExThicknesses.Controls.Add(this.spCamembertCaptions);
        this.panelExThicknesses.Controls.Add(this.panelExThicknessesHeader);
        this.panelExThicknesses.DisabledBackColor = Color.Empty;
        this.panelExThicknesses.Dock = DockStyle.Right;
        this.panelExThicknesses.Location = new Point(630, 0);
        this.panelExThicknesses.Name = Resources.PanelExThicknesses;
        this.panelExThicknesses.Padding = new Padding(1, 0, 0, 0);
        this.panelExThicknesses.Size = new Size(400, 620);
        this.panelExThicknesses.Style.Alignment = StringAlignment.Center;
        this.panelExThicknesses.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExThicknesses.Style.Border = eBorderType.SingleLine;
        this.panelExThicknesses.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExThicknesses.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExThicknesses.Style.GradientAngle = 90;
        this.panelExThicknesses.TabIndex = 0;
        // 
        // panelThicknesses
        // 
        this.panelThicknesses.Controls.Add(this.dataGridViewThicknesses);
        this.panelThicknesses.Controls.Add(this.panelThicknessInput);
        this.panelThicknesses.Dock = DockStyle.Fill;
        this.panelThicknesses.Location = new Point(1, 50);
        this.panelThicknesses.Name = Resources.PanelThicknesses;
        this.panelThicknesses.Size = new Size(399, 405);
        this.panelThicknesses.TabIndex = 7;
        // 
        // dataGridViewThicknesses
        // 
        this.dataGridViewThicknesses.AllowExpandButtons = false;
        this.dataGridViewThicknesses.AllowUserToAddRows = false;
        this.dataGridViewThicknesses.AllowUserToChangeEditGrid = false;
        this.dataGridViewThicknesses.AllowUserToDeleteRows = false;
        this.dataGridViewThicknesses.AllowUserToResizeColumns = true;
        this.dataGridViewThicknesses.AllowUserToResizeRows = false;
        this.dataGridViewThicknesses.AutoGenerateColumns = false;
        this.dataGridViewThicknesses.BackgroundColor = Color.FromArgb(255, 255, 255);
        this.dataGridViewThicknesses.CanEditGrid = false;
        this.dataGridViewThicknesses.CanShowToolBar = false;
        this.dataGridViewThicknesses.ColumnHeaderVisible = true;
        this.dataGridViewThicknesses.DataMember = "";
        this.dataGridViewThicknesses.DataSource = this.bndSrcThicknesses;
        dgvCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dgvCellStyle4.BackColor = Color.FromArgb(255, 255, 255);
        dgvCellStyle4.Font = new Font(MessageResources.SegoeUI, 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dgvCellStyle4.ForeColor = Color.Black;
        dgvCellStyle4.SelectionBackColor = SystemColors.Highlight;
        dgvCellStyle4.SelectionForeColor = Color.Black;
        dgvCellStyle4.WrapMode = DataGridViewTriState.False;
        this.dataGridViewThicknesses.DefaultCellStyle = dgvCellStyle4;
        this.dataGridViewThicknesses.Dock = DockStyle.Fill;
        this.dataGridViewThicknesses.EditGrid = false;
        this.dataGridViewThicknesses.EnableButtonNewInBar = true;
        this.dataGridViewThicknesses.EnableButtonSupprInBar = true;
        this.dataGridViewThicknesses.EnableWaitAnim = false;
        this.dataGridViewThicknesses.GridColor = Color.FromArgb(200, 200, 200);
        this.dataGridViewThicknesses.Location = new Point(0, 86);
        this.dataGridViewThicknesses.Margin = new Padding(4);
        this.dataGridViewThicknesses.MultiSelect = true;
        this.dataGridViewThicknesses.Name = Resources.DataGridViewThicknesses;
        this.dataGridViewThicknesses.RowHeadersVisible = true;
        this.dataGridViewThicknesses.SaveConfig = false;
        this.dataGridViewThicknesses.ShowColumnContextMenu = true;
        this.dataGridViewThicknesses.ShowToolBar = true;
        this.dataGridViewThicknesses.Size = new Size(399, 319);
        this.dataGridViewThicknesses.SortString = null;
        this.dataGridViewThicknesses.StringAlphaNumeric = true;
        this.dataGridViewThicknesses.SupportFiltering = false;
        this.dataGridViewThicknesses.TabIndex = 1;
        this.dataGridViewThicknesses.VirtualMode = false;
        this.dataGridViewThicknesses.DataGridViewKeyPressDelete += this.DataGridViewThicknesses_KeyPressDelete;
        this.dataGridViewThicknesses.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.DataGridViewThicknesses_CellFormatting);
        // 
        // bndSrcThicknesses
        // 
        this.bndSrcThicknesses.AllowNew = false;
        this.bndSrcThicknesses.CurrentItemChanged += this.BizLenBindingSource_CurrentItemChanged;
        // 
        // panelThicknessInput
        // 
        this.panelThicknessInput.Controls.Add(this.txtThickness);
        this.panelThicknessInput.Controls.Add(this.checkBoxXThicknessesAll);
        this.panelThicknessInput.Dock = DockStyle.Top;
        this.panelThicknessInput.Location = new Point(0, 0);
        this.panelThicknessInput.Name = Resources.PanelThicknessInput;
        this.panelThicknessInput.Size = new Size(399, 86);
        this.panelThicknessInput.TabIndex = 0;
        // 
        // txtThickness
        // 
        this.txtThickness.BackColor = Color.Transparent;
        this.txtThickness.Dock = DockStyle.Bottom;
        this.txtThickness.Enabled = false;
        this.txtThickness.Label = MessageResources.Thicknesses;
        this.txtThickness.Location = new Point(0, 36);
        this.txtThickness.Margin = new Padding(0);
        this.txtThickness.MinimumSize = new Size(280, 28);
        this.txtThickness.Name = Resources.TxtThickness;
        this.txtThickness.ShowDeleteButton = true;
        this.txtThickness.Size = new Size(399, 50);
        this.txtThickness.TabIndex = 1;
        this.txtThickness.AddButtonClick += this.AddThickness;
        this.txtThickness.DeleteButtonClick += this.TxtThickness_DeleteButtonClick;
        // 
        // checkBoxXThicknessesAll
        // 
        this.checkBoxXThicknessesAll.AutoSize = true;
        this.checkBoxXThicknessesAll.BackgroundStyle.CornerType = eCornerType.Square;
        this.checkBoxXThicknessesAll.CheckBoxImageChecked = (Image)resources.GetObject(Resources.CheckBoxXThicknessesAllImageChecked);
        this.checkBoxXThicknessesAll.CheckBoxImageUnChecked = (Image)resources.GetObject(Resources.CheckBoxXThicknessesAllImageUnChecked);
        this.checkBoxXThicknessesAll.Location = new Point(17, 14);
        this.checkBoxXThicknessesAll.Name = Resources.CheckBoxXThicknessesAll;
        this.checkBoxXThicknessesAll.Size = new Size(57, 15);
        this.checkBoxXThicknessesAll.Style = eDotNetBarStyle.StyleManagerControlled;
        this.checkBoxXThicknessesAll.TabIndex = 0;
        this.checkBoxXThicknessesAll.Text = MessageResources.AllThicknesses;
        this.checkBoxXThicknessesAll.CheckedChanged += this.CheckBoxXThicknessesAll_CheckedChanged;
        // 
        // spCamembertCaptions
        // 
        this.spCamembertCaptions.Dock = DockStyle.Bottom;
        this.spCamembertCaptions.Location = new Point(1, 455);
        this.spCamembertCaptions.Name = Resources.SpCamembertCaptions;
        this.spCamembertCaptions.Size = new Size(399, 165);
        this.spCamembertCaptions.TabIndex = 8;
        // 
        // panelExThicknessesHeader
        // 
        this.panelExThicknessesHeader.CanvasColor = SystemColors.Control;
        this.panelExThicknessesHeader.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelExThicknessesHeader.Controls.Add(this.labelXThicknesses);
        this.panelExThicknessesHeader.DisabledBackColor = Color.Empty;
        this.panelExThicknessesHeader.Dock = DockStyle.Top;
        this.panelExThicknessesHeader.Font = new Font(MessageResources.SegoeUI, 15.75F);
        this.panelExThicknessesHeader.Location = new Point(1, 0);
        this.panelExThicknessesHeader.Name = Resources.PanelExThicknessesVertical;
        this.panelExThicknessesHeader.Size = new Size(399, 50);
        this.panelExThicknessesHeader.Style.Alignment = StringAlignment.Center;
        this.panelExThicknessesHeader.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelExThicknessesHeader.Style.Border = eBorderType.SingleLine;
        this.panelExThicknessesHeader.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelExThicknessesHeader.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelExThicknessesHeader.Style.GradientAngle = 90;
        this.panelExThicknessesHeader.TabIndex = 6;
        // 
        // labelXThicknesses
        // 
        this.labelXThicknesses.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelXThicknesses.Dock = DockStyle.Fill;
        this.labelXThicknesses.Font = new Font(MessageResources.SegoeUI, 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.labelXThicknesses.Location = new Point(0, 0);
        this.labelXThicknesses.Margin = new Padding(0);
        this.labelXThicknesses.Name = Resources.LabelXThicknesses;
        this.labelXThicknesses.Size = new Size(399, 50);
        this.labelXThicknesses.TabIndex = 0;
        this.labelXThicknesses.Text = MessageResources.Thicknesses;
        this.labelXThicknesses.TextAlignment = StringAlignment.Center;
        // 
        // PlateBizLenEditor
        // 
        this.Controls.Add(this.panelExMain);
        this.Controls.Add(this.panelExBizLen);
        this.Name = Resources.PlateBizLenEditor;
        this.Size = new Size(1030, 650);
        this.panelExBizLen.ResumeLayout(false);
        this.panelExMain.ResumeLayout(false);
        this.panelExGrid.ResumeLayout(false);
        ((ISupportInitialize)this.dgvPlateBizLen).EndInit();
        this.panelExWidths.ResumeLayout(false);
        this.panelExLengths.ResumeLayout(false);
        this.panelExLengthsLabel.ResumeLayout(false);
        this.panelExThicknesses.ResumeLayout(false);
        this.panelThicknesses.ResumeLayout(false);
        ((ISupportInitialize)this.dataGridViewThicknesses).EndInit();
        ((ISupportInitialize)this.bndSrcThicknesses).EndInit();
        this.panelThicknessInput.ResumeLayout(false);
        this.panelThicknessInput.PerformLayout();
        this.panelExThicknessesHeader.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
