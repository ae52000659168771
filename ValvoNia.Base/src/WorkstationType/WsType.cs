namespace ValvoNia.Base.WorkstationType
{
    /// <summary>
    /// The workstation kinds; each value is the Index of its WorkstationType item (see WorkstationTypeCollection.GetAll).
    /// </summary>
    public enum WsType
    {
        Stock = -1,
        Manual = 0,
        Plate = 1,
        Shearing = 2,
        Saw = 3,
        Drilling = 4,
        RobotCoping = 5,
        Notch = 6,
        Shotblasting = 7,
        RobotWelding = 8,
        EndPoint = 9,
        Convoying = 10,
        RobotPlateNesting = 11,
        PaintBooth = 12,
        EndWorkstation = 99,
        Site = 1000,
        Department = 2000,
        /// <summary>Status-like types that MessageWS_Factory (NormeLin.Base, another version) skips when it lists workstation icons; no part gives their values.</summary>
        Default = 3000,
        Alert = 3001,
        Error = 3002,
        Unknown = 3003,
        Empty = 3004,
        Off = 3005,
        /// <summary>Workstation kinds of another version that NormeLin.Plm's Ws_Factory and Ws_Table name; no part gives their values (chosen).</summary>
        Laminate = 4000,
        Press = 4001,
        OutsourceOperation = 4002,
        Debiting = 4003,
        Cut = 4004,
        Commun = 4005,
        /// <summary>Workstation kinds of another version that NormeLin.Plm's LinearAuto pieces name; no part gives their values (chosen).</summary>
        COU = 4006,
        Laser2D = 4007,
        OxycoupageParcMachine = 4008,
        OxycoupageMandrin = 4009,
        LaserPlasmaMandrin = 4010,
        NestStorageBandsaw = 4011,
        Boring = 4012,
        Line = 4013,
        Station3 = 4014,
        /// <summary>Workstation kinds of another version that NormeLin.Plm's HandlingProvider and ProductionEntity pieces name; no part gives their values (chosen).</summary>
        Assembly = 4100,
        CO3D = 4101,
        Cutting = 4102,
        Group = 4103,
        Konfektion = 4104,
        Layout = 4105,
        Printer = 4106,
        Station = 4107,
        Tracer = 4108,
        Zusammenbau = 4109,
        /// <summary>Flags of another version that Ws_Factory tests in WS_STAT one bit each; no part gives their values (chosen: one bit each).</summary>
        Subcontract = 0x10000,
        NoExport = 0x20000,
        ProductionItem = 0x40000,
        DrillingMachine = 0x80000,
        Plasma = 0x100000,
        Autogenous = 0x200000,
        Laser = 0x400000,
        // Other-version type of the result workstation that NormeLin.Plm's ShipmentComponentView_Factory binds; own value (chosen).
        Result = 4110,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Aero = 4015,
        Cad = 4016,
        CommandeNumerique = 4017,
        Robot = 4018,
        WS_TYP_DOUBLE = 4019,
        WS_TYP_UNITE = 4020,
        Workshop = 4021,
        Wos = 4022,
        LaserCutting = 4023,
        HoleHandleCutting = 4024,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        mtc = 4030,
        mtcC = 4031,
        mtcP = 4032,
        // Other-version member: the workstation kind that 010's plate-nesting export serves; own value (chosen).
        Low = 4033,
        // Other-version member: the workstation kind that 153's transmission export serves; own value (chosen).
        Cnc = 4034,
        // Other-version members that 082's WorkstationReader names (Undefined is its default for an unreadable type); own values (chosen).
        Undefined = 4035,
        OutsourcingWorkstation = 4036,
        Url = 4037,
        ProductionSchedulingWorkstation = 4038,
        MachineFile = 4039,
        Handling = 4040,
        // Other-version member: the kind 141's plan resources (WorkstationItem) take for an unreadable WS_TYP; own value (chosen).
        Production = 4041,
        // Other-version members: the assembling workstation that keeps statistics, timed as an assembly one, and the
        // untyped workstation that 082's CopingPartTimeCalc times like a saw (082 TimeCalculation); own values (chosen).
        AssembleWithStatistics = 4042,
        None = 4043,
        // Other-version members that 082's time calculation (TimeCalculation: the cutting, trim-cut calculators and
        // TimeCalculationProcess) tells workstations apart by; no part gives their values: own values (chosen).
        CouplingDevice = 4044,
        Coping = 4045,
        SawWithDisk = 4046,
        CloseContour = 4047,
        ConstructionLine = 4048,
        EndChamfer = 4049,
        AXXIS = 4050,
        OXYCUTTER = 4051,
        PBN = 4052,
        RATIONAL_D = 4053,
        SMARTDRILL = 4054,
        THERMIC_TRIM = 4055,
        WorkingCell = 4056,
        Other = 4057,
        CR4 = 4058,
        EquivalentMachine = 4059,
        EquivalentCell = 4060,
        Cell = 4061,
        RobotCell = 4062,
        // Other-version members: the optimizer and production group nodes and the optimizer of 079's simulation options tree; own values (chosen).
        OptimizerGroup = 4063,
        ProductionGroup = 4064,
        Optimizer = 4065,
        // Other-version members that 141's LayoutGamme (Workstation menus and time rules, Layout connections, LayoutGamme's
        // grid) names: reference and group-reference workstations, start/stop, quality control, inventory read, the
        // non-valued and load workstations, ...; no part gives their values: own values (chosen).
        GroupRef = 4066,
        Ref = 4067,
        StartStop = 4068,
        CQCD = 4069,
        NotDefined = 4070,
        InventoryRead = 4071,
        Lane = 4072,
        Node = 4073,
        Tools = 4074,
        Facility = 4075,
        Part = 4076,
        APDA = 4077,
        APPA = 4078,
        NotValutable = 4079,
        Charge = 4080,
        // Other-version members that 053's workstation screen (FormWorkstationManager) tells workstation kinds apart by
        // (its tabs, creatable types and cutting checks); no part gives their values: own values (chosen).
        LaserMachine = 4081,
        TubeCutting = 4082,
        PlasmaCutting = 4083,
        Shipping = 4084,
        PaintingAdditive = 4085,
        PunchPressCombined = 4086,
        Machining = 4087,
        WeldingForBeam = 4088,
        Welding = 4089,
        TubeBlanking = 4090,
        ZalviTroType = 4091,
        SpType = 4092,
        Render_painting = 4093,
        Punch = 4094,
        Plaser = 4095,
        MachinedPartsWorkstation = 4096,
        Gussetting = 4097,
        Gantry_render = 4098,
        Friction = 4099,
        Bending = 4111,
        // Other-version members: the loading, unloading and edge-side workstations that 082's NewProductionTreeHelper keeps out of the layout's machines; own values (chosen).
        Loading = 4112,
        Unloading = 4113,
        EdgeSide = 4114,
        // Other-version member: the kind whose icon 079's simulation export shows on a project it cannot simulate; own value (chosen).
        ErrorType = 4115,
        // Other-version member: the profile workstation kind that 116's plate section nesting export gives as its workstations; own value (chosen).
        Profile = 4116, // chosen
        // Other-version members: the cutting workstation kinds whose names 082's PlateNestingTechnosChecker checks against the nesting engine's machines; own values (chosen).
        NestingUpperRoom = 4117,
        GeneratorCutMachines = 4118,
        // Other-version member: the machine kind that 053's employees management screen keeps out of its assignment tree; own value (chosen).
        Machine = 4119,
        // Other-version members: the handling and vision workstation kinds whose paths 011's handling export sums; own values (chosen).
        Xtructure = 4120,
        VisionSystem = 4121,
        // Other-version members: the bar robot kinds that 082's MinosseRobotSimulation tells apart (K5 and CESOIA3D_AWD can be simulated, CESOIA is its fallback); own values (chosen).
        CESOIA_TYPE = 4122,
        K5_TYPE = 4123,
        CESOIA3D_AWD_TYPE = 4124,
        // Other-version member: the workstation kind that 116's Garvefen welding export lists; own value (chosen).
        s14Conception = 4125,
        // Other-version member: the light workstation kind for which 053's bar multi-edit dialog (BarMultiModifManager) writes no bar cut length; own value (chosen).
        Light = 4126,
        // Other-version member: the cutting workstation kind for which 053's nesting secondary parameters panel shows the technology and amperage and lets the cut length be set only when the workstation has no cut parameter sets; own value (chosen).
        BandCut = 4127,
        // Other-version member: the virtual workstation kind that 053's messaging configuration screen keeps out of its workstation list; own value (chosen).
        Virtual = 4128,
        // Other-version members: the access-point and external workstation kinds that 053's resource hierarchy screen keeps out of its side panels (with None); own values (chosen).
        Access = 4129,
        External = 4130,
        // Other-version members: the reception, putting, folding, scanner, package, parcel and storage kinds among the workstations whose feedback 053's feedback screen (Plan/FormFeedbackProdManager) plans; own values (chosen).
        Reception = 4131,
        Putting = 4132,
        Folding = 4133,
        Scanner = 4134,
        Package = 4135,
        Paquet = 4136,
        Storage = 4137,
        // Other-version member: the sawing centre that 053's workstations feedback screen shows the bar-name column for, with Saw; own value (chosen).
        SawingCenter = 4138,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        BAR_CUTTING_WS = 4194305,
        BAR_SECTION_CUTTING_WS = 4194306,
        CuttingMachine = 4194307,
        PaintRobot = 4194308,
        PA_PARK = 4194309,
        Cutter = 4194310,
        ErectionLine = 4194311,
        // Other-version members that 053's workflow base manager (FormWorkflowBaseManager) names: the container kind it keeps
        // out of the side lists and the layout, and the link workstation whose layout opens by the site's update right; own values (chosen).
        Container = 4139,
        LinkWS = 4140,
        // Other-version members: the building, finish and Msn workstation kinds 053's project analysis screen loads as
        // Gantt resources; own values (chosen).
        Building = 4141, // chosen
        Finish = 4142, // chosen
        Msn = 4143, // chosen
    }
}
