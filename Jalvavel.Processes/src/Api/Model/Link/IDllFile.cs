using System.Xml;

namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// Can be used by UI applications to interact with custom links
    /// </summary>
    public interface IDllFile
    {
        /// <summary>
        /// Returns true or false to report the import outcome; auto tells whether the run is
        /// automatic.
        /// </summary>
        bool RunImport(XmlDocument xmlDocConfig, string exportDirectory, bool auto, string exportName, int cpyId);
    }
}
