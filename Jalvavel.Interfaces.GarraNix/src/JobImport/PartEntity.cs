/*
 * Plain holder for one part's project, name, length, quantity and rotation. The debugger view
 * shows only project, name and quantity.
 */
using System.Diagnostics;

namespace Jalvavel.Interfaces.GarraNix.JobImport
{
    [DebuggerDisplay("ProjectName={this.ProjectName}, PartName={this.PartName}, Quantity={this.Quantity}")]
    class PartEntity
    {
        public string ProjectName { get; set; }

        public string PartName { get; set; }

        public double Length { get; set; }

        public int Quantity { get; set; }

        public string Rotation { get; set; }
    }
}
