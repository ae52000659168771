/*
 * Key-press arguments that add the tree selection at the time of the key: Level plus contract,
 * project, drawing, assembly and part IDs and names. KeyData goes to KeyEventArgs, which supplies
 * the key properties; unlike NodeClickEventArgs there is no node reference.
 */
#region Usings

using System.Windows.Forms;
using ValvoNia.Base.Enums;

#endregion

namespace ElnoRa.Data
{
    public class NodeKeyDownEventArgs : KeyEventArgs
    {
        private Level _SelectedLevel;
        public Level SelectedLevel { get { return _SelectedLevel; } }

        /// <summary>
        /// The only constructor, so the -1 and empty initial values below are always replaced by
        /// the arguments.
        /// </summary>
        public NodeKeyDownEventArgs(
            Level Level,
            int SelectedContractID,
            int SelectedProjectID,
            int SelectedDrawingID,
            int SelectedAssemblyID,
            int SelectedPartID,
            string SelectedContractName,
            string SelectedProjectName,
            string SelectedDrawingName,
            string SelectedAssemblyName,
            string SelectedPartName,
            Keys KeyData
        )
            : base(KeyData)
        {
            this._SelectedLevel = Level;
            this._SelectedContractID = SelectedContractID;
            this._SelectedProjectID = SelectedProjectID;
            this._SelectedDrawingID = SelectedDrawingID;
            this._SelectedAssemblyID = SelectedAssemblyID;
            this._SelectedPartID = SelectedPartID;
            this._SelectedContractName = SelectedContractName;
            this._SelectedProjectName = SelectedProjectName;
            this._SelectedDrawingName = SelectedDrawingName;
            this._SelectedAssemblyName = SelectedAssemblyName;
            this._SelectedPartName = SelectedPartName;
        }
        /// <summary>
        /// -1 stands for no selected item at that level, matching NodeClickEventArgs.
        /// </summary>
        private int _SelectedContractID = -1;
        public int SelectedContractID { get { return _SelectedContractID; } }
        private int _SelectedProjectID = -1;
        public int SelectedProjectID { get { return _SelectedProjectID; } }
        private int _SelectedDrawingID = -1;
        public int SelectedDrawingID { get { return _SelectedDrawingID; } }
        private int _SelectedAssemblyID = -1;
        public int SelectedAssemblyID { get { return _SelectedAssemblyID; } }
        private int _SelectedPartID = -1;
        public int SelectedPartID { get { return _SelectedPartID; } }

        /// <summary>
        /// Names default to empty to pair with the -1 IDs.
        /// </summary>
        private string _SelectedContractName = "";
        public string SelectedContractName { get { return _SelectedContractName; } }
        private string _SelectedProjectName = "";
        public string SelectedProjectName { get { return _SelectedProjectName; } }
        private string _SelectedDrawingName = "";
        public string SelectedDrawingName { get { return _SelectedDrawingName; } }
        private string _SelectedAssemblyName = "";
        public string SelectedAssemblyName { get { return _SelectedAssemblyName; } }
        private string _SelectedPartName = "";
        public string SelectedPartName { get { return _SelectedPartName; } }
    }
}
