namespace Jalvavel.RabbitMQInstall.OSVersionInfo
{
    /// <summary>
    /// The operating system a version is checked against.
    /// </summary>
    public class OSVersion
    {
        public WindowsName Name { get; }
        public SoftwareArchitecture Architecture { get; }

        public OSVersion(WindowsName name, SoftwareArchitecture architecture)
        {
            this.Name = name;
            this.Architecture = architecture;
        }
    }
}
