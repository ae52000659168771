namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Most members carry explicit numbers, so inserting or reordering a member does not shift the
    /// values of the others. The Outline group is the exception: only Outline is numbered (31), and
    /// the four members after it take 32 to 35 implicitly. Bending is fixed at 36, so adding a
    /// member inside the Outline group would give it 36 and silently duplicate Bending's value.
    /// Compile-time checks do not catch this, because C# allows duplicate enum values; parsing and
    /// ToString would then return whichever name the runtime picks. Within each region, the first
    /// member is the generic entry and the following ones are its variants. For example, Drilling
    /// is 6 and its variants run from 7 to 18. The groups are not spaced apart, so a new variant
    /// for any group other than the last must either take a number after Connexion (56) or renumber
    /// every later member, which changes existing values. None is zero, so unset fields mean no
    /// tooling. Connexion sits outside any region as the last fixed value.
    /// </summary>
    public enum ToolingCorrelation
    {
        #region Undefined

        /// <summary>
        /// No tooling selected.
        /// </summary>
        None = 0,

        #endregion

        #region Cut

        /// <summary>
        /// Cut generic.
        /// </summary>
        Cut = 1,

        /// <summary>
        /// Cut web generic.
        /// </summary>
        CutWeb = 2,

        /// <summary>
        /// Cut flange generic.
        /// </summary>
        CutFlange = 3,

        /// <summary>
        /// Cut trim generic.
        /// </summary>
        CutTrim = 4,

        /// <summary>
        /// Cut macro.
        /// </summary>
        CutMacro = 5,

        #endregion

        #region Drilling

        /// <summary>
        /// Drilling generic.
        /// </summary>
        Drilling = 6,

        /// <summary>
        /// Drilling normal.
        /// </summary>
        DrillingNormal = 7,

        /// <summary>
        /// Drilling punching.
        /// </summary>
        DrillingPunching = 8,

        /// <summary>
        /// Drilling rectangle.
        /// </summary>
        DrillingRectangle = 9,

        /// <summary>
        /// Drilling slot.
        /// </summary>
        DrillingSlot = 10,

        /// <summary>
        /// Drilling tapping.
        /// </summary>
        DrillingTapping = 11,

        /// <summary>
        /// Drilling countersink.
        /// </summary>
        DrillingCountersink = 12,

        /// <summary>
        /// Drilling milling.
        /// </summary>
        DrillingMilling = 13,

        /// <summary>
        /// Drilling deburring.
        /// </summary>
        DrillingDeburring = 14,

        /// <summary>
        /// Drilling pointing.
        /// </summary>
        DrillingPointing = 15,

        /// <summary>
        /// Drilling notch.
        /// </summary>
        DrillingNotch = 16,

        /// <summary>
        /// Drilling counterbore.
        /// </summary>
        DrillingCounterbore = 17,

        /// <summary>
        /// Drilling special.
        /// </summary>
        DrillingSpecial = 18,

        #endregion

        #region Grugeage

        /// <summary>
        /// Grugeage generic.
        /// </summary>
        Grugeage = 19,

        /// <summary>
        /// Grugeage normal.
        /// </summary>
        GrugeageNormal = 20,

        /// <summary>
        /// Grugeage macro.
        /// </summary>
        GrugeageMacro = 21,

        /// <summary>
        /// Grugeage notch.
        /// </summary>
        GrugeageNotch = 22,

        /// <summary>
        /// Grugeage leadcut.
        /// </summary>
        GrugeageLeadcut = 23,

        /// <summary>
        /// Grugeage milling.
        /// </summary>
        GrugeageMilling = 24,

        #endregion

        #region Marking

        /// <summary>
        /// Marking generic.
        /// </summary>
        Marking = 25,

        /// <summary>
        /// Marking disque.
        /// </summary>
        MarkingDisque = 26,

        /// <summary>
        /// Marking scribing.
        /// </summary>
        MarkingScribing = 27,

        /// <summary>
        /// Marking leadcut.
        /// </summary>
        MarkingLeadCut = 28,

        #endregion

        #region Folding

        /// <summary>
        /// Folding generic.
        /// </summary>
        Folding = 29,

        #endregion

        #region Chamfer

        /// <summary>
        /// Chamfer generic.
        /// </summary>
        Chamfer = 30,

        #endregion

        #region Outline

        /// <summary>
        /// Outline generic.
        /// </summary>
        Outline = 31,

        /// <summary>
        /// Outline straight exterior.
        /// </summary>
        OutlineStraightOuter,

        /// <summary>
        /// Outline straight interior.
        /// </summary>
        OutlineStraightInterior,

        /// <summary>
        /// Outline rounded exterior.
        /// </summary>
        OutlineRoundedExterior,

        /// <summary>
        /// Outline rounded interior interior.
        /// </summary>
        OutlineRoundedInterior,

        #endregion

        #region Bending

        /// <summary>
        /// Bending generic.
        /// </summary>
        Bending = 36,

        #endregion

        #region Scribing

        /// <summary>
        /// Scribing generic.
        /// </summary>
        Scribing = 37,

        #endregion

        #region Milling

        /// <summary>
        /// Milling generic.
        /// </summary>
        Milling = 38,

        /// <summary>
        /// Milling normal.
        /// </summary>
        MillingNormal = 39,

        /// <summary>
        /// Milling pocketting.
        /// </summary>
        MillingPocketting = 40,

        #endregion

        #region Treatment

        /// <summary>
        /// Treatment generic.
        /// </summary>
        Treatment = 41,

        /// <summary>
        /// Painting.
        /// </summary>
        Painting = 42,

        #endregion

        #region Assembly

        /// <summary>
        /// Assembly generic.
        /// </summary>
        Assembly = 43,

        #endregion

        #region SubAssembly

        /// <summary>
        /// SubAssembly generic.
        /// </summary>
        SubAssembly = 44,

        /// <summary>
        /// SubAssembly prs.
        /// </summary>
        SubAssemblyPrs = 45,

        /// <summary>
        /// SubAssembly folding.
        /// </summary>
        SubAssemblyFolding = 46,

        /// <summary>
        /// SubAssembly cut.
        /// </summary>
        SubAssemblyCut = 47,

        #endregion

        #region Shipping

        /// <summary>
        /// Shipping generic.
        /// </summary>
        Shipping = 48,

        #endregion

        #region Welding

        /// <summary>
        /// Welding generic.
        /// </summary>
        Welding = 49,

        #endregion

        #region Transformation

        /// <summary>
        /// Transformation generic.
        /// </summary>
        Transformation = 50,

        /// <summary>
        /// Transformation cut.
        /// </summary>
        TransformationCut = 51,

        /// <summary>
        /// Transformation drilling.
        /// </summary>
        TransformationDrilling = 52,

        /// <summary>
        /// Transformation grugeage.
        /// </summary>
        TransformationGrugeage = 53,

        /// <summary>
        /// Transformation folding.
        /// </summary>
        TransformationFolding = 54,

        /// <summary>
        /// Transformation chamfer.
        /// </summary>
        TransformationChamfer = 55,

        #endregion

        /// <summary>
        /// Connexion.
        /// </summary>
        Connexion = 56,
    }
}
