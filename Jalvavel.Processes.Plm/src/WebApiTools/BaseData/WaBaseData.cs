/*
 * Holds the host, port, address, HTTPS flag and credentials needed to call a REST service, and
 * turns them into a Uri, a Base64 credential text, or a pipe-separated text that FromString reads
 * back. IsValid is the gate checked by GetUri, IsFullPath, ToString and FromString: an address
 * containing "://" is used as it stands, otherwise host, port and address are combined.
 * WaBaseDataHelper builds such an object from a full URL to fetch a bearer token through
 * WaEntryPointCaller. It also splits a URL at '#' and offers GZip helpers for strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.WebApiTools.BaseData
{
    /// <summary>
    /// Contiene la struttura base per richiamare un WebServices REST e ricevere una risposta
    /// </summary>
    public class WaBaseData : ICloneable
    {
        private string _pcName;
        /// <summary>
        /// Stored trimmed, with null kept as null, so " srv " becomes "srv"; the other text
        /// properties below follow the same rule.
        /// </summary>
        public string PcName
        {
            get { return _pcName; }
            set
            {
                _pcName = value;
                if (_pcName != null)
                    _pcName = _pcName.Trim();
            }
        }

        private int _pcPort;
        /// <summary>
        /// Negative values are clamped to 0, which IsValid still rejects when the address is not a
        /// full one.
        /// </summary>
        public int PcPort
        {
            get { return _pcPort; }
            set
            {
                _pcPort = value;
                if (_pcPort < 0)
                    _pcPort = 0;
            }
        }

        private string _urlName;
        public string UrlName
        {
            get { return _urlName; }
            set
            {
                _urlName = value;
                if (_urlName != null)
                    _urlName = _urlName.Trim();
            }
        }

        private bool _useHttps;
        public bool UseHttps
        {
            get { return _useHttps; }
            set { _useHttps = value; }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                if (_userName != null)
                    _userName = _userName.Trim();
            }
        }

        /// <summary>
        /// Trimming here means leading or trailing spaces in a password are lost when it is set
        /// through this property.
        /// </summary>
        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                if (_password != null)
                    _password = _password.Trim();
            }
        }


        /// <summary>
        /// Reset leaves every field empty: null strings, port 0 and plain HTTP.
        /// </summary>
        public WaBaseData() { Reset(); }
        /// <summary>
        /// Host, port, address and HTTPS flag pass through their setters, so they are trimmed and
        /// clamped, while user name and password are written straight to the fields and keep any
        /// surrounding spaces.
        /// </summary>
        public WaBaseData(string pcName, int pcPort, string urlName, bool useHttps = false, string userName = null, string pwd = null)
        {
            PcName = pcName;
            PcPort = pcPort;
            UrlName = urlName;
            _password = pwd;
            UseHttps = useHttps;
            _userName = userName;
        }

        /// <summary>
        /// Resetta tutti i parametri di connessione
        /// </summary>
        public void Reset()
        {
            _pcName = null;
            _pcPort = 0;
            _urlName = null; ;
            _useHttps = false;
            _userName = null;
            _password = null; ;
        }

        /// <summary>
        /// With ignoreUri true the address is not looked at, so an object holding only a host and a
        /// positive port passes.
        /// </summary>
        public bool IsValid(bool ignoreUri = false)
        {
            if (!ignoreUri)
            {
                if (string.IsNullOrEmpty(_urlName))
                    return false;
                // Any address containing "://" is accepted at once, without checking PcName or
                // PcPort, because such an address is taken as complete.
                if (_urlName.ToLower().Contains("://"))
                    return true;
            }
            // Reached when ignoreUri is true or the address is not complete; then host and a positive
            // port are both required.
            if (string.IsNullOrEmpty(_pcName))
                return false;
            if (_pcPort <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// True only for a valid object whose address contains "://" in any letter case; because
        /// IsValid runs first, _urlName cannot be null at the second check.
        /// </summary>
        public bool IsFullPath()
        {
            if (!IsValid())
                return false;
            return _urlName.ToLower().Contains("://");
        }

        /// <summary>
        /// Only the user name is checked, so a password set without a user name gives false.
        /// </summary>
        public bool HasUserNameAndOrPwd()
        {
            if (!string.IsNullOrEmpty(UserName))
                return true;
            return false;
        }

        /// <summary>
        /// Returns null when the user name is empty; the password is added after a colon only when
        /// a user name exists, so a password alone is never encoded.
        /// </summary>
        public string GetCredentialCodifiedBase64()
        {
            string usrpwd, notEncoding;
            int i;
            byte b;
            usrpwd = null;
            if (!string.IsNullOrEmpty(UserName))
            {
                usrpwd = UserName;
                if (!string.IsNullOrEmpty(Password))
                {
                    usrpwd += ':';
                    usrpwd += Password;
                }
            }
            if (!string.IsNullOrEmpty(usrpwd))
            {
                List<byte> binary = new List<byte>();
                notEncoding = usrpwd;
                i = 0;
                // Each character is stored as a single byte before Base64 encoding, unless one is
                // above code 255, in which case the whole text is taken as UTF-8. For example,
                // "ab:c" becomes the four bytes 97, 98, 58, 99, which encode to "YWI6Yw==".
                while (i < notEncoding.Length)
                {
                    if (notEncoding[i] > 255)
                    {
                        binary.Clear();
                        binary.AddRange(Encoding.UTF8.GetBytes(notEncoding));
                        break;
                    }
                    b = (byte)notEncoding[i];
                    binary.Add(b);
                    i++;
                }
                usrpwd = Convert.ToBase64String(binary.ToArray());
            }
            return usrpwd;
        }

        public Uri GetUri(string additionalParams = null)
        {
            UriBuilder uriBuilder = null;
            string file = UrlName;
            // The validity check comes before the address is used, so an invalid object gives null
            // and file is never null below.
            if (!IsValid())
                return null;
            // A parameter not starting with '&' or '/' gets a '/' before it: with UrlName "api"
            // and "items" the path is "api/items", while "&x=1" is appended as "api&x=1".
            if (!string.IsNullOrEmpty(additionalParams))
                if (additionalParams[0] != '&' && additionalParams[0] != '/')
                    file = file + "/" + additionalParams;
                else
                    file += additionalParams;
            // A full address is parsed as given and the object's host and port are not used;
            // UseHttps can only switch its scheme.
            if (IsFullPath())
            {
                uriBuilder = new UriBuilder(file);
                if (uriBuilder != null)
                {
                    if (UseHttps)
                    {
                        if (uriBuilder.Uri.IsDefaultPort)
                            uriBuilder.Port = -1;
                        uriBuilder.Scheme = Uri.UriSchemeHttps;
                    }
                }
            }
            else
            {
                // For an address without "://", host, port and address are combined, with the
                // address taken as the path.
                if (UseHttps)
                    uriBuilder = new UriBuilder("https", PcName, PcPort, file);
                else
                    uriBuilder = new UriBuilder("http", PcName, PcPort, file);
            }
            if (uriBuilder != null)
                return uriBuilder.Uri;
            return null;
        }

        public override string ToString()
        {
            StringBuilder sb;
            // An invalid object gives null instead of any text.
            if (!IsValid())
                return null;
            sb = new StringBuilder();
            // Fields are separated by '|' and each holds one name=value pair, which is the layout
            // FromString reads back. Empty values are written as "[null]"; for user name and
            // password that text is read back as empty, for the others as that literal text.
            sb.Append(string.Format("PC={0}|", (string.IsNullOrEmpty(PcName) ? "[null]" : PcName)));
            sb.Append(string.Format("Port={0}|", PcPort));
            sb.Append(string.Format("Url={0}|", (string.IsNullOrEmpty(UrlName) ? "[null]" : UrlName)));
            sb.Append(string.Format("IsHttps={0}|", UseHttps.ToString()));
            sb.Append(string.Format("usr={0}|", (string.IsNullOrEmpty(UserName) ? "[null]" : UserName)));
            sb.Append(string.Format("pwd={0}", (string.IsNullOrEmpty(Password) ? "[null]" : Password)));
            return sb.ToString();
        }

        public void FromString(string strData)
        {
            string[] parts, fields;
            int i;
            string fldName;
            // Clearing first means fields absent from the text stay at their reset values; a null
            // text makes Split throw.
            Reset();
            parts = strData.Split('|');
            i = 0;
            while (i < parts.Length)
            {
                // A segment whose value contains '=' splits into more than two parts and is
                // skipped, as are segments with unknown names.
                fields = parts[i].Split('=');
                if (fields.Length == 2)
                {
                    fldName = fields[0];
                    // Each value goes through its property setter, so text is trimmed and a
                    // negative port becomes 0; bool.Parse throws for anything other than true or
                    // false, ignoring case.
                    if (fldName == "PC")
                        PcName = fields[1];
                    else if (fldName == "Port")
                        PcPort = fields[1].ToInt32(0);
                    else if (fldName == "Url")
                        UrlName = fields[1];
                    else if (fldName == "IsHttps")
                        UseHttps = bool.Parse(fields[1]);
                    else if (fldName == "usr")
                        UserName = (fields[1] == "[null]" ? null : fields[1]);
                    else if (fldName == "pwd")
                        Password = (fields[1] == "[null]" ? null : fields[1]);
                }
                i++;
            }
            // When this throws, the object keeps whatever values were parsed.
            if (!IsValid())
                throw new Exception("Impossibile decodificare dati");
        }

        /// <summary>
        /// Copying through the setters gives a separate object with the same values, trimmed and
        /// clamped again.
        /// </summary>
        public object Clone()
        {
            WaBaseData ret;
            ret = new WaBaseData();
            ret.PcName = PcName;
            ret.PcPort = PcPort;
            ret.UrlName = UrlName;
            ret.UseHttps = UseHttps;
            ret.UserName = UserName;
            ret.Password = Password;
            return ret;
        }
    }

    public static class WaBaseDataHelper
    {
        public static string GetBearerToken(string fullUrl, string usr, string pwd, WaEntryPointCaller.CallType callType, WaEntryPointCaller.BearerParseMethod bearerParseMethod = WaEntryPointCaller.BearerParseMethod.Raw)
        {
            bool secure;
            WaBaseData baseData;
            string res;
            WaEntryPointCaller epCaller;
            Newtonsoft.Json.Linq.JObject jData;
            // Any empty argument returns null before any request is made.
            if (string.IsNullOrEmpty(fullUrl) ||
                string.IsNullOrEmpty(usr) ||
                string.IsNullOrEmpty(pwd))
                return null;

            fullUrl.ToLower();
            secure = fullUrl.Contains("https:");
            // No host or port is set, so IsValid passes only when fullUrl contains "://";
            // otherwise null is returned without a call.
            baseData = new WaBaseData();
            baseData.UserName = usr;
            baseData.Password = pwd;
            baseData.UrlName = fullUrl;
            baseData.UseHttps = secure;
            if (!baseData.IsValid())
                return null;
            epCaller = new WaEntryPointCaller(baseData, false);
            // The caller is disposed in the finally block, so it is released even when HttpGet or
            // HttpPost throws; such exceptions still reach the caller of this method.
            try
            {
                if (callType == WaEntryPointCaller.CallType.Get)
                    res = epCaller.HttpGet();
                else
                    res = epCaller.HttpPost(null, null, "application/x-www-form-urlencoded");
                // Any status other than 200 discards the body and yields null.
                if (epCaller.LastStatusCode != (int)HttpStatusCode.OK)
                    res = null;
                // With this parse method the body must be a JSON object with a "link" property; a
                // parse error, or a missing property making ToString run on null, falls into the
                // catch and gives null.
                if (res != null && bearerParseMethod == WaEntryPointCaller.BearerParseMethod.Zucchetti)
                {
                    try
                    {
                        jData = Newtonsoft.Json.Linq.JObject.Parse(res);
                        if (jData != null)
                            res = jData["link"].ToString();
                    }
                    catch
                    {
                        res = null;
                    }
                }
            }
            finally
            {
                if (epCaller != null)
                    epCaller.Dispose();
            }
            return res;
        }
        /// <summary>
        /// Splits at '#' ignoring empty pieces: "path#var" returns "path" with urlVar "var",
        /// "path#" returns "path" with urlVar null, while "a#b#c" or "#" alone throw; a null or
        /// empty url returns null.
        /// </summary>
        public static string CheckIfNeedUrlEncoder(string url, out string urlVar)
        {
            string[] parts;
            string ret;
            urlVar = null;
            ret = null;
            if (string.IsNullOrEmpty(url))
                return null;
            parts = url.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            switch (parts.Length)
            {
                case 1:
                    ret = parts[0];
                    break;
                case 2:
                    ret = parts[0];
                    urlVar = parts[1];
                    break;
                default:
                    throw new Exception("Il controllo ha restituito un numero errato di variabili");
            }
            return ret;
        }
        /// <summary>
        /// A null text throws at GetBytes, before the try, while a failure during compression
        /// returns null.
        /// </summary>
        public static string CompressString(string text)
        {
            byte[] buffer;
            System.IO.MemoryStream ms;
            buffer = Encoding.UTF8.GetBytes(text);
            ms = new System.IO.MemoryStream();
            try
            {
                // The GZip stream must be closed before ToArray so its final block is written into
                // ms; ToArray still works on the closed MemoryStream.
                using (System.IO.Compression.GZipStream zip = new System.IO.Compression.GZipStream(ms,
                                                                                                  System.IO.Compression.CompressionMode.Compress))
                {
                    zip.Write(buffer, 0, buffer.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return null;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }

        /// <summary>
        /// Unlike CompressString, errors are not caught here: invalid GZip data throws, and a null
        /// array throws when the MemoryStream is created.
        /// </summary>
        public static string DecompressString(byte[] compressedData)
        {
            byte[] data;
            string ret;
            System.IO.MemoryStream ms;
            ret = null;
            ms = new System.IO.MemoryStream(compressedData);
            try
            {
                using (System.IO.Compression.GZipStream zip = new System.IO.Compression.GZipStream(ms,
                                                                                                System.IO.Compression.CompressionMode.Decompress))
                {
                    using (System.IO.MemoryStream decompressStream = new System.IO.MemoryStream())
                    {
                        // The whole decompressed output is gathered in a second stream and decoded
                        // as UTF-8 only after the GZip stream has been read to its end.
                        zip.CopyTo(decompressStream);
                        data = decompressStream.ToArray();
                    }

                }
                ret = Encoding.UTF8.GetString(data);
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
            return ret;
        }
    }
}
