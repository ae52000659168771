/*
 * Carries a tree selection to click handlers: the selected Level, the contract, project, drawing,
 * assembly and part IDs and names, and the SpNodeLevel node. The full constructor sets every
 * value; the parameterless one leaves IDs at -1, names empty, Node null and Level at its enum
 * default.
 */
#region Usings

using System;
using ValvoNia.Base.Enums;

#endregion

namespace ElnoRa.Data
{
    public class NodeClickEventArgs : EventArgs
    {
        private Level _SelectedLevel;
        public Level SelectedLevel { get { return _SelectedLevel; } }

        /// <summary>
        /// Used by NodeDropEventArgs, whose inherited selection values keep these defaults.
        /// </summary>
        public NodeClickEventArgs()
        {
        }
        public NodeClickEventArgs(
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
            SpNodeLevel Node)
        {
            // Field initializers run before this body, so every -1 and empty default below is
            // replaced by the caller's argument.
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
            this._Node = Node;
        }
        /// <summary>
        /// -1 marks an ID with no selection, seen only through the parameterless constructor.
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
        /// Empty names are the no-selection default, paired with the -1 IDs.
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

        private SpNodeLevel _Node;
        public SpNodeLevel Node { get { return _Node; } }
    }

}
