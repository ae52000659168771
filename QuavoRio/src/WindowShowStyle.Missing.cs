namespace QuavoRio
{
    /// <summary>
    /// Written piece (no file holds it): the nCmdShow values of user32's ShowWindow, which
    /// TeklaHelper passes to it.
    /// </summary>
    internal enum WindowShowStyle : uint
    {
        Hide = 0,
        ShowNormal = 1,
        ShowMinimized = 2,
        ShowMaximized = 3,
        ShowNormalNoActivate = 4,
        Show = 5,
        Minimize = 6,
        ShowMinNoActivate = 7,
        ShowNoActivate = 8,
        Restore = 9,
        ShowDefault = 10,
        ForceMinimized = 11
    }
}
