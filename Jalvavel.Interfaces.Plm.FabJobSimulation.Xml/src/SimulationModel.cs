/*
 * SimulationModel describes one simulation setup stored inside ExportOptions' SimulationModels
 * list. The starting workstation, loading-area workstation and project path are XML attributes.
 * The workstation list and the try-cut-only list are XML arrays. ActualWsTryCutOnlyList, Lvl and
 * WsListExcl are marked XmlIgnore, so they are neither saved nor restored and start empty or zero
 * after loading.
 */
#region

using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    public class SimulationModel
    {
        #region Private Variables

        /// <summary>
        /// -1 is kept when the StartingWs attribute is absent; the same applies to loadWsId and
        /// LoadingAreaWs.
        /// </summary>
        private int wsId = -1;
        private List<int> wsList;
        private List<int> wsTryCutOnlyList;
        private List<int> wsListExcl;
        private string projectPath = "";
        private int loadWsId = -1;
        /// <summary>
        /// Created in the field initializer rather than the constructor, but like the other lists
        /// it is never null on a new instance.
        /// </summary>
        private List<int> actualWsTryCutOnlyList = new List<int>();

        #endregion

        public SimulationModel()
        {
            wsList = new List<int>();
            wsListExcl = new List<int>();
            wsTryCutOnlyList = new List<int>();
        }

        [XmlAttribute("StartingWs")]
        public int WsId
        {
            get => wsId;
            set => wsId = value;
        }

        [XmlAttribute("ProjectPath")]
        public string ProjectPath
        {
            get => projectPath;
            set => projectPath = value;
        }

        /// <summary>
        /// Items are read and written under exactly the element name given in XmlArrayItem, so
        /// changing that spelling would stop existing XML from filling WsList.
        /// </summary>
        [XmlArray("Workstations")]
        [XmlArrayItem("Worksataion")]
        public List<int> WsList
        {
            get => wsList;
            set => wsList = value;
        }

        [XmlArray("TryCutOnlyWorkstations")]
        [XmlArrayItem("TryCutOnlyWorkstation")]
        public List<int> WsTryCutOnlyList
        {
            get => wsTryCutOnlyList;
            set => wsTryCutOnlyList = value;
        }

        [XmlAttribute("LoadingAreaWs")]
        public int LoadingAreaWsId
        {
            get => loadWsId;
            set => loadWsId = value;
        }

        [XmlIgnore]
        public List<int> ActualWsTryCutOnlyList
        {
            get => actualWsTryCutOnlyList;
            set => actualWsTryCutOnlyList = value;
        }

        /// <summary>
        /// Not serialized, so it is 0 after loading until code assigns it.
        /// </summary>
        [XmlIgnore]
        public int Lvl { get; set; }



        [XmlIgnore]
        public List<int> WsListExcl
        {
            get => wsListExcl;
            set => wsListExcl = value;
        }
    }
}
