/*
 * Holds the arguments for a Mef builder run. The view table and the project, drawing, profile and
 * material ids come through the second constructor, which passes UsinageInfos on to the base.
 * MefPrefix, StartIndex and MefWeight are set separately afterwards.
 */
using NormeLin.Plm.MefBuilder;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Plm.MefBuilder
{
    public class WeightMefBuilderArgs : MefBuilderArgs
    {
        /// <summary>
        /// Vue pour MEF 
        /// </summary>
        public MefBuilderView_Table MefBuilderViewTable { get; set; }

        /// <summary>
        /// Private setters mean these ids come only from the second constructor; with the
        /// parameterless one they all stay 0.
        /// </summary>
        public int ProjectId { get; private set; }
        public int DrawingId { get; private set; }
        public int ProfileId { get; private set; }
        public int MaterialId { get; private set; }


        public string MefPrefix { get; set; }
        public int StartIndex { get; set; }
        public double MefWeight { get; set; }



        public WeightMefBuilderArgs() { }

        public WeightMefBuilderArgs(MefBuilderView_Table mefBuilderViewTable, UsinageInfos usiInfos,
            int projectId,int drawingId,int profileId,int materialId) : base(usiInfos)
        {
            this.MefBuilderViewTable = mefBuilderViewTable;
            this.ProjectId = projectId;
            this.DrawingId = drawingId;
            this.ProfileId = profileId;  
            this.MaterialId = materialId;
        }
    }
}
