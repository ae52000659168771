namespace Jalvavel.SqlServerInstall.OSVersionInfo
{
    /// <summary>
    /// The operating system an edition is checked against.
    /// </summary>
    public class OSVersion
    {
        public WindowsName Name { get; }
        public SoftwareArchitecture Architecture { get; }
        public ServicePackVersion ServicePack { get; }
        public OSProductType ProductType { get; }

        public OSVersion(WindowsName name, SoftwareArchitecture architecture, ServicePackVersion servicePack, OSProductType productType)
        {
            this.Name = name;
            this.Architecture = architecture;
            this.ServicePack = servicePack;
            this.ProductType = productType;
        }

        public override string ToString()
        {
            return this.Name + " " + this.Architecture;
        }
    }
}
