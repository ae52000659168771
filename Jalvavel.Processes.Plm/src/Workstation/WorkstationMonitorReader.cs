/*
 * Builds one monitoring item per workstation for a supervisor view, combining workstation lists,
 * database feedback and production-check rows, and readings taken over the network. OnRun picks
 * one of three paths from its arguments: a single workstation, an employee's workstations, or a
 * company's workstations. Every path starts with LoadWorkstations(wsList), which creates the
 * items, pings each workstation, and reads a first status and alarm code either through a Melbevan
 * driver or, in one batch, through the Rensaren reader. The single and company paths then call
 * LoadLiveMonitoringResults, which fills the feedback and check tooltips and clears the live
 * fields, and then LoadRensarenLiveMonitoringResults, which reads those fields again in full, so
 * these two calls must stay in that order. Translated alarm and message texts are cached in a
 * static dictionary that every instance shares and that is also passed to the Rensaren reader.
 */
using System;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Trad_Alr;
using NormeLin.Plm.Trad_Ws_Alr;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.Rensaren;

namespace Jalvavel.Processes.Plm.Workstation
{
    /// <summary>
    /// Runs as an application process. OnRun reads the arguments, fills
    /// param.Result.MonitoringResults, and reports start, completion or abort through the base
    /// class. Two events let a host supply the workstations and companies. When no handler is
    /// attached, the services are called directly.
    /// </summary>
    public class WorkstationMonitorReader : ApplicationProcess<WorkstationMonitorReaderArgs, WorkstationMonitorReaderResult>
    {
        /// <summary>
        /// Handler type for a host that supplies the workstation list itself. The list it returns
        /// replaces the WorkstationService lookup in LoadWorkstations(empId, companyId).
        /// </summary>
        public delegate System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> WMWorkstationsLoadRequiredEventHandler(object sender, WMWorkstationsLoadEventArgs e);
        /// <summary>
        /// When several handlers are attached, invoking the delegate returns only the last
        /// handler's list.
        /// </summary>
        public event WMWorkstationsLoadRequiredEventHandler WMWorkstationsLoadRequired;
        /// <summary>
        /// Static cache of translated alarm and message texts, shared by every instance and thread.
        /// Keys are built from the language, the workstation id and the two codes. The shown code
        /// only ever adds entries and never removes them. Each access here is made under a lock on
        /// the dictionary itself, and the same object is handed to the Rensaren reader.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> _dicAlarmMsg = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Process identifier returned to the base class. Text below is the label that OnRun uses
        /// in its log messages.
        /// </summary>
        public override string Name
        {
           get { return "AppPrdSupervisorDataWsLoad"; }
        }

        public override string Text
        {
            get { return "Workstation monitoring reader"; }
        }

        /// <summary>
        /// Handler type for a host that supplies a Company by id. LoadCompanies falls back to
        /// CompanyService when no handler is attached or the handler returns null.
        /// </summary>
        public delegate Jalvavel.Processes.Api.Model.Company CompanyLoadRequiredEventHandler(object sender, CompanyLoadEventArgs e);
        public event CompanyLoadRequiredEventHandler CompanyLoadRequired;
        /// <summary>
        /// Workstation parameter lookup. It is created on the first Melbevan read that needs
        /// default Db and Offset values and is then reused for the life of this instance, so it
        /// holds only the parameters of the workstations in the list of that first call.
        /// </summary>
        private NormeLin.Plm.WSPARAM.WsParamGetter _wsParamGetter;

        public WorkstationMonitorReader()
            : base()
        { }

        /// <summary>
        /// Employee path, used by OnRun when no workstation id is given. It gets the list through
        /// LoadWorkstations(empId, cpyId) and returns the items from the first pass only. It does
        /// not call LoadLiveMonitoringResults or LoadRensarenLiveMonitoringResults and does not set
        /// FbkAlert. These items therefore carry no feedback data, no check tooltip and no
        /// translated alarm text.
        /// </summary>
        public System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> GetMonitoringWorkstationsByEmployeeIdCompanyId(int empId, int cpyId)
        {
            // This is the overload that goes through the event or the service, not the overload
            // that takes an array.
            System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = LoadWorkstations(empId, cpyId);

            return LoadWorkstationsMonitoring(cpyId, workstations.ToArray());
        }

        /// <summary>
        /// Wraps LoadWorkstations(wsList) with an information log and a timing log, and cpyId
        /// appears only in the first log text. The returned list is never null, because
        /// LoadWorkstations catches its own exceptions and returns whatever it has built so far.
        /// </summary>
        private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> LoadWorkstationsMonitoring(int cpyId, Jalvavel.Processes.Api.Model.Workstation[] wsList)
        {
            OnLog(ValvoNia.Base.Enums.LogEventType.Information, "Load elements for workstation feedback/monitoring supervisor for company " + cpyId.ToString());

            // Times only the LoadWorkstations call. The later database and live passes made by the
            // callers are not included.
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            {
                stopWatch.Reset();
                stopWatch.Start();

                System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> result = LoadWorkstations(wsList);

                stopWatch.Stop();
                OnLog(ValvoNia.Base.Enums.LogEventType.Information, String.Format("Load elements for workstations feedback/monitoring supervisor applied in {0} ms", stopWatch.ElapsedMilliseconds), "");

                return result;
            }
        }

        /// <summary>
        /// Database pass over the items that LoadWorkstations already created. For each workstation
        /// with a matching item it writes the last feedback element, the employee, the end date and
        /// the tooltip, then the tooltip for unfinished production checks, and finally clears the
        /// fields that LoadRensarenLiveMonitoringResults reads again. Workstations without a
        /// matching item are skipped. Nothing here catches exceptions, so a failing lookup ends the
        /// whole call and goes up to the caller.
        /// </summary>
        private void LoadLiveMonitoringResults(System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> wsItems, Jalvavel.Processes.Api.Model.Workstation[] wsList)
        {
            //-- garbage collector resource fix
            System.GC.Collect();
            System.GC.Collect();
            //--

            if (wsList == null || wsList.Length == 0)
                return;

            // A single query covers all workstations. The dictionary maps a workstation id to its
            // rows of unfinished production checks, and a workstation with no such rows has no
            // key, which leads to the null tooltip further down. The HashSet removes duplicate ids
            // before the query.
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Data.DataRow>> notTerminatedChecking = NormeLin.Plm.Feedback.CheckingProduction_Factory.GetNotTerminatedWithWSAndBreak(new System.Collections.Generic.HashSet<int>(wsList.Select(ws => ws.Id)));
            foreach (Jalvavel.Processes.Api.Model.Workstation ws in wsList)
            {
                // Items are matched by WsId. If two items share an id, the first one is used.
                Jalvavel.Processes.Api.Model.MonitoringWorkstationItem monWsItem = wsItems.FirstOrDefault(item => item.WsId == ws.Id);
                if (monWsItem != null)
                {

                    // These defaults stay when neither feedback id is positive or the feedback row
                    // is not found: an empty element, an empty employee, and a default DateTime,
                    // which gives 0 ticks below.
                    string strLastEmployee = string.Empty;
                    string strLastElement = string.Empty;
                    DateTime dtfdbk = new DateTime();
                    //-- Load Last Feedback
                    if (ws.LastFeebackCslId > 0)
                    {
                        // The row is read by id and only the first result is used. A missing row
                        // keeps the defaults above and sets no tooltip.
                        NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row lastFdbkCsl = (NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetById(ws.LastFeebackCslId)).FirstOrDefault();
                        if (lastFdbkCsl != null)   //-- par precaution
                        {
                            strLastEmployee = lastFdbkCsl.FFC_OPE.ToString();
                            dtfdbk = lastFdbkCsl.FFC_DAT_FIN.ToDateTime();
                            // A reference counts as present when its text form is not blank, and
                            // the first one present wins, in the order bundle, bar, part. A bundle
                            // label is "L. " plus FFC_MEF, then " - " and the bundle order, for
                            // example "L. 12 - 3". The prefix is already in strLastElement when
                            // the test below runs, so the separator is always added: an empty
                            // FFC_MEF still gives "L.  - 3".
                            if (!string.IsNullOrWhiteSpace(lastFdbkCsl.BDL_ID.ToString()))
                            {
                                strLastElement = "L. ";
                                strLastElement += lastFdbkCsl.FFC_MEF.ToString();
                                if (!string.IsNullOrWhiteSpace(strLastElement))
                                    strLastElement += " - ";
                                // First throws when the bundle id finds no row, and nothing in
                                // this method catches it. The bar and part lookups below behave
                                // the same way.
                                strLastElement += ((NormeLin.Plm.Bundle.Bundle_Row)(NormeLin.Plm.Bundle.Bundle_Factory.GetById(lastFdbkCsl.BDL_ID.ToInt32()).First())).BDL_ORD.ToString();
                                strLastElement = strLastElement.Trim();
                            }
                            else if (!string.IsNullOrWhiteSpace(lastFdbkCsl.BAR_ID.ToString()))
                            {
                                strLastElement = "P. ";
                                strLastElement += lastFdbkCsl.FFC_BON.ToString();
                                if (!string.IsNullOrWhiteSpace(strLastElement))
                                    strLastElement += " - ";
                                strLastElement += ((NormeLin.Plm.NestBar.NestBar_Row)(NormeLin.Plm.NestBar.NestBar_Factory.GetById(lastFdbkCsl.BAR_ID.ToInt32()).First())).BAR_IDT.ToString();

                                strLastElement = strLastElement.Trim();
                            }
                            else if (!string.IsNullOrWhiteSpace(lastFdbkCsl.PCE_ID.ToString()))
                            {
                                strLastElement = "Pi. ";
                                if (!string.IsNullOrWhiteSpace(lastFdbkCsl.PCE_NAM.ToString()))
                                {
                                    strLastElement += lastFdbkCsl.PCE_NAM.ToString();
                                }
                                else
                                {
                                    strLastElement += ((NormeLin.Plm.Part.Part_Base_Row)(NormeLin.Plm.Part.Part_Factory.GetById(lastFdbkCsl.PCE_ID.ToInt32()).First())).PCE_NAM.ToString();
                                }
                            }

                            // The tooltip holds profile, material and length on separate lines. A
                            // fourth line with the width is added only when the width is above 0.
                            // The tooltip is set even when no element label was built.
                            monWsItem.LastElementTooltip = lastFdbkCsl.FFC_PRF.ToString()
                                + System.Environment.NewLine + lastFdbkCsl.FFC_MAT.ToString()
                                + System.Environment.NewLine + lastFdbkCsl.FFC_LEN.ToString();
                            if (lastFdbkCsl.FFC_WDT.ToLong() > 0)
                                monWsItem.LastElementTooltip += System.Environment.NewLine + lastFdbkCsl.FFC_WDT.ToString();
                        }
                    }
                    else if (ws.LastFeebackRawId > 0)
                    {
                        NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Row lastFdbkRaw = (NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Factory.GetById(ws.LastFeebackRawId)).FirstOrDefault();
                        if (lastFdbkRaw != null)   //-- par precaution
                        {
                            strLastEmployee = lastFdbkRaw.FFR_OPE.ToString();
                            dtfdbk = lastFdbkRaw.GetDateEnd();
                            if (!string.IsNullOrWhiteSpace(lastFdbkRaw.BAR_ID.ToString()))
                            {
                                strLastElement = "P. ";
                                strLastElement += lastFdbkRaw.FFR_BON.ToString();
                                if (!string.IsNullOrWhiteSpace(strLastElement))
                                    strLastElement += " - ";
                                strLastElement += ((NormeLin.Plm.NestBar.NestBar_Row)(NormeLin.Plm.NestBar.NestBar_Factory.GetById(lastFdbkRaw.BAR_ID.ToInt32()).First())).BAR_IDT.ToString();

                                strLastElement = strLastElement.Trim();
                            }
                            else if (!string.IsNullOrWhiteSpace(lastFdbkRaw.PCE_ID.ToString()))
                            {
                                strLastElement = "Pi. ";
                                if (!string.IsNullOrWhiteSpace(lastFdbkRaw.PCE_NAM.ToString()))
                                {
                                    strLastElement += lastFdbkRaw.PCE_NAM.ToString();
                                }
                                else
                                {
                                    strLastElement += ((NormeLin.Plm.Part.Part_Base_Row)(NormeLin.Plm.Part.Part_Factory.GetById(lastFdbkRaw.PCE_ID.ToInt32()).First())).PCE_NAM.ToString();
                                }

                            }

                            monWsItem.LastElementTooltip = lastFdbkRaw.FFR_PRF.ToString()
                            + System.Environment.NewLine + lastFdbkRaw.FFR_MAT.ToString()
                            + System.Environment.NewLine + lastFdbkRaw.FFR_LEN.ToString();
                            if (lastFdbkRaw.FFR_WDT.ToLong() > 0)
                                monWsItem.LastElementTooltip += System.Environment.NewLine + lastFdbkRaw.FFR_WDT.ToString();
                        }

                    }
                    // These three fields are written for every matched item. A workstation with no
                    // feedback gets empty strings and a FeedbackEndDate of 0.
                    monWsItem.LastElement = strLastElement;
                    monWsItem.Employee = strLastEmployee;
                    monWsItem.FeedbackEndDate = dtfdbk.Ticks;

                    // -- Load last unfinished check production
                    if (notTerminatedChecking.ContainsKey(ws.Id))
                    {
                        // Column names come from the ENotTerminatedProduction descriptions, so the
                        // rows must carry those column names.
                        if (notTerminatedChecking[ws.Id][0][ENotTerminatedProduction.IS_BEGIN.GetDescription<ENotTerminatedProduction>()].ToBoolean() == true)
                        {
                            monWsItem.CheckingProductionTooltip = "AJUSTAGE EN COURS " + notTerminatedChecking[ws.Id][0]["BEGINNING_DATE"].ToString();
                        }
                        else
                        {
                            // Each list groups rows under a label and gathers the BAR_IDT values
                            // seen for that label, and the HashSet drops repeated identifiers. A
                            // Tuple cannot be changed, but Item2 refers to the set, so adding to
                            // it updates the grouped entry in place.
                            System.Collections.Generic.List<System.Tuple<string, System.Collections.Generic.HashSet<string>>> partName = new System.Collections.Generic.List<System.Tuple<string, System.Collections.Generic.HashSet<string>>>();
                            System.Collections.Generic.List<System.Tuple<string, System.Collections.Generic.HashSet<string>>> barName = new System.Collections.Generic.List<System.Tuple<string, System.Collections.Generic.HashSet<string>>>();
                            System.Collections.Generic.List<System.Tuple<string, System.Collections.Generic.HashSet<string>>> thisBundle = new System.Collections.Generic.List<System.Tuple<string, System.Collections.Generic.HashSet<string>>>();
                            // Each row goes into exactly one group, chosen in the order part name,
                            // bar code, bundle name. A row where all three are blank adds nothing.
                            // A blank BAR_IDT still creates the group, with an empty set.
                            foreach (System.Data.DataRow oneLine in notTerminatedChecking[ws.Id])
                            {
                                string pName = oneLine[ENotTerminatedProduction.PCE_ID_NAME.GetDescription<ENotTerminatedProduction>()].ToTrimNullable();
                                string barCode = oneLine[ENotTerminatedProduction.BAR_CODE.GetDescription<ENotTerminatedProduction>()].ToTrimNullable();
                                string bundleName = oneLine[ENotTerminatedProduction.BUNDLE_NAME.GetDescription<ENotTerminatedProduction>()].ToTrimNullable();
                                string barIdt = oneLine[ENotTerminatedProduction.BAR_IDT.GetDescription<ENotTerminatedProduction>()].ToTrimNullable();
                                if (!string.IsNullOrWhiteSpace(pName))
                                {
                                    // Find is a linear search using ordinal string equality, so
                                    // labels that differ only in case form separate groups.
                                    var item = partName.Find(t => t.Item1 == pName);
                                    if (item != null)
                                    {
                                        if(!string.IsNullOrWhiteSpace(barIdt))
                                            item.Item2.Add(barIdt);
                                    }
                                    else
                                        partName.Add(System.Tuple.Create(pName, !string.IsNullOrWhiteSpace(barIdt) ? 
                                            new System.Collections.Generic.HashSet<string> { barIdt } : new System.Collections.Generic.HashSet<string>()));
                                }
                                else if (!string.IsNullOrWhiteSpace(barCode))
                                {
                                    // A bar code group uses "code - length" as its label. For
                                    // example, code C7 with BAR_LEN 6000 gives "C7 - 6000", so the
                                    // same code with another length forms a separate group.
                                    string barCodeName = barCode + " - " + oneLine[ENotTerminatedProduction.BAR_LEN.GetDescription<ENotTerminatedProduction>()].ToTrim();
                                    var item = barName.Find(t => t.Item1 == barCodeName);
                                    if (item != null)
                                    {
                                        if (!string.IsNullOrWhiteSpace(barIdt))
                                            item.Item2.Add(barIdt);
                                    }
                                    else
                                        barName.Add(System.Tuple.Create(barCodeName, !string.IsNullOrWhiteSpace(barIdt) ?
                                            new System.Collections.Generic.HashSet<string> { barIdt } : new System.Collections.Generic.HashSet<string>()));
                                }
                                else if (!string.IsNullOrWhiteSpace(bundleName))
                                {
                                    // A bundle group uses "name - order" as its label, built the
                                    // same way as the bar code label.
                                    string barThisBundle = bundleName + " - " + oneLine[ENotTerminatedProduction.BUNDLE_ORD.GetDescription<ENotTerminatedProduction>()].ToTrim() ;
                                    var item = thisBundle.Find(t => t.Item1 == barThisBundle);
                                    if (item != null)
                                    {
                                        if (!string.IsNullOrWhiteSpace(barIdt))
                                            item.Item2.Add(barIdt);
                                    }
                                    else
                                        thisBundle.Add(System.Tuple.Create(barThisBundle, !string.IsNullOrWhiteSpace(barIdt) ?
                                            new System.Collections.Generic.HashSet<string> { barIdt } : new System.Collections.Generic.HashSet<string>()));
                                }
                            }
                            // If every row was skipped, this branch does not assign
                            // CheckingProductionTooltip, and it keeps whatever value it already
                            // had.
                            if ((partName != null && partName.Count > 0)
                                || (barName != null && barName.Count > 0)
                                || (thisBundle != null && thisBundle.Count > 0))
                            {
                                // Worked example with no part rows and one bar code row (C7,
                                // length 6000, identifier B4): the result is "Par articles: / Par
                                // codes barres: Code barre: [C7 - 6000 LMT: [B4]]". The order of
                                // identifiers inside a set follows HashSet enumeration, which is
                                // not guaranteed.
                                string str = "Par articles:";
                                if (partName != null && partName.Count > 0)
                                {
                                    // Example output: " Article: [P1 LMT: [B1,B2];P2 LMT: [B3]]".
                                    // Both the inner and the outer list brackets are closed here.
                                    str += " Article: [" + string.Join(";", partName.Select(t => t.Item1 + " LMT: [" + string.Join(",", t.Item2) + "]")) + "]";
                                }
                                if (barName != null && barName.Count > 0)
                                {
                                    // str starts as non-blank, so a header is always added
                                    // before the barcode and bundle sections.
                                    if (!string.IsNullOrWhiteSpace(str))
                                        str += " / Par codes barres:";
                                    str += " Code barre: [" + string.Join(";", barName.Select(t => t.Item1 + " LMT: [" + string.Join(",", t.Item2) + "]")) + "]";
                                }
                                // With all three lists filled, the sections appear in the order
                                // articles, bar codes, bundles, separated by " / ".
                                if (thisBundle != null && thisBundle.Count > 0)
                                {
                                    if (!string.IsNullOrWhiteSpace(str))
                                        str += " / Par lots:";
                                    str += " Ce lot: [" + string.Join(";", thisBundle.Select(t => t.Item1 + " LMT: [" + string.Join(",", t.Item2) + "]")) + "]";
                                }
                                monWsItem.CheckingProductionTooltip = str;
                            }
                        }
                    }
                    else
                        //-- by default "non renseigné"
                        monWsItem.CheckingProductionTooltip = null;

                    // The live fields are reset here so stale values are not shown. The Melbevan and
                    // Rensaren reads that follow fill them in again.
                    monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.UnDefined;
                    // live monitoring data --> wait for rensaren service response before show data
                    monWsItem.Program = string.Empty;
                    // Single.MinValue and the empty strings here act as not-yet-read values until
                    // the next pass writes real readings. A workstation that the next pass does
                    // not read keeps them.
                    monWsItem.Capacity = System.Single.MinValue;
                    monWsItem.BarLength = 0;

                    monWsItem.AlarmTooltip = string.Empty;
                    monWsItem.Alarm = string.Empty;
                }
            }
            return;
        }

        /// <summary>
        /// This is the live pass: ping, then a direct Melbevan read, or Rensaren batching for
        /// Rensaren/Xblade machines. The whole body sits in an empty catch, so any failure leaves
        /// the items partly updated and reports nothing.
        /// </summary>
        private void LoadRensarenLiveMonitoringResults(System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> wsItems, Jalvavel.Processes.Api.Model.Workstation[] wsList, ValvoNia.Base.Enums.Langue lgMsg = ValvoNia.Base.Enums.Langue.FRANCAIS)
        {
            // This method works on the same items and workstations as LoadLiveMonitoringResults,
            // which must run first because it sets WsItemStatus to UnDefined and clears the fields
            // written here.
            try
            {
                //-- garbage collector resource fix
                System.GC.Collect();
                System.GC.Collect();
                //--

                if (wsList == null || wsList.Length == 0)
                    return;
                // The list is created only when the first Rensaren or Xblade workstation is found.
                // If it is still null after the loop, no batch call is needed.
                System.Collections.Generic.List<Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderWsArgs> rensarenSupaWsArgs = null;
                foreach (Jalvavel.Processes.Api.Model.Workstation ws in wsList)
                {
                    Jalvavel.Processes.Api.Model.MonitoringWorkstationItem monWsItem = wsItems.FirstOrDefault(item => item.WsId == ws.Id);
                    // Workstations without a matching item or with a blank address are skipped
                    // entirely, so their status stays UnDefined.
                    if (monWsItem != null && !string.IsNullOrWhiteSpace(ws.IpAddress))
                    {
                        bool status = false;
                        // Each workstation is pinged again here, with a 1000 ms timeout. A
                        // PingException leaves status false, which marks the workstation Offline,
                        // and the Ping is disposed in every case.
                        var ping = new System.Net.NetworkInformation.Ping();
                        try
                        {
                            status = (ping.Send(ws.IpAddress, 1000).Status
                                            == System.Net.NetworkInformation.IPStatus.Success);
                        }
                        catch (System.Net.NetworkInformation.PingException)
                        { }
                        finally
                        { ping.Dispose(); }

                        // The outcomes are: an unreachable workstation is Offline; a reachable one
                        // that is not a Telsazo machine is Started with no further reads; a
                        // Telsazo machine that is not Rensaren or Xblade is read through Melbevan;
                        // the rest are queued for the batch.
                        if (status)
                        {
                            if (ws.IsTelsazoMachine())
                            {
                                if (ws.IsRensarenOrXblade() == false)
                                {
                                    // One driver is created per workstation and disposed when the
                                    // using block ends. A null driver yields Online instead of
                                    // Started.
                                    using (var driver = Jalvavel.Logic.Services.Melbevan.MelbevanApi.GetInstance(ws.IpAddress, 8500, 2))
                                    {
                                        if (driver != null)
                                        {
                                            monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Started;

                                            // Db and Offset are set only while Offset is -1, and
                                            // an item that already holds an offset keeps it. The
                                            // default pair is 36 and 92, with 228 as the offset
                                            // when the driver reports a plate nesting workstation.
                                            if (monWsItem.Offset == -1)
                                            {
                                                monWsItem.Db = 36;
                                                monWsItem.Offset = 92;
                                                if (driver.IsPlateNestingWs())
                                                {
                                                    monWsItem.Db = 36;
                                                    monWsItem.Offset = 228;
                                                }
                                                // The lookup is filled with the ids of every
                                                // workstation in wsList, not only this one, so one
                                                // query serves the rest of this call and later calls
                                                // on this instance.
                                                if(_wsParamGetter == null)
                                                { // chargement des params supp qu'une seule fois
                                                    // Building the set from all wsList ids lets a single
                                                    // WSPARAM query cover every workstation in this
                                                    // call.
                                                    System.Collections.Generic.HashSet<int> wsIds = new System.Collections.Generic.HashSet<int>(wsList.Select(w => w.Id));
                                                    _wsParamGetter = new WsParamGetter(WSPARAM_Factory.GetByWsIds(wsIds));
                                                }
                                                if (_wsParamGetter != null)
                                                {
                                                    // Workstation parameters override the defaults only
                                                    // when Melbevan parameters are enabled for that
                                                    // workstation.
                                                    if (_wsParamGetter.IsMelbevanParametersEnabled(ws.Id))
                                                    {
                                                        monWsItem.Db = _wsParamGetter.GetMelbevanDbParam(ws.Id);
                                                        monWsItem.Offset = _wsParamGetter.GetMelbevanOffsetParam(ws.Id);
                                                    }
                                                }
                                            }

                                            // The program name is read at the Db and Offset chosen
                                            // above. A driver read that throws goes to the outer
                                            // empty catch, which ends the loop, so later
                                            // workstations and the Rensaren batch are skipped.
                                            monWsItem.Program = driver.ReadCurrentProcess(monWsItem.Db, monWsItem.Offset);

                                            // Capacity replaces the Single.MinValue that the
                                            // database pass stored.
                                            monWsItem.Capacity = driver.ReadCapacity();

                                            //------alarm tooltip
                                            System.Collections.Generic.KeyValuePair<int, int> alarm = driver.ReadAlarm();
                                            // Any nonzero alarm code counts as an alarm, negative
                                            // codes included. The message is read only when there
                                            // is no alarm, and a message needs a code above 0.
                                            if (alarm.Key != 0)
                                            {
                                                monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Started;

                                                // For example, with (int)lgMsg equal to 1,
                                                // workstation 5 and alarm 12-3, the key is
                                                // "1-5-12-3". Because the language is part of the
                                                // key, each language keeps its own cached text.
                                                string key = String.Format("{0}-{1}-{2}-{3}", (int)lgMsg, ws.Id, alarm.Key, alarm.Value);
                                                // Lookups fall back from the workstation-specific
                                                // text to the generic text. A miss is cached as an
                                                // empty string so the database is not queried again.
                                                // Dictionary is not thread-safe and is static here,
                                                // so the check and the add are made under a lock.
                                                lock (_dicAlarmMsg)
                                                {
                                                    if (!_dicAlarmMsg.ContainsKey(key))
                                                    {
                                                        NormeLin.Plm.Trad_Ws_Alr.Trad_Ws_Alr_Row alarmRow = NormeLin.Plm.Trad_Ws_Alr.Trad_Ws_Alr_Factory.GetAlarmDescription(ws.Id, alarm.Key, alarm.Value, lgMsg).FirstOrDefault();
                                                        if (alarmRow != null)
                                                            _dicAlarmMsg.Add(key, alarmRow.TWA_DES.ToString().Trim());
                                                        else
                                                        {
                                                            NormeLin.Plm.Trad_Alr.Trad_Alr_Row alarmRowDefault = NormeLin.Plm.Trad_Alr.Trad_Alr_Factory.GetAlarmDescription(alarm.Key, alarm.Value, lgMsg).FirstOrDefault();
                                                            if (alarmRowDefault != null)
                                                                _dicAlarmMsg.Add(key, alarmRowDefault.TALR_DES.ToString().Trim());
                                                            else
                                                                _dicAlarmMsg.Add(key, string.Empty);
                                                        }
                                                    }
                                                    monWsItem.AlarmTooltip = _dicAlarmMsg[key];
                                                }

                                                // The visible text is "AL: key-value", for example
                                                // "AL: 12-3", for both alarms and messages. The
                                                // tooltip holds the translated text or an empty
                                                // string.
                                                monWsItem.Alarm = string.Format("AL: {0}-{1}", alarm.Key, alarm.Value);
                                            }
                                            else
                                            {
                                                //-----message tooltip
                                                System.Collections.Generic.KeyValuePair<int, int> msg = driver.ReadMessage();
                                                if (msg.Key > 0)
                                                {
                                                    monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Started;

                                                    // Messages share the alarm cache. Their keys carry a
                                                    // "MSG-" prefix so they never match an alarm key.
                                                    string key = String.Format("MSG-{0}-{1}-{2}-{3}", (int)lgMsg, ws.Id, msg.Key, msg.Value);
                                                    lock (_dicAlarmMsg)
                                                    {
                                                        if (!_dicAlarmMsg.ContainsKey(key))
                                                        {
                                                            NormeLin.Plm.Trad_Ws_Alr.Trad_Ws_Alr_Row msgRow = NormeLin.Plm.Trad_Ws_Alr.Trad_Ws_Alr_Factory.GetMessageDescription(ws.Id, msg.Key, msg.Value, lgMsg).FirstOrDefault();
                                                            if (msgRow != null)
                                                                _dicAlarmMsg.Add(key, msgRow.TWA_DES.ToString().Trim());
                                                            else
                                                            {
                                                                NormeLin.Plm.Trad_Alr.Trad_Alr_Row msgRowDefault = NormeLin.Plm.Trad_Alr.Trad_Alr_Factory.GetMessageDescription(msg.Key, msg.Value, lgMsg).FirstOrDefault();
                                                                if (msgRowDefault != null)
                                                                    _dicAlarmMsg.Add(key, msgRowDefault.TALR_DES.ToString().Trim());
                                                                else
                                                                    _dicAlarmMsg.Add(key, string.Empty);
                                                            }
                                                        }
                                                        monWsItem.AlarmTooltip = _dicAlarmMsg[key];
                                                    }

                                                    monWsItem.Alarm = string.Format("AL: {0}-{1}", msg.Key, msg.Value);
                                                }
                                            }

                                            // Bar, production and saw data are read for every
                                            // connected Melbevan workstation after the alarm step,
                                            // whether or not an alarm or message was found.
                                            Jalvavel.Logic.Services.Melbevan.MelbevanApi.BarInfo barInfo = driver.ReadBarInfo();
                                            monWsItem.BarLength = barInfo.BarLength;
                                            monWsItem.Profile = barInfo.Profile;
                                            monWsItem.Material = barInfo.Material;

                                            // Profile and material come from the bar read. Part,
                                            // project, bundle, drawing and assembly come from the
                                            // production read.
                                            Jalvavel.Logic.Services.Melbevan.MelbevanApi.ProductionInfo productionInfo = driver.ReadCurrentProductionInfo();
                                            monWsItem.Part = productionInfo.Part;
                                            monWsItem.Project = productionInfo.Project;
                                            monWsItem.Bundle = productionInfo.Bundle;
                                            monWsItem.Drawing = productionInfo.Drawing;
                                            monWsItem.Assembly = productionInfo.Assembly;

                                            // Saw blade values are read only for WsType.Saw. For
                                            // other types these fields are not written here.
                                            if (ws.WsType == WsType.Saw)
                                            {
                                                Jalvavel.Logic.Services.Melbevan.MelbevanApi.SawInfo sawInfo = driver.ReadSawInfo();
                                                monWsItem.BladeAlarmLimit = sawInfo.AlarmLimit.ToInt32();
                                                monWsItem.BladeBladeForwardSpeed = sawInfo.BladeForwardSpeed;
                                                monWsItem.BladeBladeRotationSpeed = sawInfo.BladeRotationSpeed;
                                                monWsItem.BladeLife = sawInfo.Life.ToInt32();
                                                monWsItem.BladeMaxLife = sawInfo.MaxLife.ToInt32();
                                                monWsItem.FeedrateSpeed = sawInfo.FeedrateSpeed;
                                            }
                                        }
                                        else
                                            monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Online;
                                    }
                                }
                                else
                                {
                                    // Rensaren/Xblade machines are collected and read in a single
                                    // batch after the loop, not one at a time.
                                    if (rensarenSupaWsArgs == null)
                                        rensarenSupaWsArgs = new System.Collections.Generic.List<Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderWsArgs>();
                                    // Each queued workstation sends only its id, type and address.
                                    rensarenSupaWsArgs.Add(new Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderWsArgs()
                                                                { WsId=ws.Id,
                                                                  WsType=ws.WsType,
                                                                  WsIpAddress=ws.IpAddress,
                                                                 }
                                        );
                                }
                            }
                            else
                                monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Started;
                       }                    
                        else
                            monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Offline;
                    }
                }

                // The batch runs once after the loop, so all Rensaren and Xblade workstations in
                // this call share one reader and one Run call.
                if(rensarenSupaWsArgs != null && rensarenSupaWsArgs.Count > 0)
                {
                    // The reader is disposed when the using block ends, including when Run throws.
                    using (Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReader rensarenSupa = new Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReader())
                    {
                        Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderArgs rensarenSupaArgs = new Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderArgs();
                        rensarenSupaArgs.Language = lgMsg;
                        // The static alarm cache is handed to the Rensaren reader together with the
                        // language.
                        rensarenSupaArgs.DicAlarmMsg = _dicAlarmMsg;
                        // ToArray copies the queued arguments, and the results are mapped back to
                        // items by WsId.
                        rensarenSupaArgs.WsArgs = rensarenSupaWsArgs.ToArray();
                        Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderResult rensarenSupaResult = rensarenSupa.Run(rensarenSupaArgs);

                        if (rensarenSupaResult != null)
                        {
                            // If the result is null or has no items, the queued workstations keep
                            // the values they had before the batch, which means status UnDefined
                            // from the database pass.
                            Jalvavel.Processes.Api.Model.MonitoringWorkstationItem[] rensarenMonitoringResults = rensarenSupaResult.WsItems;
                            if (rensarenMonitoringResults != null && rensarenMonitoringResults.Length > 0)
                            {
                                foreach (Jalvavel.Processes.Api.Model.MonitoringWorkstationItem resultMonitorWsItem in rensarenMonitoringResults)
                                {
                                    // First() throws if Rensaren returns an id that is not in
                                    // wsItems. The outer catch swallows that and stops the merge,
                                    // so the later results are not applied.
                                    Jalvavel.Processes.Api.Model.MonitoringWorkstationItem monWsChangeItem = wsItems.First(item => item.WsId == resultMonitorWsItem.WsId);
                                    if (monWsChangeItem != null)
                                    {
                                        // The copied fields are status, alarm, tooltip, program,
                                        // bar length, profile, plate width and plate thickness.
                                        // Capacity keeps its cleared value, and material and the
                                        // production fields are not touched.
                                        monWsChangeItem.WsItemStatus = resultMonitorWsItem.WsItemStatus;
                                        monWsChangeItem.Alarm = resultMonitorWsItem.Alarm;
                                        monWsChangeItem.AlarmTooltip = resultMonitorWsItem.AlarmTooltip;

                                        monWsChangeItem.Program = resultMonitorWsItem.Program;
                                        monWsChangeItem.BarLength = resultMonitorWsItem.BarLength;
                                        monWsChangeItem.Profile = resultMonitorWsItem.Profile;
                                        monWsChangeItem.PlateWidth = resultMonitorWsItem.PlateWidth;
                                        monWsChangeItem.PlateThickness = resultMonitorWsItem.PlateThickness;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// First pass for every path. It makes one new item per workstation in wsList order,
        /// holding the id, name, address, type and brand, then sets the status and a raw alarm code
        /// from a ping and, where possible, from a Melbevan driver or the Rensaren batch. Any
        /// exception is logged and the items built so far are returned, so the result can hold
        /// fewer items than wsList. A null wsList gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> LoadWorkstations(Jalvavel.Processes.Api.Model.Workstation[] wsList)
        {
            System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> result = new System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem>();

            try
            {
                //-- garbage collector resource fix
                System.GC.Collect();
                System.GC.Collect();
                //--

                System.Collections.Generic.List<Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderWsArgs> rensarenSupaWsArgs = null;
                foreach (Jalvavel.Processes.Api.Model.Workstation ws in wsList)
                {
                    // The name and id are logged at Debug level before any network access, so the
                    // log shows the last workstation that was reached.
                    OnLog(ValvoNia.Base.Enums.LogEventType.Debug, String.Format("Monitoring : LoadWorkstations : LoadWorkstation ({0}) : {1}", ws.Name, ws.Id));

                    Jalvavel.Processes.Api.Model.MonitoringWorkstationItem monWsItem = new Jalvavel.Processes.Api.Model.MonitoringWorkstationItem();
                    // The type is stored twice, as its numeric value and as its enum name.
                    monWsItem.WsId = ws.Id;
                    monWsItem.Name = ws.Name;
                    monWsItem.IpAddress = ws.IpAddress;
                    monWsItem.WorkstationTypeIndex = (int)ws.WsType;
                    monWsItem.WorkstationTypeType = ws.WsType.ToString();
                    monWsItem.Brand = (int)ws.Brand;
                    // The item is added before the network checks, so it stays in the result even
                    // when a later step for it throws.
                    result.Add(monWsItem);
                    // Without an address no ping or driver read is made, and WsItemStatus keeps
                    // the model's default value.
                    if (string.IsNullOrWhiteSpace(ws.IpAddress))
                    {
                        OnLog(ValvoNia.Base.Enums.LogEventType.Debug, "Aucune configuration poste de travail meme si exitste - impossible tirer des infos");
                    }
                    else
                    {
                        // The same ping as in the live pass: a 1000 ms timeout, false on
                        // PingException, and the Ping always disposed.
                        bool status = false;
                        var ping = new System.Net.NetworkInformation.Ping();
                        try
                        {
                            status = (ping.Send(ws.IpAddress, 1000).Status
                                        == System.Net.NetworkInformation.IPStatus.Success);
                        }
                        catch (System.Net.NetworkInformation.PingException)
                        { }
                        finally
                        { ping.Dispose(); }

                        OnLog(ValvoNia.Base.Enums.LogEventType.Information, String.Format("status = {0}, Ws IpAddress = {1}", status, ws.IpAddress));
                        // IsRensarenOrXblade is evaluated for this log line even for unreachable
                        // or non-Telsazo workstations.
                        OnLog(ValvoNia.Base.Enums.LogEventType.Information, String.Format("ws.IsRensarenOrXblade() = {0}", ws.IsRensarenOrXblade()));
                        
                        if (status)
                        {
                            if (ws.IsTelsazoMachine())
                            {
                                if (ws.IsRensarenOrXblade() == false)
                                {
                                    // The driver arguments match those of the live pass, and the
                                    // driver lives only for this block.
                                    using (var driver = Jalvavel.Logic.Services.Melbevan.MelbevanApi.GetInstance(ws.IpAddress, 8500, 2))
                                    {
                                        if (driver != null)
                                        {
                                            OnLog(ValvoNia.Base.Enums.LogEventType.Debug, "MelbevanApi.GetInstance : không lỗi");
                                            // Started is set as soon as a driver exists, before
                                            // any read. A read that throws leaves Started in place
                                            // and ends the whole loop through the catch below.
                                            monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Started;

                                            //------alarm tooltip
                                            System.Collections.Generic.KeyValuePair<int, int> alarm = driver.ReadAlarm();
                                            // Only the code pair is stored here. The translated
                                            // tooltip is left for
                                            // LoadRensarenLiveMonitoringResults.
                                            if (alarm.Key != 0)
                                            {
                                                // The same rule as in the live pass: a nonzero alarm
                                                // wins over a message, and a message needs a code
                                                // above 0. With neither, Alarm is not set.
                                                monWsItem.Alarm = string.Format("AL: {0}-{1}", alarm.Key, alarm.Value);
                                            }
                                            else
                                            {
                                                //-----message tooltip
                                                System.Collections.Generic.KeyValuePair<int, int> msg = driver.ReadMessage();
                                                if (msg.Key > 0)
                                                {
                                                    monWsItem.Alarm = string.Format("AL: {0}-{1}", msg.Key, msg.Value);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A reachable workstation whose driver could not be
                                            // created is Online rather than Started.
                                            monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Online;
                                        }
                                    }
                                }
                                else
                                {
                                    // A lazy list, as in the live pass. If it is still null after
                                    // the loop, no Rensaren or Xblade workstation was reachable.
                                    if (rensarenSupaWsArgs == null)
                                        rensarenSupaWsArgs = new System.Collections.Generic.List<Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderWsArgs>();
                                    rensarenSupaWsArgs.Add( new Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderWsArgs()
                                                                { WsId=ws.Id,
                                                                    WsType=ws.WsType,
                                                                    WsIpAddress=ws.IpAddress,
                                                                }
                                        );
                                }
                            }
                            else
                            {
                                // A reachable workstation that is not a Telsazo machine is
                                // Started, and no alarm is read for it.
                                monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Started;
                            }
                        }
                        else
                        {
                            // Offline is set only when the ping did not succeed.
                            monWsItem.WsItemStatus = ValvoNia.Base.Enums.WsItemStatus.Offline;
                        }
                    }
                }
                // One batch call covers all the queued workstations, and only status and alarm are
                // merged back from it.
                if (rensarenSupaWsArgs != null && rensarenSupaWsArgs.Count > 0)
                {
                    using (Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReader rensarenSupa = new Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReader())
                    {
                        Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderArgs rensarenSupaArgs = new Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderArgs();
                        rensarenSupaArgs.WsArgs = rensarenSupaWsArgs.ToArray();
                        // A null Language tells the Rensaren reader not to fetch message texts
                        // during this first load.
                        rensarenSupaArgs.Language = null;   // pas de message en live (trop lourd au chargement)
                        
                        // An exception from Run is caught and logged by this method's catch. The
                        // items then keep the statuses set in the loop, and the queued ones keep
                        // their default status.
                        Jalvavel.Processes.Plm.Rensaren.RensarenSupervisorReaderResult rensarenSupaResult = rensarenSupa.Run(rensarenSupaArgs);

                        if (rensarenSupaResult != null)
                        {
                            Jalvavel.Processes.Api.Model.MonitoringWorkstationItem[] rensarenMonitoringResults = rensarenSupaResult.WsItems;
                            if (rensarenMonitoringResults != null && rensarenMonitoringResults.Length > 0)
                            {
                                foreach (Jalvavel.Processes.Api.Model.MonitoringWorkstationItem resultMonitorWsItem in rensarenMonitoringResults)
                                {
                                    // Rensaren results are merged by WsId. An unknown id throws,
                                    // and the catch below logs it and gives back the partly
                                    // filled result.
                                    Jalvavel.Processes.Api.Model.MonitoringWorkstationItem monWsChangeItem = result.First(item => item.WsId == resultMonitorWsItem.WsId);
                                    if (monWsChangeItem != null)
                                    {
                                        // This first pass copies only these two fields. The live
                                        // pass copies more.
                                        monWsChangeItem.WsItemStatus = resultMonitorWsItem.WsItemStatus;
                                        monWsChangeItem.Alarm = resultMonitorWsItem.Alarm;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                // The exception is not rethrown, so the caller receives the partial list and no
                // exception.
                OnLog(exc, "Error on loading monitoring workstations");
            }

            return result;
        }

        /// <summary>
        /// Returns the workstations from GetSelectableWorkstationList for the employee and company,
        /// called with includesNoEnableWorkstations false and onlyMonitoringWsType true, with the
        /// two flags passed through, and copies them into a new list. A null or empty service
        /// result gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> LoadWorkstationsByCompanyIdEmpId(int empId, int cpyId, bool onlyConceptionWsType = false, bool onlyQualificationWsType = false)
        {
            System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = new System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation>();

            Jalvavel.Processes.Api.Model.WorkstationList wsList;
            {
                WorkstationService wsService = new WorkstationService();
                {
                    wsList = wsService.GetSelectableWorkstationList(empId, cpyId, includesNoEnableWorkstations: false, onlyMonitoringWsType: true, onlyConceptionWsType: onlyConceptionWsType, onlyQualificationWsType: onlyQualificationWsType);
                }
            }

            if (wsList != null && wsList.Count > 0)
            {
                foreach (Jalvavel.Processes.Api.Model.Workstation ws in wsList)
                    workstations.Add(ws);
            }

            return workstations;
         }

        /// <summary>
        /// Reads company parameters from ConfigParamsService. The callers use it only when the
        /// loaded Company has no Parameters.
        /// </summary>
        private ValvoNia.Base.ConfigurationParams.CompanyParam GetCompanyParams(int cpyId)
        {
            ConfigParamsService cfgParamsService = new ConfigParamsService();
            return (cfgParamsService.GetCompanyParameters(cpyId));
        }

        /// <summary>
        /// Single-workstation path. With a positive empId the workstation must appear in the list
        /// from LoadWorkstations(empId, cpyId); otherwise it is fetched by id from
        /// WorkstationService. The method then runs the first pass, the database pass and the live
        /// pass on a one-element array and copies FbkAlert and FbkAlertDelay from the company
        /// parameters. It returns null when the workstation is not found.
        /// </summary>
        private Jalvavel.Processes.Api.Model.MonitoringWorkstationItem GetMonitoringWorkstationItem(int empId, int cpyId, int wsId, ValvoNia.Base.Enums.Langue lgMsg = ValvoNia.Base.Enums.Langue.FRANCAIS)
        {
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();

            {
                stopWatch.Reset();
                stopWatch.Start();

                Jalvavel.Processes.Api.Model.MonitoringWorkstationItem result = null;

                Jalvavel.Processes.Api.Model.Workstation workstation = null;

                // For example, empId 4 and wsId 9, where 9 is not in employee 4's list, gives a
                // null workstation and a null result, and the service is never queried by id.
                if (empId > 0)
                {
                    System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = LoadWorkstations(empId, cpyId);
                    if (workstations != null)
                        workstation = workstations.FirstOrDefault(ws => ws.Id == wsId);
                }
                else
                {
                    WorkstationService wsService = new WorkstationService();
                    // Without an employee, the workstation is fetched by id with no employee
                    // filter. A null result from the service leads to a null return.
                    workstation = wsService.GetWorkstation(wsId);
                }

                if (workstation != null)
                {
                    // A positive cpyId must match the workstation's company, or
                    // ArgumentOutOfRangeException is thrown, which OnRun logs and rethrows. A
                    // cpyId of 0 or less is replaced by the workstation's own company, so the
                    // alert settings below are still looked up.
                    if (cpyId > 0 && workstation.CompanyId != cpyId)
                    {
                        throw new System.ArgumentOutOfRangeException("Workastation is not the same company");
                    }
                    else if (cpyId <= 0)
                    {
                        cpyId = workstation.CompanyId;
                    }
                    Jalvavel.Processes.Api.Model.Workstation[] workstations = new Jalvavel.Processes.Api.Model.Workstation[] { workstation };

                    // The three passes run in this order on the same list: create the items, run
                    // the database pass that clears the live fields, then run the live pass that
                    // fills them again.
                    System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> ws2 = LoadWorkstationsMonitoring(cpyId, workstations);
                    if (ws2 != null && ws2.Count > 0)
                    {
                        LoadLiveMonitoringResults(ws2, workstations);

                        LoadRensarenLiveMonitoringResults(ws2, workstations, lgMsg);

                        // The list comes from a one-element array and is not empty here, so it
                        // holds this workstation.
                        result = ws2.First(wsItem => wsItem.WsId == wsId);

                        if (result != null && cpyId > 0)
                        {
                            // Parameters come from the loaded Company when present, otherwise from
                            // ConfigParamsService. If neither gives parameters, the FbkAlert
                            // fields keep their defaults.
                            Jalvavel.Processes.Api.Model.Company company = LoadCompanies(cpyId);
                            if (company != null)
                            {
                                ValvoNia.Base.ConfigurationParams.CompanyParam param = company.Parameters;
                                if (param == null)
                                    param = GetCompanyParams(cpyId);
                                if (param != null)
                                {
                                    result.FbkAlert = param.FbkAlert;
                                    result.FbkAlertDelay = param.FbkAlertDelay;
                                }
                            }
                        }
                    }
                }

                stopWatch.Stop();
                // Timing is written to the console, not through OnLog.
                System.Console.WriteLine(String.Format("END > GetMonitoringWorkstationItem EvtSv Monitoringtime to load WsID:{0} appliweb in {1} ms", wsId, stopWatch.ElapsedMilliseconds));
                return result;
            }
        }

        /// <summary>
        /// Company path. It runs the same three passes as the single-workstation path over the
        /// given array, then copies FbkAlert and FbkAlertDelay from the company parameters to every
        /// item. The company is loaded once for the whole list.
        /// </summary>
        private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> GetMonitoringWorkstationByCompanyId(int cpyId, Jalvavel.Processes.Api.Model.Workstation[] forceWorkstations = null, ValvoNia.Base.Enums.Langue lgMsg = ValvoNia.Base.Enums.Langue.FRANCAIS)
        {
            System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> result;

            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();

            {
                stopWatch.Reset();
                stopWatch.Start();

                // A null forceWorkstations throws inside LoadWorkstations, and that exception is
                // logged there, so this method then returns an empty list.
                result = LoadWorkstationsMonitoring(cpyId, forceWorkstations);
                // When the first pass returns no items, the database pass, the live pass and the
                // alert settings are all skipped, and the empty list is returned.
                if (result != null && result.Count > 0)
                {
                    LoadLiveMonitoringResults(result, forceWorkstations);
                    
                    LoadRensarenLiveMonitoringResults(result, forceWorkstations, lgMsg);
                    
                    if (cpyId > 0)
                    {
                        Jalvavel.Processes.Api.Model.Company company = LoadCompanies(cpyId);
                        if (company != null)
                        {
                            ValvoNia.Base.ConfigurationParams.CompanyParam param = company.Parameters;
                            if (param == null)
                                param = GetCompanyParams(cpyId);
                            if (param != null)
                            {
                                // Every item gets the same alert values, because all the
                                // workstations in the list belong to cpyId.
                                foreach (Jalvavel.Processes.Api.Model.MonitoringWorkstationItem wsItem in result)
                                {
                                    wsItem.FbkAlert = param.FbkAlert;
                                    wsItem.FbkAlertDelay = param.FbkAlertDelay;
                                }
                            }
                        }
                    }
                }
                stopWatch.Stop();
            }
            // Timing is written to the console, and it covers all three passes and the company
            // lookup.
            System.Console.WriteLine(String.Format("END > GetMonitoringWorkstationByCompanyId EvtSv Monitoringtime global load appliweb in {0} ms", stopWatch.ElapsedMilliseconds));
            return result;
        }

        /// <summary>
        /// Company-wide list. It makes the same service call as the service path of
        /// LoadWorkstations(empId, companyId) but with empId -1, and copies the result into a new
        /// list, which is empty when the service returns null or nothing.
        /// </summary>
        private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> LoadWorkstationsByCompanyId(int cpyId)
        {
            System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = new System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation>();

            Jalvavel.Processes.Api.Model.WorkstationList wsList;
            {
                WorkstationService wsService = new WorkstationService();
                {
                    wsList = wsService.GetSelectableWorkstationList(-1, cpyId, false, false, false, true);
                }
            }

            if (wsList != null && wsList.Count > 0)
            {
                foreach (Jalvavel.Processes.Api.Model.Workstation ws in wsList)
                    workstations.Add(ws);
            }

            return workstations;
        }

        private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> LoadWorkstations(int empId, int companyId)
        {
            // A subscribed handler fully replaces the service call, and its list is returned as it
            // is.
            if (WMWorkstationsLoadRequired != null)
            {
                return WMWorkstationsLoadRequired(this, new WMWorkstationsLoadEventArgs(empId, companyId));
            }
            else
            {
                System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = new System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation>();

                Jalvavel.Processes.Api.Model.WorkstationList wsList;
                {
                    WorkstationService wsService = new WorkstationService();
                    {
                        wsList = wsService.GetSelectableWorkstationList(empId, companyId, false, false, false, true);
                    }
                }

                if (wsList != null && wsList.Count > 0)
                {
                    foreach (Jalvavel.Processes.Api.Model.Workstation ws in wsList)
                        workstations.Add(ws);
                }

                return workstations;
            }
        }

        /// <summary>
        /// Tries the CompanyLoadRequired handler first and falls back to
        /// CompanyService.GetCompanyById when there is no handler or the handler returns null. It
        /// can still return null, and the callers check for that.
        /// </summary>
        private Jalvavel.Processes.Api.Model.Company LoadCompanies(int comanyId)
        {
            Jalvavel.Processes.Api.Model.Company result = null;
            if (CompanyLoadRequired != null)
                result = CompanyLoadRequired(this, new CompanyLoadEventArgs(comanyId));

            if (result == null)
            {
                // A new CompanyService is created for each lookup.
                CompanyService cs = new CompanyService();
                result = cs.GetCompanyById(comanyId);
            }
            return result;
        }

        /// <summary>
        /// Dispatch order: a positive WsId wins, then a positive EmpId, then a positive CpyId. When
        /// all three are 0 or less, nothing is loaded.
        /// </summary>
        protected override void OnRun(RunParam<WorkstationMonitorReaderArgs, WorkstationMonitorReaderResult> param)
        {
            // A null Args throws before OnStarted is called, so neither a start nor an abort is
            // reported for it.
            if (param.Args == null)
                throw new System.ArgumentNullException(nameof(param.Args));

            OnLog(ValvoNia.Base.Enums.LogEventType.Information, Text + " starting...");
            // The start and end texts pass through Traduction.TradWord before they are reported.
            OnStarted(ValvoNia.Base.Traduction.TradWord("Chargement elements supervision des postes de travail..."));
            try
            {
                System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem> objs = null;

                // The single-workstation path uses EmpId and CpyId as filters and passes the
                // requested language for alarm texts.
                if (param.Args.WsId > 0)
                {
                    Jalvavel.Processes.Api.Model.MonitoringWorkstationItem monWsItem = GetMonitoringWorkstationItem(param.Args.EmpId, param.Args.CpyId, param.Args.WsId, param.Args.Language);
                    if (monWsItem != null)
                        objs = new System.Collections.Generic.List<Jalvavel.Processes.Api.Model.MonitoringWorkstationItem>() { monWsItem };
                }
                else if (param.Args.EmpId > 0)
                    objs = GetMonitoringWorkstationsByEmployeeIdCompanyId(param.Args.EmpId, param.Args.CpyId);
                else if (param.Args.CpyId > 0)
                {
                    // The company path is reached only when EmpId is 0 or less, and it passes the
                    // language on to the live pass. The employee path above takes no language.
                    System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = LoadWorkstationsByCompanyId(param.Args.CpyId);
                    objs = GetMonitoringWorkstationByCompanyId(param.Args.CpyId, workstations.ToArray(), param.Args.Language);
                }
                // A null or empty list leaves param.Result unassigned here rather than holding an
                // empty result.
                if (objs != null && objs.Count > 0)
                {
                    param.Result = new WorkstationMonitorReaderResult();
                    param.Result.MonitoringResults = objs;
                }

              // The success log and OnCompleted also run when no items were found.
              OnLog(ValvoNia.Base.Enums.LogEventType.Information, Text + " finished by success");
              OnCompleted(ValvoNia.Base.Traduction.TradWord("Chargement eléments superviseur terminée avec succès"));
            }
            catch (System.Exception exc)
            {
                // The exception is logged, reported through OnAborted and rethrown with throw, so
                // the caller of Run sees the original exception and its stack.
                OnLog(exc, "Error on launch process '" + Text + "'");
                OnAborted(exc);
                throw;
            }
        }


    }
}
