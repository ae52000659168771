/*
 * Drives a native CNC post-processor library loaded from FileName. The XML configuration kept by
 * ReadConfig is saved as an ini file in the temp folder, and its path is passed with the "POSTPRO"
 * argument to the library's Traitement call. The per-piece BuildCncFile first builds a CAM file
 * with CamBuilderProcessing from the process and the optional stock data. It then hands the
 * grouped CAM path to the library and removes the temp ini and CAM files afterwards. This type has
 * no link object, reports no save after a run and builds no handling table.
 */
using static ValvoNia.Base.DllImport.CncDll;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ValvoNia.Base;
using ValvoNia.Base.DynamicDll;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using NormeLin.Plm.CamBuild;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.Link;

#nullable disable
namespace Jalvavel.Processes.Plm.Cnc;

public class CncDllFilePostproOld : CncDllFilePostpro
{
    /// <summary>
    /// Parsed configuration from ReadConfig, written out as an ini file before each library call.
    /// </summary>
    private XmlDocument xmlDocConfig;

    public override bool SaveAfterRun
    {
        get
        {
            return false;
        }
    }

    public override CncDllType Type
    {
        get
        {
            return CncDllType.Postpro;
        }
    }

    public CncDllFilePostproOld(string fileName, string description, string version)
        : base(fileName, description, version, (ILinkPostPro) null)
    {
    }

    public override void ReadConfig(string configString)
    {
        xmlDocConfig = XmlHelper.GetXmlDocument(configString);
    }

    /// <summary>
    /// Writes the ini to one fixed name in the temp folder and passes camName and fncName straight
    /// to the library; any exception is logged and turned into false.
    /// </summary>
    public override bool BuildCncFile(string camName, string fncName)
    {
        try
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), global::abc.lch(78876));
            IniXmlManager.Open(this.xmlDocConfig).SaveAs(path);
            using (IDynamic dynamic = CncDynamic.Load(FileName))
                dynamic.Traitement(path, "POSTPRO", camName, fncName, global::abc.lch(78885), global::abc.lch(78887), global::abc.lch(78885));
            return true;
        }
        catch (Exception ex)
        {
            Log.WriteLog(LogEventType.Error, ex.Message);
            return false;
        }
    }

    public override bool BuildCncFile(
        SelectProcessing process,
        StockInfo stockInfo,
        string cncFilePath,
        int index,
        int total,
        int qte,
        int empId,
        bool handling,
        object context,
        CodePage codePage)
    {
        // Lets a run go ahead without ReadConfig by saving an empty configuration.
        if (this.xmlDocConfig == null)
            this.xmlDocConfig = new XmlDocument();
        // context becomes the builder's last argument only when it is a boxed int; any other
        // value, including null, gives 0.
        CamBuilderProcessing camBuilderProcessing = new CamBuilderProcessing(new List<int>()
        {
            process.PcsId
        }, process.Quantity, process.BarPcsId, false, !(context is int) ? 0 : (int) context);
        // A code page of -1 keeps the builder's default encoding; any other value sets
        // FileEncoding.
        if ((int) codePage != -1)
            camBuilderProcessing.FileEncoding = Encoding.GetEncoding(new CodePage?(codePage));
        // Without stock info the bar fields stay as the builder set them. Lengths and widths are
        // converted to metric before they are assigned.
        if (stockInfo != null)
        {
            camBuilderProcessing.BarLength = new double?(stockInfo.Length.ToMetric());
            camBuilderProcessing.BarCod = stockInfo.HeatNumber;
            camBuilderProcessing.BarSta = stockInfo.Location;
            camBuilderProcessing.BarWidth = new double?(stockInfo.Width.ToMetric());
            camBuilderProcessing.BarStr = stockInfo.Storage;
            camBuilderProcessing.BarMaterial = stockInfo.Material;
            camBuilderProcessing.BarRmk = stockInfo.Certificate;
            camBuilderProcessing.BarProfile = stockInfo.Profile;
        }
        // Handling is only switched on here, never set to false.
        if (handling)
            camBuilderProcessing.Handling = true;
        // Exceptions from Build or the library are not caught here. The finally blocks still
        // remove the temp ini and both CAM files, and each delete logs its own failure so that the
        // other deletes still run.
        try
        {
            camBuilderProcessing.Build(false, false);
            // A new GUID on each call gives each run its own ini file name.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + global::abc.lch(84941));
            try
            {
                IniXmlManager.Open(this.xmlDocConfig).SaveAs(path);
                // The last three arguments are the quantity, total minus index, and total, as
                // strings. For index 2 of total 5 they are qte, "3" and "5".
                using (IDynamic dynamic = CncDynamic.Load(FileName))
                    dynamic.Traitement(path, "POSTPRO", ((CamBuilder) camBuilderProcessing).GetGroupedCamPath(), cncFilePath, qte.ToString(), (total - index).ToString(), total.ToString());
            }
            finally
            {
                if (System.IO.File.Exists(path))
                {
                    try
                    {
                        System.IO.File.Delete(path);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "", "", false);
                    }
                }
            }
        }
        finally
        {
            if (System.IO.File.Exists(((CamBuilder) camBuilderProcessing).GetSelectedCamPath()))
            {
                try
                {
                    System.IO.File.Delete(((CamBuilder) camBuilderProcessing).GetSelectedCamPath());
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "", "", false);
                }
            }
            if (System.IO.File.Exists(((CamBuilder) camBuilderProcessing).GetGroupedCamPath()))
            {
                try
                {
                    System.IO.File.Delete(((CamBuilder) camBuilderProcessing).GetGroupedCamPath());
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "", "", false);
                }
            }
        }
        // Reached only when no exception escaped, so true means the build and the library call
        // returned normally.
        return true;
    }

    public override bool BuildHandlingTable(
        SelectProcessingList processList,
        int empId,
        object context)
    {
        // Handling tables are not built by this type; false is returned without any work.
        return false;
    }
}
