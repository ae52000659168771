/*
 * Feeds the input columns of feedback rows to a link object and, for handling tables, writes the
 * values the link returns back into those rows and their stock entries. GetInputValues turns one
 * SelectProcessing row into an InputValues. BuildCncFile and BuildHandlingTable wrap these in an
 * InputValuesList and pass it to LinkObject.Run. ReadConfig passes the configuration string to the
 * link's DeserializeOptions, and SaveAfterRun reports the link's save option as seen after
 * BuildCncFile.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Plm.CamBuild;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.Link;

#nullable disable
namespace Jalvavel.Processes.Plm.Cnc;

public class CncDllFilePostproNew : CncDllFilePostpro
{
    /// <summary>
    /// Set by BuildCncFile when the link's options ask for a save; nothing resets it, so once true
    /// it stays true for the life of this object.
    /// </summary>
    private bool saveAfterRun;

    public override bool SaveAfterRun
    {
        get
        {
            return this.saveAfterRun;
        }
    }

    public override CncDllType Type
    {
        get
        {
            return CncDllType.PostproNew;
        }
    }

    public CncDllFilePostproNew(
        string fileName,
        string description,
        string version,
        ILinkPostPro linkObject)
        : base(fileName, description, version, linkObject)
    {
    }

    public override void ReadConfig(string configString)
    {
        LinkObject.DeserializeOptions(configString);
    }

    /// <summary>
    /// This two-string overload is not supported by the link-based type and always throws.
    /// </summary>
    public override bool BuildCncFile(string camName, string fncName)
    {
        throw new NotSupportedException();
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
        InputValuesList inputValuesList = new InputValuesList();
        ((ICollection<InputValues>) inputValuesList).Add(GetInputValues(process));
        bool flag = LinkObject.Run(cncFilePath, inputValuesList, empId, context);
        // GetOptions may return null, in which case the flag is left as it was.
        if (LinkObject.GetOptions() != null && LinkObject.GetOptions().SaveAfterRun)
            this.saveAfterRun = true;
        return flag;
    }

    public override bool BuildHandlingTable(
        SelectProcessingList processList,
        int empId,
        object context)
    {
        InputValuesList inputValuesList = new InputValuesList();
        foreach (SelectProcessing process in processList)
            ((ICollection<InputValues>) inputValuesList).Add(GetInputValues(process));
        // Runs all rows in one call with an empty file path. The loop below reads NewPcsId,
        // HeatNumber and Length back from the same InputValues objects that were passed to Run.
        bool flag = LinkObject.Run(string.Empty, inputValuesList, empId, context);
        foreach (InputValues inputValues in (Collection<InputValues>) inputValuesList)
        {
            // The id remap is applied whatever Run returned: each process whose PcsId matches gets
            // the new id.
            if (inputValues.NewPcsId > 0)
            {
                foreach (SelectProcessing process in processList)
                {
                    if (process.PcsId == inputValues.PcsId)
                        process.SetNewPcsId(inputValues.NewPcsId);
                }
            }
            // Only when Run succeeded are the heat number and length copied to the matching rows
            // and to every StockInfo of that process.
            if (flag)
            {
                foreach (SelectProcessing process in processList)
                {
                    if (process.PcsId == inputValues.PcsId)
                    {
                        ((Row) process.ViewFeedbackManRow)[global::abc.lch(79069)] = (object) inputValues.HeatNumber;
                        ((Row) process.ViewFeedbackManRow)[global::abc.lch(79063)] = (object) inputValues.Length;
                        PcsStockInfo stockInfo = process.StockInfo;
                        // The null check covers both a missing StockInfo and a missing StockInfos
                        // list.
                        if ((stockInfo != null ? stockInfo.StockInfos : (IEnumerable<StockInfo>) null) != null)
                        {
                            foreach (StockInfo stockInfo1 in process.StockInfo.StockInfos)
                            {
                                stockInfo1.Length = (Measurement) inputValues.Length;
                                stockInfo1.HeatNumber = inputValues.HeatNumber;
                            }
                        }
                    }
                }
            }
        }
        return flag;
    }

    public InputValues GetInputValues(SelectProcessing process)
    {
        return new InputValues()
        {
            PcsId = (int) process.ViewFeedbackManRow.PCS_ID,
            Quantity = (int) process.ViewFeedbackManRow.INPUT_QTY,
            HeatNumber = process.ViewFeedbackManRow.INPUT_CST.ToString(),
            Storage = process.ViewFeedbackManRow.INPUT_STR.ToString(),
            Location = process.ViewFeedbackManRow.INPUT_LOC.ToString(),
            Length = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(process.ViewFeedbackManRow.INPUT_BAR_LEN, 0)
        };
    }
}
