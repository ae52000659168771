namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// How the views of a part are laid out; Adaptive (the viewports' default) takes the value
    /// between the two conventions.
    /// </summary>
    public enum RepresentationMode
    {
        European = 0,
        Adaptive = 1,
        American = 2,

        /// <summary>Named only by CCam.GetLongHoleContour (GetRepresentationMode: "A" planar, "P" 3D), a piece of another version; nothing else in this version sets them.</summary>
        ThreeD = 3,
        Planar = 4,
        // Other-version names that ElnoRa.Graphics (169) reads, with their own values.
        Structure = 5,
        Line = 6,
        // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
        Wireframe = 7,
        Projection = 8,
        Deploye = 9,
        Trace = 10,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Cubique = 11,
        Customize = 12,
        Free = 13,
        Natural = 14,
        Package = 15,
        Peerless = 16,
        // Other-version name that ElnoRa.Graphics (169: DrafterOptions) starts its representation options with; no part gives its value: chosen.
        Default = 17,
        // Other-version name that Jalvavel.Forms.Base's CompareGraphicsControl (112) falls back to when the company has no 2D options; no part gives its value: chosen.
        RECTANGLE = 18,
        // Other-version name that 116's STEP export hands the modeler's part preview (its 2D mode, unused for a 3D stream); no part gives its value: chosen.
        Data = 19,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        ShellOnly,
        // Other-version member that 111's Representation2DOptionsControl offers beside Wireframe ("Texture avec section"); own value (chosen).
        SectionTextures,
        // Other-version member: the solid view in which 053's 3D cutting screen previews a solid part; own value (chosen).
        Solid,
        // Other-version member: the mode 053's main shipping manager builds its 2D preview options with; own value (chosen).
        Colored,
        // Other-version member: the default 2D representation of 053's send-to-production preview; own value (chosen).
        RealSide,
        // Other-version member: the mode the affair screen builds its 2D preview options with; own value (chosen).
        Editable,
        // Other-version member: the 2D representation 053's base nesting manager builds its preview options with; own value (chosen).
        Shaded,
        // Other-version member: the 2D representation 053's bar nesting screen builds its preview options with; own value (chosen).
        Immediat,
        // Other-version member: the representation 116's Rensaren ISO writer asks its bar previews in; own value (chosen).
        Plasma,
        // Other-version members: the exact and the vector drawing that 085's feedback screen sets its preview profiles to from
        // the local ini file's PDF_PRINT_DEFAULT; own values (chosen).
        Exact,
        Vector,
    }
}
