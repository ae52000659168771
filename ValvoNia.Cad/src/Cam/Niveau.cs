namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// UNKNOW is -1, so an unset value reads as AME = 0, not as unknown.
    /// </summary>
    public enum Niveau {
        UNKNOW = -1,
        AME = 0,
        AILE_SUP = 1,
        AILE_INF = 2,
        AME_ARRIERE = 3,
        INTERNAL_AILE_SUP = 4,
        INTERNAL_AILE_INF = 5,
        SECTION = 6,
        /// <summary>Named by the CAnalyse.verif_figure_int pieces of another version (web bottom); nothing in this version sets it.</summary>
        AME_FOND = 7,
        /// <summary>Named only by CamConverter.Get_Millings_From_BlocCam (NONE) and Blocs/CamHole (S_RONDEL_ARRIERE, rear washer), pieces of another version; nothing in this version sets them.</summary>
        NONE = 8,
        S_RONDEL_ARRIERE = 9,
        /// <summary>Named only by CMacro.DrawGroup3SubType21 (Slider macros: rough and finish levels), a piece of another version; nothing else in this version sets them.</summary>
        EBAUCHE = 10,
        FINITION = 11,
        /// <summary>Named by Jalvavel.Fnc (FncConverter.GetFncFace, another version: unknown level and the X, Y and XZ plane levels); own values.</summary>
        U = 12,
        INF = 13,
        SUP = 14,
        XZ_INF = 15,
        XZ_SUP = 16,
        // Other-version names that NormeLin.Plm (030: Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.SetUsinage.cs, Part_Row.BuildCamForTToI_Macro.cs, Part_Row.CamDailyCut.cs, Part_Row.UpdateDrilling.cs) reads; no part gives their values: chosen.
        Ame = 17,
        BackWeb = 18,
        BottomFlange = 19,
        BottomFlangeBack = 20,
        E = 21,
        I = 22,
        Outline = 23,
        Recto = 24,
        S = 25,
        SBE = 26,
        TopFlange = 27,
        TopFlangeBack = 28,
        Verso = 29,
        Web = 30,
        // Levels named by NormeLin.Plm's Part folders (PartTool_Factory, PartView, another version); own values (chosen).
        undefined,
        GLASS,
        First,
        Second,
        Third,
        Fourth,
        bas,
        hautgauche,
        principal,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Upper = 40,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        InnerFront = 41,
        InnerBack = 42,
        // Other-version members that 098's ZalleDex import gives its holes and marks (web: Dessus, flange: Dessous); own values (chosen).
        Dessus = 43,
        Dessous = 44,
        // Other-version members that 082's HanchAutoMarkManager gives the haunch's plate program and its marks (sketch and flange levels); own values (chosen).
        Sketch = 45,
        Flange = 46,
        // Other-version members that 116's StruCAD import gives its holes, marks and contours (levels 0 to 3 of the file); own values (chosen).
        N0 = 47,
        N1 = 48,
        N2 = 49,
        N3 = 50,
        // Other-version members that 116's PCS import reads its marks' and holes' levels as; own values.
        Foot = 51, // chosen
        Tete = 52, // chosen
        Axe = 53, // chosen
        // Other-version members that 116's Tecnometal import reads its surface and inner levels as; own values.
        Surfa = 54, // chosen
        Inter = 55, // chosen
        // Other-version member that 082's CamProjectImportManager (.SetFacetteMacro, the copy of a coping hole on face A of WS sections) names; own value (chosen).
        A = 56,
        // Other-version member: the level whose scribe lines 164's Seldelio counting-sheet export (Exp2) counts apart; own value (chosen).
        Niv3 = 57,
        // Other-version levels that 116's girder CAM export gives its separator scribings, its flange limit lines (left out of the
        // unchanged blocks), its rectangular openings (second face, front), its corner holes (panel only, sub-object) and its
        // scribing-derived holes; own values (chosen).
        Separateur = 58,
        BLOC_INCHANGE_A_EXCLURE = 59,
        FACE2 = 60,
        FRONT = 61,
        PanelOnly = 62,
        SubObject = 63,
        else__9 = 64,
    }
}
