/*
 * Null-object implementation of ICncDllFile: every text property returns an empty string, Type is
 * CncDllType.Null and LinkObject is null.
 */
using System.Xml;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Plm.Cnc
{

    public class CncDllFileEmpty : ICncDllFile
    {
        public string FileName => string.Empty;

        public string Description => string.Empty;

        public string Version  => string.Empty;

        public string Libelle => string.Empty;

        public string FullName => string.Empty;

        public CncDllType Type => CncDllType.Null;

        public ILinkObject LinkObject => null;

        /// <summary>
        /// Ignores both arguments and reads nothing from the configuration.
        /// </summary>
        public void OpenConfig(XmlDocument xmlDocConfig, string cnc = null)
        {
        }



    }
}
