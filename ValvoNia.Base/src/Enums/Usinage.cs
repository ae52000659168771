namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// The low 16 bits hold the main operation, matching Usinage_Maitre, and the bits above hold
    /// the sub-kind. For example Percage_Oblong is 2 + (4 &lt;&lt; 16) = 262146, and value &amp;
    /// 0xFFFF gives 2.
    /// </summary>
    public enum Usinage
    {
        Aucun = 0,
        Coupe = 1,
        /// <summary>
        /// Sub-kind multipliers are indexes, not bit flags, so (3 &lt;&lt; 16) is index 3 rather
        /// than the 1 and 2 bits combined.
        /// </summary>
        Coupe_Ame = Coupe + (1 << 16),//65537,
        Coupe_Aile = Coupe + (1 << 17),//131073,
        Coupe_Affranchissement = Coupe + (3 << 16),//196609,
        Coupe_Macro = Coupe + (4 << 16),//262145

        Percage = 2,
        Percage_Percage = Percage + (1 << 16),//65538
        Percage_Poinconnage = Percage + (2 << 16),//131074
        Percage_Rectangle = Percage + (3 << 16),//196610
        Percage_Oblong = Percage + (4 << 16),//262146
        Percage_Filetage = Percage + (8 << 16),//524290
        Percage_Evasement = Percage + (9 << 16),//589826
        Percage_Fraisage = Percage + (11 << 16),//720898
        Percage_Ebavurage = Percage + (12 << 16),//786434
        Percage_Pointage = Percage + (13 << 16),//851970
        Percage_Notch = Percage + (14 << 16),//917506
        Percage_Lamage = Percage + (15 << 16),//983042
        Percage_Special = Percage + (99 << 16), //6488066

        Grugeage = 3,
        Grugeage_Grugeage = Grugeage + (1 << 16),//65539
        Grugeage_Macro = Grugeage + (2 << 16),//131075
        Grugeage_Notch = Grugeage + (3 << 16),//196611
        Grugeage_Leadcut = Grugeage + (4 << 16),//262147
        /// <summary>
        /// This one is built on Coupe, not Grugeage, so its low bits read as Coupe (524289 &amp;
        /// 0xFFFF = 1).
        /// </summary>
        Grugeage_Milling = Coupe + (8 << 16),//524289

        Marquage = 4,

        Marquage_Disque = Marquage + (1 << 16),//65540
        Marquage_Scribing = Marquage + (2 << 16),//131076
        Marquage_LeadCut = Marquage + (3 << 16),//196612

        Pliage = 5,

        Chanfrein = 6,

        Contour = 7,
        Contour_ExterieurDroit = Contour + (1 << 16),//65543
        Contour_InterieurDroit = Contour + (2 << 16),//131079
        Contour_ExterieurArrondi = Contour + (3 << 16),//196615
        Contour_InterieurArrondi = Contour + (4 << 16),//262151

        Cintrage = 8,

        Scribing = 9,

        Fraisage = 10,
        Fraisage_Milling = Fraisage + (1 << 16),//65546
        Fraisage_Pocketting = Fraisage + (2 << 16),//131082

        Traitement = 11,

        Finition = 12,

        Assemblage = 13,

        SousAssemblage = 14,
        SousAssemblage_PRS = SousAssemblage + (1 << 16),//65550
        SousAssemblage_Pliage = SousAssemblage + (2 << 16),//131086
        SousAssemblage_Cut = SousAssemblage + (3 << 16),//196622

        Expedition = 15,

        Soudure = 16,

        /// <summary>
        /// This takes its value from Usinage_Maitre.Connexion, 7000000, so the two enums must stay
        /// in step.
        /// </summary>
        Connexion = (int)Usinage_Maitre.Connexion,

        Transformation = 17,
        Transformation_Coupe = Transformation + (1 << 16),//65553
        Transformation_Percage = Transformation + (2 << 16),//131089
        Transformation_Grugeage = Transformation + (4 << 16),//262161
        Transformation_Pliage = Transformation + (8 << 16),//524305
        Transformation_Chanfrein = Transformation + (16 << 16),//1048593

        /// <summary>Status requests named only by CCam.UpdateStatus, a piece of another version; nothing in this version sets them.</summary>
        PR_MAR00 = 101,
        PR_MAR10 = 102,
        P_MACRO = 103,
        P_SCRIBING = 104,
        P_NOTCH_MACRO = 105,
        P_INCOMPLET = 106,
        P_MILLING_GENERIC = 107,
        P_CHANFREIN_LAME = 108,
        P_CHANFREIN_CHIEN = 109,
        P_CHANFREIN_LAMEESCARRE = 110,
        P_SCRIBING_GENERIC = 111,
        P_AUTOMATIQUE = 112,

        /// <summary>Correspondence of an unmapped tooling, named only by CamConverter.ConvertPartMacroFold (PartUnmappedTooling.ToCam), a piece of another version; nothing else in this version sets it.</summary>
        Indifférent = 113,
        /// <summary>Machining read from a row that holds none (NormeLin.Base ToolingMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        Rough,
        /// <summary>Gear and turning machining families summed by NormeLin.Base Contract_Factory (another version); no part gives their values.</summary>
        Turn = 115,
        Mill = 116,
        DeepHole = 117,
        Other = 118,
        Hob = 119,
        Shaping = 120,
        Serration = 121,
        Broaching = 122,
        GearHob = 123,
        GearShaping = 124,
        Generation = 125,
        /// <summary>Main machining families counted by NormeLin.Base Project_Factory.GetCommandToUpdateDocFlag (another version); no part gives their values.</summary>
        Threw = 126,
        Sheet = 127,
        PostCutting = 128,
        Painting = 129,
        MarkingPlasticPart = 130,
        FunctionalAssembling = 131,
        Packaging = 132,
        /// <summary>Toolings and their families read by NormeLin.Base Tooling_Row (another version); no part gives their values.</summary>
        AucunUsinage = 133,
        AucunOutillage = 134,
        Plieuse = 135,
        FD_Plieuse_Tole = 136,
        Plieuse_sans_detection = 137,
        DecoupeLaser = 138,
        FD_DecoupeLaser = 139,
        Decoupelaser2 = 140,
        DecoupeLaserDe3By = 141,
        Decoupelaser4 = 142,
        DecoupeLaserDeRaboutage = 143,
        DecoupeLaserPlan = 144,
        Decoupelaser2Tetes = 145,
        DecoupeLaser3By = 146,
        Decoupelaser2Rapid = 147,
        DecoupeLaserMarquage = 148,
        Decoupelaser_Nesting = 149,
        Roules = 150,
        Roules_Tole = 151,
        Roules_Cornieres = 152,
        Roules_Chassis = 153,
        Roules_Cornieres_Cintrees = 154,
        Roules_Cintre = 155,
        Poincon = 156,
        FD_Poincon_Tole = 157,
        FD_Poincon_Trou = 158,
        Poincon_fond_de_canal = 159,
        Cisaille = 160,
        FD_Cisaille_Tole = 161,
        Cisaille_fond_de_canal = 162,
        FD_Cisaille_Cornieres = 163,
        FD_Cisaille_Prisme = 164,
        Scie = 165,
        FD_Scie_Tole = 166,
        Scie_fond_de_canal = 167,
        FD_Soudure = 168,
        Soudure_fond_de_canal = 169,
        Soudure_Cornieres = 170,
        FA_Bancs = 171,
        FA_Bancs_Marquage = 172,
        FA_Bancs_Assemblage = 173,
        FA_Bancs_Entreposage = 174,
        FA_Bancs_Pliage = 175,
        FA_Bancs_Sertissage = 176,
        /// <summary>Machine kinds (TOL_MAC) read by NormeLin.Base Tooling_Factory (another version); no part gives their values.</summary>
        GROUP_TRAITEMENT = 177,
        PEINTURE = 178,
        ESTAMPAGE = 179,
        USINAGE3AXE = 180,
        USINAGE5AXE = 181,
        TOURNAGE = 182,
        TOURNAGEFRAISAGE = 183,
        ROBINETTERIE = 184,
        INJECTION = 185,
        TOLERIE = 186,
        POLISSAGE = 187,
        COUTURE = 188,
        /// <summary>Assembly and drawing toolings of another version that NormeLin.Plm's Ws_Row tests; no part gives their values (chosen).</summary>
        AssemblyPlatform = 189,
        SubAssemblyPlatform = 190,
        LineDrawing = 191,
        ArcDrawing = 192,
        HoleDrawing = 193,
        /// <summary>Group module and process families of another version whose weights NormeLin.Plm's Drawing_Factory.GetAdditionalsInformationsForDrawings sums; no part gives their values (chosen).</summary>
        ComponentAssembly = 194,
        Mold = 195,
        Manufactured = 196,
        Tubing = 197,
        Profile = 198,
        Sheetmetal = 199,
        // Other-version names that NormeLin.Plm (030: Assembly_Factory.GetDeleteCommand.cs, Part_Factory.GetAdditionalsInformationsForParts.cs, Part_Row.UpdateMacro.cs, Part_Row.UpdateDrilling.cs) reads; no part gives their values: chosen.
        Bend = 200,
        Control = 201,
        Cut = 202,
        Drill = 203,
        Grinding_E = 204,
        Grip = 205,
        KAUTION_CROSE = 206,
        KAUTION_PIECE = 207,
        KAUTION_PROFILE = 208,
        KAUTION_RAINURAGE = 209,
        Laser_E = 210,
        Markings = 211,
        Netch = 212,
        Part = 213,
        Robotedbrushing = 214,
        Robotedperforation = 215,
        SCRIBE = 216,
        Tapping = 217,
        Welding = 218,
        Welding2 = 219,
        // Other-version members that NormeLin.Plm (Nestdet_Factory, NestDetViewTable) names; own values (chosen).
        BEND = 220,
        C123_ARD = 221,
        C123_CIS = 222,
        C123_PUN = 223,
        CUT = 224,
        OXY_DEC = 225,
        S123_ARD = 226,
        S123_CIS = 227,
        S123_PUN = 228,
        S12_ARD = 229,
        S12_CIS = 230,
        S12_PUN = 231,
        SIM_ARD = 232,
        SIM_CIS = 233,
        SIM_PUN = 234,
        // Other-version members that NormeLin.Plm's CamBuilder names; own values (chosen).
        Oxycoupage = 6488067,
        PliageProfile = 6488068,
        // Machinings that NormeLin.Plm's PartView and PartTool (another version) name; own values (chosen).
        COUPE_A_FACON,
        COUPE_CHALUMEAU,
        POINTEAU,
        FabricationMetier,
        ManualOperation,
        Mas_ChampFrt,
        Normal,
        Product_Marking,
        Tooling,
        POINCONNEUSE_CATEGORIE,
        // Tooling codes of another version that NormeLin.Plm's WorkstationView (WorkstationViewRow, ToolingLink) names; own values (chosen).
        LAT,
        POINC,
        SAWL,
        POIL,
        POILS,
        POILN,
        PLAS,
        REP,
        REW,
        REWF,
        LUW,
        KAL,
        PAL,
        SQU3,
        PAINW,
        PAPC,
        PAWC,
        PLAS_TAS,
        SAW,
        POWN,
        POWND,
        GAL,
        SQU,
        TAS,
        CPO,
        CORD,
        HCUT,
        CORD2,
        USI4,
        CORDON,
        CPORF,
        PLAS_COR,
        CPOT,
        ROB_STAT,
        ZFREE,
        SubAssembly,
        // Tooling kinds that NormeLin.Plm's production entities (ProductionEntity_Part) test a workstation for; own values (chosen).
        Trim,
        LaserCut,
        ToolForPrototype,
        // The company's cutting and outline correspondences that Jalvavel.Processes.Plm's MaintenancePlanProcess (082) looks up (143's SelectCompanyManager names them D and Cutline, in no part); own values (chosen).
        Cutting,
        Outline,
        // The machinings that Jalvavel.Logic's BaseInfoService asks toolings of for paintings (Z3D, Treatment) and treatments (Polishing); own values (chosen).
        Z3D,
        Polishing,
        Treatment,
        // Other-version machinings that Jalvavel.Processes.Plm's time calculation (082 TimeCalculationProcess, XlsPartTimeCalc) picks its
        // calculators by; own values (chosen).
        Undefined,
        Decoupage,
        Perceuse,
        ChanfreinF,
        Peinture,
        Pointage,
        Tronconnage,
        RefAssy,
        // Other-version machinings whose tooling times 082's NewProductionTreeHelper sums by kind; own values (chosen).
        CoupeDroite,
        TrouMachoire,
        Letttrage,
        CoupeSpecial,
        PercageRectoVerso,
        MarquageRectoVerso,
        AlesageRectoVerso,
        RepereGravage,
        GravageRectoVerso,
        // Other-version machining whose workstations 082's InitializeMacrosFromWorkstationsProcess imports macro files for; own value (chosen).
        COR,
        // Other-version correspondence: the CAM machinings 082's Part_Import keeps when a CAM file's com_std is not 3; own value (chosen).
        cam,
        // Other-version correspondence 082's ProjectImportManagerBase looks a company's tooling up by before it counts welded assemblies
        // (roller); own value (chosen).
        Roller,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        DrillJet,
        DrillingReCentering,
        Ebavurage_Perçage,
        New_Drilling,
        PerEcInt,
        PowerDrillNC,
        SurcintrageIsoNiveaux,
        Trace,
        Traçage,
        Traçage_Perçage,
        Traçage_Poinçonnage,
        Traçage_Poinçonnage_Perçage,
        TsOppGlBottom,
        // Other-version correspondences that 082's legacy production tree (ProductionTreeHelperV1.GetProcessingTimes) sorts tooling times by; own values (chosen).
        UnKnown,
        TracDS,
        TracUI,
        ParageAileDt,
        Padding,
        Defonce,
        Dtc,
        TraitSurface,
        Ceda,
        ArcAir,
        PlanDecoup,
        Plasma,
        OpFo,
        Gorge,
        // chosen (053's SelectTemplateFormManager, another version): the machining of a workstation connection made when no tooling row exists; own value.
        AssemblyUnknow,
        // chosen (053's SelectTemplateFormManager, another version): the welding-cell toolings, folded there into the robot
        // template families Abb_Weld1/Abb_Weld2/Abb_Weld3/Abb_OtherOperation before the template lookup; own values.
        Abb_Weld1,
        ToolChanger_Handling_Weld1,
        Feeder_Robot_Weld1,
        Workshop_Door_Weld1,
        Abb_Weld2,
        ToolChanger_Handling_Weld2,
        Feeder_Robot_Weld2,
        Auto_feeder_Weld2,
        Workshop_Door_Weld2,
        Gunchanger_Weld2,
        MainMovmentRobot_Weld2,
        PartsManipulator_Weld2,
        PositioningFixture_Weld2,
        Servomotor_Weld2,
        Servogun_Weld2,
        Group_Tool_changer_Weld2,
        Other_Weld2,
        Abb_Weld3,
        ToolChanger_Handling_Weld3,
        Feeder_Robot_Weld3,
        Auto_feeder_Weld3,
        Workshop_Door_Weld3,
        Gunchanger_Weld3,
        Abb_OtherOperation,
        ToolChanger_Handling_OtherOperation,
        Feeder_Robot_OtherOperation,
        Auto_feeder_OtherOperation,
        Workshop_Door_OtherOperation,
        // Other-version machinings, finishes and treatments that 111's UsinageCorrespondancePicker (the tooling screen's
        // correspondence picker) offers as a tooling's correspondence; own values (chosen). Its DONE, IDENTIFICATION, PIERCING,
        // PAINTING and POLISHING are joined to Finition, Marquage, Percage, Painting and Polishing.
        PLAN,
        TAP_M4,
        TAP_M5,
        TAP_M6,
        TAP_M8,
        FORM,
        BURIED_NUTS,
        SPLIT,
        MATRIX,
        BOMBING,
        BOMBING_OTHER,
        BOMBING_GLASS_BEAD,
        BOMBING_TYPE_A,
        BOMBING_TYPE_F,
        BOMBING_TYPE_G,
        WASH_AND_DRY,
        QUENCH_AND_DRY,
        WASH_ONLY,
        ZINC_PLATED,
        ZINC_PLATED_YELLOW,
        ZINC_PLATED_BLUE,
        DONE_TYPE_B,
        DONE_TYPE_E,
        OTHER_FINISH,
        OTHER_FINISH_TYPE_C,
        OTHER_FINISH_TYPE_E,
        CRYSTAL_BEAD,
        ANODISATION_NOIRE,
        ANODISATION_ROUGE,
        ANODISATION_BLEUE,
        ANODISATION_VERTE,
        ANODISATION_OR,
        POWDER_COATING,
        BRUSHING,
        FACETTING,
        FACETTING_TYPE_A,
        FACETTING_TYPE_B,
        FACETTING_TYPE_C,
        FACETTING_TYPE_D,
        Indentification_LASER,
        Indentification_GRAVAGE,
        Indentification_INCRUSTATION,
        Indentification_TAMPON,
        SIGLE1,
        SIGLE2,
        SIGLE3,
        SIGLE4,
        HEAT_TREATMENT,
        HEAT_TREATMENT_TYPE_D,
        ANNEALING,
        NITRIDED,
        // Other-version correspondence: the nesting tooling whose correspondence 053's bar nesting screen looks up for its
        // toolbar (FormImbricationManager.OnLinkClickedMef: Tooling_Factory.GetToolingForCorrespondance); own value (chosen, from the imb block).
        Imbrication = 400,
    }
}
