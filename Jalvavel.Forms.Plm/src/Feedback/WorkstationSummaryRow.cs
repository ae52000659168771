/*
 * Gathers, for one workstation, eleven lists of mismatched entries and exposes the size of each
 * list as a matching count property. The constructor creates every list empty and sets the id to
 * -1, so a fresh row reports zero for all counts. Only code in the same assembly can assign the
 * id, the name or a whole list, through the internal setters.
 */
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal class WorkstationSummaryRow
    {
        /// <summary>
        /// Stays at -1, as set by the constructor, until WsId is assigned.
        /// </summary>
        private int m_wsId;
        private string m_wsName;
        private List<string> m_projectMissmatchList;
        /// <summary>
        /// Drawing, assembly and part lists hold ComDependantItem entries carrying an id and two
        /// names, while the other eight lists hold plain strings.
        /// </summary>
        private List<ComDependantItem> m_drawingMissmatchList;
        private List<ComDependantItem> m_assemblyMissmatchList;
        private List<ComDependantItem> m_partMissmatchList;
        private List<string> m_profileMissmatchList;
        private List<string> m_materialMissmatchList;
        private List<string> m_treatmentMissmatchList;
        private List<string> m_employeeMissmatchList;
        private List<string> m_mefMissmatchList;
        private List<string> m_barMissmatchList;
        private List<string> m_workstationMissmatchList;

        public int WsId { get => m_wsId; internal set => m_wsId = value; }

        public string WsName { get => m_wsName; internal set => m_wsName = value; }

        /// <summary>
        /// Each count reads Count on every call, so it tracks later Add or Remove calls and any
        /// list swapped in through the setter; assigning null to a list makes its count throw
        /// NullReferenceException.
        /// </summary>
        public int WorkstationMissmatchCount => WorkstationMissmatchList.Count;

        public int ProjectMissmatchCount => ProjectMissmatchList.Count;

        public int DrawingMissmatchCount => DrawingMissmatchList.Count;

        public int AssemblyMissmatchCount => AssemblyMissmatchList.Count;

        public int PartMissmatchCount => PartMissmatchList.Count;

        public int ProfileMissmatchCount => ProfileMissmatchList.Count;

        public int MaterialMissmatchCount => MaterialMissmatchList.Count;

        public int TreatmentMissmatchCount => TreatmentMissmatchList.Count;

        public int MefMissmatchCount => MefMissmatchList.Count;

        public int BarMissmatchCount => BarMissmatchList.Count;

        public int EmployeeMissmatchCount => EmployeeMissmatchList.Count;

        /// <summary>
        /// The getter hands out the live list, so callers in any assembly can add to or clear it
        /// even though only the setter is internal.
        /// </summary>
        public List<string> ProjectMissmatchList { get => m_projectMissmatchList; internal set => m_projectMissmatchList = value; }
        public List<ComDependantItem> DrawingMissmatchList { get => m_drawingMissmatchList; internal set => m_drawingMissmatchList = value; }
        public List<ComDependantItem> AssemblyMissmatchList { get => m_assemblyMissmatchList; internal set => m_assemblyMissmatchList = value; }
        public List<ComDependantItem> PartMissmatchList { get => m_partMissmatchList; internal set => m_partMissmatchList = value; }
        public List<string> ProfileMissmatchList { get => m_profileMissmatchList; internal set => m_profileMissmatchList = value; }
        public List<string> MaterialMissmatchList { get => m_materialMissmatchList; internal set => m_materialMissmatchList = value; }
        public List<string> TreatmentMissmatchList { get => m_treatmentMissmatchList; internal set => m_treatmentMissmatchList = value; }
        public List<string> EmployeeMissmatchList { get => m_employeeMissmatchList; internal set => m_employeeMissmatchList = value; }
        public List<string> MefMissmatchList { get => m_mefMissmatchList; internal set => m_mefMissmatchList = value; }
        public List<string> BarMissmatchList { get => m_barMissmatchList; internal set => m_barMissmatchList = value; }
        public List<string> WorkstationMissmatchList { get => m_workstationMissmatchList; internal set => m_workstationMissmatchList = value; }

        /// <summary>
        /// All eleven lists are created here so no count property meets a null list on a new row;
        /// WsName is left null and WsId at -1.
        /// </summary>
        public WorkstationSummaryRow() 
        {
            m_wsId = -1;
            WorkstationMissmatchList = new List<string>();
            EmployeeMissmatchList = new List<string>();
            AssemblyMissmatchList = new List<ComDependantItem>();
            DrawingMissmatchList = new List<ComDependantItem>();
            PartMissmatchList = new List<ComDependantItem>();
            ProjectMissmatchList = new List<string>();
            ProfileMissmatchList = new List<string>();
            MefMissmatchList = new List<string>();
            BarMissmatchList = new List<string>();
            MaterialMissmatchList = new List<string>();
            TreatmentMissmatchList = new List<string>();
        }
    }
  
}
