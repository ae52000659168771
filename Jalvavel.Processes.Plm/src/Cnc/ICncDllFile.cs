/*
 * Describes a CNC library file by its names, version, type and link object; OpenConfig receives a
 * configuration XmlDocument and an optional cnc name that defaults to null.
 */
using Jalvavel.Processes.Api.Model.Link;
using System.Xml;

namespace Jalvavel.Processes.Plm.Cnc
{
    public interface ICncDllFile
    {
        string FileName { get; }
        string Description { get; }
        string Version { get; }
        string Libelle { get; }
        string FullName { get; }

        CncDllType Type { get; }
        ILinkObject LinkObject { get; }
        void OpenConfig(XmlDocument xmlDocConfig, string cnc = null);
    }
}
