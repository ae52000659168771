namespace ElnoRa
{
    /// <summary>
    /// Picks the icon set an image column shows. The values are implicit and numbered from 0 in the
    /// order listed.
    /// </summary>
    public enum SP_ImageColumnType
    {
        MasterPart,
        PartWithCam,
        ProjectWithPhase,
        UserTranslate,
        MefStatus,
        Product,
        NestdetLock,
        Guid,
        StockState,
        Locked,
        Activate,
        CutToLength,
        Warning,
        StdProject,
        PartCheckState,
        InProduction,
        Finished,
        SuperToolTipInfo,
        MefChecking,
        PackageComposition,
        PackageCheckState,
        ShipmentElement,
        FinishedPart,
        Delayed,
        PackageStatus,
        CarriageCheckState,
        ShipmentCheckState,
        PlanningProjectHasTaskItem,
        ShipmentWs,
        AlarmOrMessage,
        PlanningChecking,
        Connected,
        FeedbackItemType,
        Standard3ColorsDot,
        ArcState,
        NestingStage,
        BarNeedRecalc,
        MefState,
        ReusableScrap,
        NestingType,
        PlanningProjectState,
        CommercialLengths,
        BookingError,
        BeamCuttingWorkstation,
        PlateCuttingWorkstation,
        DelayWeightWarning,
        CheckingState,
        FeedbackBarSrc,
        Expiry,
        PartCheckStateSuperToolTip,
        CountryFlag,
        CheckingMultiUser,
        InformationSourceType,
        FeedbackErrorItemType,
        PartCheckImport,
        PartCheckImportSuperToolTip,
        RefreshStock,
        MessagePriority,
        FeedbackItemType32,
        CncSent,
        Attachment,
        HasFeedback,
        Blueprint,
        BlueprintProcess,
        MefNesTyp,
        ItemRet,
        ProductionEntityType,
        FeedbackValid,
        TransmittalStatus,
        TransmittalEntityType,
        BluePrintHold,
        AutoControle,
        ActivityStatus,
        MasterOrFinishedPart,
        PartContractorType,
        TubeCutFileStatus,
        ImportStatus,
        EmpMood,
        InventoryError,
        ChamferType,
        HasCertificate,
        StatusSemaphore,
        ReadOnly,
        FluxDirection,
        PartialProduction,
        NstLock,
        WsSubTypeMachine,
        HasThresholds,
        OrderDetailProjectProductionChange,
        OrderDetailProductionChange,
        OrderProductionChange,
        CarriageType,
        PurchaseRequestProductionChange,
        PurchaseRequestDetailProductionChange,
        PriceEnquiryProductionChange,
        PriceEnquiryDetailProductionChange,
        AnyPartialQty,
        NonConformance,
        PartExport3DStatus,
        /// <summary>
        /// Add new members at the end so the values of existing ones stay the same.
        /// </summary>
        Part3DCutting,
        // The flag columns of 196's report-set screen (FormEditionManager); the cell draws no icon for it
        CheckBox,
        // The user column of 112's lock screen (FormLockManager), another version's member; the cell draws no icon for it (chosen)
        User,
        // The booking column of 112's product dimension list (FormListProductDimensionManager), another version's member; the cell draws no icon for it (chosen)
        ImageBookProduct,
        Select, // the yes/no machining columns of 181's FormExportDDXUProfilesManager, another version's member; the cell draws no icon for it (chosen)
        Arrow, // the index column of 112's translation screen (FormTradManager), another version's member; the cell draws no icon for it (chosen)
        WelderApproval, // the status column of 053's welder-approvals screen (FormWelderManagementManager), another version's member; the cell draws no icon for it (chosen)
        BinaryImage, // the photo column of 053's production quantity feedback screen (FormProductionQtyFeedbackManager), another version's member; the cell draws no icon for it (chosen)
        Lock, // the lock column of 085's operations grid (OperationHelper), another version's member; the cell draws no icon for it (chosen)
        Pack75, // the package image column of 085's shipping screen (FormPackagingManager), another version's member; the cell draws no icon for it (chosen)
        // The image columns of 053's stock column builders (BuildStockColumns), another version's members; the cell draws no icon for them (chosen)
        PLAN,
        PLAN_EDITABLE,
        Valider,
        Production,
        BtnDeploy,
        YesNo,
        done,
        Stock,
        StockItem,
        ComSupply,
        ComManuf,
        Article,
        Transparent, // the process image columns of 053's workstation macro screen (ProjectManager/FormMacroManager), another version's member; the cell draws no icon for it (chosen)
        // The image columns of 053's nesting and subcontracting column builders (SetDataGridViewParam, BuildSubcontractingColumns), another version's members; the cell draws no icon for them (chosen)
        MoveUp, MoveDown, StatusImage, LogoGroupe, FormMethodBrut, SchemaMini, ProjectConfig, SchemaDXF, Répétition, Outside, ExcludeTo3D, NESTJOBS, SIGNE_VALIDE,
        // the download column of 053's job priorities dialog (FormMefPrioritiesManager), another version's member; the cell draws no icon for it (chosen)
        Download,
        // the assembly icon column of 053's subcontracting search (FormSubContractingSearchManager), another version's member; the cell draws no icon for it (chosen)
        AssemblyBe,
        // The image columns of 053's package column builder (BuildPackageColumns), another version's members; the cell draws no icon for them (chosen)
        ShipmentStatus, PackageInspection, Status, Security, CarriageStatus,
        // the check column of 053's automatic stock outputs grid (BuildStockColumns.AutoStockOutputs), another version's member; the cell draws no icon for it (chosen)
        Check_32,
        // the status column of 053's stock options/bookings grids (BuildStockColumns.Options/Bookings), another version's member; the cell draws no icon for it (chosen)
        BookingStatus,
        // the image column of 085's parts list (FormPartsManager), another version's member; the cell draws no icon for it (chosen)
        ImageList,
        // the image columns of 053's analysis column builders (BuildShipAnalysisColumns.Carriage: Cad, Prepa; BuildStockTrackingColumns: zoom, image), another version's members; the cell draws no icon for them (chosen)
        Cad,
        Prepa,
        zoom,
        image,
        // the details column of 085's welding form (FormAssemblyWeldingPFManager), another version's member; the cell draws no icon for it (chosen)
        ViewDetails,
        // The image columns of 053's affair-screen column builder (BuildViewColumns: the project's sale and revision flags, the part's revision, quality request, fabrication category, generic and model flags), another version's members; the cell draws no icon for them (chosen)
        Sale, Ordo, Revision, ControlRequest, OfCategorie, Generic, Model,
        // the quantity progress column of 085's current-jobs list (FormListCurrentProductionJobsManager), another version's member; the cell draws no icon for it (chosen)
        RoundedBar,
        // the material image column of 053's price enquiry lines builder (BuildStockColumns.PriceEnquiryDetails), another version's member; the cell draws no icon for it (chosen)
        ImageMaterial,
        // the tool-check (wrench) column of 053's drilling dialog (FormDrillingManager), which ORs these three other-version members; values chosen apart so that their OR names no member: the cell draws no icon for it
        ConverterDesignTime = 0x1000, Reciprocal = 0x2000, Draw = 0x4000,
        // the transmittal and document image columns of 053's transmittal management grids (FormTransmittalManagementManager) and the action check column of its transmittal builder (FormTransmittalBuilderManager), another version's members; the cell draws no icon for them (chosen)
        MatrixTransmitals, MatrixDocument, CircleBoldCheck,
        // the assembly, need, origin colour, part check and part state image columns of 053's project analysis column builder (BuildProjectAnalysisColumns), another version's members; the cell draws no icon for them (chosen)
        GhostB, Besoin, ModeleColor, PartCheck, EyePart,
        // the colour and type image columns of 053's messaging configuration screen (FormConfigurationMessagerieManager), another version's members; the cell draws no icon for them (chosen)
        colColor, colMessageType,
        // the validation status column of 053's job screen parts grid (FormFabJobManager), another version's member; the cell draws no icon for it (chosen)
        FabDetValStatus,
        // the two assembly image columns (ready, finished) of 053's part production detail column builder (BuildProjectPartProductionDetailColumns), another version's member; the cell draws no icon for it (chosen)
        Panel,
        // the "changed less than 24h ago" marker column of 053's workstation feedback parts grid (BuildWorkstationsFbkColumns.WorkstationsPartsFeedback), another version's member; the cell draws no icon for it (chosen)
        Value,
        // the status image columns of 053's manual feedback screen (FormFeedbackManualManager: the nesting grid's and the bundle grid's), other-version members; the cell draws no icon for them (chosen)
        Industrialize,
        Default,
        // the image columns of 053's mismatch screen (FormFixMissmatchManager: the raw grid's list marker, the manual feedback grid's health and task type, the FFE grid's row type), other-version members; the cell draws no icon for them (chosen)
        ListEven, StateHealth, TaskType, Plm_GlobalTypesFeedbacksRows,
        // the select, login, edit and macro-icon columns of 053's workstation screen (FormWorkstationManager), other-version members; the cell draws no icon for them (chosen)
        Check,
        Show,
        Edit,
        Image_http,
        // the image columns of 053's plan screens (FormProductionPlanManager: critical path, monitoring, maintenance; FormProvisionalPlanManager: remark bell, has-contract), other-version members; the cell draws no icon for them (chosen)
        Value40, Value9, Value30, AlertBell, ImageHasContract,
        // the status column of 053's part-selection control (SelectionPart), another version's member; the cell draws no icon for it (chosen)
        SP_IMAGE_DOCUMENT,
        // the image column of 053's nesting preview (CurrentNestingPreview: the monitor grid of a bar or a plate nesting), other-version members; the cell draws no icon for them (chosen)
        NestingBar, NestingPlate,
        // the bar-state column of 053's workload scheduling grids (FormWorkloadSchedulingManager), another version's member; the cell draws no icon for it (chosen)
        TranchingRowsStatus,
        // The image columns of 053's base nesting manager (FormNestingManager: the part grid's guid, motif, text and R90 columns, the cutting grid's production, order, longer-bar, recovery and revision columns), other-version members; the cell draws no icon for them (chosen)
        Text, Four, Candle, CNC, CONTROLE_SESSION, LONGER_BAR, RICUPERATION_BACK, REVISION_NO,
        // The checked column of 053's send-to-production parts grid (FormSendToProduction), other-version members it ORs
        // together, so they take bits above the listed members (chosen); the cell draws no icon for them
        Parameter = 1 << 20,
        NotModifiable = 1 << 21,
        Image = 1 << 22,
        // The R90 hint column of 053's plate nesting manager's part grid (FormPlateNestingManager.DoFinalTasksAfterSave), another version's member; the cell draws no icon for it (chosen)
        Shape = 380,
        // The nesting-type marker column and the imprecision column of 053's linear nesting manager's cutting grid
        // (FormLinearNestingManager), other-version members; the cell draws no icon for them (chosen)
        IMAGE24 = 420,
        ClipboardEdit = 421,
        // The print-barcode and barcode columns of 085's feedback screen's bar grid (FormFeedbackManager.GridInit), other-version members; the cell draws no icon for them (chosen)
        PrintBarreCode = 422,
        BarreCodes = 423,
        // The icon columns of 085's feedback screen's grids (FormFeedbackManager: the two quantity icons, the pallet, the last
        // note, the program recap), other-version members; the cell draws no icon for them (chosen)
        Gali = 424,
        Lype = 425,
        PalletType = 426,
        Note = 427,
        Recap = 428,
        // The tool type image column of 116's Telsazo export options screen (FormExportOptionsManager), another version's member; the cell draws no icon for it (chosen)
        Inspection = 429
    }
}
