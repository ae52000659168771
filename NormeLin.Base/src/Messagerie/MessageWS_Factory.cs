/*
 * Lists the workstations an employee has in a company, each with its name, an optional icon and an
 * optional camera feedback configuration held as JSON text, and writes that configuration back.
 * The query joins POSImgSt to Ws and left-joins a JSON document per workstation built from
 * WS_CncConfig. Flags narrow the rows in SQL (type range, employee) and in code (the pegaso type
 * filter and whether an icon exists). SaveConfig updates the stored feedback text for one
 * workstation on the main connection and reports whether any row changed.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Messagerie
{
    public static class MessageWS_Factory
    {
        #region Retrieve Messaging Items

        /// <summary>
        /// Retrieves the message workstation item based on the employee's ID and company ID
        /// </summary>
        /// <param name="empId">Employee ID</param>
        /// <param name="cpyId">Company ID</param>
        /// <param name="getWSImage">Gets the workstation icon.</param>
        /// <param name="cnxObject"></param>
        /// <param name="getWSConfig">Get the Feedback Configuration of items</param>
        /// <returns></returns>
        public static List<MessageWS_Item> GetByEmployeeIdAndCompanyId(int empId, int cpyId, bool getWSImage = true, ConnectionFlavorBase cnxObject = null, bool getWSConfig = false, bool pegaso = false)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            var sqlQry = "SELECT " + Environment.NewLine;
            sqlQry += "POSImgSt.WsId" + Environment.NewLine;
            sqlQry += ",POSImgSt.WsNam" + Environment.NewLine;
            sqlQry += ",Ws.WsTypId" + Environment.NewLine;
            sqlQry += ",Camera.FeedbackConfig As CncFeedbackConfig" + Environment.NewLine;
            sqlQry += "FROM POSImgSt WITH (NOLOCK)" + Environment.NewLine;
            sqlQry += "INNER JOIN Ws WITH (NOLOCK) ON POSImgSt.WsId = Ws.WsId" + Environment.NewLine;
            // For each distinct WsId, FOR JSON PATH packs feedbackConfig, wsConfig and wsModel
            // from all of that workstation's WS_CncConfig rows into one array, and JSON_QUERY
            // keeps it as JSON; workstations with no config rows get null.
            sqlQry += "LEFT JOIN (SELECT WsId, JSON_QUERY((SELECT feedbackConfig 'feedbackConfig', wsConfig 'wsConfig', wsModel 'wsModel' FROM WS_CncConfig THIS WHERE WS_CncConfig.WsId = THIS.WsId FOR JSON PATH)) 'FeedbackConfig' FROM (SELECT DISTINCT WsId FROM WS_CncConfig) WS_CncConfig) As Camera ON Camera.WsId = POSImgSt.WsId" + Environment.NewLine;

            sqlQry += "WHERE POSImgSt.CpyId = @cpyId" + Environment.NewLine;

            if (getWSConfig)
            {
                // The type range 1 to 15 is tested on POSImgSt.WsTypId, while the code below reads
                // the selected Ws.WsTypId.
                sqlQry += "AND POSImgSt.WsTypId > 0 AND POSImgSt.WsTypId <= 15" + Environment.NewLine;
            }

            // empId -1 returns the workstations of every employee in the company.
            if (empId != -1)
            {
                sqlQry += "AND EmpId = @empId" + Environment.NewLine;
            }

            var cmd = cnxObject.GetCommand(sqlQry);

            // Both parameters are always bound, even when the @empId clause was not added.
            cnxObject.AddParameter(cmd, "@empId", DbType.Int32, empId);
            cnxObject.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);

            var res = new List<MessageWS_Item>();

            using (var dtr = cnxObject.GetReader(cmd))
            {
                var wsTypes = WorkstationTypeCollection.GetAll();
                while (dtr.Read())
                {
                    if (int.TryParse(dtr["WsID"].ToString(), out var wsId))
                    {
                        var wsName = dtr["WsNam"].ToString().Trim();
                        if (int.TryParse(dtr["WsTypId"].ToString(), out var wsTypId))
                        {
                            bool condition = true;
                            // With pegaso set, only type 0 and type 4 pass; a type 7 row, for
                            // example, is dropped.
                            if (pegaso)
                            {
                                if (wsTypId != 0 && wsTypId != 4)
                                {
                                    condition = false;
                                }
                            }
                            if (condition)
                            {
                                MessageWS_Item wsItem = null;

                                if (getWSImage)
                                {
                                    // When icons are requested, rows whose type is missing from
                                    // the collection or is a placeholder or status value are
                                    // skipped entirely, so getWSImage changes which rows come
                                    // back, not just whether they carry an icon.
                                    var a_wsType = dtr["WsTypId"].ToEnumType<WsType>();
                                    var wsType = wsTypes.GetByWsType(a_wsType);
                                    if (wsType is null || a_wsType == WsType.Default || a_wsType == WsType.Alert || a_wsType == WsType.Error || a_wsType == WsType.Unknown || a_wsType == WsType.Empty || a_wsType == WsType.Off)
                                    {
                                        continue;
                                    }

                                    wsItem = new MessageWS_Item(wsId, wsName, cpyId, wsType.Icon32.ToBitmap());
                                }
                                else
                                {
                                    // Without icons, any row with a parseable type is kept.
                                    wsItem = new MessageWS_Item(wsId, wsName, cpyId, null);
                                }

                                if (getWSConfig)
                                {
                                    // A workstation without config rows yields DBNull, which
                                    // ToString turns into an empty string.
                                    wsItem.CncFeedbackConfig = dtr["CncFeedbackConfig"].ToString();
                                }

                                res.Add(wsItem);
                            }
                        }
                    }
                }
                dtr.Close();
            }

            return res;
        }
        #endregion

        #region Methods

        public static bool SaveConfig(MessageWS_Item messageWS_Item)
        {
            var sqlReq = "UPDATE WS_CncConfig" + Environment.NewLine;
            sqlReq += "SET feedbackConfig = @feedbackConfig" + Environment.NewLine;
            sqlReq += "WHERE WS_CncConfig.WsId = @wsId" + Environment.NewLine;

            try
            {
                var cmd = ConnexionManager.PlmMain.GetCommand(sqlReq);
                // A null configuration is stored as an empty string.
                ConnexionManager.PlmMain.AddParameter(cmd, "@feedbackConfig", DbType.String, messageWS_Item.CncFeedbackConfig ?? string.Empty);
                ConnexionManager.PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, messageWS_Item.WsId);

                // True only when at least one row was updated; a workstation with no WS_CncConfig
                // row gives false, and so does any exception.
                return ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false) > 0;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
