namespace Jalvavel.Solrozo.Base.Enums
{
    public enum RscEditorTypeAction
    {
        None = -1,

        ShowResources = 0,

        ShowCutMachine = 1,

        ShowResources_3DMachine = 2,

        ShowCutMachine_3DMachine = 3,

        ShowSection_3DMachine = 4,

        // Other-version members that the 4.1.1 CAM wrapper (040) opens the engine's resource editors by (the format catalog,
        // the 3D numerical parameters, the 3D types reference); own values (chosen).
        ConfigureFormatCatalog = 20,

        NumericalEditorParameters = 21,

        EditResource3DTypesReference = 22
    }
}
