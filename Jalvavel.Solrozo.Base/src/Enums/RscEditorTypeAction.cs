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

        EditResource3DTypesReference = 22,

        // Other-version members that the 4.1.3 CAM wrapper (042) opens the engine's resource editors by (the part size editor,
        // the 3D parameters, the 3D info, the general 3D editor); own values (chosen).
        PartSizeEditor = 30,

        ReonModelCutter = 31,

        TubeCutAssistant = 32,

        Default = 33,
        // Other-version members that the 4.1.2 R1 CAM wrapper (178) opens the engine's 3D resource editors by (the 3D
        // parameters, the 3D info, the general 3D editor); own values (chosen).
        SequenceTubes = 40,
        ReloadingList = 41,
        EdtingPath = 42,
        // Other-version members that the 4.0.3 CAM wrapper (080) opens the engine's resource editors by (the 2D parameters, the
        // 2D resource, the 3D parameters, the 3D info, the general 3D editor); own values (chosen).
        EditResourceParameters = 50,
        EditResource = 51,
        Edit3DParameters = 52,
        Edit3DInfo = 53,
        Edit3D = 54,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        Execute = 55,
        New = 56,
        Quit = 57
    }
}
