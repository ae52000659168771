using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The kinds of viewport a manager creates; a flags mask, so ViewportType.All asks for every
    /// kind (GraphicControl.CreateViewports and CloseViewports take it as a mask). The bit values
    /// are chosen: no file pins them.
    /// </summary>
    // Long: the other-version names that 053's screens ask for need bits past the 32nd (chosen).
    [Flags]
    public enum ViewportType : long
    {
        Unknown = 0,
        Solid3D = 1 << 0,
        Mesh3D = 1 << 1,
        Solid2D = 1 << 2,
        CAM2D = 1 << 3,
        CAD = 1 << 4,
        GdiEMF = 1 << 5,
        EyeshotCam2D = 1 << 6,
        Rensaren2D = 1 << 7,
        Rensaren3D = 1 << 8,
        All = Solid3D | Mesh3D | Solid2D | CAM2D | CAD | GdiEMF | EyeshotCam2D | Rensaren2D | Rensaren3D,
        // Other-version names that ValvoNia.Services.Cad (055: src/Modeler converters and computers) asks for; left out of All, bits of their own: chosen.
        Bottom = 1 << 9,
        Front = 1 << 10,
        Right = 1 << 11,
        Isometric = 1 << 12,
        OneAxo = 1 << 13,
        OneBack = 1 << 14,
        OneFrontView = 1 << 15,
        OneLeftView = 1 << 16,
        Layout = 1 << 17,
        Custom = 1 << 18,
        // Other-version layouts that Jalvavel.Viewer (114: SelbeRelViewerManager) creates; left out of All, bits of their own: chosen.
        OneViewport = 1 << 19,
        MultipleViewports = 1 << 20,
        // Other-version view that Jalvavel.WorkshopDisplay (081: Project3DItemControl) creates and selects; left out of All, a bit of its own: chosen.
        Perspective = 1 << 21,
        // Other-version Eyeshot 3D and 2D viewports that Jalvavel.Interfaces.Plm's STEP import screen (116: FormImportStepManager) creates and looks up; left out of All, bits of their own: chosen.
        ViewportEyeshot3D = 1 << 22,
        ViewportEyeshot2D = 1 << 23,
        // Other-version 2D viewports that Jalvavel.Interfaces.Plm's DXF import screen (116: FormImportAutocadManager) creates and looks up; left out of All, bits of their own.
        Autocad2D = 1 << 24, // chosen
        Autocad2DViewport = 1 << 25, // chosen
        // Other-version layouts (two and four views) that 085's preview window creates; left out of All, bits of their own: chosen.
        Twos = 1 << 26,
        Fours = 1 << 27,
        // Other-version members: the centred and the pdf viewport 053's main shipping 2D preview creates; own bits (chosen).
        Center = 1 << 28,
        Pdf = 1 << 29,
        // Other-version members: the fast part and assembly viewports 053's affair screen selects after a preview option changes; the two last free bits (chosen).
        SinglePartFastPreview = 1 << 30,
        SinglePartAssemblyFastPreview = 1L << 31,
        // Other-version members: the fixed (no manipulation) and fit-to-model viewports 053's affair screen preview creates on its part preview and annotation managers; bits of their own: chosen.
        NoManip = 1L << 32,
        FitToModel = 1L << 33,
        // Other-version viewports of 053's plate nesting manager: the part viewport it refreshes (.DoFinalTasksAfterSave), the top view and the
        // nester's special viewport it creates (.OnNestdetAdded); bits of their own (chosen).
        Part = 1L << 47,
        DefaultTop = 1L << 48,
        DefaultNester_Special = 1L << 49,
        // Other-version layouts that 053's bar nesting screen (FormImbricationManager.Commands) creates for its preview and 3D
        // managers: an information viewport and the main/secondary component's main/secondary layouts; left out of All, bits of their own; chosen.
        AnyInformations = 1L << 51,
        MainComponentMainLayout = 1L << 52,
        MainComponentSecondaryLayout = 1L << 53,
        SecondaryComponentMainLayout = 1L << 54,
        // Other-version members: the nesting-information, information and document viewports 053's linear nesting
        // screen (FormLinearNestingManager) creates, and the cut, label, cut-list and part-plan previews it shows or hides by the
        // cutting's kind; left out of All, bits of their own (chosen).
        NestingInfo = 1L << 56,
        Info = 1L << 57,
        Document = 1L << 58,
        CutPreview = 1L << 59,
        PieceLabelPreview = 1L << 60,
        CutListPreview = 1L << 61,
        PartPlanPreview = 1L << 62,
    }
}
