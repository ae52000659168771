/*
 * Reads per-workstation feedback switches from WS_FeedBackConfig and groups them into one item per
 * workstation id, each mapping a parameter name to an on/off flag. The factory takes parameter
 * names in a quoted-list form, binds each name as its own parameter, and can narrow the read to
 * one workstation. Items answer lookups with a default the caller chooses when a name was not
 * read.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Base.Messagerie
{
    public class MessageWSFeedBackConfig_Item
    {
        /// <summary>
        /// -1 is the initial value and matches the factory's "no filter" sentinel.
        /// </summary>
        private readonly int wsId = -1;
        public int WsId => wsId;

        private readonly Dictionary<string, bool> remonteConfig;

        public Dictionary<string, bool> RemonteConfig => remonteConfig;

        public MessageWSFeedBackConfig_Item(int wsId)
        {
            this.wsId = wsId;
            remonteConfig = new Dictionary<string, bool>();
        }


        /// <summary>
        /// A repeated parameter name overwrites the earlier flag, so the last row read wins.
        /// </summary>
        public void AddConfig(string paramName, bool value)
        {
            if (RemonteConfig.ContainsKey(paramName))
            {
                RemonteConfig[paramName] = value;
            }
            else
            {
                RemonteConfig.Add(paramName, value);
            }
        }

        /// <summary>
        /// Names that were never read return defaultValue, which is true unless the caller passes
        /// otherwise.
        /// </summary>
        public bool GetValue(string paramName, bool defaultValue = true)
        {
            var res = defaultValue;
            if (RemonteConfig.TryGetValue(paramName, out var value))
            {
                res = value;
            }
            return res;
        }
    }

    public static class MessageWSFeedBackConfig_Factory
    {
        public static List<MessageWSFeedBackConfig_Item> GetByWsId(string paramList, int wsIdFilter = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Names are separated by the ',' sequence: "A','B" gives A and B; a null list gives
            // one empty name.
            var paramNames = (paramList ?? string.Empty).Split(new[] { "','" }, StringSplitOptions.None);
            var placeholders = new List<string>();
            for (var i = 0; i < paramNames.Length; i++)
            {
                placeholders.Add("@fbkParName" + i);
            }

            var sqlQry = "SELECT * FROM WS_FeedBackConfig WHERE FbkParName IN(" + string.Join(", ", placeholders) + ") ";
            // -1 skips the workstation filter and returns every workstation.
            if (wsIdFilter != -1)
            {
                sqlQry += "AND WsId = @wsId ";
            }

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sqlQry);
            for (var i = 0; i < paramNames.Length; i++)
            {
                // Doubled quotes from the quoted-list form are restored, so a''b is bound as a'b.
                cnxObject.AddParameter(cmd, placeholders[i], DbType.String, paramNames[i].Replace("''", "'"));
            }
            // @wsId is bound even when the query has no clause that uses it.
            cnxObject.AddParameter(cmd, "@wsId", DbType.Int32, wsIdFilter);
            var res = new List<MessageWSFeedBackConfig_Item>();
            using (System.Data.Common.DbDataReader dtr = cnxObject.GetReader(cmd))
            {
                while (dtr.Read())
                {
                    // Rows whose WsId does not parse as an int are skipped.
                    if (int.TryParse(dtr["WsId"].ToString(), out var wsId))
                    {
                        // A linear search groups rows by workstation, creating each item the first
                        // time its id appears.
                        var ws = res.FirstOrDefault(item => item.WsId == wsId);
                        if (ws is null)
                        {
                            ws = new MessageWSFeedBackConfig_Item(wsId);
                            res.Add(ws);
                        }

                        // Trailing spaces are trimmed from the name so lookups with unpadded names
                        // match.
                        ws.AddConfig(dtr["FbkParName"].ToString().TrimEnd(), dtr["FbkParStt"].ToBoolean());
                    }
                }
                dtr.Close();
            }
            return res;
        }
    }
}
