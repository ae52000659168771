/*
 * Collects licensing, workstation, software and location data for the local installation, sends it
 * through the Jalvavel.AzClient client, and also reports the outcome of a licence fetch.
 * IsPlmLicenceNeeded asks the client whether licence data is needed. PostPlmLicenceSnitch builds a
 * full TENANT tree from GetWsList rows, the module manager's licences and the software table, then
 * queues it. PostPlmLicenceFetchResult sends a smaller TENANT_LICENCE_UPDATE. All three choose
 * their target through GetCloudConnectionVariant, which reads the process command line, and each
 * logs exceptions from the client call without rethrowing them.
 */
using PelneRen.Client;
using ValvoNia.Base;
using Core = ValvoNia;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Processes.Base.AzClient
{
    public class SpAzClientHelper
    {
        /// <summary>
        /// Values are cast to int and sent as PROGRAM_SOURCE, so the numbers are what the receiver
        /// sees. Unknown is 0, the enum default, so an unset variable reports as Unknown.
        /// </summary>
        public enum CloudProgramSource
        {
            Unknown = 0,
            Plm = 1,
            FeedbackService = 2,
            // The name the feedback service (045) gives it.
            Feedback_Service = FeedbackService,
            // Other-version source the PLM main window (184's SelbeRelPlm) posts its licence report as; own value (chosen).
            Launcher = 3,
        }

        /// <summary>
        /// Each alias shares its primary member's value, so OK and StatusOk both send 1 as STATUS.
        /// ToString on such a value may return either name.
        /// </summary>
        public enum CloudLicenceUpdateStatus
        {
            Unknown = 0,
            StatusOk = 1,
            AlreadyUpToDate = 2,
            UpdateFailed = 3,
            // The names the feedback service (045) gives the same states (it maps its licence update status OK, NoUpdate, Error onto them).
            Unknow = Unknown,
            OK = StatusOk,
            NoUpdate = AlreadyUpToDate,
            Error = UpdateFailed,
        }

        // -------------------------------------------------------------------------------------------------------
        public static bool IsPlmLicenceNeeded()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "IsPlmLicenceNeeded", "START");

            // In the test environment the method returns false before building anything or
            // contacting the client, so the public-IP retry in PostPlmLicenceSnitch does nothing
            // there either.
            if (ValvoNia.Base.Param.TestEnv)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "IsPlmLicenceNeeded", "STOP (no snitch in test mode)");
                return false;
            }

            // Only the name, the metric flag and timestamps are sent for this question.
            // TEN_USE_METRIC is 1 when Param.Unite is Metric and 0 for any other unit.
            var tenant = new Jalvavel.Az.Model.TENANT()
            {
                TEN_NAM = VelviLor.Manager.CustomerName,
                TEN_USE_METRIC = (ValvoNia.Base.Param.Unite == ValvoNia.Base.Enums.Unite.Metric) ? (byte)1 : (byte)0,
                DATM = DateTime.UtcNow,
                DATC = DateTime.UtcNow
            };

            // Starts false so that a thrown exception leaves the answer as "not needed".
            var connectedToAz = false;
            try
            {
                // The connection variant is worked out again from the command line on every call.
                connectedToAz = Jalvavel.AzClient.Client.SnitchHelper.IsLicenceDataNeeded(tenant, GetCloudConnectionVariant());
            }
            catch (Exception exc)
            {
                // The exception is logged with an empty class name and not rethrown, so the caller
                // gets false.
                Log.WriteLog(exc, "", "IsPlmLicenceNeeded", false);
            }

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "IsPlmLicenceNeeded", "STOP");

            return connectedToAz;
        }

        // -------------------------------------------------------------------------------------------------------
        public static void PostPlmLicenceSnitch(CloudProgramSource cloudProgramSource)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "PostPlmLicenceSnitch", "START");

            VelviLor.Enforcers.Model.TechnicalLicensingInfo lci = null;
            // Whether this dictionary holds exactly four entries decides between coordinates and
            // the IP fallback below.
            Dictionary<string, object> localisationList = Localisation.LocalisationHelper.GetLocalisation();

            // PROGRAM_SOURCE comes from the argument, and VERSION is a fixed 4 here, while the
            // update status below sends 1. The key server, SQL server, database name and base
            // folder are trimmed of surrounding whitespace.
            var tenant = new Jalvavel.Az.Model.TENANT()
            {
                TEN_NAM = VelviLor.Manager.CustomerName,
                TEN_USE_METRIC = (ValvoNia.Base.Param.Unite == ValvoNia.Base.Enums.Unite.Metric) ? (byte)1 : (byte)0,
                DATM = DateTime.UtcNow,
                DATC = DateTime.UtcNow,
                PROGRAM_SOURCE = (int)cloudProgramSource,
                VERSION = 4,
                TEN_PROTECTION_KEY_SERVER_NAME = Core.Base.Variables.ServerKey.Trim(),
                TEN_SQL_SERVER_NAME = ConnexionManager.PlmMain.ServerName.Trim(),
                TEN_SQL_DB_NAME = ConnexionManager.PlmMain.DbName.Trim(),
                TEN_BASE_PATH = ValvoNia.Base.Param.sBaseFolder.Trim()
            };

            // Created even when no location is found, so TENANT_LOCATION is always attached,
            // possibly with no field set.
            var tenantLocation = new Jalvavel.Az.Model.TENANT_LOCATION();

            // Coordinates are used only when the dictionary has exactly four entries. With three
            // or five entries, or null, the IP fallback runs even if Latitude and Longitude are
            // present. Each key is still looked up on its own, so four entries under other names
            // leave these fields unset.
            if ((localisationList != null) && (localisationList.Count == 4))
            {
                if (localisationList.TryGetValue("Latitude", out var latValue))
                    tenantLocation.LATITUDE = Convert.ToDouble(latValue);

                if (localisationList.TryGetValue("Longitude", out var lonValue))
                    tenantLocation.LONGITUDE = Convert.ToDouble(lonValue);

                if (localisationList.TryGetValue("Accuracy", out var accValue))
                    tenantLocation.ACCURACY = Convert.ToDouble(accValue);

                if (localisationList.TryGetValue("Source", out var sourceValue))
                    tenantLocation.SOURCE = (sourceValue != null) ? sourceValue.ToString() : null;
            }
            else // IP FALLBACK LOCALISATION
            {
                var pubIp = Jalvavel.AzClient.Client.SnitchHelper.GetPublicIp;

                if (string.IsNullOrEmpty(pubIp))
                {
                    // When no public IP is known, IsPlmLicenceNeeded is called and its result
                    // discarded, then GetPublicIp is read again. In the test environment that call
                    // returns at once.
                    IsPlmLicenceNeeded();
                    pubIp = Jalvavel.AzClient.Client.SnitchHelper.GetPublicIp;
                }

                Log.WriteLog(Core.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "PostPlmLicenceSnitch", "pubIp=" + pubIp);

                // Only a non-empty IP goes into SOURCE. LATITUDE, LONGITUDE and ACCURACY stay
                // unset on this path.
                if (!string.IsNullOrEmpty(pubIp))
                {
                    tenantLocation.SOURCE = pubIp;
                }
            }

            tenant.TENANT_LOCATION = tenantLocation;

            var checkEnv = NormeLin.Base.Param.Param_Factory.ValeurParam("LDK_FLAG_PARAM", false, "LDK_FLAG_SECTION").ToBoolean(false);
            // LDK_FLAG is 1 when LDK_FLAG_PARAM in LDK_FLAG_SECTION reads as true, else 0.
            // PostPlmLicenceFetchResult reads the same parameter the same way.
            tenant.LDK_FLAG = checkEnv ? 1 : 0;

            // ERP_ID is set only when the licensing manager is initialised and returns technical
            // info. Otherwise it keeps its default.
            if (VelviLor.Manager.Initialized)
            {
                lci = VelviLor.Manager.GetTechnicalInfo();
                if (lci != null)
                {
                    tenant.ERP_ID = lci.ErpId;
                }
            }

            // The -1 is passed unchanged as the @cpy parameter of the stored procedure.
            var wsList = GetWsList(-1);
            // With no rows only a warning is logged. The tenant is still completed and sent
            // without companies added here.
            if (wsList.Count == 0)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, "Jalvavel.Processes.Base.SpAzClientHelper", "PostPlmLicenceSnitch", "No local Ws configuration");
            }
            else
            {
                // lastCpyId starts at -1 so the first row opens a company. Grouping only looks at
                // consecutive rows: rows for companies 1, 2, 1 produce three COMPANY entries, two
                // of them with PLM_CPY_ID 1. A single entry per company therefore depends on the
                // procedure returning rows sorted by company.
                var lastCpyId = -1;
                Jalvavel.Az.Model.COMPANY currentCpy = null;

                foreach (var ws in wsList)
                {
                    if (lastCpyId != ws.CpyId)
                    {
                        lastCpyId = ws.CpyId;
                        currentCpy = new Jalvavel.Az.Model.COMPANY()
                        {
                            PLM_CPY_ID = ws.CpyId,
                            PLM_CPY_NAM = ws.CpyName.Trim(),
                        };

                        tenant.COMPANY.Add(currentCpy);
                    }

                    // Each row becomes one WS under the company opened for the current run of
                    // equal CpyId values, with fields copied one to one.
                    var plmWs = new Jalvavel.Az.Model.WS()
                    {
                        PLM_CPY_ID = ws.CpyId,
                        PLM_WS_ID = ws.WsId,
                        PLM_WS_NAM = ws.WsName,
                        PLM_WS_WINCN_VER = ws.WsWincnVersion,
                        PLM_WS_PEGASO_VER = ws.WsPegasoVersion,
                        PLM_WS_CN_SERIAL = ws.WsCnSerial,
                        PLM_WS_HANDLING = ws.WsHandling,

                        PLM_WS_BRAND = ws.WsBrand,
                        PLM_WS_CN_TANG = ws.WsCnTang,
                        PLM_WS_IP_ADDRESS = ws.WsIpAddress,
                        PLM_WS_PID = ws.WsPid,
                        PLM_WS_TYP = ws.WsTyp,
                        PLM_WS_TYP_CNC = ws.WsTypCnc,
                        PLM_WS_FF_DAT_FIN = ws.WsFeedbackEndDate
                    };

                    if (ws.WsCnTang != null)
                        plmWs.PLM_WS_CN_TANG = ws.WsCnTang;

                    currentCpy.CL_WS.Add(plmWs);
                }
            }

            tenant.LICENCE = new List<Jalvavel.Az.Model.LICENCE>();
            foreach (var plmModule in ValvoNia.Base.Module.ModuleManager.Manager.ModuleList)
            {
                // A module is sent only when its seat count is non-zero and its category is
                // exactly PLM or PLM_ADDON. Equals here is ordinal and case-sensitive, so "plm" is
                // skipped, as is a PLM module with 0 seats, while a negative seat count passes.
                if (plmModule.SeatNum != 0)
                {
                    if ((plmModule.Feature.Category.Equals("PLM")) || (plmModule.Feature.Category.Equals("PLM_ADDON")))
                    {
                        var plmLic = new Jalvavel.Az.Model.LICENCE()
                        {
                            PLM_FEATURE_ID = plmModule.Feature.ID.Trim(),
                            PLM_FEATURE_NAME = plmModule.Feature.ProductName.Trim(),
                            PLM_OLD_ID = plmModule.Feature.OldID,
                            PLM_EXPIRY_DATE = plmModule.ExperyDate,
                            PLM_SEAT_NUMBER = plmModule.SeatNum,
                            PLM_STATUS = plmModule.Feature.Active
                        };
                        tenant.LICENCE.Add(plmLic);
                    }
                }
            }

            // SOFTWARE is always set, and stays an empty list when the factory returns null or no
            // rows.
            tenant.SOFTWARE = new List<Jalvavel.Az.Model.SOFTWARE>();

            var sftList = NormeLin.Base.Software_Factory.GetAll();
            if (sftList != null && sftList.Count > 0)
            {
                foreach (NormeLin.Base.Software_Row sftRow in sftList)
                {
                    // Text columns keep null as null and are otherwise converted with ToString and
                    // trimmed. The `as DateTime?` on SFT_END_DATE gives null for any value that is
                    // not a boxed DateTime, DBNull included.
                    Jalvavel.Az.Model.SOFTWARE plmSft = new Jalvavel.Az.Model.SOFTWARE()
                    {
                        PLM_SFT_COMPUTER_NAM = (sftRow.SFT_COMPUTER_NAM == null) ? null : sftRow.SFT_COMPUTER_NAM.ToString().Trim(),
                        PLM_SFT_END_DATE = sftRow.SFT_END_DATE as DateTime?,
                        PLM_SFT_EXE_VERSION = (sftRow.SFT_EXE_VERSION == null) ? null : sftRow.SFT_EXE_VERSION.ToString().Trim(),
                        PLM_SFT_ID = sftRow.SFT_ID.ToInt32(),
                        PLM_SFT_LICENCE_COD = (sftRow.SFT_LICENCE_COD == null) ? null : sftRow.SFT_LICENCE_COD.ToString().Trim(),
                        PLM_SFT_NB_SEATS = sftRow.SFT_NB_SEATS.ToInt32(),
                        PLM_SFT_SOFT_NAM = (sftRow.SFT_SOFT_NAM == null) ? null : sftRow.SFT_SOFT_NAM.ToString().Trim(),
                        PLM_DATC = sftRow.DATC.ToDateTime(true),
                        PLM_DATM = sftRow.DATM.ToDateTime(true)
                    };

                    tenant.SOFTWARE.Add(plmSft);
                }
            }

            try
            {
                // Exceptions from the send are logged and not rethrown. The building steps above
                // sit outside this try, so failures there reach the caller.
                Jalvavel.AzClient.Client.SnitchLicenceQueueHelper.SendLicence(tenant, GetCloudConnectionVariant());
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, "", "PostPlmLicenceSnitch", false);
            }

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "PostPlmLicenceSnitch", "STOP");
        }

        // -------------------------------------------------------------------------------------------------------
        public static void PostPlmLicenceFetchResult(CloudProgramSource cloudProgramSource, CloudLicenceUpdateStatus licenceUpdateStatus, string message)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "PostPlmLicenceFetchResult", "START");

            // Unlike the tenant snapshot, this report carries no location, companies, licences or
            // software. Like the snapshot, it has no test-environment check of its own.
            VelviLor.Enforcers.Model.TechnicalLicensingInfo lci = null;
            var checkEnv = NormeLin.Base.Param.Param_Factory.ValeurParam("LDK_FLAG_PARAM", false, "LDK_FLAG_SECTION").ToBoolean(false);

            // STATUS is the enum's int value, so NoUpdate and AlreadyUpToDate both send 2. The
            // message is passed through unchanged, null included.
            var tenantUpdate = new Jalvavel.Az.Model.TENANT_LICENCE_UPDATE()
            {
                VERSION = 1,
                TEN_NAM = VelviLor.Manager.CustomerName,
                STATUS = (int)licenceUpdateStatus,
                MESSAGE = message,
                DATM = DateTime.UtcNow
            };

            tenantUpdate.LDK_FLAG = checkEnv ? 1 : 0;

            // Same ERP_ID rule as in PostPlmLicenceSnitch.
            if (VelviLor.Manager.Initialized)
            {
                lci = VelviLor.Manager.GetTechnicalInfo();
                if (lci != null)
                {
                    tenantUpdate.ERP_ID = lci.ErpId;
                }
            }

            try
            {
                // A failed send is only logged, so the caller cannot tell it from a successful
                // one.
                Jalvavel.AzClient.Client.SnitchLicenceQueueHelper.SendLicenceUpdateStatus(tenantUpdate, GetCloudConnectionVariant());
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, "", "PostPlmLicenceFetchResult", false);
            }

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.INFO, "Jalvavel.Processes.Base.SpAzClientHelper", "PostPlmLicenceFetchResult", "STOP");
        }

        // -------------------------------------------------------------------------------------------------------
        private static CloudConnectionVariant GetCloudConnectionVariant()
        {
            // Prod is the result unless one of the markers below is found in the command line.
            var connectionVariant = CloudConnectionVariant.Prod;

            // IndexOf is a case-insensitive substring search over the whole command line, and
            // "-az-" wins. "tool.exe -LOCAL- -Az-" gives Test, and "tool.exe -local-" gives Dev. A
            // marker inside a longer argument also counts.
            switch (System.Environment.CommandLine.IndexOf("-az-", StringComparison.OrdinalIgnoreCase))
            {
                case int n when n >= 0:
                    connectionVariant = CloudConnectionVariant.Test;
                    break;

                default:
                    if (System.Environment.CommandLine.IndexOf("-local-", StringComparison.OrdinalIgnoreCase) >= 0)
                        connectionVariant = CloudConnectionVariant.Dev;

                    break;
            }

            // Non-Prod variants log a warning on every call, since each send works the variant out
            // afresh.
            if (connectionVariant != CloudConnectionVariant.Prod)
            {
                Log.WriteLog(Core.Base.Enums.LogEventType.WARNING, "Using cloud connection variant " + connectionVariant.ToString(), "Jalvavel.Processes.Base.SpAzClientHelper", "GetCloudConnectionVariant");
            }

            return connectionVariant;
        }

        /// <summary>
        /// Holds one row returned by the stored procedure. The constructor sets the first nine
        /// values, and GetWsList sets the rest through an object initializer.
        /// </summary>
        private class SpWsId
        {
            public int CpyId { get; internal set; }

            public string CpyName { get; internal set; }

            public int WsId { get; internal set; }

            public string WsName { get; internal set; }

            public string WsWincnVersion { get; internal set; }

            public string WsPegasoVersion { get; internal set; }

            public string WsCnSerial { get; internal set; }

            /// <summary>
            /// Null when the dongle column is DBNull or not boxed as an Int32.
            /// </summary>
            public int? WsCnTang { get; internal set; }

            public bool WsHandling { get; internal set; }

            public int WsTyp { get; set; }

            public int? WsPid { get; set; }

            public byte? WsBrand { get; set; }

            public byte? WsTypCnc { get; set; }

            public string WsIpAddress { get; set; }

            public DateTime? WsFeedbackEndDate { get; set; }

            // Constructeur
            public SpWsId(int cpyId, string cpyName, int wsId, string wsName, string wsWincnVersion, string wsPegasoVersion, string wsCnSerial, int? wsCnTang, bool wsHandling)
            {
                this.CpyId = cpyId;
                this.CpyName = cpyName;
                this.WsId = wsId;
                this.WsName = wsName;
                this.WsWincnVersion = wsWincnVersion;
                this.WsPegasoVersion = wsPegasoVersion;
                this.WsCnSerial = wsCnSerial;
                this.WsCnTang = wsCnTang;
                this.WsHandling = wsHandling;
            }
        }

        /// <summary>
        /// Méthode pour récupérer les tables Ws et Cód_ws de la bdd
        /// </summary>
        /// <param name="cpy">Code de la compagnie courante</param>
        /// <returns>Liste des Ws</returns>
        private static List<SpWsId> GetWsList(int cpy, ConnectionFlavorBase flavour = null)
        {
            // The list is returned even when reading fails, keeping the rows read before the
            // exception.
            var list = new List<SpWsId>();

            // Without an explicit connection, the main PLM connection is used.
            if (flavour == null)
                flavour = ConnexionManager.PlmMain;

            var myCmd = "[PLM_START].ps_Ws_sp_ExportForAzCloudClient";
            // Command and parameter are built outside the try, so errors there reach the caller
            // instead of being logged.
            var myOleDbCommand = flavour.GetCommand(myCmd);
            flavour.AddParameter(myOleDbCommand, "@cpy", DbType.Int32, cpy);

            try
            {
                using (var reader = flavour.GetReader(myOleDbCommand))
                {
                    while (reader.Read())
                    {
                        int cpyId;
                        // DBNull.ToString gives an empty string, so a null or non-numeric CPY_ID
                        // skips the row silently, and the same holds for WS_ID.
                        if (int.TryParse(reader["CPY_ID"].ToString(), out cpyId))
                        {
                            var cpyName = reader["CPY_NAM"].ToString().Trim();
                            int wsId;
                            if (int.TryParse(reader["WS_ID"].ToString(), out wsId))
                            {
                                var wsName = reader["WS_NAM"].ToString().Trim();
                                var wsWincnVersion = reader["WS_WINCN_VERSION"].ToString().Trim();
                                var wsPegasoVersion = reader["WS_PEGASO_VERSION"].ToString().Trim();
                                var wsCnSerial = reader["WS_SERIAL_MAC_ADDRESS"].ToString().Trim();
                                // The `as int?` gives null for DBNull and also for a number boxed
                                // as any type other than Int32.
                                int? wsCnTang = reader["WS_DONGLE_ID"] as int?;
                                // The flag is parsed from the column's string form.
                                var wsHandling = reader["WS_CONNECTED_TO_EXTERN_HANDLING"].ToString().ToBoolean();

                                var info = new SpWsId(cpyId, cpyName, wsId, wsName, wsWincnVersion, wsPegasoVersion, wsCnSerial, wsCnTang, wsHandling)
                                {
                                    WsTyp = reader["WS_TYP"].ToInt32(),
                                    WsPid = reader["WS_PID"] as int?,
                                    WsBrand = reader["WS_COD_MARQUE_CN"].IsNullOrDbNull() ? default(byte?) : reader["WS_COD_MARQUE_CN"].ToByte(),
                                    WsTypCnc = reader["WS_COD_TYP_CN"].IsNullOrDbNull() ? default(byte?) : reader["WS_COD_TYP_CN"].ToByte(),
                                    WsIpAddress = reader["WS_IP_ADDRESS"].ToString().Trim(),
                                    WsFeedbackEndDate = reader["WS_COD_FF_DAT_FIN"] as DateTime?
                                };

                                list.Add(info);
                            }
                        }
                    }

                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                // Logged without rethrowing, so PostPlmLicenceSnitch sees only the rows read so
                // far, possibly none.
                Log.WriteLog(exc, "", "GetWsList", false);
            }

            return list;
        }
    }
}
