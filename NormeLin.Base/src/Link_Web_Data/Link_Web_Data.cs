/*
 * Maps a Link_Web_Data row to properties and provides helpers that log a web exchange and build
 * request script text. Most properties read and write a column of the underlying row by name.
 * LWD_SEND and LWD_RESPONSE store text zipped behind a one-byte marker, and the action and type
 * fields convert between enums and stored text. CreateWebDataFeedback takes an empty table from
 * Link_Web_Data_Factory, fills one row against that table's schema and saves it through the same
 * factory.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ZalneBex.Enums.LinkWebData;
using System.Linq;
using System.Text;

namespace NormeLin.Base.Link_Web_Data
{
    public class Link_Web_Data_Row : Row
    {
        // Table and column names Link_Web_Data_Table and the factory read (another version; the names came
        // without it). Pinned: the table and the LWD_ID, LWD_DATE, LWD_ACTION, LWD_ID_ACTION, LWD_SEND,
        // LWD_RESPONSE columns this row and the factory's query use; the factory hands the cSp* names to
        // GetEmptyDataTable/GetSPById/GetSPAll, which take the table name.
        public const string cChampTableNom = "Link_Web_Data";
        public const string cSpGetEmptyTable = cChampTableNom;
        public const string cSpGetById = cChampTableNom;
        public const string cSpGetAll = cChampTableNom;
        public const string cChampId = "LWD_ID";
        public const string cChampDate = "LWD_DATE";
        public const string cChampAction = "LWD_ACTION";
        public const string cChampActionId = "LWD_ID_ACTION";
        public const string cChampSend = "LWD_SEND";
        public const string cChampRecieve = "LWD_RESPONSE";
        // Chosen values: column names of the other version.
        public const string cChampLue = "LWD_READ";
        public const string cChampClientMac = "LWD_CLIENT_MAC";
        public const string cChampClientIp = "LWD_CLIENT_IP";
        public const string cChampClientPort = "LWD_CLIENT_PORT";
        public const string cChampServeurHost = "LWD_SERVER_HOST";
        public const string cChampServeurPort = "LWD_SERVER_PORT";
        public const string cChampServeurPortGui = "LWD_SERVER_PORT_GUI";
        public const string cChampPassPhrase = "LWD_PASSPHRASE";
        public const string cChampGlobalData = "LWD_GLOBAL_DATA";

        /// <summary>
        /// Each of these reads and writes the named column as an untyped object with no conversion,
        /// so callers cast the value themselves.
        /// </summary>
        public Object LWD_ID { get { return this["LWD_ID"]; } set { this["LWD_ID"] = value; } }
        public Object LNK_ID { get { return this["LNK_ID"]; } set { this["LNK_ID"] = value; } }
        public Object LWD_ACTION { get { return this["LWD_ACTION"]; } set { this["LWD_ACTION"] = value; } }
        public Object LWD_ID_ACTION { get { return this["LWD_ID_ACTION"]; } set { this["LWD_ID_ACTION"] = value; } }
        public Object LWD_TYPE { get { return this["LWD_TYPE"]; } set { this["LWD_TYPE"] = value; } }
        public Object LWD_STATUS { get { return this["LWD_STATUS"]; } set { this["LWD_STATUS"] = value; } }
        public Object LWD_USR { get { return this["LWD_USR"]; } set { this["LWD_USR"] = value; } }
        public Object LWD_ACT_DATE { get { return this["LWD_ACT_DATE"]; } set { this["LWD_ACT_DATE"] = value; } }
        public Object LWD_URL_DATA { get { return this["LWD_URL_DATA"]; } set { this["LWD_URL_DATA"] = value; } }
        /// <summary>
        /// The stored form is the bytes of "1" followed by the zipped text bytes. The getter
        /// decodes the whole array as text only to test its first character. If it is '1', it drops
        /// the first byte and unzips the rest; otherwise the decoded text is returned as is, so
        /// unmarked values still read. An empty or DBNull column reads as DBNull.
        /// </summary>
        public Object LWD_SEND
        {
            get
            {
                if (this["LWD_SEND"] != DBNull.Value)
                {
                    String sRet = (String)ConversionFunctions.ByteToString((Byte[])this["LWD_SEND"]);
                    if (string.IsNullOrEmpty(sRet) == false)
                    {
                        if (sRet[0] == '1')
                            sRet = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip(((Byte[])this["LWD_SEND"]).Skip(1).ToArray()));
                        return sRet;
                    }
                }

                return DBNull.Value;
            }
            set
            {
                // Null, empty or non-string values are stored as DBNull rather than as an empty
                // zipped payload.
                if (string.IsNullOrEmpty(value as String) == false)
                {
                    Byte[] d1 = ConversionFunctions.StringToByte(value as String);
                    Byte[] marker = ConversionFunctions.StringToByte("1");
                    d1 = ConversionFunctions.ByteZip(d1);
                    this["LWD_SEND"] = marker.Concat(d1).ToArray();
                }
                else
                    this["LWD_SEND"] = DBNull.Value;
            }
        }
        public Object LWD_RESPONSE_STATUS { get { return this["LWD_RESPONSE_STATUS"]; } set { this["LWD_RESPONSE_STATUS"] = value; } }

        /// <summary>
        /// Uses the same marker-and-zip layout as LWD_SEND; keep the two in step so both columns
        /// decode the same way.
        /// </summary>
        public Object LWD_RESPONSE
        {
            get
            {
                if (this["LWD_RESPONSE"] != DBNull.Value)
                {
                    String sRet = (String)ConversionFunctions.ByteToString((Byte[])this["LWD_RESPONSE"]);
                    if (string.IsNullOrEmpty(sRet) == false)
                    {
                        if (sRet[0] == '1')
                            sRet = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip(((Byte[])this["LWD_RESPONSE"]).Skip(1).ToArray()));
                        return sRet;
                    }
                }

                return DBNull.Value;
            }
            set
            {
                if (string.IsNullOrEmpty(value as String) == false)
                {
                    Byte[] d1 = ConversionFunctions.StringToByte(value as String);
                    Byte[] marker = ConversionFunctions.StringToByte("1");
                    d1 = ConversionFunctions.ByteZip(d1);
                    this["LWD_RESPONSE"] = marker.Concat(d1).ToArray();
                }
                else
                    this["LWD_RESPONSE"] = DBNull.Value;
            }
        }
        public Object LWD_USR_SEND { get { return this["LWD_USR_SEND"]; } set { this["LWD_USR_SEND"] = value; } }
        public Object LWD_DATE_SEND { get { return this["LWD_DATE_SEND"]; } set { this["LWD_DATE_SEND"] = value; } }
        public Object LWD_READONLY { get { return this["LWD_READONLY"]; } set { this["LWD_READONLY"] = value; } }

        public LinkWDataAction Fld_LWD_ACTION
        {
            get
            {
                LinkWDataAction action;
                // If the stored text names no LinkWDataAction member, TryParse leaves the default
                // (zero) value, which is returned without error.
                Enum.TryParse<LinkWDataAction>(LWD_ACTION.ToString(),out action);
                return action;
            }
            set { LWD_ACTION = value.ToString(); }
        }
        /// <summary>
        /// The column holds only the first letter of the type's name. Reading first tries the
        /// stored text as a full name, then falls back to the first member whose name starts with
        /// that letter, or to the default when none does. For example, writing U stores 'U', which
        /// parses straight back to U. Members that share a first letter read back as whichever
        /// GetValues lists first.
        /// </summary>
        public LinkWDataActionType Fld_LWD_TYPE
        {
            get
            {
                LinkWDataActionType action;
                String code = LWD_TYPE.ToString();
                if (Enum.TryParse<LinkWDataActionType>(code, out action) == false)
                    action = Enum.GetValues(typeof(LinkWDataActionType)).Cast<LinkWDataActionType>().FirstOrDefault(t => t.ToString().Substring(0, 1) == code);
                return action;
            }
            set
            {
                String type = value.ToString();
                if (string.IsNullOrEmpty(type) == false)
                    this["LWD_TYPE"] = type[0];
                else
                    this["LWD_TYPE"] = 'U';
            }
        }



        public Link_Web_Data_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public Link_Web_Data_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Status 0 here matches what CreateWebDataFeedback writes for a non-200 response.
        /// </summary>
        public override void SetDefaultValue()
        {
            Fld_LWD_ACTION = LinkWDataAction.Get;
            LWD_STATUS = 0;
            LWD_ACT_DATE = DateTime.Now;
            Fld_LWD_TYPE = LinkWDataActionType.U;
        }

        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
        }

    }

    public static class Link_Web_Data_Helper
    {

        /// <summary>
        /// Records one request/response exchange as a new Link_Web_Data row and saves it at once.
        /// The int action and actionType are cast straight to the enums, and both texts go through
        /// the zipping setters.
        /// </summary>
        public static void CreateWebDataFeedback(String dataSend, String dataResponse, int responseStatus,String callParam
            , int action, int actionType, int acttionId = 0, int lnkId = 0, bool readOnly = false)
        {
            var lwd_table = Link_Web_Data_Factory.GetEmptyTable();
            var row = new Link_Web_Data_Row(lwd_table.GetTable());
            // LNK_ID and LWD_USR stay unset unless a positive id is given, so zero means no link
            // or no logged-in user.
            if (lnkId > 0)
                row.LNK_ID = lnkId;

            row.Fld_LWD_ACTION = (LinkWDataAction)action;
            row.Fld_LWD_TYPE = (LinkWDataActionType)actionType; 
            // Only HTTP 200 counts as success (status 1); any other code, such as 404 or 500,
            // gives 0, while the raw code is kept in LWD_RESPONSE_STATUS.
            row.LWD_STATUS = responseStatus == 200 ? 1 : 0;
            row.LWD_ID_ACTION = acttionId;
            if (CurrentUser.ID > 0)
                row.LWD_USR = CurrentUser.ID;
            row.LWD_ACT_DATE = DateTime.Now;
            row.LWD_SEND = dataSend;
            row.LWD_RESPONSE = dataResponse;
            row.LWD_URL_DATA = callParam;
            row.LWD_RESPONSE_STATUS = responseStatus;
            row.LWD_READONLY = readOnly;

            // Save receives the table, so the row is included only once it has been added to it.
            lwd_table.NewRow(row);
            Link_Web_Data_Factory.Save(lwd_table);
        }


        /// <summary>
        /// Returns multi-line script text rather than sending a request: it assigns the host, the
        /// port and a URL ending in cmdName, then creates a web request with a plain-text content
        /// type. The host defaults to this machine's name when pcName is null, and the port
        /// defaults to 8001 when pcPort is zero or negative; for example, cmdName "status" alone
        /// gives a URL on this machine, port 8001, ending in api/status.
        /// </summary>
        public static String GetCallingParam(String cmdName , bool isPost = true,String pcName = null,int pcPort = 0)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate{return true;};");
            sb.AppendLine(string.Format(@"var pcName = '{0}';", (pcName == null) ? Environment.MachineName : pcName));
            sb.AppendLine(string.Format(@"var pcPort = {0} ;", (pcPort <= 0) ? 8001 : pcPort));
            sb.AppendLine(string.Format(@"var Calling = 'https://' + pcName + ':' + pcPort + '/ZimmerAPI/api/{0}'", cmdName));
                sb.AppendLine(@"var url1 = 'https://' + pcName + ':' + pcPort + '/ZimmerAPI/api/'");

            sb.AppendLine(@"var request  = System.Net.WebRequest.Create(Calling);");

            sb.AppendLine(@"request.ContentType =  'text/plain';");
            // isPost picks POST, otherwise GET; the generated script writes no request body.
            if (isPost == true)
                sb.AppendLine(@"request.Method = 'POST';");
            else
                sb.AppendLine(@"request.Method = 'GET';");


            return sb.ToString();

        }


    }
}
