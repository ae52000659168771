using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Graphic managers as flags; a manager is picked when all of its bits are set in the mask, so
    /// All must list every flag. Bits as in ValvoNia.UI.Cad.ManagerType.
    /// </summary>
    // Long: the other-version names that 053's screens ask for need bits past the 32nd (chosen).
    [Flags]
    public enum ManagerType : long
    {
        All = PartPreview | AssemblyPreview | BarNestingPreview | PlateNestingPreview | NestingPartPreview | NestingStockPreview | PartDimensioning | PartAutocad2D | PartDrafter | NestingRemain | ProjectPreview | SupervisorPreview | StepPreview | ProfilePreview,

        Unknown = 0,
        PartPreview = 1 << 0,
        AssemblyPreview = 1 << 1,
        BarNestingPreview = 1 << 2,
        PlateNestingPreview = 1 << 3,
        NestingPartPreview = 1 << 4,
        NestingStockPreview = 1 << 5,
        PartDimensioning = 1 << 6,
        PartAutocad2D = 1 << 7,
        PartDrafter = 1 << 8,
        NestingRemain = 1 << 9,
        ProjectPreview = 1 << 10,
        // managers of this version that ValvoNia.UI.Cad.ManagerType does not hold: their own bits
        SupervisorPreview = 1 << 11,
        StepPreview = 1 << 12,
        ProfilePreview = 1 << 13,
        // Other-version managers that ValvoNia.Services.Cad (055: src/Modeler converters and computers) asks for; no manager of this
        // version has them (left out of All), bits of their own: chosen.
        Graphics3DManager = 1 << 14,
        GraphicsPropertiesManager = 1 << 15,
        Matter = 1 << 16,
        BasicModeler = 1 << 17,
        Opengl = 1 << 18,
        Opengl2D = 1 << 19,
        Part = 1 << 20,
        Anotation = 1 << 21,
        Profile = 1 << 22,
        // Other-version manager that Jalvavel.Viewer (114: SelbeRelViewerManager) adds and activates; no manager of this version has it (left out of All), a bit of its own: chosen.
        HandleEntities = 1 << 23,
        // Other-version manager that Jalvavel.WorkshopDisplay (081: Project3DItemControl) adds and activates for a project's 3D view; left out of All, a bit of its own: chosen.
        Modeling = 1 << 24,
        // Other-version manager that Jalvavel.Interfaces.Plm's STEP import screen (116: FormImportStepManager) adds and activates; left out of All, a bit of its own: chosen.
        EyeshotManager = 1 << 25,
        // Other-version manager that Jalvavel.Interfaces.Plm's DXF import screen (116: FormImportAutocadManager) adds and activates; left out of All, a bit of its own.
        Autocad2DModeler = 1 << 26, // chosen
        // Other-version workshop views that 085's preview window registers (zone, waiting, machine and workshop); no manager
        // of this part handles them (PreviewControl.AddManager refuses them); bits of their own: chosen.
        Zone = 1 << 27,
        Wait = 1 << 28,
        Machine = 1 << 29,
        Workshop = 1 << 30,
        // Other-version member: the manager 053's main shipping 2D preview adds; the last free bit (chosen).
        Graphics = 1L << 31,
        // Other-version member: the hatch manager the base nesting manager's preview (053 FormNestingManager.BuildPreviewControl) adds after
        // PartDimensioning; no manager of this version has it (left out of All), a bit of its own: chosen.
        Hatch = 1L << 35,
        // Other-version managers of 053's plate nesting manager's preview (.OnNestdetAdded: the base manager of its 2D/top views and the
        // DXF manager of the nester's special view); left out of All, bits of their own (chosen).
        Base = 1L << 47,
        Dxfs = 1L << 48,
        // Other-version managers that 053's bar nesting screen (FormImbricationManager.Commands) adds to its preview: the preview
        // manager and the 3D manager; no manager of this version has them (left out of All), bits of their own; chosen.
        SpPreviewManager = 1L << 51,
        Manager3D = 1L << 52,
    }
}
