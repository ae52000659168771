/*
 * Holds the data for one bar in a job import: nesting and bar numbers, profile and material names,
 * length, scrap, quantity, rotation, machine, four further numeric values and a list of PartEntity
 * items.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Interfaces.GarraNix.JobImport {

	[DebuggerDisplay("NestingNumber={this.NestingNumber}, BarNumber={this.BarNumber}, Machine={this.Machine}")]
	internal class BarEntity {

		public int NestingNumber { get; set; }
		public int BarNumber { get; set; }
		public string ProfileName { get; set; }
		public string MaterialName { get; set; }
		public double Length { get; set; }
		public double Scrap { get; set; }
		public int Quantity { get; set; }
		public string Rotation { get; set; }
		public string Machine { get; set; }
		public double SL { get; set; }
		public double SP { get; set; }
		public double SC { get; set; }
		public double SRS { get; set; }
		public List<PartEntity> PartEntities { get; set; }

		public BarEntity() {
			// Starts the list empty, so callers can add parts to a new instance without first
			// checking for null.
			this.PartEntities = new List<PartEntity>();
		}

	}

}
