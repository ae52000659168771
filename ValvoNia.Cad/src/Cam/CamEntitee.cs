namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Values are set explicitly. CAM_PLATE is 0x30, which equals CAM_REVISION | CAM_STOCK, so
    /// these values cannot be combined as bit flags.
    /// </summary>
    public enum CamEntitee {
        CAM_UNKNOW = 0x00,
        CAM_PIECE = 0x01,
        CAM_BOLT = 0x02,
        CAM_BAR = 4,
        CAM_JOB = 8,
        CAM_REVISION = 0x10,
        CAM_STOCK = 0x20,
        CAM_PLATE = 0x30,

        /// <summary>Named only by CCam.Ecrire, a piece of another version; nothing in this version sets it.</summary>
        CAM_POSITION_ITEM = 0x40,

        /// <summary>Named only by CCam.CheckScribings (CheckTubes, FixHaunchErrors), a piece of another version; nothing in this version sets it.</summary>
        Profile = 0x80,

        /// <summary>Profile cam node (NormeLin.Base Profile_Row: "camisole de profil"); same as Profile.</summary>
        CAMNODE_PROFIL = Profile,

        /// <summary>Closed-polygon plate cam (NormeLin.Base Profile_Factory, another version); no part gives its value.</summary>
        bpoly = 0x100,
        // Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs, Cam3DPartRowManager.ConvertCamToCam3D.cs, Cam3DPartRowManager.UpdateCam3D.cs, Cam3DPartRowManager.UpdateFromCam3D.cs, Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.UpdatePdsWithoutCalculatedIfs.cs, Part_Row.SetMarkProcess.cs, Part_Row.DeleteScribings.cs, Part_Row.UpdateDrilling.cs, Part_Row.myTyped.cs) reads; no part gives their values: chosen.
        Bar = 257,
        EMPTY = 258,
        Line = 259,
        NONE = 260,
        PART = 261,
        PLAN = 262,
        PROFILE = 263,
        PartMachine = 264,
        Piece = 265,
        normal = 266,
        // Other-version members that NormeLin.Plm's CamBuilder pieces name; own values (chosen).
        Cam = 267,
        Part = 268,
        PIECE = 269,
        BOULON = 270,
        COMPONENT = 271,
        // Other-version members that NormeLin.Plm (Nestdet_Row) names; own value (chosen).
        lop = 272,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        none = 273,
        // Other-version member that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own value (chosen).
        None = 274,
        // Other-version member that 046's Evvetia job import gives a cam it builds itself; own value (chosen).
        PieceCam3D = 275,
        // Other-version member that 098's ZalleDex import gives the cam it builds (InitCam then sets CAM_PIECE); own value (chosen).
        Implantation = 276,
        // Other-version member that 050's Alnelix import gives the blank part cam it builds; own value (chosen).
        Main = 277,
        // Other-version member: the entity at which 082's Pni job export starts a part's CNC routing in Resultat.cam; own value (chosen).
        title = 278,
        // Other-version member: the entity type of the CAM file 082's Pni parts import writes for a part; own value (chosen).
        EP = 279,
        // Other-version members: the blocks 116's 3DCUT export (Cam/Export.cs) groups a CAM file's entities by (part/plate header block,
        // cutting-pallet header block, machining block, operation, pallet); own values (chosen).
        ENT_BLOC_ENTETE = 280,
        ENT_BLOC_PALETTE = 281,
        ENT_USINAGE = 282,
        ENT_OPERATION = 283,
        ENT_PALETTE = 284,
        // Other-version members that 116's SDS2 import (its CAM entity) and PCS import (its blank) name; own values.
        CAM = 285, // chosen
        Blank = 286, // chosen
        // Other-version member: the tube CAM that 082's ReplaceMaterialProcess regenerates from the new profile; own value.
        tube = 287, // chosen
        // Other-version member: the entity type whose scribing and lead-cut paths 082's PartToolingsChecker rewrites in fix mode; own value.
        Flex = 288, // chosen
        // Other-version member that 082's CamProjectImportManager (.GetOriginForWing AddUnknownBlockIfAny, the origin-corrector entity) names; own value (chosen).
        ORIGINE = 289,
        // Other-version member: the entity type 082's WeldedBeamManager gives each part CAM it hands the rounding tool; own value (chosen).
        ENT_SHEET = 290,
        // Other-version member: the entity type of the girder CAM file 116's girder CAM export writes; own value (chosen).
        Fic = 291,
    }
}
