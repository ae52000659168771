/*
 * Empty global parameter set for the project manager; all behaviour comes from
 * ApplicationParameters.
 */
namespace NormeLin.Lib.Parameters;

public class ProjectManagerGlobalParameters : ObvaTec.Parameters.ApplicationParameters
{
    
}
