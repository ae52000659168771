/*
 * Sends a CNC file through a native library loaded from FileName. It passes the library an ini
 * file written from the XML configuration kept by ReadConfig, together with the "TRANSMISSION"
 * argument.
 */
using static ValvoNia.Base.DllImport.CncDll;
using System;
using System.IO;
using System.Xml;
using ValvoNia.Base;
using ValvoNia.Base.DynamicDll;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Base.Link;

#nullable disable
namespace Jalvavel.Processes.Plm.Cnc;

public class CncDllFileTransmissionOld : CncDllFileTransmission
{
    private XmlDocument xmlDocConfig;

    public override CncDllType Type
    {
        get
        {
            return CncDllType.Transmission;
        }
    }

    public CncDllFileTransmissionOld(string fileName, string description, string version)
        : base(fileName, description, version, (ILinkTransmission) null)
    {
    }

    public override void SendFile(
        string cncFilerPath,
        int pcsId,
        int barPcsId,
        int index,
        int total,
        CodePage codePage)
    {
        try
        {
            // The ini file goes to the same fixed name in the temp folder on each call.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), global::abc.lch(79050));
            IniXmlManager.Open(this.xmlDocConfig).SaveAs(path);
            // The last argument is one string when index equals total and another string
            // otherwise. For example, with index 3 of total 3 the first string is used.
            using (IDynamic dynamic = CncDynamic.Load(FileName))
                dynamic.Transmission(path, "TRANSMISSION", cncFilerPath, index.ToString(), string.Empty, index == total ? global::abc.lch(79067) : global::abc.lch(79065));
        }
        catch (Exception ex)
        {
            // Failures are logged and then passed on to the caller.
            Log.WriteLog(LogEventType.Error, ex.Message);
            throw;
        }
    }

    public override void ReadConfig(string configString)
    {
        xmlDocConfig = XmlHelper.GetXmlDocument(configString);
    }
}
