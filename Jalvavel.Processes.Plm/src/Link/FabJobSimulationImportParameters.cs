/*
 * Import parameters that only report UseFileSelection as true.
 */
namespace Jalvavel.Processes.Plm.Link
{
    public class FabJobSimulationImportParameters : Processes.Api.Model.Link.ILinkImportParameters
    {
        public bool UseFileSelection => true;
    }
}
