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
        ServiceWithComOLE
    }
}
