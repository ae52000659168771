/*
 * Workstations wraps the Processes API workstation list in its own data contract, serialized as
 * "Workstations", so the service can return it as one object.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback {
	[DataContract(Namespace = nameof(FeedbackMobile), Name = nameof(Workstations))]
	[Description(nameof(Workstations))]
	public class Workstations {
		/// <summary>
		/// This is the only constructor, so callers must always pass a list. The list reference is
		/// stored without a copy, and passing null replaces the empty default that the field
		/// initializer creates.
		/// </summary>
		public Workstations(System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations) { this.workstations = workstations; }

		/// <summary>
		/// Liste des postes de travailes.
		/// </summary>
		[DataMember(Name = nameof(Workstations))]
		[Description(nameof(Workstations))]
		public System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> WorkstationsList { get => workstations; set => workstations = value; }

		/// <summary>
		/// Liste des postes de travailes.
		/// </summary>
		private System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation> workstations = new System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Workstation>();
	}
}
