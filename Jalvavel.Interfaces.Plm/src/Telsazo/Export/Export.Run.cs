/*
 * Runs one export. After a license check it loads part, bar, nesting and stock tables, choosing
 * them by the kind of export parameters. It then writes a CNC program per bar or per part. For
 * Rensaren or XBlade stations, it converts each program to HMI JSON and sends it to each station's
 * address. The parameter branch fills the partTable, nestBarTable, nestingTable and nestItemTable
 * fields and the list of station ids. The bar path runs whenever bars exist; otherwise the part
 * path runs. Program writing is handed to the export's window thread through InvokMethod, and the
 * file path it produced is read back afterwards. The thread culture is replaced for the whole run
 * and restored in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cn;
using ValvoNia.Services.Cad.Plate;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Enums;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Models;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Interfaces.Plm.Common;
using Jalvavel.Interfaces.Plm.Zalmeto.Export;
using VelviLor;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.RensarenEvent;
using FncFile = Jalvavel.Hmi.FncConvertion.File;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    public partial class Export : Processes.Base.Link.IProjectExport
    {
        public void Run(Processes.Api.Model.Link.ILinkData linkData, Processes.Base.Link.IExportThreadingManager exportThreading, string exportFolderPath, Processes.Api.Model.Link.ILinkExportParameters parameters)
        {
            // The license check sits outside the try, so a failure throws ProtectException before
            // the culture is touched, and the catch below never sees it.
            if (!this.CheckLicense())
                throw new ProtectException();
            try
            {
                // The global culture is cloned so that clearing the group separator does not
                // change Variables.Culture itself. With a separator of "," a value of 12345.6
                // would format as "12,345.6"; here it formats as "12345.6".
                var culture = (System.Globalization.CultureInfo)Variables.Culture.Clone();
                culture.NumberFormat.NumberGroupSeparator = "";
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                string exportName = linkData.Name;
                List<int> lWsIdList = new List<int>();
                // The part dictionary is recreated on every run, so nothing from a previous export
                // carries over.
                structureParts = new Dictionary<string, ValvoNia.Cad.Cam3D.ProjectStructure.Part>();
                // With MillingCycle 0 or 1 the export counts as a ten-program run. The only use of
                // this flag is to decide which Rensaren steps get a probing file.
                bool isTenPrograms = this.options.MillingCycle == 0 || this.options.MillingCycle == 1;
                // With null parameters no table is loaded and nothing is written; only the culture
                // is set and later restored.
                if (parameters != null)
                {
                    // The tables are cleared first, so any table a branch does not load stays
                    // null. The bar and part paths below test for null and empty before running.
                    partTable = null;
                    nestBarTable = null;
                    nestingTable = null;
                    nestItemTable = null;
                    int mefId = -1;
                    bool rensaren = false;
                    if (parameters is ProjectExportParameters)
                    {
                        ProjectExportParameters prexPar = (ProjectExportParameters)parameters;
                        // A project export needs a mef id of zero or more, a non-empty station
                        // list and a threading manager. Without them lWsIdList stays empty and no
                        // table is loaded.
                        if (prexPar.MefId > -1 && prexPar.WsIdList != null && prexPar.WsIdList.Count > 0)
                        {
                            if (exportThreading != null)
                            {
                                mefId = prexPar.MefId;
                                if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1)
                                {
                                    // Only the first station id is checked against -1, yet the
                                    // whole list is passed to the factories.
                                    if (prexPar.WsIdList != null && prexPar.WsIdList.Count > 0 && prexPar.WsIdList[0] > -1)
                                    {
                                        partTable = Part_Factory.GetPartsFromMefAndWs(mefId, prexPar.WsIdList);
                                        Fabdet_Factory.GetDispatchingForPart(mefId, prexPar.WsIdList);

                                    }
                                }
                                if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1)
                                {
                                    if (prexPar.WsIdList != null && prexPar.WsIdList.Count > 0 && prexPar.WsIdList[0] > -1)
                                    {
                                        nestBarTable = NestBar_Factory.GetByMefAndWs(mefId, prexPar.WsIdList);
                                        nestItemTable = NestItem_Factory.GetByMefId(mefId);
                                        nestingTable = Nesting_Factory.GetByMefId(mefId);
                                    }
                                }
                                // The station list is taken from the parameters only when the
                                // threading manager exists, because this whole block sits inside
                                // that check.
                                if (prexPar.WsIdList != null && prexPar.WsIdList.Count > 0)
                                    lWsIdList = prexPar.WsIdList;
                            }
                        }
                    }
                    else if (parameters is FabricationJobExportParameters)
                    {
                        FabricationJobExportParameters fi = (FabricationJobExportParameters)parameters;
                        // Parts, bars and nest items come from the first nesting id only, while
                        // nestingTable is loaded for every id in the list.
                        if (fi.NestingIdList != null && fi.NestingIdList.Count > 0 && fi.NestingIdList[0] > -1)
                        {
                            if (exportThreading != null)
                            {
                                int nesId = fi.NestingIdList[0];
                                mefId = fi.MefId;
                                partTable = Part_Factory.GetByNesId(nesId);

                                if (!string.IsNullOrEmpty(exportFolderPath) && fi.NestingIdList.Count > 0 && fi.NestingIdList[0] > -1)
                                {
                                    nestBarTable = NestBar_Factory.GetByNesId(fi.NestingIdList[0], false, true);
                                    nestItemTable = NestItem_Factory.GetByNesId(fi.NestingIdList[0]);
                                    nestingTable = Nesting_Factory.GetByNesId(fi.NestingIdList);
                                }

                                // The reader yields every station with export or feedback for the
                                // mef and nestings. Only positive ids are kept, and each one at
                                // most once. The finally closes the reader even if Read throws.
                                DbDataReader wsRows = Processing_Factory.GetWsWithExportOrFeedBack(fi.MefId, fi.NestingIdList, true);
                                try
                                {
                                    while (wsRows.Read())
                                    {
                                        int wsId = wsRows[Ws_Table.WS_ID].ToInt32();
                                        if(wsId > 0)
                                        {
                                            if (!lWsIdList.Contains(wsId))
                                                lWsIdList.Add(wsId);
                                        }
                                    }
                                }
                                finally
                                {
                                    wsRows.Close();
                                    wsRows.Dispose();
                                }

                                // When the reader gave no positive id, the ids come from the
                                // cutting view rows instead. ToInt32(0) turns a null WS_ID into 0,
                                // so the list may then hold zeros.
                                if (lWsIdList.Count <= 0)
                                    lWsIdList.AddRange(fi.OptimizeCuttingViewTable.Select(r => r.WS_ID.ToInt32(0)));
                            }
                        }
                    }
                    else if (parameters is HandlingExportParameters)
                    {
                        HandlingExportParameters hp = (HandlingExportParameters)parameters;
                        if (hp.BarIdList != null && hp.BarIdList.Count > 0 && hp.BarIdList[0] > -1)
                        {
                            if (exportThreading != null)
                            {
                                // Only the first bar id is used, both for the bar row and for its
                                // nest items. The station list comes straight from the parameters.
                                int barId = hp.BarIdList[0];
                                mefId = hp.MefId;
                                lWsIdList = hp.WsIdList;
                                if (!string.IsNullOrEmpty(exportFolderPath) && hp.BarIdList.Count > 0 && hp.BarIdList[0] > -1)
                                {
                                    nestBarTable = NestBar_Factory.GetById(hp.BarIdList[0]);
                                    nestItemTable = NestItem_Factory.GetByBarId(hp.BarIdList[0]);
                                }
                            }
                        }
                    }
                    else if (parameters is ElnoRa.Link.DefaultExportParameters)
                    {
                        ElnoRa.Link.DefaultExportParameters dp = (ElnoRa.Link.DefaultExportParameters)parameters;
                        // A default export loads parts by selection id only; bar and nesting
                        // tables stay null, so only the part path can run.
                        if (dp.SelectionId > -1)
                        {
                            if (exportThreading != null)
                            {
                                int slcId = dp.SelectionId;
                                if (!string.IsNullOrEmpty(exportFolderPath) && slcId > -1)
                                    partTable = Part_Factory.GetBySlcId(slcId);
                            }
                        }

                        if (dp.NestingIdList.Count > 0)
                        {
                        }

                    }                    
                    else if(parameters is Jalvavel.Processes.Plm.RensarenEvent.RensarenMessageParams rensarenMessageParas)
                    {
                        // These values are stored in fields rather than locals. rensarenStep is
                        // read again later, by the FNC-to-JSON conversion and by the panel toast
                        // in the part path.
                        rensarenStep = (RensarenStep)rensarenMessageParas.Step;
                        benchWorkArea = (BenchWorkArea)rensarenMessageParas.WorkingArea;
                        plateXPosition = rensarenMessageParas.PlateXPosition;
                        runOffSkip = rensarenMessageParas.RunOffSkip;
                        pointProbeEnable= rensarenMessageParas.PointProbeEnable;

                        if (!string.IsNullOrEmpty(rensarenMessageParas.ProjectName)
                            && !string.IsNullOrEmpty(rensarenMessageParas.PartName))
                        {                            
                            // In a ten-program run the probing file is written only for steps
                            // after Machine. Otherwise it is written for any step after None. For
                            // example, with MillingCycle 2 and step Machine the file is written;
                            // with MillingCycle 0 it is not.
                            if ((rensarenStep > RensarenStep.Machine && isTenPrograms) || rensarenStep > RensarenStep.None && !isTenPrograms)
                            {
                                // With project "P", part "A" and a step whose enum name is
                                // "Machine", the file name is "P_A_Machine.fnc".
                                string exportFileName = $"{rensarenMessageParas.ProjectName}_{rensarenMessageParas.PartName}_{rensarenStep}.fnc";
                                string probingFilePath = Path.Combine(exportFolderPath, exportFileName);
                                // The file is written only when the combined path resolves under
                                // the export folder; a name holding "..\" that leaves it is only
                                // logged.
                                if (IsPathInsideFolder(exportFolderPath, probingFilePath))
                                    File.WriteAllText(probingFilePath, rensarenMessageParas.ProbingData);
                                else
                                    Log.WriteLine(LogEventType.Information, $"Probing file not written, name outside export folder: {exportFileName}");
                            }

                            // The message's station id is added so that wsTable below includes it.
                            // That decides whether the run takes the Rensaren path.
                            lWsIdList.Add(rensarenMessageParas.WsId);

                            partTable = Part_Factory.GetByPceNamAndComNam(rensarenMessageParas.ProjectName, rensarenMessageParas.PartName);                           
                        }
                    }
                    // The station rows are fetched once for the distinct ids. The local function
                    // returns null for an id that has no row in this table.
                    Ws_Table wsTable = Ws_Factory.GetByIds(new HashSet<int>(lWsIdList));
                    Ws_Row GetWsFromWsid(int wsId) => wsTable.FirstOrDefault(w => w.WS_ID.ToInt32(0) == wsId);
                    // A single Rensaren or XBlade CNC station is enough to switch the whole run to
                    // the JSON/HMI path.
                    rensaren = wsTable.Any(w => w.IsRensarenOrXBladeCnc());
                    // The state the bar and part program writers read.
                    gd runState = new gd { dym = this, exportFolderPath = exportFolderPath, exportName = exportName, rensaren = rensaren, IsTenPrograms = isTenPrograms, parameters = parameters, wsTable = wsTable };
                    bool writeMachineXml = true;
                    if (rensaren)
                    {
                        machineConfiguration = new MachineConfiguration();
                        // The machine configuration is read only from the first Rensaren or XBlade
                        // row, and only when it has a non-blank address. That one configuration is
                        // then used for every bar and part.
                        Ws_Row firstWs = wsTable.FirstOrDefault(w => w.IsRensarenOrXBladeCnc());
                        if (firstWs != null)
                        {
                            if (!string.IsNullOrWhiteSpace(firstWs.WS_IP_ADDRESS.ToString()))
                            {
                                try
                                {
                                    if (firstWs.WS_TELSAZO != DBNull.Value)
                                    {
                                        // WS_TELSAZO is stored as UTF-16 bytes holding JSON, despite
                                        // the variable name.
                                        string xml = Encoding.Unicode.GetString((byte[])firstWs.WS_TELSAZO);
                                        // writeMachineXml turns false only when the stored
                                        // configuration holds a Machine section. If parsing
                                        // throws, the error is logged and shown,
                                        // machineConfiguration keeps its empty instance, and
                                        // writeMachineXml stays true.
                                        machineConfiguration = JsonConvert.DeserializeObject<MachineConfiguration>(xml);
                                        if (machineConfiguration.Machine != null)
                                            writeMachineXml = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                    MessageBox.Show(ex.Message);
                                }

                            }
                        }
                    }
                    else
                        writeMachineXml = false;

                    // When bars were loaded, the bar path runs and any loaded parts are ignored,
                    // because the part path is an else branch.
                    if (nestBarTable != null && nestBarTable.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        int progress = 0;
                        // Distinct nesting ids select the stock rows, and the stock rows give the
                        // distinct profile and material ids. The stock, profile and material
                        // tables are fields, filled before they are passed to ExportRensarenIso.
                        List<int> nesIdBradavan = nestBarTable.Select(b => b.NES_ID.ToInt32(0)).Distinct().ToList();
                        neststkTable = Neststk_Factory.GetByNesIds(nesIdBradavan);
                        HashSet<int> prfIdBradavan = neststkTable.Select(s => s.PRF_ID.ToInt32(0)).Distinct().ToHashSet();
                        profileTable = Profile_Factory.GetByIds(prfIdBradavan);
                        List<int> matIdBradavan = neststkTable.Select(s => s.MAT_ID.ToInt32(0)).Distinct().ToList();
                        materialTable = Material_Factory.GetByIds(matIdBradavan);
                        SawingMacros sawingMacroMode = SawingMacros.Standard;
                        // Parameters are loaded for every requested station but read for
                        // lWsIdList[0] only, so the list must be non-empty here. An empty list
                        // throws, and the run ends in the outer catch.
                        WSPARAM_Table wsParamTable = WSPARAM_Factory.GetByWsIds(new HashSet<int>(lWsIdList));
                        // A CutMacro above zero selects Macro mode. If CutMacroStandard is also
                        // true, the mode becomes MacroExt. Otherwise the mode stays Standard.
                        if (wsParamTable.GetParameterValue(lWsIdList[0], NormeLin.Plm.Enums.WSPARAM.CutMacro, WsParamType.Integer).ToInt32() > 0)
                        {
                            sawingMacroMode = SawingMacros.Macro;
                            if (wsParamTable.GetParameterValue(lWsIdList[0], NormeLin.Plm.Enums.WSPARAM.CutMacroStandard, WsParamType.Integer).ToBoolean())
                                sawingMacroMode = SawingMacros.MacroExt;
                        }
                        MachineType machinetype = MachineType.Plasma;
                        // A MachineType parameter of 1 selects Saw; any other value leaves Plasma.
                        if (wsParamTable.GetParameterValue(lWsIdList[0], NormeLin.Plm.Enums.WSPARAM.MachineType, WsParamType.Integer).ToInt32() == 1)
                            machinetype = MachineType.Saw;

                        // Rensaren
                        bool isFncExportOk = true;
                        if (rensaren)
                        {
                            // Station ids come from rows already in wsTable, and duplicates are
                            // dropped. Each Rensaren station therefore receives the ISO package
                            // once.
                            List<int> rensarenDirectIsoWsId = wsTable.Where(w => w.IsRensarenOrXBladeCnc()).Select(w => w.WS_ID.ToInt32(0)).ToList();
                            List<int> rensarenWsDirectIso = new List<int>();
                            rensarenDirectIsoWsId.ForEach(a =>
                            {
                                if (!rensarenWsDirectIso.Contains(a))
                                    rensarenWsDirectIso.Add(a);
                            });
                            if (rensarenWsDirectIso.Count > 0)
                            {
                                ExportRensarenIso ExpRensarenIso = new ExportRensarenIso(neststkTable, nestingTable, materialTable, profileTable);
                                // The working path handed to the ISO builder lies under the base
                                // folder and is named per company id.
                                string tmp = $"RensarenIso_{CurrentCompany.ID}";
                                string fullPath = Path.Combine(Param.sBaseFolder, tmp);
                                // One collection is built for all bars, written to the export
                                // folder and then sent unchanged to every Rensaren station.
                                ObjectsListCollection collectionRensarenIso = ExpRensarenIso.GetExportRensarenISO(fullPath, nestBarTable, false, options.StockManagement);
                                string json = JsonConvert.SerializeObject(collectionRensarenIso, Formatting.Indented);
                                // Without a program object name the file falls back to the mef id.
                                // For example, mef 12 gives "mef_12.gmxx".
                                string name = string.IsNullOrEmpty(ExpRensarenIso.PgmObjectName) ? $"mef_{mefId}.gmxx" : $"{ExpRensarenIso.PgmObjectName}.rensaren.iso";
                                File.WriteAllText(Path.Combine(exportFolderPath, name), json);
                                // Every id here came from a wsTable row, so the lookup always
                                // finds a row.
                                IEnumerable<string> ips = rensarenWsDirectIso.Select(GetWsFromWsid).Select(w => w.WS_IP_ADDRESS.ToString());
                                foreach (var ip in ips)
                                {
                                    // The helper is disposed in finally even when a send throws.
                                    // The exception still ends the loop, so later stations get
                                    // nothing, and the error reaches the outer catch.
                                    HmiHelper machineController = new HmiHelper(ip);
                                    try
                                    {
                                        machineController.SendObjects(collectionRensarenIso);
                                    }
                                    finally
                                    {
                                        machineController?.Dispose();
                                    }
                                }
                            }
                            // When every requested station is Rensaren, the ISO package already
                            // covers them, so the per-bar FNC pass and the warning are both
                            // skipped.
                            if (rensarenWsDirectIso.Count >= lWsIdList.Distinct().Count(id => id > 0))
                            {
                                // For example, requested ids {5, 7, 0} give two distinct positive
                                // ids. If stations 5 and 7 are both Rensaren, 2 >= 2 holds and the
                                // per-bar pass is skipped. If only 5 is, 1 >= 2 fails and the
                                // per-bar pass still runs.
                                isFncExportOk = false;
                                writeMachineXml = false;
                            }
                        }

                        // isFncExportOk is true when there are no Rensaren stations, or when at
                        // least one requested station is not Rensaren.
                        if (isFncExportOk)
                        {
                            // Within the per-bar pass with Rensaren, writeMachineXml can only be
                            // false because a configuration with a non-null Machine was read.
                            // Machine.Type and Machine.ToolTypes are therefore used below without
                            // a null check on Machine.
                            bool isZalmetoOrRensaren = rensaren;
                            // The per-bar pass runs for non-Rensaren exports, or for Rensaren only
                            // when a machine setup was read.
                            if (!isZalmetoOrRensaren || !writeMachineXml)
                            {
                                int barIndex = 0;
                                // The pass object is built once and shared by every bar's program
                                // object. The sawing mode, though, is also set on each bar's fnc
                                // further down.
                                ge barPass = new ge { dyo = runState, sawingMacro = sawingMacroMode };
                                foreach (NestBar_Row barRow in nestBarTable)
                                {
                                    // Calcolo fnc 
                                    fnc = new CFnc(options.PPCParamFromExportOptions(barRow.WS_ID.ToInt32()));
                                    // Tipo macchina
                                    if (isZalmetoOrRensaren)
                                        fnc.Parameters.Tang = (int)machineConfiguration.Machine.Type.Value;
                                    // Parametri Macro operazioni
                                    if (isZalmetoOrRensaren)
                                    {
                                        // A macro flag is set only when its section is present in
                                        // the configuration. A fresh CFnc per bar means flags
                                        // never carry over from the previous bar.
                                        if (machineConfiguration.Programming.MacroCope != null)
                                            fnc.Parameters.IsCopingMacro = true;
                                        if (machineConfiguration.Programming.MacroMill != null)
                                            fnc.Parameters.IsMillingMacro = true;
                                    }

                                    // Parametri Operazioni di marcatura
                                    if (isZalmetoOrRensaren)
                                    {
                                        if (machineConfiguration.Programming.ReaJet != null)
                                            fnc.Parameters.IsMarkingInkjet = true;
                                        if (machineConfiguration.Programming.Plasma != null)
                                            fnc.Parameters.IsMarkingPlasma = true;
                                        if (machineConfiguration.Programming.Scribing != null)
                                            fnc.Parameters.IsScribing = true;
                                        // Back-web scribing needs scribing enabled and both side
                                        // values above zero; for example, values 5 and 0 leave it
                                        // off.
                                        if (fnc.Parameters.IsScribing && fnc.Parameters.ScribingBackWebFixedSide > 0 && fnc.Parameters.ScribingBackWebOppSide > 0)
                                            fnc.Parameters.IsScribingBackWeb = true;
                                        // Only an entry with the key "cutter" and the value true
                                        // turns on disk marking; other tool keys are ignored.
                                        if (machineConfiguration.Machine.ToolTypes != null && machineConfiguration.Machine.ToolTypes.Count > 0)
                                        {
                                            foreach (var toolTypes in machineConfiguration.Machine.ToolTypes)
                                            {
                                                string tool = toolTypes.Key;
                                                bool active = toolTypes.Value;
                                                if (tool == "cutter" && active)
                                                    fnc.Parameters.IsMarkingDisk = true;
                                            }
                                        }
                                        if (fnc.Parameters.IsMarkingDisk)
                                        {

                                            if (machineConfiguration.Setup.Mark.Units != null && machineConfiguration.Setup.Mark.Units.Count > 0)
                                            {
                                                // The disk string is built only while it is empty.
                                                // So only the first cutter unit that has characters
                                                // contributes, in dictionary order. For example,
                                                // keys 'A' then 'B' give "AB", and a later unit is
                                                // ignored.
                                                for (int i = 0; i < machineConfiguration.Setup.Mark.Units.Count; i++)
                                                {
                                                    if (machineConfiguration.Setup.Mark.Units[i].Type == MarkingUnitConfigurationEnum.ThirdCutter || machineConfiguration.Setup.Mark.Units[i].Type == MarkingUnitConfigurationEnum.SecondCutter || machineConfiguration.Setup.Mark.Units[i].Type == MarkingUnitConfigurationEnum.FirstCutter)
                                                    {
                                                        if (machineConfiguration.Setup.Mark.Units[i].CharacterPositionOnDisk != null && machineConfiguration.Setup.Mark.Units[i].CharacterPositionOnDisk.Count > 0)
                                                        {
                                                            if (string.IsNullOrEmpty(fnc.Parameters.MarkingDiskString))
                                                            {
                                                                foreach (var CharPosOnDisk in machineConfiguration.Setup.Mark.Units[i].CharacterPositionOnDisk)
                                                                {
                                                                    char chr = CharPosOnDisk.Key;
                                                                    byte pos = CharPosOnDisk.Value;
                                                                    fnc.Parameters.MarkingDiskString += chr.ToString();
                                                                }
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                                    // Parametri di lavorazione
                                    if (isZalmetoOrRensaren)
                                        fnc.Parameters.ModeLength = 1;
                                    else
                                        fnc.Parameters.ModeLength = 0;
                                    // Sawing mode and machine type are set on every bar's fnc,
                                    // whichever path the station is on.
                                    fnc.Parameters.ModeMsaw = sawingMacroMode;
                                    fnc.Parameters.MachineType = machinetype;
                                    // Progress is the share of bars done so far. With 3 bars, the
                                    // values around each bar go 0 and 33, then 33 and 66, then 66
                                    // and 100.
                                    progress = (int)((float)barIndex / nestBarTable.Count * 100);
                                    exportThreading.ReportProgress(progress);
                                    // These defaults mean "no handling data". They are replaced
                                    // only for handling exports, which supply lot total, code,
                                    // modality, bar length and bar value.
                                    int hanTot = -1;
                                    int hanCnw = -1;
                                    int hanMod = -1;
                                    double hanLen = double.NaN;
                                    string hanCst = null;
                                    if (parameters is HandlingExportParameters) { HandlingExportParameters hndl = (HandlingExportParameters)parameters; hanTot = hndl.LotTot; hanCnw = hndl.CnwCode; hanMod = hndl.Modality; hanLen = hndl.BarLen; hanCst = hndl.BarCst; }

                                    // The bar's program is written on the thread of the export's window.
                                    gh barProgram = new gh { dys = barPass, barRow = barRow, hanTot = hanTot, hanCnw = hanCnw, hanMod = hanMod, hanLen = hanLen, hanCst = hanCst, fncFilePath = "" };
                                    ((ElnoRa.IMethodInvoker)exportThreading).InvokMethod(barProgram.dyt);
                                    // The path is read back only after InvokMethod returns. An
                                    // empty path means no program file, so no JSON is built or
                                    // sent for this bar.
                                    string fncFilePath = barProgram.fncFilePath;
                                    barIndex++;
                                    progress = (int)((float)barIndex / nestBarTable.Count * 100);
                                    exportThreading.ReportProgress(progress);
                                    if (rensaren)
                                    {
                                        if (!string.IsNullOrEmpty(fncFilePath))
                                        {
                                            Log.WriteLine(LogEventType.Debug, "Converting jsonfile from Fnc");
                                            // The bar's FNC file is converted to the HMI object
                                            // collection with the transfer extension and then
                                            // passed through ConvertToTpa before serialization.
                                            ObjectsListCollection jsonFile = FncFile.FncFile2HmiJson(fncFilePath, TFileExtentions.transfer, null, null, options.StockManagement);
                                            Log.WriteLine(LogEventType.Debug, "Conversion end");
                                            ConvertToTpa(jsonFile);
                                            Log.WriteLine(LogEventType.Debug, "Start serialization");
                                            var json = JsonConvert.SerializeObject(jsonFile);
                                            string fileNameOnly = Path.GetFileNameWithoutExtension(fncFilePath);
                                            // The JSON sits beside the FNC file. For example,
                                            // "C:\out\B1.fnc" gives "C:\out\B1.rensaren.json".
                                            File.WriteAllText(Path.Combine(Path.GetDirectoryName(fncFilePath), $"{fileNameOnly}.rensaren.json"), json, System.Text.Encoding.UTF8);
                                            // Stations without an address are skipped. The
                                            // dictionary is keyed by address, so two stations
                                            // sharing one make ToDictionary throw, which ends the
                                            // run in the outer catch.
                                            Dictionary<string, string> rensarenCncs = wsTable.Where(w => w.IsRensarenOrXBladeCnc() && !string.IsNullOrEmpty(w.WS_IP_ADDRESS.ToString())).Select(w => new
                                            {
                                                ip = w.WS_IP_ADDRESS.ToString(),
                                                name = w.WS_NAM.ToString()
                                            }).ToDictionary(a => a.ip, a => a.name);
                                            foreach (string ip in rensarenCncs.Keys)
                                            {
                                                // The station's name is shown as the export name
                                                // before its send, so progress names the station
                                                // being served.
                                                exportThreading.SetExportName(rensarenCncs[ip], false);
                                                HmiHelper machineController = new HmiHelper(ip);
                                                try
                                                {
                                                    Log.WriteLine(LogEventType.Debug, $"Send jsonfile {rensarenCncs[ip]} start");
                                                    machineController.SendObjects(jsonFile);
                                                    Log.WriteLine(LogEventType.Debug, $"Send jsonfile {rensarenCncs[ip]} end");
                                                }
                                                finally
                                                {
                                                    machineController?.Dispose();
                                                }
                                            }
                                            Log.WriteLine(LogEventType.Debug, "End sending json file to Zalmeto (rensaren)");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (partTable != null && partTable.Count > 0)
                    {
                        // This is the same gate as the bar path: Rensaren runs only when a machine
                        // setup was read.
                        if (!rensaren || !writeMachineXml)
                        {
                            // The part path runs when no bars were loaded. It follows the same
                            // gate as the bar path.
                            exportThreading.ReportProgress(0);
                            int progress = 0;
                            // Materials come from the distinct material ids of the parts; a part
                            // with no material becomes id 0 through ToInt32(0).
                            materialTable = Material_Factory.GetByIds(partTable.Select(s => s.MAT_ID.ToInt32(0)).Distinct().ToList());
                            int selId = 0;
                            using (Cam3DPartTableManager partPartTable = new Cam3DPartTableManager(partTable, null))
                            {
                                // The update level must be set before Load, since Load reads the
                                // parts at that level before the rows are walked.
                                partPartTable.Context.Level = Cam3DUpdateLevel.Level4And1;
                                partPartTable.Load();

                                foreach (Cam3DPartRowManager partRow in partPartTable.Rows)
                                {
                                    // Every part uses the options of the first requested station,
                                    // so lWsIdList must hold at least one id, or First throws.
                                    fnc = new CFnc(options.PPCParamFromExportOptions(lWsIdList.First()));

                                    if (rensaren)
                                        fnc.Parameters.Tang = (int)machineConfiguration.Machine.Type.Value;

                                    // Every material row is added to this part's fnc with the same
                                    // fixed WS value and mild-steel code, whatever the row
                                    // describes.
                                    if (materialTable != null)
                                    {
                                        foreach (Material_Row mr in materialTable)
                                        {
                                            matEntity = new MatEntity();
                                            matEntity.M = mr.MAT_DES.ToString();
                                            matEntity.WS = 7.85;
                                            matEntity.CM = FncMaterialCode.MildSteel;
                                            fnc.Materials.Add(matEntity);
                                        }
                                    }

                                    // Progress is reported only before each part. With 4 parts it
                                    // reads 0, 25, 50, then 75, and no 100 is reported here.
                                    progress = (int)((float)selId / partTable.Count * 100);
                                    exportThreading.ReportProgress(progress);
                                    // The part's program is written on the thread of the export's window.
                                    gi partProgram = new gi { dyu = runState, partRow = partRow, fncFilePath = "" };
                                    ((ElnoRa.IMethodInvoker)exportThreading).InvokMethod(partProgram.dyv);
                                    string fncFilePath = partProgram.fncFilePath;
                                    selId++;
                                    if (rensaren)
                                    {
                                        if (!string.IsNullOrEmpty(fncFilePath))
                                        {
                                            // A part whose first profile is a beam is converted
                                            // with an empty extension and skips ConvertToTpa;
                                            // every other part uses the transfer extension.
                                            bool isZalmetoPart = partRow.Cam3D.BaseData.Profiles.First().Type == SectionType.Beam;
                                            int milCycle = 0;
                                            // milCycle stays 0 unless Tang is 42. In that case it
                                            // is MillingCycle plus one, so MillingCycle 1 gives 2.
                                            if (fnc.Parameters.Tang == 42)
                                                milCycle = fnc.Parameters.MillingCycle + 1;
                                            Log.WriteLine(LogEventType.Debug, "Converting jsonfile from FNC");
                                            // The flag after StockManagement is true only when
                                            // Tang is 42 and a Rensaren step past None was
                                            // received.
                                            ObjectsListCollection jsonFile = FncFile.FncFile2HmiJson(fncFilePath, (isZalmetoPart == true) ? string.Empty: TFileExtentions.transfer, null, null, this.options.StockManagement, (fnc.Parameters.Tang == 42 && rensarenStep != RensarenStep.None), milCycle, null);
                                            Log.WriteLine(LogEventType.Debug, "Conversion end");

                                            if (!isZalmetoPart)
                                            {
                                                ConvertToTpa(jsonFile);
                                            }
                                            Log.WriteLine(LogEventType.Debug, "Start serialization");
                                            var json = JsonConvert.SerializeObject(jsonFile);
                                            string fileNameOnly = Path.GetFileNameWithoutExtension(fncFilePath);
                                            File.WriteAllText(Path.Combine(Path.GetDirectoryName(fncFilePath), $"{fileNameOnly}.rensaren.json"), json, System.Text.Encoding.UTF8);

                                            Dictionary<string, string> rensarenCncs = wsTable.Where(w => w.IsRensarenOrXBladeCnc() && !string.IsNullOrEmpty(w.WS_IP_ADDRESS.ToString())).Select(w => new
                                            {
                                                ip = w.WS_IP_ADDRESS.ToString(),
                                                name = w.WS_NAM.ToString()
                                            }).ToDictionary(a => a.ip, a => a.name);
                                            foreach (string cncIp in rensarenCncs.Keys)
                                            {
                                                exportThreading.SetExportName(rensarenCncs[cncIp], false);
                                                HmiHelper machineController = new HmiHelper(cncIp);
                                                try
                                                {
                                                    Log.WriteLine(LogEventType.Debug, $"Send jsonfile {rensarenCncs[cncIp]} start");
                                                    // A toast follows only when the send returns a
                                                    // non-null result, a step past None was received and
                                                    // the Message parameter is set.
                                                    if (machineController.SendObjects(jsonFile) != null)
                                                    {
                                                        if ((int)rensarenStep > (int)RensarenStep.None)
                                                        {
                                                            if (fnc.Parameters.Message)
                                                            {
                                                                // The toast always goes to the address of the first
                                                                // row in wsTable, whichever station was just sent
                                                                // to.
                                                                HmiHelper panelResponder = new HmiHelper(wsTable.GetFirst().WS_IP_ADDRESS.ToString());
                                                                try
                                                                {
                                                                    string panelMessage = $"{fileNameOnly}{Environment.NewLine}";
                                                                    panelResponder.PutToastMessage(Variables.panelMessage, new Dictionary<string, string>() {
                                                                        {"message", panelMessage }
                                                                    }, true, 2);
                                                                }
                                                                finally
                                                                {
                                                                    panelResponder?.Dispose();
                                                                }
                                                            }

                                                        }

                                                    }

                                                    Log.WriteLine(LogEventType.Debug, $"Send jsonfile {rensarenCncs[cncIp]} end");
                                                }
                                                finally
                                                {
                                                    machineController?.Dispose();
                                                }

                                            }
                                            Log.WriteLine(LogEventType.Debug, "End sending json file to Zalmeto (rensaren)");
                                        }
                                    }

                                }
                            }
                        }

                    }
                    // A true value here means Rensaren stations were present but no machine setup
                    // was available, so nothing was sent.
                    if (writeMachineXml)
                    {
                        // The warning names only the first station in wsTable, even when several
                        // were requested.
                        string reason = Traduction.TradWord("Impossibile_inviare") + ":" + wsTable.FirstOrDefault()?.WS_NAM.ToString();
                        // Handling exports only log the reason, while every other kind shows a
                        // warning box.
                        if (parameters is HandlingExportParameters)
                            Log.WriteLine(LogEventType.Information, reason);
                        else
                            ElnoRa.MessageBox.Show(reason, Traduction.TradWord("Warning"), SP_Message_Image.Warning);
                    }
                }
            }
            catch (UserCanceledOperationException)
            { throw; }
            catch (Exception ex)
            {
                // Any error other than a cancel is added to the threading manager's log and not
                // rethrown. Without a manager the error is dropped.
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
            }
            finally
            {
                // The thread gets back the global culture object itself, not the modified clone,
                // whether the run ends normally or through an exception.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        private static bool IsPathInsideFolder(string folder, string path)
        {
            // An empty folder stands for the current directory. Trailing separators are trimmed
            // and one is added back, so "C:\exp" and "C:\exp\" both become "C:\exp\", and
            // "C:\exp2\x" then fails the prefix test.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The full path resolves any "..". For example, "C:\exp\..\x.fnc" becomes "C:\x.fnc"
            // and fails the test against "C:\exp\". The comparison ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
