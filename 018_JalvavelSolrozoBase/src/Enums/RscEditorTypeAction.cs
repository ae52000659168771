namespace Jalvavel.Solrozo.Base.Enums
{
    public enum RscEditorTypeAction
    {
        None = -1,

        ShowResources = 0,

        ShowCutMachine = 1,

        ShowResources_3DMachine = 2,

        ShowCutMachine_3DMachine = 3,

        ShowSection_3DMachine = 4
    }
}
