namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Worker and the members after it count up from Main, which is 1.
    /// </summary>
    public enum ThreadType
    {
        Default = 0,
        Main = 1,
        Worker,
        Preview3D,
        Checking,
        Security,
        ThreadManager,
        Database,
        Computation,
        // Another version's name (the splash screen's loading thread in Jalvavel.Forms), given its own value.
        Wait,
        // Another version's name (the thread of a graphic work unit in ValvoNia.UI.Cad), given its own value.
        Thread,
        // Another version's name (the worker thread of a process run by Jalvavel.Forms.FormProcess), given its own value.
        Background,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits) register their threads under; values of their own, chosen.
        Graphics,
        Preview,
        UserThread,
        PreviewPartWorks,
        Work,
        Task,
        Mesh,
        Full,
        Other,
        // Other-version names of the threads that more ElnoRa.Graphics work units (169, WorkUnits A-M) register; values of their own, chosen.
        WorkUnit,
        PreviewWorkUnit,
        Modeling,
        Draw,
        Drafter,
        // The name Jalvavel.Forms.Data's SpFormRibbonDroitManager (143) registers its start-up thread under, as Background.
        BACKGROUND = Background
    }


}
