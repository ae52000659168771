/*
 * Carries four values, Uid, WsId, WsName and IniFilePath, as read-write properties over private
 * fields, with no checks or logic; until set, the strings are null and WsId is 0.
 */
namespace Jalvavel.Processes.Plm.Met
{
    internal class IniFileInfo
    {
        private string _uid;
        public string Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private int _wsId;
        public int WsId
        {
            get { return _wsId; }
            set { _wsId = value; }
        }

        private string _wsName;
        public string WsName
        {
            get { return _wsName; }
            set { _wsName = value; }
        }

        private string _iniFilePath;
        public string IniFilePath
        {
            get { return _iniFilePath; }
            // The path is stored exactly as assigned, and nothing here checks that it exists.
            set { _iniFilePath = value; }
        }
    }
}
