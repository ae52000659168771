/*
 * Plain bench record with settable properties and no logic of its own, shown in the debugger by Id
 * only.
 */
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Workstation;

[DebuggerDisplay("Id={this.Id}")]
public class Bench : IBench
{
        public int Id { get; set; }

        public string Name { get; set; }

        public int WorkstationId { get; set; }

        public int Code { get; set; }

        public int Type { get; set; }

        public int WorkstationIdOut { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

		/// <summary>
		/// Kept as raw text; nothing here parses or checks its content.
		/// </summary>
		public string RollsPositions { get; set; }

		public double MinimumPositionX { get; set; }
}
