/*
 * Workstation record with plain settable properties and no logic, shown in the debugger by Id
 * only.
 */
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Workstation;

[DebuggerDisplay("Id={this.Id}")]
public class Workstation : IWorkstation
{
        public int Id { get; set; }

        public string Name { get; set; }

        public int CompanyId { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Stored as free text; never parsed or validated here.
        /// </summary>
        public string IpAddress { get; set; }

        public int Brand { get; set; }

        public int CncType { get; set; }
}
