/*
 * Declares the instance fields of the sealed partial form FormGestionAffaire: data grids, binding
 * sources, background workers, DotNetBar bars, panels, a tab strip and a large set of menu and
 * button items. The names form two families. Contract, project, drawing, assembly and part each
 * have a grid, a binding source, a level button, a context menu and a loader worker; product has a
 * grid, a binding source and a context menu. A second family prefixed Phase (contract, project,
 * phase, job, job detail) repeats the full five-piece set. These fields are the form's shared
 * state: each is null until assigned, and most are internal, so any code in the assembly can reach
 * them directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.UI;
using SpDoubleInput = ElnoRa.SpDoubleInput;

namespace Jalvavel.Forms.Plm
{
    [DesignTimeVisible(false)]
    public sealed partial class FormGestionAffaire : FormStandard
    {
        #region Attributes

        /// <summary>
        /// Typed as IContainer, so it can be disposed through IDisposable. A container disposes the
        /// components added to it, which can tie non-control components such as binding sources or
        /// context menus to the form's lifetime. A component never added to it is not disposed
        /// through it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// A DataGridViewColumn can belong to only one DataGridView at a time; adding one of these
        /// column objects to a second grid while it is still in the first throws
        /// InvalidOperationException, so each grid needs its own column instances.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// These five columns are private and keep the upper-case names TOL_ID, GRP_ID, TOS_TYP,
        /// TOS_QTY and TOS_DES as field names. Renaming a field does not change any
        /// DataPropertyName or Name the column object itself carries, so the two can drift apart.
        /// </summary>
        private DataGridViewTextBoxColumn TOL_ID;
        private DataGridViewTextBoxColumn GRP_ID;
        private DataGridViewTextBoxColumn TOS_TYP;
        private DataGridViewTextBoxColumn TOS_QTY;
        private DataGridViewTextBoxColumn TOS_DES;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        /// <summary>
        /// Grids are held as SP_DataGridView rather than the base DataGridView, so code in the
        /// assembly can use whatever that type adds without casting.
        /// </summary>
        internal SP_DataGridView dgvProject;
        /// <summary>
        /// Level bar for the non-phase family, holding the five ButtonLevel fields that follow;
        /// barPhase plays the same role for the Phase family.
        /// </summary>
        private Bar bar1;
        /// <summary>
        /// Level buttons for contract, project, drawing, assembly and part, one per non-phase grid
        /// level; product has a grid but no ButtonLevel among these fields.
        /// </summary>
        internal ButtonLevel btnContract;
        internal ButtonLevel btnProject;
        internal ButtonLevel btnDrawing;
        internal ButtonLevel btnAssembly;
        internal ButtonLevel btnPart;
        /// <summary>
        /// panelEx1 and panelEx2 are private PanelEx containers, so unlike most fields here they
        /// cannot be reached from other classes in the assembly.
        /// </summary>
        private PanelEx panelEx1;
        /// <summary>
        /// tabStripGeneral is a DotNetBar TabStrip with two TabItem fields, ContratTabItem and
        /// PhaseTabItem; those two names line up with the non-phase and Phase field families.
        /// </summary>
        internal TabStrip tabStripGeneral;
        internal TabItem ContratTabItem;
        private PanelEx panelEx2;
        internal TabItem PhaseTabItem;
        /// <summary>
        /// Context menu bar for the contract level. Each of the eleven ContextMenuBar fields here
        /// (Cmb prefix) has a ButtonItem with the same stem and a cmBtn prefix, such as
        /// cmBtnContract, declared further down.
        /// </summary>
        internal ContextMenuBar CmbContract;
        internal ButtonItem btnCopierPart;
        internal ButtonItem btnEditerPart;
        /// <summary>
        /// VentilationButton is a separate type from ButtonItem; btnVentilationPart,
        /// btnVentilationAssembly, btnVentilationProduct and the shipping variants use it, while
        /// the error ventilation buttons further down use a third type, SPVentilationButton.
        /// </summary>
        internal VentilationButton btnVentilationPart;
        internal ButtonItem btnLevelDown;
        internal ButtonItem btnLevelUp;
        internal ButtonItem btnMasterPart;
        /// <summary>
        /// A single ImageList field; DotNetBar and WinForms items that refer to images by index or
        /// key resolve them against whichever ImageList they are given, so reordering images
        /// changes what index-based references show.
        /// </summary>
        internal ImageList imageList1;
        internal ButtonItem btnDessin;
        /// <summary>
        /// sP_Dessin1 is the only SP_Dessin field, and btnDessin and btnPartDrafterDessin are the
        /// button items whose names share its stem.
        /// </summary>
        internal SP_Dessin sP_Dessin1;
        internal ButtonItem btnPartDrafterDessin;
        internal SP_DataGridView dgvPart;
        internal SP_DataGridView dgvProduct;
        /// <summary>
        /// A BindingSource keeps its own list view and current position, so grids bound through one
        /// source share the current row while grids on separate sources move independently; the
        /// non-phase levels have one source each.
        /// </summary>
        internal BindingSource bsProductViewTable;
        internal BindingSource bsPartViewTable;
        internal SP_DataGridView dgvAssembly;
        internal SP_DataGridView dgvDrawing;
        internal SP_DataGridView dgvContract;
        internal ButtonItem btnEditerContract;
        internal ButtonItem btnEditerProject;
        internal ButtonItem btnCopierProject;
        internal ButtonItem btnEditerDrawing;
        internal ButtonItem btnCopierDrawing;
        internal ButtonItem btnEditerAssembly;
        internal ButtonItem btnCopierAssembly;
        internal VentilationButton btnVentilationAssembly;
        internal BindingSource bsAssemblyViewTable;
        internal BindingSource bsDrawingTable;
        internal BindingSource bsProjectTable;
        internal BindingSource bsContractTable;
        internal ContextMenuBar CmbPart;
        internal ContextMenuBar CmbAssembly;
        internal ContextMenuBar CmbDrawing;
        internal ContextMenuBar CmbProject;
        /// <summary>
        /// Item containers and label items are private layout pieces for DotNetBar menus; none of
        /// labelItem1 to labelItem13 is reachable from other classes, unlike lblCmMaj further down.
        /// </summary>
        private ItemContainer itemContainer2;
        private LabelItem labelItem1;
        private LabelItem labelItem2;
        private LabelItem labelItem3;
        private ItemContainer itemContainer3;
        private LabelItem labelItem4;
        private LabelItem labelItem5;
        private LabelItem labelItem6;
        private LabelItem labelItem7;
        private LabelItem labelItem8;
        private LabelItem labelItem9;
        /// <summary>
        /// The only GalleryContainer field, declared private alongside the item containers that
        /// follow.
        /// </summary>
        private GalleryContainer galleryContainer1;
        private ItemContainer itemContainer4;
        private ItemContainer itemContainer5;
        private ItemContainer itemContainer6;
        private ItemContainer itemContainer7;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer8;
        private LabelItem labelItem10;
        private LabelItem labelItem11;
        private LabelItem labelItem12;
        private LabelItem labelItem13;
        /// <summary>
        /// Four show toggles named Arbre, Selection, Preview and Phases, declared as plain
        /// ButtonItem fields rather than a checkbox type.
        /// </summary>
        internal ButtonItem btnShowArbre;
        internal ButtonItem btnShowSelection;
        internal ButtonItem btnShowPreview;
        internal ButtonItem btnShowPhases;
        internal ButtonItem btnCopie;
        /// <summary>
        /// Level bar for the Phase family, the counterpart of bar1.
        /// </summary>
        private Bar barPhase;
        /// <summary>
        /// Phase level buttons for contract, project, phase, job and job detail, matching the five
        /// Phase grids, binding sources, context menus and loader workers.
        /// </summary>
        internal ButtonLevel btnPhaseContract;
        internal ButtonLevel btnPhaseProject;
        internal ButtonLevel btnPhasePhase;
        internal ButtonLevel btnPhaseJob;
        internal ButtonLevel btnPhaseJobDet;
        internal ButtonItem btnPhaseLevelDown;
        internal ButtonItem btnPhaseLevelUp;
        /// <summary>
        /// Phase grids are declared in a different order from their level buttons, so field order
        /// here says nothing about level order on screen.
        /// </summary>
        internal SP_DataGridView dgvPhasePhase;
        internal SP_DataGridView dgvPhaseProject;
        internal SP_DataGridView dgvPhaseContract;
        internal SP_DataGridView dgvPhaseJobDet;
        internal SP_DataGridView dgvPhaseJob;
        /// <summary>
        /// One BindingSource per Phase level, named without the ViewTable or Table suffix that the
        /// non-phase sources carry.
        /// </summary>
        internal BindingSource bsPhaseContract;
        internal BindingSource bsPhaseProject;
        internal BindingSource bsPhasePhase;
        internal BindingSource bsPhaseJob;
        internal BindingSource bsPhaseJobDet;
        internal ButtonItem btnSelectElements;
        internal ButtonItem btnPhaseBuilder;
        internal ButtonItem btnMEFBuilder;
        internal ButtonItem btnStartManFeedback;
        /// <summary>
        /// Context menus for the Phase levels, each paired by name with an editer button and a
        /// cmBtn item.
        /// </summary>
        internal ContextMenuBar CmbPhaseJobDet;
        internal ButtonItem btnEditerPhaseJobDet;
        internal ContextMenuBar CmbPhaseJob;
        internal ButtonItem btnEditerPhaseJob;
        internal ContextMenuBar CmbPhasePhase;
        internal ButtonItem btnEditerPhasePhase;
        internal ContextMenuBar CmbPhaseProject;
        internal ButtonItem btnEditerPhaseProject;
        internal ContextMenuBar CmbPhaseContract;
        internal ButtonItem btnEditerPhaseContract;
        internal ButtonItem btnActualiser;
        /// <summary>
        /// Loader workers for the five non-phase levels; product has no bgwLoad field.
        /// SpBackgroundWorker is used rather than the framework BackgroundWorker type.
        /// </summary>
        internal SpBackgroundWorker bgwLoadPart;
        internal SpBackgroundWorker bgwLoadAssembly;
        internal SpBackgroundWorker bgwLoadDrawing;
        internal SpBackgroundWorker bgwLoadProject;
        internal SpBackgroundWorker bgwLoadContract;
        /// <summary>
        /// spBackgroundWorker1 to spBackgroundWorker3 are private and keep designer-style numbered
        /// names, unlike the internal bgwLoad workers.
        /// </summary>
        private SpBackgroundWorker spBackgroundWorker1;
        private SpBackgroundWorker spBackgroundWorker2;
        private SpBackgroundWorker spBackgroundWorker3;
        /// <summary>
        /// Loader workers for the five Phase levels, mirroring bgwLoadContract through bgwLoadPart.
        /// </summary>
        internal SpBackgroundWorker bgwLoadPhaseContract;
        internal SpBackgroundWorker bgwLoadPhaseProject;
        internal SpBackgroundWorker bgwLoadPhasePhase;
        internal SpBackgroundWorker bgwLoadPhaseJob;
        internal SpBackgroundWorker bgwLoadPhaseJobDet;
        internal ButtonItem btnGrpProfils;
        internal ButtonItem btnCreationRevision;
        internal ButtonItem btnImport;
        internal ButtonItem btnPoidsSurface;
        /// <summary>
        /// cmBtn items, one per ContextMenuBar, eleven in all counting cmBtnProduct further down.
        /// </summary>
        internal ButtonItem cmBtnPart;
        internal ButtonItem cmBtnContract;
        internal ButtonItem cmBtnDrawing;
        internal ButtonItem cmBtnAssembly;
        internal ButtonItem cmBtnProject;
        internal ButtonItem cmBtnPhaseJobDet;
        internal ButtonItem cmBtnPhaseJob;
        internal ButtonItem cmBtnPhasePhase;
        internal ButtonItem cmBtnPhaseProject;
        internal ButtonItem cmBtnPhaseContract;
        internal ButtonItem btnProjectBuilder;
        /// <summary>
        /// CheckPartButton is its own type, used for the assembly, drawing and project check
        /// buttons, while btnCheckPart further down is a plain ButtonItem.
        /// </summary>
        internal CheckPartButton btnCheckAssembly;
        internal CheckPartButton btnCheckDrawing;
        internal CheckPartButton btnCheckProject;
        internal ButtonItem btnNestingQuantity;
        internal ButtonItem btnAdditionalsInformations;
        internal ButtonItem btnFindComponent;
        internal ButtonItem btnCutToLength;
        internal ButtonItem btnBarInTwo;
        internal ButtonItem btnPartTools;
        internal ButtonItem btnDeleteSubAssemblyComponents;
        /// <summary>
        /// These two fields are the only public ones in the class, so code in other assemblies can
        /// reach them as well; the rest are internal or private.
        /// </summary>
        public ButtonItem btnSubAssemblyIpe;
        public ButtonItem btnSubAssemblyUnfold;
        internal ButtonItem btnBuildPartGuid;
        internal ButtonItem btnDeletePartGuid;
        internal ButtonItem btnFlatStdConvert;
        internal ButtonItem btnPlateConvert;
        internal ButtonItem btnPartFlip;
        internal ButtonItem btnCheckPart;
        internal ButtonItem btnValidatePart;
        internal ButtonItem btnPartProbingAssign;
        internal ButtonItem btnPartConvertToVariableChamfers;
        internal ButtonItem btnPartAddMark;
        internal ButtonItem btnPartDeleteMark;
        internal ButtonItem btnAssemblyDeleteMark;
        internal ButtonItem btnAssemblyAddMark;
        internal ButtonItem btnAssemblyProbingAssign;
        internal ButtonItem btnDrawingDeleteMark;
        internal ButtonItem btnDrawingAddMark;
        internal ButtonItem btnDrawingProbingAssign;
        internal ButtonItem btnProjectDeleteMark;
        internal ButtonItem btnProjectAddMark;
        internal ButtonItem btnProjectProbingAssign;
        internal ButtonItem btnEditerPriorites;
        /// <summary>
        /// SPVentilationButton fields for the assembly, drawing and project error ventilation;
        /// there is no part counterpart among these fields.
        /// </summary>
        internal SPVentilationButton btnAssemblyVentilationError;
        internal SPVentilationButton btnDrawingVentilationError;
        internal SPVentilationButton btnProjectVentilationError;
        /// <summary>
        /// From here on, many commands appear once per level with the level word in the name (Part,
        /// Assembly, Drawing, Project), so a change to one level's command usually has sibling
        /// fields to check.
        /// </summary>
        internal ButtonItem btnPartTekla;
        internal ButtonItem btnPartTeklaSelect;
        internal ButtonItem btnAssemblyTekla;
        internal ButtonItem btnAssemblyTeklaSelect;
        internal ButtonItem btnDrawingTekla;
        internal ButtonItem btnDrawingTeklaSelect;
        internal ButtonItem btnProjectTekla;
        internal ButtonItem btnProjectTeklaSelect;
        internal ButtonItem btnPartTeklaFilter;
        internal ButtonItem btnAssemblyTeklaFilter;
        internal ButtonItem btnDrawingTeklaFilter;
        internal ButtonItem btnProjectTeklaFilter;
        internal ButtonItem btnPartRefresh3D;
        internal ButtonItem btnAssemblyRefresh3D;
        internal ButtonItem btnDrawingRefresh3D;
        internal ButtonItem btnProjectRefresh3D;
        internal ButtonItem btnPartProcessTooling;
        internal ButtonItem btnAssemblyProcessTooling;
        internal ButtonItem btnDrawingProcessTooling;
        internal ButtonItem btnProjectProcessTooling;
        internal ButtonItem btnProjectTools;
        internal ButtonItem btnAssemblyTools;
        internal ButtonItem btnDrawingTools;
        internal ButtonItem btnPartProduction;
        internal ButtonItem btnAssemblyProduction;
        internal ButtonItem btnDrawingProduction;
        internal ButtonItem btnProjectProduction;
        internal ButtonItem btnPartProductionTooling;
        internal ButtonItem btnProjectDrilling;
        internal ButtonItem btnProjectChamfer;
        internal ButtonItem btnProjectCutting;
        internal ButtonItem btnProjectMacro;
        internal ButtonItem btnPartDrilling;
        internal ButtonItem btnPartChamfer;
        internal ButtonItem btnPartCutting;
        internal ButtonItem btnPartMacro;
        internal ButtonItem btnAssemblyDrilling;
        internal ButtonItem btnAssemblyChamfer;
        internal ButtonItem btnAssemblyCutting;
        internal ButtonItem btnAssemblyMacro;
        internal ButtonItem btnDrawingDrilling;
        internal ButtonItem btnDrawingChamfer;
        internal ButtonItem btnDrawingCutting;
        internal ButtonItem btnDrawingMacro;
        internal ButtonItem btnProjectArcM;
        internal ButtonItem btnPartStartSimulation;
        internal ButtonItem btnArcdProjects;
        internal ButtonItem btnProjectAddScribingToEdge;
        internal ButtonItem btnDrawingAddScribingToEdge;
        internal ButtonItem btnAssemblyAddScribingToEdge;
        internal ButtonItem btnPartAddScribingToEdge;
        internal ButtonItem btnDrawingConvertToScribing;
        internal ButtonItem btnProjectConvertToScribing;
        internal ButtonItem btnPartConvertToScribing;
        internal ButtonItem btnAssemblyConvertToScribing;
        internal ButtonItem btnRenamePartForAssembly;
        internal ButtonItem btnPartExportCam3D;
        internal ButtonItem btnAssemblyExportCam3D;
        internal ButtonItem btnAssemblyAddScribing;
        internal ButtonItem btnAssemblyDeleteScribing;
        internal ButtonItem btnDrawingAddScribing;
        internal ButtonItem btnDrawingDeleteScribing;
        internal ButtonItem btnProjectAddScribing;
        internal ButtonItem btnProjectDeleteScribing;
        internal ButtonItem btnPartCheckTubes;
        internal ButtonItem btnPartCheckAngles;
        internal ButtonItem btnAssemblyCheckTubes;
        internal ButtonItem btnDrawingCheckTubes;
        internal ButtonItem btnProjectCheckTubes;
        internal ButtonItem btnAssemblyCheckAngles;
        internal ButtonItem btnDrawingCheckAngles;
        internal ButtonItem btnProjectCheckAngles;
        internal ButtonItem btnDrawingStatus;
        internal ButtonItem btnAssemblyAddWeldingSymbols;
        internal ButtonItem btnDrawingAddWeldingSymbols;
        internal ButtonItem btnProjectAddWeldingSymbols;
        internal ButtonItem btnProjectDeleteWeldingSymbols;
        internal ButtonItem btnAssemblyDeleteWeldingSymbols;
        internal ButtonItem btnDrawingDeleteWeldingSymbols;
        internal ButtonItem btnAssemblyWelding;
        internal ButtonItem btnPartDefaultExportCam3D;
        internal ButtonItem btnPartCncExportCam3D;
        /// <summary>
        /// The field has the same name as its type. Inside the class, C# resolves
        /// ProjectManagerStateFilterSelector.Member to the field when Member is an instance member
        /// and to the type when it is static, so both uses compile without qualification.
        /// </summary>
        internal ProjectManagerStateFilterSelector ProjectManagerStateFilterSelector;
        internal ButtonItem btnProjectStatus;
        internal ButtonItem btnSubAssemblySplit;
        internal ButtonItem btnProjectAnalysis;
        internal ButtonItem btnContractAnalysis;
        internal ButtonItem btnDrawingAnalysis;
        internal ButtonItem btnAssemblyAnalysis;
        internal ButtonItem btnPartAnalysis;
        internal ButtonItem btnFixPart;
        internal ButtonItem btnPartDeleteInput;
        internal ButtonItem btnAssemblyDraw;
        internal ButtonItem btnAssemblyDeleteInput;
        internal ButtonItem btnDrawingDraw;
        internal ButtonItem btnDrawingDeleteInput;
        internal ButtonItem btnProjectDraw;
        internal ButtonItem btnProjectDeleteInput;
        internal ButtonItem btnPartDraw;
        internal ButtonItem btnAssemblyPRS;
        internal ButtonItem btnPartDrafterLeadCut;
        internal ButtonItem btnStretchPart;
        internal ButtonItem btnShortenPart;
        internal ButtonItem btnPartDimensioning;
        internal ButtonItem btnPartContourAnalysis;
        internal ButtonItem btnAssemblyContourAnalysis;
        internal ButtonItem btnDrawingContourAnalysis;
        internal ButtonItem btnProjectContourAnalysis;
        internal ButtonItem btnPartCam3DCopy;
        internal ButtonItem btnPartRunAnalysis;
        internal ButtonItem btnPartConvertMacrosToLeadcuts;
        internal ButtonItem btnPartConvertLeadcutsToMacros;
        internal ButtonItem btnPartRemoveAnalysis;
        internal ButtonItem btnAssemblyRunAnalysis;
        internal ButtonItem btnAssemblyConvertMacrosToLeadcuts;
        internal ButtonItem btnAssemblyConvertLeadcutsToMacros;
        internal ButtonItem btnAssemblyRemoveAnalysis;
        internal ButtonItem btnDrawingRunAnalysis;
        internal ButtonItem btnDrawingConvertMacrosToLeadcuts;
        internal ButtonItem btnDrawingConvertLeadcutsToMacros;
        internal ButtonItem btnDrawingRemoveAnalysis;
        internal ButtonItem btnProjectRunAnalysis;
        internal ButtonItem btnProjectConvertMacrosToLeadcuts;
        internal ButtonItem btnProjectConvertLeadcutsToMacros;
        internal ButtonItem btnProjectRemoveAnalysis;
        internal ButtonItem btnPartCustomAnalysis;
        internal ButtonItem btnAssemblyAddErectionMark;
        internal ButtonItem btnAssemblyDeleteErectionMark;
        internal ButtonItem btnDrawingAddErectionMark;
        internal ButtonItem btnDrawingDeleteErectionMark;
        internal ButtonItem btnProjectAddErectionMark;
        internal ButtonItem btnProjectDeleteErectionMark;
        internal ButtonItem btnPartSynch;
        internal ButtonItem btnGrpProfilsProject;
        internal ButtonItem btnUnlockProject;
        internal ButtonItem btnUnlockDrawing;
        internal ButtonItem btnPreviewAssemblies;
        internal ButtonItem btnPreviewAssembliesModelOriented;
        internal ButtonItem btnPreviewAssembliesPartialView;
        internal ButtonItem btnPreviewAssembliesShowWelds;
        internal ButtonItem btnPreviewParts;
        internal ButtonItem btnPreviewPartsPartialView;
        internal ButtonItem btnPreviewPartsShowDeformed;
        internal ButtonItem btnPreviewPartsShowMachined;
        internal ButtonItem btnProjectAffectToolings;
        internal ButtonItem btnAngleConvert;
        internal ButtonItem btnAssemblyUpdateDimensions;
        internal ButtonItem btnDrawingUpdateDimensions;
        internal ButtonItem btnProjectUpdateDimensions;
        internal ButtonItem btnProjectGoToContract;
        internal ButtonItem btnTransmittalBuilder;
        internal ButtonItem btnProjectTransmittals;
        internal ButtonItem btnPlateOffcutConvert;
        internal ButtonItem btnBuildPartGuidAssembly;
        internal ButtonItem btnBuildPartGuidDrawing;
        internal ButtonItem btnBuildPartGuidProject;
        internal ButtonItem btnRecomputeProjectProgress;
        internal ButtonItem btnProjectPreview;
        internal ButtonItem btnDrawingPreview;
        internal ButtonItem btnProductionPartDetails;
        internal ButtonItem btnPartTransform;
        internal ButtonItem btnPartRotate90;
        internal ButtonItem btnPartRotate180;
        internal ButtonItem btnPartRotate270;
        internal ButtonItem btnRotationPossibilities;
        internal ButtonItem btnPartFlipX;
        internal ButtonItem btnPartFlipY;
        internal ButtonItem btnPartReverseAngle;
        internal ButtonItem btnPartFlipZ;
        /// <summary>
        /// lblCmMaj, diMajoration and cciMajoration share the Maj stem; a ControlContainerItem is
        /// the DotNetBar item type that hosts an ordinary control inside a bar or menu.
        /// </summary>
        internal LabelItem lblCmMaj;
        /// <summary>
        /// SpDoubleInput here means ElnoRa.SpDoubleInput through the using alias. An alias in the
        /// compilation unit takes precedence over types brought in by namespace usings, so removing
        /// it could make the name ambiguous if ValvoNia.UI or another imported namespace also
        /// defines SpDoubleInput.
        /// </summary>
        internal SpDoubleInput diMajoration;
        internal ControlContainerItem cciMajoration;
        internal ButtonItem btnShortenAssembly;
        internal ButtonItem btnShortenDrawing;
        internal ButtonItem btnShortenProject;
        internal ButtonItem btnAssemblyAssCatAssign;
        internal ButtonItem btnDrawingAssCatAssign;
        internal ButtonItem btnProjectAssCatAssign;
        internal ButtonItem btnPartPRS;
        internal ButtonItem btnAssemblyAffectToolingsByShortcode;
        internal ButtonItem btnDrawingAffectToolingsByShortcode;
        internal ButtonItem btnProjectAffectToolingsByShortcode;
        internal ButtonItem btnPartAffectToolingsByShortcode;
        internal ButtonItem btnStatusPhaseJob;
        /// <summary>
        /// pnlParts and splitPnlPart are the panel and ExpandableSplitter whose names tie them to
        /// the part area, where dgvPart and dgvProduct sit by name.
        /// </summary>
        internal PanelEx pnlParts;
        internal ContextMenuBar CmbProduct;
        /// <summary>
        /// The numbered buttonItem fields run 16 to 20, 24 to 26 and 43 to 50, keeping
        /// designer-style names, so their role cannot be read from the name.
        /// </summary>
        internal ButtonItem buttonItem16;
        internal ButtonItem buttonItem17;
        internal ButtonItem buttonItem18;
        internal ButtonItem buttonItem19;
        internal ButtonItem buttonItem20;
        internal ButtonItem buttonItem24;
        internal ButtonItem buttonItem25;
        internal ButtonItem buttonItem26;
        internal ButtonItem buttonItem43;
        internal ButtonItem buttonItem44;
        internal ButtonItem buttonItem45;
        internal ButtonItem buttonItem46;
        internal ButtonItem buttonItem47;
        internal ButtonItem buttonItem48;
        internal ButtonItem buttonItem49;
        internal ButtonItem buttonItem50;
        internal ButtonItem cmBtnProduct;
        internal ButtonItem btnAddProductInPart;
        /// <summary>
        /// ExpandableSplitter is the DotNetBar splitter type, declared internal so code in the
        /// assembly can reach it directly.
        /// </summary>
        internal ExpandableSplitter splitPnlPart;
        internal VentilationButton btnVentilationProduct;
        internal ButtonItem btnPartExportDDX;
        internal ButtonItem btnPartCreatePRS;
        internal ButtonItem btnPartEditPRS;
        internal ButtonItem btnProductInProject;
        internal ButtonItem btnProductInDrawing;
        internal ButtonItem btnPartExportGxf;
        internal ButtonItem btnProjectSubcontracting;
        internal ButtonItem btnPhaseProjectAnalysis;
        internal ButtonItem btnPhaseJobAnalysis;
        internal ButtonItem btnPhaseContractAnalysis;
        internal ButtonItem btnPhasePhaseAnalysis;
        internal ButtonItem btnConvertDoubleCuts;
        internal ButtonItem btnConvertDoubleCutsToCopingMacro;
        internal ButtonItem btnConvertDoubleCutsToSawMacro;
        internal ButtonItem btnEdition;
        internal ButtonItem btnProjectAutoProcessing;
        internal ButtonItem btnDrawingAutoProcessings;
        internal ButtonItem btnAssemblyAutoProcessing;
        internal ButtonItem btnPartAutoProcessing;
        internal ButtonItem btnValidateAssembly;
        /// <summary>
        /// Shipping ventilation uses VentilationButton for part, assembly and product, the same
        /// type as the ordinary ventilation buttons.
        /// </summary>
        internal VentilationButton btnVentilationShippingPart;
        internal VentilationButton btnExpeditionVentilationAssembly;
        internal VentilationButton btnVentilationProductShipping;
        internal ButtonItem btnProjectShipping;
        internal ButtonItem btnProject3DCuttingAdd;
        internal ButtonItem btnProject3DCuttingRemove;
        internal ButtonItem btnDrawing3DCuttingAdd;
        internal ButtonItem btnDrawing3DCuttingRemove;
        internal ButtonItem btnAssembly3DCuttingAdd;
        internal ButtonItem btnAssembly3DCuttingRemove;
        internal ButtonItem btnPart3DCuttingAdd;
        internal ButtonItem btnPart3DCuttingRemove;
        /// <summary>
        /// btnScheduling is the last field; adding new controls means adding a field here, and
        /// because it is null until assigned, any use before assignment throws
        /// NullReferenceException.
        /// </summary>
        internal ButtonItem btnScheduling;

        #endregion
    }
}
