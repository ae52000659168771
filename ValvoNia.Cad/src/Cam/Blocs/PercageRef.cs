namespace ValvoNia.Cad.Cam.Blocs {
    /// <summary>
    /// Linéaire avec Jalvavel.CAD.Cam.Blocs.PathProbe
    /// </summary>
    public enum PercageRef {

        /// <summary>
        /// Values are fixed explicitly and must not change: Null 32, Haut 72, Milieu 77, Bas 66.
        /// </summary>
        Null = 32,
        Haut = 72,
        Milieu = 77,
        Bas = 66,

        /// <summary>Named only by CCam.Polygonise (GetDefaultHoleReference), a piece of another version, as its default; the character '0' in the same code scheme.</summary>
        zero = 48,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdatePdsWithoutCalculatedIfs.cs) reads; no part gives their values: chosen.
        None = 49,
        // Other-version member that 116's StruCAD import gives its holes' reference; own value (chosen).
        H = 50,
        // Other-version member that 116's PCS import gives its holes' reference; own value.
        cg = 78, // chosen
        // Other-version references that 082's CamProjectImportManager.SetFacetteMacro (SetPercageRef) gives the drilling faces; own values in the same
        // character scheme (chosen): 'D', 'G', 'S'.
        PERCAGE_DROIT = 68,
        PERCAGE_GAUCHE = 71,
        DESSUS_MONTEE = 83,
        // Other-version members that 053's multi-part editor (FormPartMultiModifManager, PartHoleRef) names: the four drilling
        // references of its face panels and the reference-hole sizes; own values in the same character scheme (chosen).
        Undefined = 85, // chosen 'U'
        EmptyWeb = 69, // chosen 'E'
        WebOnMainFace = 87, // chosen 'W'
        FlangeOnMainFace = 70, // chosen 'F'
        WebOnOppositeFace = 79, // chosen 'O'
        M12 = 97, // chosen 'a'
        M16 = 98, // chosen 'b'
        M20 = 99, // chosen 'c'
        // Other-version references that 116's girder CAM export gives its rectangular openings (X and Y axes), its trial holes
        // (horizontal oblong, double round), its scribing-derived holes and its corner holes; own values in the same character
        // scheme (chosen).
        AXE_X = 88, // chosen 'X'
        AXE_Y = 89, // chosen 'Y'
        Horizontal_Oblong = 104, // chosen 'h'
        DoubleRound = 82, // chosen 'R'
        IREF1TY = 73, // chosen 'I'
        Cad = 67, // chosen 'C'
    }
}
