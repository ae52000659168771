namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// An import that creates fabrication jobs. Its callers (the interface service, the link configuration)
    /// use it through the members of ILinkImport.
    /// </summary>
    public interface IFabricationJobImport : ILinkImport
    {
    }
}
