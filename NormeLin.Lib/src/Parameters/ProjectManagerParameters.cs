/*
 * Pairs the project manager's global and company parameter types and passes the ProjectManager
 * backend application to the base.
 */
namespace NormeLin.Lib.Parameters;

public class ProjectManagerParameters : ObvaTec.Parameters.DataBaseApplicationParameters<ProjectManagerGlobalParameters, ProjectManagerCompanyParameters>
{
    public ProjectManagerParameters() : base(ObvaTec.Enums.BackendApplication.ProjectManager)
    {
        
    }
}
