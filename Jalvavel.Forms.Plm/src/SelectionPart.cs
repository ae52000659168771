/*
 * Holds the state and the public surface of a Windows Forms user control built on SpUserControl
 * that shows parts in a data grid, gcPart, with toolbars, a filter box and count labels. Private
 * flags hold the mode, the read-only state and progress states. Properties read the grid's current
 * row and the part counts, and the four machining options pass straight through to an
 * AffectToolingsProcess instance. Setting ReadOnly or changing Mode refreshes the buttons right
 * away. Four events let the host follow changes of row and selection and the start and end of CAM
 * building.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm;

public partial class SelectionPart : SpUserControl
{
    /// <summary>
    /// Backing field for Mode. It changes only through the setter, which ignores the new value
    /// while modeLocked is true.
    /// </summary>
    private ProjectManagerMode mode;
    private NormeLin.Plm.Selection.Selection_Table selectionTable;
    private NormeLin.Plm.Selection.Selection_Row selectionRow;
    private bool isInitialized;
    private bool isLoaded;
    private ValvoNia.Base.ContractElementDefCollection contractElements;
    private MultiThreading multiThreading;
    private ElnoRa.ConfigForm configForm;
    /// <summary>
    /// Storage for UsinageStandard, UsinageTraitement, UsinageFinition and UsinageAssemblage. It
    /// must be assigned before any of those properties is read or set, or a NullReferenceException
    /// is thrown.
    /// </summary>
    private Jalvavel.Processes.Plm.AffectToolingsProcess affectToolingsProcess;
    private bool isRefreshing;
    private bool isFiltering;
    private ValvoNia.Base.Tools.UnitConverter unitConverter;
    private ValvoNia.Base.Tools.UnitConverter secondaryUnitConverter;
    /// <summary>
    /// Written through the ReadOnly property, whose setter calls SetButtonActionAvailable each
    /// time, even when the value does not change.
    /// </summary>
    private bool readOnly;
    /// <summary>
    /// While true, every assignment to Mode is dropped without effect and without a button reset.
    /// </summary>
    private bool modeLocked;
    private bool isUpdating;
    private bool isBuildingCam;
    private bool isCancelling;
    private bool isSelecting;
    private bool isSorting;
    private bool isEditing;
    private bool isClosing;
    /// <summary>
    /// Exposed to callers only for reading, through IsDeleting.
    /// </summary>
    private bool isDeleting;
    private ValvoNia.Base.Function accessFunction;
    private ValvoNia.Base.Function editFunction;
    private ValvoNia.Base.Function deleteFunction;
    private ValvoNia.Base.Function camFunction;
    private ValvoNia.Base.Function exportFunction;

    private IContainer components;
    private DevComponents.DotNetBar.Bar barMain;
    private DevComponents.DotNetBar.ButtonItem btnMain;
    private DevComponents.DotNetBar.Bar barTools;
    private DevComponents.DotNetBar.ButtonItem btnTools;
    private DevComponents.DotNetBar.TabStrip tabStrip;
    private DevComponents.DotNetBar.TabItem tabParts;
    private DevComponents.DotNetBar.TabItem tabSelection;
    private DevComponents.DotNetBar.ButtonItem btnAdd;
    private DevComponents.DotNetBar.ButtonItem btnRemove;
    private DevComponents.DotNetBar.ButtonItem btnClear;
    private DevComponents.DotNetBar.ButtonItem btnRefresh;
    private DevComponents.DotNetBar.ButtonItem ckbSelectAll;
    private DevComponents.DotNetBar.PanelEx panelMain;
    private DevComponents.DotNetBar.ButtonItem btnConfig;
    private SpBackgroundWorker spBackgroundWorker;
    private ElnoRa.SPTextBox txtFilter;
    private ElnoRa.SP_DataGridView gcPart;
    private BindingSource bindingSource;
    private BackgroundWorker backgroundWorker;
    private DevComponents.DotNetBar.ButtonItem btnBuildCam;
    private DevComponents.DotNetBar.ButtonItem btnCancelCam;
    private DevComponents.DotNetBar.ItemContainer containerMain;
    private DevComponents.DotNetBar.ItemContainer containerButtons;
    private DevComponents.DotNetBar.ItemContainer containerOptions;
    private DevComponents.DotNetBar.ItemContainer containerActions;
    private DevComponents.DotNetBar.ButtonItem btnOptions;
    private DevComponents.DotNetBar.ItemContainer containerInfo;
    private DevComponents.DotNetBar.ItemContainer containerCount;
    private DevComponents.DotNetBar.ItemContainer containerSelected;
    private DevComponents.DotNetBar.ItemContainer containerQuantity;
    private DevComponents.DotNetBar.ItemContainer containerWeight;
    private DevComponents.DotNetBar.ItemContainer containerStatus;
    private DevComponents.DotNetBar.LabelItem lblCount;
    private DevComponents.DotNetBar.LabelItem lblCountValue;
    private DevComponents.DotNetBar.LabelItem lblSelected;
    private DevComponents.DotNetBar.LabelItem lblSelectedValue;
    private DevComponents.DotNetBar.LabelItem lblQuantity;
    private DevComponents.DotNetBar.LabelItem lblQuantityValue;
    private ImageList imageList;

    #region NbPartSelect

    /// <summary>
    /// Retourne le nombre de piece dans la liste de selection  
    /// </summary>
    public int NbPartInSelectPart
    {
        // Always counts lastTableResult, whatever the state of ckbSelectAll, so it can differ from
        // NbPartSelect while the box is checked.
        get { return lastTableResult.Count; }
    }

    /// <summary>
    /// Retourne le nombre de piece selectionnees  
    /// </summary>
    public int NbPartSelect
    {
        // When the select-all box is checked the count comes from tableResult, otherwise from lastTableResult, so the
        // result depends on that checkbox state at the moment of reading.
        get { return ckbSelectAll.Checked ? tableResult.Count : lastTableResult.Count; }
    }

    #endregion NbPartSelect

    #region SelectPartCurrentRow

    /// <summary>
    /// Retourne le curent Data de Select_Part ... Select_Part_Row   
    /// </summary>
    public NormeLin.Plm.Select_Part.Select_Part_Row CurrentSelectPartRow
    {
        get
        {
            // Yields null in three cases: the grid has no current row, the row has no bound item,
            // or the bound item is not a Select_Part_Row, since "as" returns null on a type
            // mismatch.
            return gcPart.CurrentRow != null && gcPart.CurrentRow.DataBoundItem != null ?
                   gcPart.CurrentRow.DataBoundItem as NormeLin.Plm.Select_Part.Select_Part_Row : (null);
        }
    }

    #endregion SelectPartCurrentRow

    #region CurrentRow

    /// <summary>
    /// Passes the grid's own current row through unchanged, so it is null when the grid has no
    /// current row.
    /// </summary>
    public DataGridViewRow CurrentRow => gcPart.CurrentRow;

    #endregion CurrentRow

    #region ReadOnly

    /// <summary>
    /// Application de ReadOnly a la SelectionPart     
    /// </summary>
    public bool ReadOnly { get { return readOnly; } set { readOnly = value; SetButtonActionAvailable(); } }

    #endregion ReadOnly

    #region Mode

    /// <summary>
    /// Change le mode de selection      
    /// </summary>
    public ProjectManagerMode Mode
    {
        get
        {
            return mode;
        }
        set
        {
            // Nothing happens when the mode is locked or the value equals the current one. For
            // example, assigning the present mode again does not reset the buttons, so the reset
            // runs only on a real change.
            if (!modeLocked && mode != value)
            {
                // The new mode is stored before the reset, so ResetSelectionButtonAction reads the
                // new value if it uses mode.
                mode = value;
                ResetSelectionButtonAction();
            }
        }
    }

    #endregion Mode

    #region UsinageStandard

    /// <summary>
    /// Retourne la boolean usinageStandard     
    /// </summary>
    public bool UsinageStandard { get { return affectToolingsProcess.UsinageStandard; } set { affectToolingsProcess.UsinageStandard = value; } }

    #endregion UsinageStandard

    #region UsinageTraitement

    /// <summary>
    /// Retourne la boolean UsinageTraitement     
    /// </summary>
    public bool UsinageTraitement { get { return affectToolingsProcess.UsinageTraitement; } set { affectToolingsProcess.UsinageTraitement = value; } }

    #endregion UsinageTraitement

    #region UsinageFinition

    /// <summary>
    /// Retourne la boolean UsinageFinition      
    /// </summary>
    public bool UsinageFinition { get { return affectToolingsProcess.UsinageFinition; } set { affectToolingsProcess.UsinageFinition = value; } }

    #endregion UsinageFinition

    #region UsinageAssemblage

    /// <summary>
    /// Retourne la valeur UsinageAssemblage    
    /// </summary>
    public int UsinageAssemblage { get { return affectToolingsProcess.UsinageAssemblage; } set { affectToolingsProcess.UsinageAssemblage = value; } }

    #endregion UsinageAssemblage

    #region IsDeleting

    /// <summary>
    /// Has no setter, so callers can watch the deleting state but cannot change it.
    /// </summary>
    public bool IsDeleting { get { return isDeleting; } }

    #endregion IsDeleting

    #region CurrentRowChanged

    /// <summary>
    /// Like the other events here, it is null until a handler subscribes, so any code that raises
    /// it must check for null first.
    /// </summary>
    public event SelectionPartCurrentRowChangedEventHandler CurrentRowChanged;

    #endregion CurrentRowChanged

    #region StartGenerateCAM

    /// <summary>
    /// Typed by StartGenerateCamHandler, so handlers must match that delegate's signature.
    /// </summary>
    public event StartGenerateCamHandler StartBuildCam;

    #endregion StartGenerateCAM

    #region EndGenerateCAM

    /// <summary>
    /// Typed by EndGenerateCamHandler, so handlers must match that delegate's signature.
    /// </summary>
    public event EndGenerateCamHandler EndBuildCam;

    #endregion EndGenerateCAM

    #region OnSelectChange

    /// <summary>
    /// A plain EventHandler, so handlers take a sender and an EventArgs.
    /// </summary>
    public event EventHandler SelectChange;

    #endregion OnSelectChange
}
