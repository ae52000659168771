namespace Jalvavel.Processes.Plm.Feedback
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Threading;
    using Newtonsoft.Json;
    using Jalvavel.ActionScript;
    using PelneRen.Client;
    using PelneRen.Common.Model;
    using PelneRen.Common.Model.Error;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Company;
    using NormeLin.Base.ExportFlag;
    using NormeLin.Base.Param;
    using NormeLin.Plm.Feedback.FeedbackAlrCsl;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;
    using NormeLin.Plm.Feedback.FeedbackRtmCsl;
    using NormeLin.Plm.Ws;
    using VelviLor;
    using TeldaRia.ServiceParams;

    /// <summary>
    ///     Class FeedbackCloudProcess.
    /// </summary>
    public static class FeedbackCloudProcess
    {
        /// <summary>
        ///     Message stored with the export flag of a row sent to the cloud.
        /// </summary>
        private const string ExportedMessage = "Sent to cloud";

        /// <summary>
        ///     Status of an action required that was executed.
        /// </summary>
        private const int ActionStatusDone = 3;

        /// <summary>
        ///     Status of an action required that failed.
        /// </summary>
        private const int ActionStatusError = 4;

        /// <summary>
        ///     The last template access
        /// </summary>
        private static DateTime? lastTemplateAccess;

        /// <summary>
        ///     Runs the specified PRMS.
        /// </summary>
        /// <param name="prms">The PRMS.</param>
        public static void Run(FeedbackServiceParams prms)
        {
            var countFbk = Param_Factory.ValeurParam(LNG.Param.nom.FeedbackService_BlocForCloud, 0);
            if (Convert.ToInt32(countFbk) <= 0)
            {
                Log.WriteLog(LogEventType.Return, LNG.Feedback.NOT_FEEDBACK_SCHEDULLED);
                return;
            }

            if (Param.TestEnv)
            {
                Log.WriteLog(LogEventType.Return, LNG.Cloud.ERROR_TEST_TENANT);
                return;
            }

            if (!Manager.Initialized)
            {
                try
                {
                    Manager.InitLicensing(RMSUnifiedHelper.LocalLS);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Error, LNG.Licensing.MANAGER_WITH_RMS_NOT_INITIALIZED + Environment.NewLine + ex.Message);
                    return;
                }
            }

            Log.WriteLog(LogEventType.Return, LNG.Feedback.FEEDBACK_PROCESS);

            // PROXY
            if (!string.IsNullOrWhiteSpace(prms.ProxyUser))
            {
                string proxyPassword = prms.ProxyPassword;
                if (proxyPassword == null)
                {
                    proxyPassword = string.Empty;
                }

                FeedbackHelper.SetProxy(prms.ProxyUser, proxyPassword);

                string proxyPassword2 = prms.ProxyPassword;
                if (proxyPassword2 == null)
                {
                    proxyPassword2 = string.Empty;
                }

                ActionRequiredHelper.SetProxy(prms.ProxyUser, proxyPassword2);
            }
            else
            {
                FeedbackHelper.ClearProxy();
                ActionRequiredHelper.ClearProxy();
            }

            var cloudConnection = CloudConnectionVariant.Public;
            if (Environment.CommandLine.IndexOf("/EXTRA1", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                cloudConnection = CloudConnectionVariant.Extra1;
            }
            else if (Environment.CommandLine.IndexOf("/EXTRA2", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                cloudConnection = CloudConnectionVariant.Extra2;
            }

            if (cloudConnection != CloudConnectionVariant.Public)
            {
                Log.WriteLog(LogEventType.Error, "Not public connection to cloud : " + cloudConnection);
            }

            try
            {
                Thread.CurrentThread.CurrentCulture = Variables.Culture;

                // Get tables
                var companiesTable = Company_Factory.GetAll(null);
                var workstationTable = Ws_Factory.GetAll(null);

                // ALARMS
                var facToSend = FeedbackAlrCsl_Factory.GetNotSentToCloud(Param.FeedbackMaxBloc * 2);

                // RTMS
                var frcToSend = FeedbackRtmCsl_Factory.GetNotSentToCloud(Param.FeedbackMaxBloc * 2);

                // FEEDBACK
                var ffcToSend = FeedbackFbkCsl_Factory.GetNotSentToCloud(Param.FeedbackMaxBloc * 2);

                DataError dataError = null;
                TENANT cluster = null;

                // SEND
                try
                {
                    var hasMAJ = false;

                    // ALARMS
                    Log.WriteLog(LogEventType.Debug, "#### CSL ALARMS");
                    cluster = GetAlarmsToSendCluster(companiesTable, workstationTable, facToSend);

                    if (cluster != null)
                    {
                        Log.WriteLog(LogEventType.Debug, "    Alarm for cloud");
                        Log.WriteLog(LogEventType.Debug, cluster.ToJsonString());

                        dataError = FeedbackHelper.SendFeedback(cluster, cloudConnection);
                        Log.WriteLog(LogEventType.Warning, string.Format(LNG.Cloud.MESSAGES_GETED, dataError.AlrErrors.Count));

                        // ErrorTable
                        if (dataError.TenantErrors != null && dataError.TenantErrors.Count > 0)
                        {
                            // TENANT ERROR
                            dataError.TenantErrors.ForEach(tenantError => Log.WriteLog(LogEventType.Information, string.Format(LNG.Cloud.TENANT_ERROR, tenantError.TenantId, tenantError.Error)));
                        }
                        else
                        {
                            // COMPANY ERROR
                            var notExportedFacIds = new List<int>();
                            if (dataError.CompanyErrors != null && dataError.CompanyErrors.Count > 0)
                            {
                                dataError.CompanyErrors.ForEach(
                                    companyError =>
                                    {
                                        Log.WriteLog(LogEventType.Information, string.Format(LNG.Cloud.COMPANY_ERROR, companyError.TenantId, companyError.CompanyId, companyError.Error));

                                        notExportedFacIds.AddRange(cluster.COMPANY.Where(company => company.PLM_CPY_ID == companyError.CompanyId).SelectMany(company => company.CL_WS).SelectMany(workstation => workstation.FEEDBACK_ALR_CSL).Select(alarm => alarm.PLM_FAC_ID).Distinct());
                                    });
                            }

                            // WORKSTATION ERROR
                            if (dataError.WorkstationError != null && dataError.WorkstationError.Count > 0)
                            {
                                dataError.WorkstationError.ForEach(
                                    workstationError =>
                                    {
                                        Log.WriteLog(
                                            LogEventType.Information,
                                            string.Format(
                                                LNG.Cloud.WORKSTATION_ERROR,
                                                workstationError.TenantId,
                                                workstationError.CompanyId,
                                                workstationError.WorkstationId,
                                                workstationError.Error));

                                        notExportedFacIds.AddRange(
                                            cluster.COMPANY.Where(company => company.PLM_CPY_ID == workstationError.CompanyId)
                                                .SelectMany(company => company.CL_WS)
                                                .Where(wo => wo.PLM_WS_ID == workstationError.WorkstationId)
                                                .SelectMany(workstation => workstation.FEEDBACK_ALR_CSL)
                                                .Select(alarm => alarm.PLM_FAC_ID)
                                                .Distinct());
                                    });
                            }

                            // ALR ERROR
                            if (dataError.AlrErrors != null && dataError.AlrErrors.Count > 0)
                            {
                                dataError.AlrErrors.ForEach(
                                    alrError =>
                                    {
                                        Log.WriteLog(
                                            LogEventType.Information,
                                            string.Format(
                                                LNG.Cloud.ALR_ERROR,
                                                alrError.AlrId,
                                                alrError.TenantId,
                                                alrError.CompanyId,
                                                alrError.WorkstationId,
                                                alrError.Error));

                                        ExportFlag_Factory
                                            .SetExportFlag(-1, LNG.Cloud.ALR_SIG, alrError.AlrId, 1, alrError.Error)
                                            .ExecuteNonQuery();

                                        notExportedFacIds.Add(alrError.AlrId);
                                    });
                            }

                            foreach (FeedbackAlrCsl_Row alarmRow in facToSend)
                            {
                                if (!notExportedFacIds.Contains(alarmRow.FAC_ID.ToInt32()))
                                {
                                    ExportFlag_Factory.SetExportFlag(-1, LNG.Cloud.ALR_SIG, alarmRow.FAC_ID.ToInt32(), 0, ExportedMessage).ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Debug, "    No Alarm for cloud");
                    }

                    // END OF ALR
                    // REALTIME
                    hasMAJ |= dataError?.HasAction == true;

                    Log.WriteLog(LogEventType.Debug, "#### CSL RTM");
                    cluster = GetRtmsToSendCluster(companiesTable, workstationTable, frcToSend);

                    if (cluster != null)
                    {
                        Log.WriteLog(LogEventType.Debug, "    RTM for cloud");
                        Log.WriteLog(LogEventType.Debug, cluster.ToJsonString());
                        dataError = FeedbackHelper.SendFeedback(cluster, cloudConnection);
                        Log.WriteLog(LogEventType.Warning, string.Format(LNG.Cloud.MESSAGES_GETED, dataError.RtmErrors.Count));

                        // ErrorTable
                        if (dataError.TenantErrors != null && dataError.TenantErrors.Count > 0)
                        {
                            // TENANT ERROR
                            dataError.TenantErrors.ForEach(tenantError => Log.WriteLog(LogEventType.Information, string.Format(LNG.Cloud.TENANT_ERROR, tenantError.TenantId, tenantError.Error)));
                        }
                        else
                        {
                            // COMPANY ERROR
                            var notExportedFrcIds = new List<int>();
                            if (dataError.CompanyErrors != null && dataError.CompanyErrors.Count > 0)
                            {
                                dataError.CompanyErrors.ForEach(
                                    companyError =>
                                    {
                                        Log.WriteLog(
                                            LogEventType.Information,
                                            string.Format(
                                                LNG.Cloud.COMPANY_ERROR,
                                                companyError.TenantId,
                                                companyError.CompanyId,
                                                companyError.Error));

                                        notExportedFrcIds.AddRange(
                                            cluster.COMPANY.Where(company => company.PLM_CPY_ID == companyError.CompanyId)
                                                .SelectMany(company => company.CL_WS)
                                                .SelectMany(workstation => workstation.FEEDBACK_RTM_CSL)
                                                .Select(rtm => rtm.PLM_FRC_ID)
                                                .Distinct());
                                    });
                            }

                            // WORKSTATION ERROR
                            if (dataError.WorkstationError != null && dataError.WorkstationError.Count > 0)
                            {
                                dataError.WorkstationError.ForEach(
                                    workstationError =>
                                    {
                                        Log.WriteLog(
                                            LogEventType.Information,
                                            string.Format(
                                                LNG.Cloud.WORKSTATION_ERROR,
                                                workstationError.TenantId,
                                                workstationError.CompanyId,
                                                workstationError.WorkstationId,
                                                workstationError.Error));

                                        notExportedFrcIds.AddRange(
                                            cluster.COMPANY.Where(company => company.PLM_CPY_ID == workstationError.CompanyId)
                                                .SelectMany(company => company.CL_WS)
                                                .Where(workstation => workstation.PLM_WS_ID == workstationError.WorkstationId)
                                                .SelectMany(workstation => workstation.FEEDBACK_RTM_CSL)
                                                .Select(rtm => rtm.PLM_FRC_ID)
                                                .Distinct());
                                    });
                            }

                            // RTM ERROR
                            if (dataError.RtmErrors != null && dataError.RtmErrors.Count > 0)
                            {
                                dataError.RtmErrors.ForEach(
                                    rtmError =>
                                    {
                                        Log.WriteLog(
                                            LogEventType.Information,
                                            string.Format(
                                                LNG.Cloud.RTM_ERROR,
                                                rtmError.RtmId,
                                                rtmError.TenantId,
                                                rtmError.CompanyId,
                                                rtmError.WorkstationId,
                                                rtmError.Error));

                                        ExportFlag_Factory.SetExportFlag(-1, LNG.Cloud.FBK_CSL, rtmError.RtmId, 1, rtmError.Error).ExecuteNonQuery();

                                        notExportedFrcIds.Add(rtmError.RtmId);
                                    });
                            }

                            foreach (FeedbackRtmCsl_Row rtmRow in frcToSend)
                            {
                                if (!notExportedFrcIds.Contains(rtmRow.FRC_ID.ToInt32()))
                                {
                                    ExportFlag_Factory.SetExportFlag(-1, LNG.Cloud.FBK_CSL, rtmRow.FRC_ID.ToInt32(), 0, ExportedMessage).ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Debug, "    No RTM for cloud");
                    }

                    // END OF RTM
                    // FEEDBACK
                    hasMAJ |= dataError?.HasAction == true;

                    Log.WriteLog(LogEventType.Debug, "#### CSL FBK");
                    cluster = GetFbkToSendCluster(companiesTable, workstationTable, ffcToSend);

                    if (cluster != null)
                    {
                        Log.WriteLog(LogEventType.Debug, "    FBK for cloud");
                        Log.WriteLog(LogEventType.Debug, cluster.ToJsonString());
                        dataError = FeedbackHelper.SendFeedback(cluster, cloudConnection);
                        Log.WriteLog(LogEventType.Warning, string.Format(LNG.Cloud.MESSAGES_GETED, dataError.FbkErrors.Count));

                        // ErrorTable
                        if (dataError.TenantErrors != null && dataError.TenantErrors.Count > 0)
                        {
                            // TENANT ERROR
                            dataError.TenantErrors.ForEach(tenantError => Log.WriteLog(LogEventType.Information, string.Format(LNG.Cloud.TENANT_ERROR, tenantError.TenantId, tenantError.Error)));
                        }
                        else
                        {
                            // COMPANY ERROR
                            var notExportedFfcIds = new List<int>();
                            if (dataError.CompanyErrors != null && dataError.CompanyErrors.Count > 0)
                            {
                                dataError.CompanyErrors.ForEach(
                                    companyError =>
                                        {
                                            Log.WriteLog(
                                                LogEventType.Information,
                                                string.Format(
                                                    LNG.Cloud.COMPANY_ERROR,
                                                    companyError.TenantId,
                                                    companyError.CompanyId,
                                                    companyError.Error));

                                            notExportedFfcIds.AddRange(
                                                cluster.COMPANY.Where(company => company.PLM_CPY_ID == companyError.CompanyId)
                                                    .SelectMany(company => company.CL_WS)
                                                    .SelectMany(workstation => workstation.FEEDBACK_FBK_CSL)
                                                    .Select(rtm => rtm.PLM_FFC_ID)
                                                    .Distinct());
                                        });
                            }

                            // WORKSTATION ERROR
                            if (dataError.WorkstationError != null && dataError.WorkstationError.Count > 0)
                            {
                                dataError.WorkstationError.ForEach(
                                    workstationError =>
                                    {
                                        Log.WriteLog(
                                            LogEventType.Information,
                                            string.Format(
                                                LNG.Cloud.WORKSTATION_ERROR,
                                                workstationError.TenantId,
                                                workstationError.CompanyId,
                                                workstationError.WorkstationId,
                                                workstationError.Error));

                                        notExportedFfcIds.AddRange(
                                            cluster.COMPANY.Where(company => company.PLM_CPY_ID == workstationError.CompanyId)
                                                .SelectMany(company => company.CL_WS)
                                                .Where(workstation => workstation.PLM_WS_ID == workstationError.WorkstationId)
                                                .SelectMany(workstation => workstation.FEEDBACK_FBK_CSL)
                                                .Select(rtm => rtm.PLM_FFC_ID)
                                                .Distinct());
                                    });
                            }

                            // FBK ERROR
                            if (dataError.FbkErrors != null && dataError.FbkErrors.Count > 0)
                            {
                                dataError.FbkErrors.ForEach(
                                    fbkError =>
                                        {
                                            Log.WriteLog(
                                                LogEventType.Information,
                                                string.Format(
                                                    LNG.Cloud.FBK_ERROR,
                                                    fbkError.FbkId,
                                                    fbkError.TenantId,
                                                    fbkError.CompanyId,
                                                    fbkError.WorkstationId,
                                                    fbkError.Error));

                                            ExportFlag_Factory.SetExportFlag(-1, LNG.Cloud.FFC_CSL, fbkError.FbkId, 1, fbkError.Error).ExecuteNonQuery();

                                            notExportedFfcIds.Add(fbkError.FbkId);
                                        });
                            }

                            foreach (FeedbackFbkCsl_Row fbkRow in ffcToSend)
                            {
                                if (!notExportedFfcIds.Contains(fbkRow.FFC_ID.ToInt32()))
                                {
                                    ExportFlag_Factory.SetExportFlag(-1, LNG.Cloud.FFC_CSL, fbkRow.FFC_ID.ToInt32(), 0, ExportedMessage).ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Debug, "    No FBK for cloud");
                    }

                    // END OF FFC
                    hasMAJ |= dataError?.HasAction == true;

                    // Action Required from cloud
                    try
                    {
                        if (hasMAJ || !lastTemplateAccess.HasValue)
                        {
                            hasMAJ = true;
                        }
                        else if ((DateTime.UtcNow - lastTemplateAccess.Value).TotalHours >= 1)
                        {
                            Log.WriteLog(LogEventType.Return, "Last template access to old (1h)");
                            hasMAJ = true;
                        }

                        if (hasMAJ)
                        {
                            lastTemplateAccess = DateTime.UtcNow;

                            var tenantToFetch = new TENANT()
                            {
                                TEN_NAM = Manager.CustomerName,
                                TEN_USE_METRIC = Param.Unite == Unite.Metric ? (byte)1 : (byte)0,
                                DATM = DateTime.Now,
                                DATC = DateTime.Now
                            };

                            var actionsReq = ActionRequiredHelper.PollActionRequired(tenantToFetch, cloudConnection);
                            if (actionsReq != null)
                            {
                                if (actionsReq.actions?.Count > 0)
                                {
                                    Log.WriteLog(LogEventType.Return, "Found action(s)");
                                    foreach (var req in actionsReq.actions)
                                    {
                                        try
                                        {
                                            Log.WriteLog(LogEventType.Return, string.Format("Execute action {0} '{1}' type '{2}'", req.CL_ACR_ID, req.CL_ACR_TTL, req.CL_ACR_TYP));
                                            BaseActionScript action = null;
                                            var acrRefs = req.CL_ACR_ATO_PRM.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                            var type = req.CL_ACR_TYP;

                                            if (type == "FBK_CSL")
                                            {
                                                var code = req.CL_ACR_SRC.Split(new[] { Environment.NewLine, ";", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                                                action = new SQLActionScript(req.CL_ACR_ID, req.CL_ACR_TTL, code.ToList(), acrRefs);
                                            }
                                            else if (type == "CS")
                                            {
                                                var references = req.CL_ACR_REF?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                                var code = new[] { req.CL_ACR_SRC };
                                                action = new CSActionScript(req.CL_ACR_ID, req.CL_ACR_TTL, code.ToList(), references, req.CL_ACR_CLS_NAM, req.CL_ACR_MTH_NAM, acrRefs);
                                            }

                                            if (action != null)
                                            {
                                                if (action.Prepare())
                                                {
                                                    action.Run();

                                                    if (action.Errors?.Count > 0)
                                                    {
                                                        Log.WriteLog(LogEventType.Error, "Action executed with error(s)");
                                                    }
                                                }
                                                else
                                                {
                                                    Log.WriteLog(LogEventType.Error, "Fail to prepare script");
                                                }

                                                if (action.Errors?.Count > 0)
                                                {
                                                    foreach (var errs in action.Errors)
                                                    {
                                                        Log.WriteLog(LogEventType.Error, errs);
                                                    }

                                                    req.CL_ACR_ERRS = string.Join(Environment.NewLine, action.Errors);
                                                    req.CL_ACR_STA = ActionStatusError;
                                                }

                                                if (action.Messages?.Count > 0)
                                                {
                                                    Log.WriteLog(LogEventType.Return, "Scipt message(s):");
                                                    foreach (var errs in action.Messages)
                                                    {
                                                        Log.WriteLog(LogEventType.Return, errs);
                                                    }

                                                    req.CL_ACR_MESS = string.Join(Environment.NewLine, action.Messages);
                                                    req.CL_ACR_STA = ActionStatusDone;
                                                }
                                            }
                                            else
                                            {
                                                Log.WriteLog(LogEventType.Error, "Action type not known.");
                                                req.CL_ACR_ERRS = "Unknow action type";
                                                req.CL_ACR_STA = ActionStatusError;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            var errs = "";
                                            do
                                            {
                                                errs += ex.Message;
                                                ex = ex.InnerException;
                                            }
                                            while (ex != null);
                                            Log.WriteLog(LogEventType.Error, "Fail to execute action" + Environment.NewLine + errs);

                                            req.CL_ACR_ERRS = errs;
                                            req.CL_ACR_STA = ActionStatusError;
                                        }
                                    }

                                    // Send back result
                                    try
                                    {
                                        ActionRequiredHelper.ReportActionRequired(tenantToFetch, actionsReq, cloudConnection);
                                    }
                                    catch (Exception ex)
                                    {
                                        var errs = "";
                                        do
                                        {
                                            errs += ex.Message;
                                            ex = ex.InnerException;
                                        }
                                        while (ex != null);
                                        Log.WriteLog(LogEventType.Error, "Fail to update actions requirement on server" + Environment.NewLine + errs);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }

                Log.WriteLog(LogEventType.Return, LNG.Cloud.END_OF_PROCESS);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        ///     Gets the alarms to send cluster.
        /// </summary>
        /// <param name="companies">The companies.</param>
        /// <param name="workstations">The workstations.</param>
        /// <param name="facToSend">The alarms to send.</param>
        /// <returns>TENANT.</returns>
        private static TENANT GetAlarmsToSendCluster(Company_Table companies, Ws_Table workstations, FeedbackAlrCsl_Table facToSend)
        {
            TENANT cluster = null;

            Func<int, COMPANY> getCompany = cpyId => GetCompany(companies, cpyId);
            Func<int, WS> getWorkstation = wsId => GetWorkstation(workstations, wsId);

            if (facToSend?.Count > 0)
            {
                cluster = new TENANT
                {
                    TEN_NAM = Manager.CustomerName,
                    TEN_USE_METRIC = Param.Unite == Unite.Metric ? (byte)1 : (byte)0,
                    DATM = DateTime.Now,
                    DATC = DateTime.Now
                };

                Log.WriteLog(LogEventType.Debug, "    Send ALR for tenant " + cluster.TEN_NAM);

                cluster.COMPANY = facToSend.Select(fac => fac.CPY_ID.ToInt32()).Distinct().Select(getCompany).ToList();

                Log.WriteLog(LogEventType.Debug, string.Format("        {0} company for ALR", cluster.COMPANY.Count));

                cluster.COMPANY.ForEach(
                    company =>
                        {
                            if (company != null)
                            {
                                company.CL_WS = facToSend.Where(fac => fac.CPY_ID.ToInt32() == company.PLM_CPY_ID).Select(fac => fac.WS_ID.ToInt32(-1)).Where(id => id > 0).Distinct().Select(getWorkstation).ToList();

                                Log.WriteLog(LogEventType.Debug, string.Format("        Company '{0}' : {1} workstation(s) for ALR", company.PLM_CPY_NAM, company.CL_WS.Count));

                                company.CL_WS.ForEach(
                                    workstation =>
                                        {
                                            if (workstation != null)
                                            {
                                                workstation.FEEDBACK_ALR_CSL =
                                                    getAlrCsl(facToSend, company.PLM_CPY_ID, workstation.PLM_WS_ID);

                                                Log.WriteLog(LogEventType.Debug, string.Format("            {0} ALR to send for company '{1}' and WS '{2}'", workstation.FEEDBACK_ALR_CSL.Count, company.PLM_CPY_NAM, workstation.PLM_WS_NAM));
                                            }
                                        });

                                company.CL_WS = FillMissingWorstation(company.CL_WS, workstations);
                                var wss = new List<WS>(company.CL_WS);
                                company.CL_WS = updateWorkstationPID(null, wss);
                            }
                        });
            }

            return cluster;
        }

        /// <summary>
        ///     Gets the RTMS to send cluster.
        /// </summary>
        /// <param name="companies">The companies.</param>
        /// <param name="workstations">The workstations.</param>
        /// <param name="frcToSend">The RTM to send.</param>
        /// <returns>TENANT.</returns>
        private static TENANT GetRtmsToSendCluster(Company_Table companies, Ws_Table workstations, FeedbackRtmCsl_Table frcToSend)
        {
            TENANT cluster = null;

            Func<int, COMPANY> getCompany = cpyId => GetCompany(companies, cpyId);
            Func<int, WS> getWorkstation = wsId => GetWorkstation(workstations, wsId);

            if (frcToSend?.Count > 0)
            {
                cluster = new TENANT
                {
                    TEN_NAM = Manager.CustomerName,
                    TEN_USE_METRIC = Param.Unite == Unite.Metric ? (byte)1 : (byte)0,
                    DATM = DateTime.Now,
                    DATC = DateTime.Now
                };

                Log.WriteLog(LogEventType.Debug, "    Send RTM for tenant " + cluster.TEN_NAM);

                cluster.COMPANY = frcToSend.Select(frc => frc.CPY_ID.ToInt32()).Distinct().Select(getCompany).ToList();

                Log.WriteLog(LogEventType.Debug, string.Format("        {0} company for RTM", cluster.COMPANY.Count));

                cluster.COMPANY.ForEach(
                    company =>
                        {
                            if (company != null)
                            {
                                company.CL_WS = frcToSend.Where(frc => frc.CPY_ID.ToInt32() == company.PLM_CPY_ID).Select(frc => frc.WS_ID.ToInt32(-1)).Where(id => id > 0).Distinct().Select(getWorkstation).ToList();

                                Log.WriteLog(LogEventType.Debug, string.Format("        Company '{0}' : {1} workstation(s) for RTM", company.PLM_CPY_NAM, company.CL_WS.Count));

                                company.CL_WS.ForEach(
                                    workstation =>
                                        {
                                            if (workstation != null)
                                            {
                                                workstation.FEEDBACK_RTM_CSL =
                                                    getRtmCsl(frcToSend, company.PLM_CPY_ID, workstation.PLM_WS_ID);

                                                Log.WriteLog(LogEventType.Debug, string.Format("            {0} RTM to send for company '{1}' and WS '{2}'", workstation.FEEDBACK_RTM_CSL.Count, company.PLM_CPY_NAM, workstation.PLM_WS_NAM));
                                            }
                                        });

                                company.CL_WS = FillMissingWorstation(company.CL_WS, workstations);
                                var wss = new List<WS>(company.CL_WS);
                                company.CL_WS = updateWorkstationPID(null, wss);
                            }
                        });
            }

            return cluster;
        }

        /// <summary>
        ///     Gets the FFC to send cluster.
        /// </summary>
        /// <param name="companies">The companies.</param>
        /// <param name="workstations">The workstations.</param>
        /// <param name="fbkToSend">The FBK to send.</param>
        /// <returns>TENANT.</returns>
        private static TENANT GetFbkToSendCluster(Company_Table companies, Ws_Table workstations, FeedbackFbkCsl_Table fbkToSend)
        {
            TENANT cluster = null;

            Func<int, COMPANY> getCompany = cpyId => GetCompany(companies, cpyId);
            Func<int, WS> getWorkstation = wsId => GetWorkstation(workstations, wsId);

            if (fbkToSend?.Count > 0)
            {
                cluster = new TENANT
                {
                    TEN_NAM = Manager.CustomerName,
                    TEN_USE_METRIC = Param.Unite == Unite.Metric ? (byte)1 : (byte)0,
                    DATM = DateTime.Now,
                    DATC = DateTime.Now
                };

                Log.WriteLog(LogEventType.Debug, "    Send FBK for tenant " + cluster.TEN_NAM);

                cluster.COMPANY = fbkToSend.Select(fac => fac.CPY_ID.ToInt32()).Distinct().Select(getCompany).ToList();

                Log.WriteLog(LogEventType.Debug, string.Format("        {0} company for FBK", cluster.COMPANY.Count));

                cluster.COMPANY.ForEach(
                    company =>
                        {
                            if (company != null)
                            {
                                company.CL_WS = fbkToSend.Where(fbk => fbk.CPY_ID.ToInt32() == company.PLM_CPY_ID).Select(fbk => fbk.WS_ID.ToInt32(-1)).Where(id => id > 0).Distinct().Select(getWorkstation).ToList();

                                Log.WriteLog(LogEventType.Debug, string.Format("        Company '{0}' : {1} workstation(s) for FBK", company.PLM_CPY_NAM, company.CL_WS.Count));

                                company.CL_WS.ForEach(
                                    workstation =>
                                        {
                                            if (workstation != null)
                                            {
                                                workstation.FEEDBACK_FBK_CSL =
                                                    getFbkCsl(fbkToSend, company.PLM_CPY_ID, workstation.PLM_WS_ID);

                                                Log.WriteLog(LogEventType.Debug, string.Format("            {0} FBK to send for company '{1}' and WS '{2}'", workstation.FEEDBACK_FBK_CSL.Count, company.PLM_CPY_NAM, workstation.PLM_WS_NAM));
                                            }
                                        });

                                company.CL_WS = FillMissingWorstation(company.CL_WS, workstations);
                                var wss = new List<WS>(company.CL_WS);
                                company.CL_WS = updateWorkstationPID(null, wss);
                            }
                        });
            }

            return cluster;
        }

        /// <summary>
        ///     Gets the cloud company of the specified identifier.
        /// </summary>
        /// <param name="companies">The companies.</param>
        /// <param name="cpyId">The cpy identifier.</param>
        /// <returns>COMPANY.</returns>
        private static COMPANY GetCompany(Company_Table companies, int cpyId)
        {
            COMPANY cloudCompany = null;
            var row = companies.Where(company => company.CPY_ID.ToInt32() == cpyId).FirstOrDefault();

            if (row != null)
            {
                cloudCompany = new COMPANY
                {
                    PLM_CPY_ID = row.CPY_ID.ToInt32(),
                    PLM_CPY_NAM = row.CPY_NAM.ToString()
                };
            }

            return cloudCompany;
        }

        /// <summary>
        ///     Gets the cloud workstation of the specified identifier.
        /// </summary>
        /// <param name="workstations">The workstations.</param>
        /// <param name="wsId">The ws identifier.</param>
        /// <returns>WS.</returns>
        private static WS GetWorkstation(Ws_Table workstations, int wsId)
        {
            WS cloudWorkstation = null;
            var row = workstations.Where(workstation => workstation.WS_ID.ToInt32() == wsId).FirstOrDefault();

            if (row != null)
            {
                cloudWorkstation = new WS
                {
                    PLM_CPY_ID = row.CPY_ID.ToInt32(),
                    PLM_WS_ID = row.WS_ID.ToInt32(),
                    PLM_WS_NAM = row.WS_NAM.ToString()
                };
                cloudWorkstation.PLM_WS_PID = row.WS_PID.IsNullOrDbNull() ? (int?)null : row.WS_PID.ToInt32();
                cloudWorkstation.PLM_WS_TYP = row.WS_TYPint;
                cloudWorkstation.PLM_WS_BRAND = row.WS_BRAND.IsNullOrDbNull() ? (byte?)null : row.WS_BRAND.ToByte();
                cloudWorkstation.PLM_WS_TYP_CNC = row.WS_TYP_CNC.IsNullOrDbNull() ? (byte?)null : row.WS_TYP_CNC.ToByte();
                cloudWorkstation.PLM_WS_IP_ADDRESS = row.WS_IP_ADDRESS.ToString();
            }

            return cloudWorkstation;
        }

        /// <summary>
        ///     Gets the alarm CSL.
        /// </summary>
        /// <param name="facToSend">The alarms to send.</param>
        /// <param name="cpyId">The cpy identifier.</param>
        /// <param name="wsId">The ws identifier.</param>
        /// <returns>List&lt;FEEDBACK_ALR_CSL&gt;.</returns>
        private static List<FEEDBACK_ALR_CSL> getAlrCsl(FeedbackAlrCsl_Table facToSend, int cpyId, int wsId)
        {
            List<FEEDBACK_ALR_CSL> alrCsl = null;
            var rows = facToSend.SelectDataRows(string.Format("CPY_ID = {0} AND WS_ID = {1}", cpyId, wsId), "FAC_DAT DESC, FAC_TIM DESC", DataViewRowState.CurrentRows);

            if (rows.Length > 0)
            {
                alrCsl = new List<FEEDBACK_ALR_CSL>();
                for (var i = 0; i < rows.Length; i++)
                {
                    var row = rows[i].ToSpRow<FeedbackAlrCsl_Row>();
                    if (row != null)
                    {
                        var alarm = new FEEDBACK_ALR_CSL
                        {
                            PLM_CPY_ID = cpyId,
                            PLM_WS_ID = wsId,
                            PLM_FAC_ID = row.FAC_ID.ToInt32(),
                            PLM_FAC_I_TYP = row.FAC_I_TYP.ToInt32(),
                            PLM_FAC_DAT_DEB = row.FAC_DAT_DEB.ToDateTime(true),
                            PLM_FAC_DAT_FIN = row.FAC_DAT_FIN.ToDateTime(true),
                            PLM_FAC_DURATION = row.FAC_DURATION.ToInt32(),
                            PLM_FAC_DAT = row.FAC_DAT.ToInt32(),
                            PLM_FAC_TIM = row.FAC_TIM.ToInt32(),
                            PLM_FAC_OPE = row.FAC_OPE.ToString(),
                            PLM_FAC_TYP = row.FAC_TYP.ToString(),
                            PLM_FAC_AL1 = row.FAC_AL1.ToIntValue(),
                            PLM_FAC_AL2 = row.FAC_AL2.ToIntValue(),
                            PLM_FAC_DATD = row.FAC_DATD.ToIntValue(),
                            PLM_FAC_TIMD = row.FAC_TIMD.ToIntValue(),
                            PLM_FAC_RMT1 = row.FAC_RMT1.ToIntValue(),
                            PLM_FAC_CNC = row.FAC_CNC.IsNullOrDbNull() ? null : row.FAC_CNC.ToString()
                        };
                        alrCsl.Add(alarm);
                    }
                }
            }

            return alrCsl;
        }

        /// <summary>
        ///     Gets the RTM CSL.
        /// </summary>
        /// <param name="frcToSend">The RTM to send.</param>
        /// <param name="cpyId">The cpy identifier.</param>
        /// <param name="wsId">The ws identifier.</param>
        /// <returns>List&lt;FEEDBACK_RTM_CSL&gt;.</returns>
        private static List<FEEDBACK_RTM_CSL> getRtmCsl(FeedbackRtmCsl_Table frcToSend, int cpyId, int wsId)
        {
            List<FEEDBACK_RTM_CSL> rtmCsl = null;
            var rows = frcToSend.SelectDataRows(string.Format("CPY_ID = {0} AND WS_ID = {1}", cpyId, wsId), "FRC_DAT DESC, FRC_TIM DESC", DataViewRowState.CurrentRows);

            if (rows.Length > 0)
            {
                rtmCsl = new List<FEEDBACK_RTM_CSL>();
                for (var i = 0; i < rows.Length; i++)
                {
                    var row = rows[i].ToSpRow<FeedbackRtmCsl_Row>();
                    if (row != null)
                    {
                        var rtm = new FEEDBACK_RTM_CSL
                        {
                            PLM_CPY_ID = cpyId,
                            PLM_WS_ID = wsId,
                            PLM_FRC_ID = row.FRC_ID.ToInt32(),
                            PLM_FRC_DAT_DEB = row.FRC_DAT_DEB.ToDateTime(true),
                            PLM_FRC_DAT = row.FRC_DAT.ToInt32(),
                            PLM_FRC_TIM = row.FRC_TIM.ToInt32(),
                            PLM_FRC_CNC = row.FRC_CNC.IsNullOrDbNull() ? null : row.FRC_CNC.ToString(),
                            PLM_FRC_RMT1 = row.FRC_RMT1.ToDoubleValue(),
                            PLM_FRC_RMT2 = row.FRC_RMT2.ToDoubleValue(),
                            PLM_FRC_RMT3 = row.FRC_RMT3.ToDoubleValue(),
                            PLM_FRC_RMT4 = row.FRC_RMT4.ToDoubleValue(),
                            PLM_FRC_RMT5 = row.FRC_RMT5.ToDoubleValue(),
                            PLM_FRC_RMT6 = row.FRC_RMT6.ToDoubleValue(),
                            PLM_FRC_RMT7 = row.FRC_RMT7.ToDoubleValue(),
                            PLM_FRC_RMT8 = row.FRC_RMT8.ToDoubleValue(),
                            PLM_FRC_RMT9 = row.FRC_RMT9.ToDoubleValue(),
                            PLM_FRC_RTM10 = row.FRC_RMT10.ToDoubleValue(),
                            PLM_FRC_RMT11 = row.FRC_RMT11.ToDoubleValue(),
                            PLM_FRC_RMT12 = row.FRC_RMT12.ToDoubleValue(),
                            PLM_FRC_RMT13 = row.FRC_RMT13.ToDoubleValue(),
                            PLM_FRC_RMT14 = row.FRC_RMT14.ToDoubleValue(),
                            PLM_FRC_RMT15 = row.FRC_RMT15.ToDoubleValue(),
                            PLM_FRC_RMT16 = row.FRC_RMT16.ToDoubleValue(),
                            PLM_FRC_RMT17 = row.FRC_RMT17.ToDoubleValue(),
                            PLM_FRC_RMT18 = row.FRC_RMT18.ToDoubleValue(),
                            PLM_FRC_RMT19 = row.FRC_RMT19.ToDoubleValue(),
                            PLM_FRC_RMT20 = row.FRC_RMT20.ToDoubleValue()
                        };
                        rtmCsl.Add(rtm);
                    }
                }
            }

            return rtmCsl;
        }

        /// <summary>
        ///     Gets the fbk CSL.
        /// </summary>
        /// <param name="fbkToSend">The FBK to send.</param>
        /// <param name="cpyId">The cpy identifier.</param>
        /// <param name="wsId">The ws identifier.</param>
        /// <returns>List&lt;FEEDBACK_FBK_CSL&gt;.</returns>
        private static List<FEEDBACK_FBK_CSL> getFbkCsl(FeedbackFbkCsl_Table fbkToSend, int cpyId, int wsId)
        {
            List<FEEDBACK_FBK_CSL> fbkCsl = null;
            var rows = fbkToSend.SelectDataRows(string.Format("CPY_ID = {0} AND WS_ID = {1}", cpyId, wsId), "FFC_DAT DESC, FFC_TIM DESC", DataViewRowState.CurrentRows);

            if (rows.Length > 0)
            {
                fbkCsl = new List<FEEDBACK_FBK_CSL>();
                for (var i = 0; i < rows.Length; i++)
                {
                    var row = rows[i].ToSpRow<FeedbackFbkCsl_Row>();
                    if (row != null)
                    {
                        var fbk = new FEEDBACK_FBK_CSL
                        {
                            PLM_CPY_ID = cpyId,
                            PLM_WS_ID = wsId,
                            PLM_FFC_ID = row.FFC_ID.ToInt32(),
                            PLM_FFC_TYP = row.FFC_TYP.ToString(),
                            PLM_FFC_DAT_FIN = row.FFC_DAT_FIN.ToDateTime(true),
                            PLM_FFC_DAT = row.FFC_DAT.ToInt32(),
                            PLM_FFC_TIM = row.FFC_TIM.ToInt32(),
                            PLM_FFC_DAT_DEB = row.FFC_DAT_DEB.ToDateTime(true),
                            PLM_FFC_DATD = row.FFC_DATD.ToIntValue(),
                            PLM_FFC_TIMD = row.FFC_TIMD.ToIntValue(),
                            PLM_FFC_DURATION = row.FFC_DURATION.ToInt32(),
                            PLM_FFC_COM = row.FFC_COM.ToString(),
                            PLM_FFC_DWG = row.FFC_DWG.ToString(),
                            PLM_FFC_RP = row.FFC_RP.ToString(),
                            PLM_FFC_RS = row.FFC_RS.ToString(),
                            PLM_FFC_PRF = row.FFC_PRF.ToString(),
                            PLM_FFC_MAT = row.FFC_MAT.ToString(),
                            PLM_FFC_TRT = row.FFC_TRT.ToString(),
                            PLM_FFC_LEN = row.FFC_LEN.ToDoubleValue(),
                            PLM_FFC_WDT = row.FFC_WDT.ToDoubleValue(),
                            PLM_FFC_THK = row.FFC_THK.ToDoubleValue(),
                            PLM_FFC_HGT = row.FFC_HGT.ToDoubleValue(),
                            PLM_FFC_PDS = row.FFC_PDS.ToDoubleValue(),
                            PLM_FFC_MEF = row.FFC_MEF.ToString(),
                            PLM_FFC_BON = row.FFC_BON.ToIntValue(),
                            PLM_FFC_NEST = row.FFC_NEST.ToString(),
                            PLM_FFC_CHU = row.FFC_CHU.ToDoubleValue(),
                            PLM_FFC_CNC = row.FFC_CNC.ToString(),
                            PLM_FFC_RMT1 = row.FFC_RMT1.ToDoubleValue(),
                            PLM_FFC_RMT2 = row.FFC_RMT2.ToDoubleValue(),
                            PLM_FFC_RMT3 = row.FFC_RMT3.ToDoubleValue(),
                            PLM_FFC_RMT4 = row.FFC_RMT4.ToDoubleValue(),
                            PLM_FFC_RMT5 = row.FFC_RMT5.ToDoubleValue(),
                            PLM_FFC_RMT6 = row.FFC_RMT6.ToDoubleValue(),
                            PLM_FFC_RMT7 = row.FFC_RMT7.ToDoubleValue(),
                            PLM_FFC_RMT8 = row.FFC_RMT8.ToDoubleValue(),
                            PLM_FFC_RMT9 = row.FFC_RMT9.ToDoubleValue(),
                            PLM_FFC_RMT10 = row.FFC_RMT10.ToDoubleValue(),
                            PLM_FFC_RMT11 = row.FFC_RMT11.ToDoubleValue(),
                            PLM_FFC_RMT12 = row.FFC_RMT12.ToDoubleValue(),
                            PLM_FFC_RMT13 = row.FFC_RMT13.ToDoubleValue(),
                            PLM_FFC_RMT14 = row.FFC_RMT14.ToDoubleValue(),
                            PLM_FFC_RMT15 = row.FFC_RMT15.ToDoubleValue(),
                            PLM_FFC_RMT16 = row.FFC_RMT16.ToDoubleValue(),
                            PLM_FFC_RMT17 = row.FFC_RMT17.ToDoubleValue(),
                            PLM_FFC_RMT18 = row.FFC_RMT18.ToDoubleValue(),
                            PLM_FFC_RMT19 = row.FFC_RMT19.ToDoubleValue(),
                            PLM_FFC_RMT20 = row.FFC_RMT20.ToDoubleValue(),
                            PLM_FFC_CAT = row.FFC_CAT.ToString(),
                            PLM_FFC_CBR = row.FFC_CBR.ToString(),
                            PLM_FFC_CL = row.FFC_CL.ToString(),
                            PLM_FFC_CUST = row.FFC_CUST.ToDoubleValue(),
                            PLM_FFC_CUT = row.FFC_CUT.ToIntValue(),
                            PLM_FFC_DES = row.FFC_DES.ToString(),
                            PLM_FFC_ECR = row.FFC_ECR.ToDoubleValue(),
                            PLM_FFC_FLG = row.FFC_FLG.ToByte(),
                            PLM_FFC_FO = row.FFC_FO.ToString(),
                            PLM_FFC_MAR = row.FFC_MAR.ToIntValue(),
                            PLM_FFC_NBP = row.FFC_NBP.ToIntValue(),
                            PLM_FFC_NP = row.FFC_NP.ToIntValue(),
                            PLM_FFC_NP0 = row.FFC_NP0.ToDoubleValue(),
                            PLM_FFC_NT = row.FFC_NT.ToString(),
                            PLM_FFC_OPE = row.FFC_OPE.ToString(),
                            PLM_FFC_PER = row.FFC_PER.ToIntValue(),
                            PLM_FFC_PUN = row.FFC_PUN.ToIntValue(),
                            PLM_FFC_QI = row.FFC_QI.ToIntValue(),
                            PLM_FFC_SRF = row.FFC_SRF.ToDoubleValue(),
                            PLM_FFC_TOT_MAN = row.FFC_TOT_MAN.ToDoubleValue(),
                            PLM_FFC_TYPE_G = row.FFC_TYPE_G.ToIntValue()
                        };
                        fbkCsl.Add(fbk);
                    }
                }
            }

            return fbkCsl;
        }

        /// <summary>
        ///     Adds the parent workstations that are missing from the list.
        /// </summary>
        /// <param name="wsList">The workstation list.</param>
        /// <param name="workstations">The workstations.</param>
        /// <returns>List&lt;WS&gt;.</returns>
        private static List<WS> FillMissingWorstation(List<WS> wsList, Ws_Table workstations)
        {
            bool added;
            do
            {
                added = false;
                var parentIds = wsList.Where(ws => ws.PLM_WS_PID.HasValue).Select(ws => ws.PLM_WS_PID.Value).Distinct().ToList();
                var knownIds = wsList.Select(ws => ws.PLM_WS_ID).Distinct().ToList();
                var missingIds = parentIds.Except(knownIds).ToList();

                if (missingIds.Count > 0)
                {
                    foreach (var wsId in missingIds)
                    {
                        wsList.Add(GetWorkstation(workstations, wsId));
                    }

                    added = true;
                }
            }
            while (added);

            return wsList;
        }

        /// <summary>
        ///     Gets the workstations of the specified parent, each with its own children.
        /// </summary>
        /// <param name="wsPid">The parent workstation identifier.</param>
        /// <param name="wsList">The workstation list.</param>
        /// <returns>List&lt;WS&gt;.</returns>
        private static List<WS> updateWorkstationPID(int? wsPid, List<WS> wsList)
        {
            var children = wsList.Where(ws => ws.PLM_WS_PID.Equals(wsPid)).ToList();
            children.ForEach(ws => ws.WORKSTATIONS = updateWorkstationPID(ws.PLM_WS_ID, wsList));
            return children;
        }

        /// <summary>
        ///     Toes the json string.
        /// </summary>
        /// <typeparam name="T0">The type of the 0.</typeparam>
        /// <param name="jsonObj">The json object.</param>
        /// <returns>System.String.</returns>
        private static string ToJsonString<T0>(this T0 jsonObj)
        {
            return JsonConvert.SerializeObject(
                jsonObj,
                new JsonSerializerSettings
                {
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
                });
        }

        /// <summary>
        ///     Get the null int value if IsNullOrDbNull or the converted value
        /// </summary>
        /// <typeparam name="T0">The type of the 0.</typeparam>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;System.Int32&gt;.</returns>
        private static int? ToIntValue<T0>(this T0 value) => value.IsNullOrDbNull() ? (int?)null : value.ToInt32();

        /// <summary>
        ///     Get the null double value if IsNullOrDbNull or the converted value
        /// </summary>
        /// <typeparam name="T0">The type of the 0.</typeparam>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;System.Double&gt;.</returns>
        private static double? ToDoubleValue<T0>(this T0 value) => value.IsNullOrDbNull() ? (double?)null : value.ToDouble();
    }
}
