namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// How the program was started, as the command line says.
    /// </summary>
    public enum Win32ApplicationContextMode
    {
        None,
        Win32Form,
        Service,
        ServiceWithComOLE,
        // of another version: ProcessDomainRunner (156) runs processes in this mode; no caller pins its value
        Process = 100,
        // of another version: Jalvavel.Win32's ServiceApplicationContext (185) runs a plain wait loop in this mode; own value (chosen)
        Console = 101,
        // of another version: the CN back end (138) runs its CncServiceProcess in this mode; own value (chosen)
        Dispatcher = 102,
        // of another version: 023's interface service runs its process in this mode when a manual filming station link is configured; own value (chosen)
        M2MService = 103,
        // of another version: 093's web API runs its PNI import process in this mode; own value (chosen)
        Plm = 104
    }
}
