using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    /// <summary>
    /// Raised by CreateMefList after a bar's nesting lines and work-plan batches are built.
    /// </summary>
    public delegate void WorkPlanBatchCreatedEventHandler(object sender, MefEntity mef, BarEntity bar);

    /// <summary>
    /// The members of FabjobCreator that its pieces (of several versions) name and no piece holds.
    /// </summary>
    public partial class FabjobCreator
    {
        /// <summary>
        /// The column names of the MEF lines (MefData) that CreateFabjob reads, named after themselves as the tables' Fields classes are.
        /// </summary>
        private static class Fields
        {
            public const string DWG_ID = "DWG_ID";
            public const string ASS_ID = "ASS_ID";
            public const string PCE_ID = "PCE_ID";
            public const string LMF_QTY = "LMF_QTY";
            public const string LMF_MORMAR_KEY = "LMF_MORMAR_KEY";
        }

        // CreateMefList's progress: the number of entities to create, the running bar number, and the workstations not found for the current job.
        private int _totalCount;
        private int _numberOfBar;
        private int _needMoreInfoDataError;

        public event WorkPlanBatchCreatedEventHandler WorkPlanBatchCreated;

        /// <summary>
        /// The number of a job created without a name: the company's job counter, as CreateNestingRow numbers a nesting from CPT_NES
        /// (the counter's name is chosen after it).
        /// </summary>
        private int GetNewMefNumber()
        {
            return Param_Factory.UpdateCompteurParam(CurrentCompany.ID, "CPT_MEF");
        }

        /// <summary>
        /// Puts the customer of the item's project in place of [%CLIENT] in its job comment.
        /// </summary>
        private void SearchCustomerInJobComment(ProjectEntity item)
        {
            if (item.JobComment == null || !item.JobComment.Contains("[%CLIENT]"))
            {
                return;
            }
            Project_Row project = _projectTable?.FindPrimaryKey(item.ProjectName);
            if (project != null)
            {
                item.JobComment = item.JobComment.Replace("[%CLIENT]", project[Param.PROPERTY_CLIENT_NAME].ToTrim());
            }
        }

        private void SubFilerPath(ProjectEntity item)
        {
            throw new NotSupportedException("FabjobCreator.SubFilerPath: its body did not come with the commit");
        }

        private void ValidPnKey()
        {
            throw new NotSupportedException("FabjobCreator.ValidPnKey: its body did not come with the commit");
        }
    }

    /// <summary>
    /// The scope AdjustNestingAndStock gives its lambda over a nesting line: the entities of a pre-assembly, whose line
    /// CreateMefList keyed by NedId.
    /// </summary>
    internal sealed class se
    {
        public Nestdet_Row nestdet;

        internal bool gwe(ProjectEntity entity)
        {
            return entity.NedId == nestdet.NED_ID.ToInt32(0) && entity.SubAssemblyParts != null && entity.SubAssemblyParts.Count > 0;
        }
    }

    /// <summary>
    /// The scope AdjustNestingAndStock gives its lambdas over a job line: the saved line of the same id, and the
    /// pre-assembly entity CreateMefList keyed by LmfId.
    /// </summary>
    internal sealed class sf
    {
        public Fabdet_Row fabdet;

        internal bool gwf(Fabdet_Row saved)
        {
            return saved.LMF_ID.ToInt32(0) == fabdet.LMF_ID.ToInt32(0);
        }

        internal bool gwg(Fabdet_Row saved)
        {
            return gwf(saved);
        }

        internal bool gwh(ProjectEntity entity)
        {
            return entity.LmfId == fabdet.LMF_ID.ToInt32(0) && entity.SubAssemblyParts != null && entity.SubAssemblyParts.Count > 0;
        }
    }

    /// <summary>
    /// The tolerance FabjobCreator compares a butt-welded piece's width and length with (chosen: the 0.01 its plate
    /// contours are rounded to).
    /// </summary>
    internal static class ConstantHelper
    {
        internal const double Tolerance = 0.01;
    }

    /// <summary>
    /// The texts FabjobCreator reads from its resource, whose .resx did not come with the commit: each its own name in words
    /// (chosen).
    /// </summary>
    internal static class FabjobCreatorResources
    {
        internal static string ArgsIsNotDefined => "The arguments are not defined";
    }
}

namespace Jalvavel.Processes.Plm.Properties
{
    /// <summary>
    /// The PLM processes' texts by name in their Resources resource (whose .resx did not come with the commit): each its
    /// own name in words (chosen).
    /// </summary>
    internal static class Resources
    {
        internal static string FabjobCreator => "Fabrication job creator";
    }
}
