using System.Data;
using System.Xml;
using DevComponents.Schedule.Model;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestdetFile;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Construit les fichiers DataSet et Xml a exporter au cnc
    /// </summary>
    public partial class CamBuilder
    {
        private partial class kk
        {
            /// <summary>
            /// Each flag is stored as passed; no combination of the three is rejected.
            /// </summary>
            public kk(bool drilling, bool marking, bool scribing)
            {
                Drilling = drilling;
                Marking = marking;
                Scribing = scribing;
            }
        }
        /// <summary>
        /// Holds the three export tables in one DataSet; the accessors read by index, so the order
        /// they are added in the constructor fixes which table each property returns.
        /// </summary>
        protected class CncDataSet
        {
            public DataTable PartWs { get {return dataSet.Tables[1];}}
            private DataSet dataSet;
            public DataTable PartWsTooling{get{return dataSet.Tables[2];}}
            public DataTable NestdetFabdet{get{return dataSet.Tables[0];}}
            // The default machining and manual-labour categories FillCamCnc writes when a workstation has no tooling; nothing
            // in the tree shows where they come from: each throws NotSupportedException when read.
            public object MtDefaultCategory => throw new System.NotSupportedException("CncDataSet.MtDefaultCategory: its body did not come with the commit");
            public object ManualLaborCategory => throw new System.NotSupportedException("CncDataSet.ManualLaborCategory: its body did not come with the commit");
            public CncDataSet(DataTable partWs,DataTable partWsTooling,DataTable nestdetFabdet)
            {
                // Order matters: nestdetFabdet goes in at index 0, partWs at 1 and partWsTooling
                // at 2, matching the getters above.
                dataSet = new DataSet();
                dataSet.Tables.Add(nestdetFabdet);
                dataSet.Tables.Add(partWs);
                dataSet.Tables.Add(partWsTooling);
            }
        }
    }
}
