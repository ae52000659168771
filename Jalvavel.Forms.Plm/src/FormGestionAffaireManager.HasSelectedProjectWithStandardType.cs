/*
 * Reports whether any row selected in the project grid is bound to a project whose standard-type
 * code differs from the default value of ProjectTypeStd.
 */
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Processes.Plm.AssemblyAction;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm;
using Jalvavel.Edition;
using Jalvavel.Logic;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Nesting;
using System.Windows.Forms;
using Jalvavel.RabbitMQ;


namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>
        , IPartActionContext
        , IAssemblyActionContext
    {
        private bool HasSelectedProjectWithStandardType()
        {
            for (int index = 0; index < Form.dgvProject.SelectedRow.Count; index++)
            {
                var project = Form.dgvProject.SelectedRow[index].DataBoundItem as Project_Row;
                // Selected rows not bound to a Project_Row are skipped rather than failing the
                // check.
                if (project == null)
                    continue;

                // The first project whose converted code is not the default ends the scan with
                // true.
                if (project.COM_STD.ToEnumType<ProjectTypeStd>() != default(ProjectTypeStd))
                    return true;
            }

            // An empty selection, or no matching project, gives false.
            return false;
        }
    }
}
