/*
 * Shows one processed part as a grid row of twelve cells: project, name, profile, material,
 * length, size, file, description and four comments. All cells are read-only except the file cell,
 * which becomes a drop-down of suggested parts when the part has suggestions. Picking an entry
 * writes the choice back to the wrapped PartProcessed, and its SelectedPartChanged event brings
 * the row back to re-match the part and recolour the cells whose mismatch flags are set. Changes
 * to the suggestion list rebuild the drop-down, and Dispose must run to detach the row from the
 * part's events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using Jalvavel.Processes.Plm.SynchPart;

namespace Jalvavel.Forms.Plm.ProjectManager;

public class PartDisplayRow : GridRow
{
    /// <summary>
    /// Cell fields are kept so later restyling can reach each column directly. Their order in Cells
    /// is set once in the constructor.
    /// </summary>
    private GridCell                        gcProject;
    private GridCell                        gcName;
    private GridCell                        gcProfile;
    private GridCell                        gcMaterial;
    private GridCell                        gcLength;
    private GridCell                        gcSize;
    private GridCell                        gcFile;
    private GridCell                        gcDescription;
    private GridCell                        gcComment1;
    private GridCell                        gcComment2;
    private GridCell                        gcComment3;
    private GridCell                        gcComment4;
    /// <summary>
    /// The part shown by this row. Its two events are subscribed in the constructor and released in
    /// Dispose, which then sets it to null, so no member may run after disposal.
    /// </summary>
    private PartProcessed                   partDataRow;
    
    /// <summary>
    /// Styles are built once per row as copies of the grid default, so changing one row's colours
    /// never touches another row or the shared default.
    /// </summary>
    private CellVisualStyle                 OKVStyle;
    private CellVisualStyle                 ReadOnlyVStyle;
    private CellVisualStyle                 MismatchNameVStyle;
    private CellVisualStyle                 MismatchMaterialVStyle;
    private CellVisualStyle                 MismatchProjectVStyle;
    private CellVisualStyle                 LinkedVStyle;
    private CellVisualStyle                 DefaultVStyle;

    /// <summary>
    /// The editor currently attached to the file cell, or null when the cell shows plain text. It
    /// is replaced on every InitPartCombo call.
    /// </summary>
    private GridComboBoxExEditControl       lkItemPicker;

    private bool                            checkMaterial;
    private bool                            checkName;
    /// <summary>
    /// True only while the chosen drop-down entry is a real part (Id other than -1). The Material
    /// mismatch colour depends on it.
    /// </summary>
    private bool                            selectedPartInCombo;
    private double                          tolerence;
    /// <summary>
    /// The last flag set passed to UpdatePartSyncStatus. The constructor stores it but does not
    /// apply any colours from it.
    /// </summary>
    private PartProcessedSyncMissmatchStatus partMissmatchStatus;

    public PartProcessed PartProcessed => partDataRow;
    /// <summary>
    /// CheckMaterial, CheckName and Tolerence only change the stored values. They take effect at
    /// the next selection change, when they are passed to Match, and nothing is recoloured at once.
    /// </summary>
    public bool CheckMaterial
    {
        get => checkMaterial;
        set => checkMaterial = value;
    }

    public bool CheckName
    {
        get => checkName;
        set => checkName = value;
    }

    public double Tolerence
    {
        get => tolerence;
        set => tolerence = value;
    }

    public bool SelectedPartInCombo
    {
        get => selectedPartInCombo;
        set => selectedPartInCombo = value;
    }

    public PartDisplayRow(PartProcessed partDataRow, PartProcessedSyncMissmatchStatus partMissmatchStatus, bool checkMaterial, bool checkName, double tolerence)
    {
        // Cells are added in a fixed order and the grid matches cells to columns by position, so
        // this order must follow the panel's column order.
        RowHeight = 24;

        this.partDataRow     = partDataRow;
        this.partMissmatchStatus = partMissmatchStatus;

        // Subscribing here ties the row's lifetime to the part's events. Dispose removes both
        // handlers, so the part does not keep the row reachable.
        this.partDataRow.SuggestionPartListChanged += PartDataRow_SuggestionPartListChanged;
        this.partDataRow.SelectedPartChanged       += PartDataRow_SelectedPartChanged;

        OKVStyle = CellStyles.Default.Copy();

        ReadOnlyVStyle            = CellStyles.Default.Copy();
        ReadOnlyVStyle.TextColor  = Color.Black;
        ReadOnlyVStyle.Background.Color1 = Color.LightGray;
        ReadOnlyVStyle.Background.Color2 = Color.LightGray;

        MismatchNameVStyle           = CellStyles.Default.Copy();
        MismatchNameVStyle.TextColor = Color.Black;
        MismatchNameVStyle.Background.Color1 = Color.FromArgb(108, 226, 108);
        MismatchNameVStyle.Background.Color2 = Color.FromArgb(108, 226, 108);

        MismatchMaterialVStyle = CellStyles.Default.Copy();
        MismatchMaterialVStyle.Background.Color1 = Color.FromArgb(180, 226, 180);
        MismatchMaterialVStyle.Background.Color2 = Color.FromArgb(180, 226, 180);

        MismatchProjectVStyle = CellStyles.Default.Copy();
        MismatchProjectVStyle.TextColor = Color.Black;
        MismatchProjectVStyle.Background.Color1 = Color.FromArgb(255, 255, 0);
        MismatchProjectVStyle.Background.Color2 = Color.FromArgb(255, 255, 0);

        LinkedVStyle = CellStyles.Default.Copy();
        LinkedVStyle.Background.Color1 = Color.FromArgb(123, 166, 222);
        LinkedVStyle.Background.Color2 = Color.FromArgb(123, 166, 222);

        DefaultVStyle = CellStyles.Default.Copy();
        DefaultVStyle.Background.Color1 = Color.FromArgb(123, 219, 222);
        DefaultVStyle.Background.Color2 = Color.FromArgb(123, 219, 222);

        gcProject = new GridCell();
        Cells.Add(gcProject);
        gcName = new GridCell();
        Cells.Add(gcName);
        gcProfile = new GridCell();
        Cells.Add(gcProfile);
        gcMaterial = new GridCell();
        Cells.Add(gcMaterial);
        gcLength = new GridCell();
        Cells.Add(gcLength);
        gcSize = new GridCell();
        Cells.Add(gcSize);
        gcFile = new GridCell();
        Cells.Add(gcFile);
        gcDescription = new GridCell();
        Cells.Add(gcDescription);
        gcComment1 = new GridCell();
        Cells.Add(gcComment1);
        gcComment2 = new GridCell();
        Cells.Add(gcComment2);
        gcComment3 = new GridCell();
        Cells.Add(gcComment3);
        gcComment4 = new GridCell();
        Cells.Add(gcComment4);

        // Length and width are passed through a converter set to the part's own unit and to the
        // Length measurement type before display.
        var unitConverter = new UnitConverter();
        unitConverter.SP_Unite = partDataRow.PartUnit;
        unitConverter.SP_Type  = MeasurementType.Length;

        gcProject.ReadOnly = true;
        gcProject.Value = partDataRow.Project.Name;
        gcProject.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcName.ReadOnly = true;
        gcName.Value = partDataRow.Name;
        gcName.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcProfile.ReadOnly = true;
        gcProfile.Value = partDataRow.Profile.Name;
        gcProfile.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcMaterial.ReadOnly = true;
        gcMaterial.Value = partDataRow.Material.Name;
        gcMaterial.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcLength.ReadOnly = true;
        gcLength.Value = unitConverter.SetVal(partDataRow.PartLength);
        gcLength.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcSize.ReadOnly = true;
        gcSize.Value = unitConverter.SetVal(partDataRow.PartWidth);
        gcSize.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcDescription.ReadOnly = true;
        gcDescription.Value = partDataRow.PartDescription;
        gcDescription.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcComment1.ReadOnly = true;
        gcComment1.Value = partDataRow.PartComment1;
        gcComment1.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcComment2.ReadOnly = true;
        gcComment2.Value = partDataRow.PartComment2;
        gcComment2.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcComment3.ReadOnly = true;
        gcComment3.Value = partDataRow.PartComment3;
        gcComment3.CellStyles.ReadOnly = ReadOnlyVStyle;

        gcComment4.ReadOnly = true;
        gcComment4.Value = partDataRow.PartComment4;
        gcComment4.CellStyles.ReadOnly = ReadOnlyVStyle;

        // The flags are stored before InitPartCombo, so they are already set if a selection change
        // arrives during or after the drop-down is built.
        this.checkName     = checkName;
        this.checkMaterial = checkMaterial;

        this.tolerence = tolerence;
        // The file cell is the only cell the constructor leaves unfilled. InitPartCombo decides
        // between a drop-down and a read-only text cell.
        InitPartCombo();
    }

    public override void Dispose()
    {
        // The picker's handler is removed and its data source cleared before the part's events are
        // released, so no late selection change can reach a row whose part has been set to null.
        if (lkItemPicker != null)
        {
            lkItemPicker.SelectedValueChanged -= LkItemPicker_SelectedValueChanged;

            lkItemPicker.DataSource = null;
            lkItemPicker            = null;
        }

        partDataRow.SuggestionPartListChanged   -= PartDataRow_SuggestionPartListChanged;
        partDataRow.SelectedPartChanged         -= PartDataRow_SelectedPartChanged;

        partDataRow = null;

        base.Dispose();
    }

    /// <summary>
    /// Each flag is tested on its own and only its cell changes. For a status of Length plus Width,
    /// the length and size cells take the mismatch style and the seven other flagged-type cells
    /// return to the grey read-only style. Project, name and file cells are never touched here.
    /// </summary>
    public void UpdatePartSyncStatus(PartProcessedSyncMissmatchStatus partMissmatchStatus)
    {
        this.partMissmatchStatus = partMissmatchStatus;
        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Length))
        {
            gcLength.CellStyles.ReadOnly = null;
            gcLength.CellStyles.Default  = MismatchProjectVStyle;
            gcLength.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcLength.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Width))
        {
            gcSize.CellStyles.ReadOnly = null;
            gcSize.CellStyles.Default  = MismatchProjectVStyle;
            gcSize.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcSize.CellStyles.ReadOnly = ReadOnlyVStyle;

        // Material is coloured only when a real suggested part is selected. With the linked entry
        // or the blank entry chosen, a Material flag alone leaves the cell grey.
        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Material) && selectedPartInCombo)
        {
            gcMaterial.CellStyles.ReadOnly = null;
            gcMaterial.CellStyles.Default  = MismatchProjectVStyle;
            gcMaterial.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcMaterial.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Profil))
        {
            gcProfile.CellStyles.ReadOnly = null;
            gcProfile.CellStyles.Default  = MismatchProjectVStyle;
            gcProfile.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcProfile.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Description))
        {
            gcDescription.CellStyles.ReadOnly = null;
            gcDescription.CellStyles.Default  = MismatchProjectVStyle;
            gcDescription.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcDescription.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Comment1))
        {
            gcComment1.CellStyles.ReadOnly = null;
            gcComment1.CellStyles.Default  = MismatchProjectVStyle;
            gcComment1.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcComment1.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Comment2))
        {
            gcComment2.CellStyles.ReadOnly = null;
            gcComment2.CellStyles.Default  = MismatchProjectVStyle;
            gcComment2.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcComment2.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Comment3))
        {
            gcComment3.CellStyles.ReadOnly = null;
            gcComment3.CellStyles.Default  = MismatchProjectVStyle;
            gcComment3.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcComment3.CellStyles.ReadOnly = ReadOnlyVStyle;

        if (this.partMissmatchStatus.HasFlag(PartProcessedSyncMissmatchStatus.Comment4))
        {
            gcComment4.CellStyles.ReadOnly = null;
            gcComment4.CellStyles.Default  = MismatchProjectVStyle;
            gcComment4.CellStyles.ReadOnly.TextColor = Color.Black;
        }
        else
            gcComment4.CellStyles.ReadOnly = ReadOnlyVStyle;
    }

    /// <summary>
    /// Every call starts from a reset file cell: its info icon and text are cleared and any
    /// previous picker is detached. The cell is then rebuilt from the current suggestion list and
    /// source state.
    /// </summary>
    private void InitPartCombo()
    {
        gcFile.InfoImage = null;
        gcFile.InfoText  = string.Empty;

        if (lkItemPicker != null)
        {
            lkItemPicker.SelectedValueChanged -= LkItemPicker_SelectedValueChanged;

            lkItemPicker.DataSource = null;
            lkItemPicker            = null;
        }

        // A null list and an empty list both take the read-only branch below.
        if (partDataRow.SuggestionPartList != null && partDataRow.SuggestionPartList.Count > 0)
        {
            DisplayCombo linkedDisplay = null;

            // When the part has a source, the first drop-down entry becomes a linked entry for
            // that source, and the cell gets the name-mismatch colour. Without a source, the
            // colour depends on whether the part has toolings.
            if (partDataRow.HavePartSource)
            {
                linkedDisplay = new LinkedDisplayCombo(partDataRow.ProjectSourceName, partDataRow.PartSourceName);
                gcFile.CellStyles.Default = MismatchNameVStyle;
            }
            else
            {
                if (partDataRow.HaveToolings)
                    gcFile.CellStyles.Default = LinkedVStyle;
                else
                    gcFile.CellStyles.Default = OKVStyle;
            }

            List<DisplayCombo> comboSource = GenerateComboSource(partDataRow.SuggestionPartList, linkedDisplay);

            // The null-conditional chain yields no image when the row is not yet in a panel or the
            // panel has no image list, as happens during construction. Index 1 assumes that list
            // holds at least two images.
            gcFile.InfoImage = GridPanel?.ImageList?.Images[1];
            gcFile.InfoText = "Ce Part à déjà été importé via Impact.";
            gcFile.Value = string.Empty;
            gcFile.ReadOnly                              = false;
            gcFile.EditorType = typeof(GridComboBoxExEditControl);
            // Setting EditorType first makes EditControl return a combo editor, so the cast is
            // expected to succeed here.
            lkItemPicker = gcFile.EditControl as GridComboBoxExEditControl;
            lkItemPicker.DropDownStyle                   = ComboBoxStyle.DropDownList;
            // The drop-down shows two columns, part name then project name, while the closed cell
            // shows DisplayText. The headers are joined with a newline, one per column.
            lkItemPicker.DropDownColumns = nameof(DisplayCombo.PartName) + "," + nameof(DisplayCombo.ProjectName);
            lkItemPicker.DropDownColumnsHeaders = Traduction.TradWord("Nom") + Environment.NewLine +
                                                  Traduction.TradWord("Projet");
            // ValueMember is the Part itself, so SelectedValue and the handler below deal in Part
            // objects, not ids.
            lkItemPicker.ValueMember                     = nameof(DisplayCombo.Part);
            lkItemPicker.DisplayMember = nameof(DisplayCombo.DisplayText);
            lkItemPicker.DataSource                      = comboSource;
            lkItemPicker.SelectedValue                   = partDataRow.SelectedPart;
        }
        else
        {
            // Without suggestions, the cell is plain read-only text: it shows the source's text
            // when one exists, otherwise it stays empty and grey.
            if (partDataRow.HavePartSource)
            {
                gcFile.CellStyles.ReadOnly = MismatchNameVStyle;
                gcFile.ReadOnly            = true;
                gcFile.EditorType          = null;
                gcFile.Value               = partDataRow.PartSourceText;
            }
            else
            {
                gcFile.ReadOnly     = true;
                gcFile.EditorType   = null;
                gcFile.CellStyles.ReadOnly = ReadOnlyVStyle;
            }
        }

        // The handler is attached only after DataSource and SelectedValue are set, so building the
        // combo does not write a selection back to the part.
        if (lkItemPicker != null)
            lkItemPicker.SelectedValueChanged += LkItemPicker_SelectedValueChanged;
    }

    /// <summary>
    /// A new suggestion list rebuilds the whole editor. The current SelectedPart is then restored
    /// through SelectedValue.
    /// </summary>
    private void PartDataRow_SuggestionPartListChanged(object sender, EventArgs e)
    {
        InitPartCombo();
    }
    /// <summary>
    /// Finds the drop-down entry that holds the part's new SelectedPart and updates the cell and
    /// colours to match it. If no entry holds that part, only selectedPartInCombo is cleared and
    /// the colours stay as they were.
    /// </summary>
    private void PartDataRow_SelectedPartChanged(object sender, EventArgs e)
    {
        if (lkItemPicker != null)
        {
            DisplayCombo selectedItem = null;

            // DataSource is assumed to be the list built by GenerateComboSource, because the cast
            // fails on any other type.
            foreach (DisplayCombo displayCombo in (List<DisplayCombo>)(lkItemPicker.DataSource))
            {
                if (displayCombo.Part == partDataRow.SelectedPart)
                {
                    selectedItem = displayCombo;
                    break;
                }
            }

            if (selectedItem != null)
            {
                // Choosing the linked entry means the source itself is kept, so the cell text is
                // cleared and all mismatch colours are removed.
                if (selectedItem is LinkedDisplayCombo)
                {
                    gcFile.Value = string.Empty;
                    selectedPartInCombo = false;
                    UpdatePartSyncStatus(PartProcessedSyncMissmatchStatus.None);
                }
                else
                {
                    gcFile.Value = selectedItem.Part;
                    // Matching runs only when the event comes from a PartProcessed, because Match
                    // is called on the sender, not on partDataRow.
                    if (sender is PartProcessed partProcessed)
                    {
                        if (selectedItem?.Part.Id != -1)
                        {
                            selectedPartInCombo = true;

                            // Item1 of the returned tuple is the flag set of differing fields,
                            // compared using the row's current material, name and tolerance
                            // settings.
                            var match = partProcessed.Match(selectedItem.Part, checkMaterial, checkName, tolerence);
                            PartProcessedSyncMissmatchStatus result = match.Item1;
                            UpdatePartSyncStatus(result);
                        }
                        else
                        {
                            // The blank first entry carries an Id of -1, so choosing it clears the
                            // selection state and the colours.
                            selectedPartInCombo = false;
                            UpdatePartSyncStatus(PartProcessedSyncMissmatchStatus.None);
                        }
                    }
                }

                // Committing the edit makes the cell keep the value just set instead of the
                // editor's pending text.
                gcFile.EndEdit();
                return;
            }

            selectedPartInCombo = false;
        }
    }
    /// <summary>
    /// A cleared selection becomes Part.Null, so the part never receives null. The inequality check
    /// keeps from reassigning the part already selected.
    /// </summary>
    private void LkItemPicker_SelectedValueChanged(object sender, EventArgs e)
    {
        Part part = lkItemPicker.SelectedValue as Part;
        if (part == null)
            part = Part.Null;

        if (partDataRow.SelectedPart != part)
            partDataRow.SelectedPart = part;
    }

    /// <summary>
    /// The result always has one more entry than partList. Entry 0 is the linked entry when given,
    /// otherwise a blank DisplayCombo. For three suggestions with no source, four entries are
    /// returned and the blank one comes first.
    /// </summary>
    private static List<DisplayCombo> GenerateComboSource(IReadOnlyCollection<Part> partList, DisplayCombo linkedDisplay)
    {
        List<DisplayCombo> comboSource = new List<DisplayCombo>();
        if (linkedDisplay != null)
            comboSource.Add(linkedDisplay);
        else
            comboSource.Add(new DisplayCombo());

        foreach (var part in partList)
        {
            var partDisplayCombo = new PartDisplayCombo(part);
            comboSource.Add(partDisplayCombo);
        }

        return comboSource;
    }

    /// <summary>
    /// Stands for keeping the part's existing source. It carries Part.Null, and in the drop-down
    /// columns both names get an " [Ajout]" suffix. Its DisplayText comes from ToString, which
    /// resolves to the base empty string, so the closed cell looks blank when it is chosen.
    /// </summary>
    public class LinkedDisplayCombo : DisplayCombo
    {
        private string      sourceProject;
        private string      sourcePart;
        private Part        part;

        public override string ProjectName => $"{sourceProject} [Ajout]";
        public override string PartName    => $"{sourcePart} [Ajout]";
        public override string DisplayText => base.DisplayText;
        public override Part   Part        => part;

        public LinkedDisplayCombo(string projectName, string partName)
        {
            part               = Part.Null;
            this.sourceProject = projectName;
            this.sourcePart    = partName;
        }

        public override string ToString() => base.ToString();
    }

    /// <summary>
    /// Wraps one suggested part. DisplayText reaches this ToString through the base virtual, so a
    /// part named B in project A is shown as "A - B".
    /// </summary>
    public class PartDisplayCombo : DisplayCombo
    {
        private Part part;

        public override Part Part => part;

        public override string ProjectName => part.Project.Name;
        public override string PartName    => part.Name;

        public PartDisplayCombo(Part part)
        {
            // A null part is refused at once, because ProjectName, PartName and PartId all read
            // from it.
            if (part == null)
            {
                throw new ArgumentNullException("PartDisplayCombo constructor part can not be null");
            }

            this.part = part;
        }

        public override string ToString()
        {
            return $"{ProjectName} - {PartName}";
        }
    }

    /// <summary>
    /// The base entry is the blank choice. Its Part is Part.Null and all its texts are empty.
    /// </summary>
    public class DisplayCombo
    {
        public virtual Part Part => Part.Null;
        public virtual string DisplayText => ToString();
        public virtual string ProjectName => string.Empty;
        public virtual string PartName    => string.Empty;
        public int PartId => Part.Id;

        public DisplayCombo() { }

        public override string ToString() => string.Empty;

        /// <summary>
        /// Equality holds only when the other object is a PartDisplayCombo with the same PartId.
        /// Whatever the type of the left side, a base or linked entry passed as the argument never
        /// compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PartDisplayCombo && ((PartDisplayCombo)obj).PartId == PartId;
        }

        /// <summary>
        /// The hash uses PartId, the same value Equals compares, so equal entries share a hash.
        /// </summary>
        public override int GetHashCode() => PartId.GetHashCode();

        /// <summary>
        /// Null cases are settled before Equals is called, so two nulls are equal and a null never
        /// equals an instance. Otherwise the left operand's Equals decides.
        /// </summary>
        public static bool operator ==(DisplayCombo obj1, DisplayCombo obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;

            if (!(obj1 is null) && obj2 is null)
                return false;

            if (obj1 is null && !(obj2 is null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(DisplayCombo obj1, DisplayCombo obj2) => !(obj1 == obj2);
    }
}
