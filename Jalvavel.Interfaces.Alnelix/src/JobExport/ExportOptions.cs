/*
 * Export-specific options that add nothing to the shared base options.
 */
using NormeLin.Base;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.JobExport
{
    public class ExportOptions : BaseOptions
    {
        public ExportOptions() : base()
        {
        }
    }
}
