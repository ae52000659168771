/*
 * Carries one diagnostic result, a status and a message, as a data contract with plain read-write
 * properties.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

namespace TeldaRia
{
	[DataContract]
	public class ServiceDiagnostic
	{
		/// <summary>
		/// Error is the default only for instances built in code; deserialization skips field
		/// initializers, so absent members keep the type default.
		/// </summary>
		private ServiceDiagnosticStatus status=ServiceDiagnosticStatus.Error;
		[DataMember]
		public ServiceDiagnosticStatus Status
		{
			get { return status; }
			set { status = value; }
		}

		private string message="";
		[DataMember]
		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		public ServiceDiagnostic()
		{

		}

		public ServiceDiagnostic(ServiceDiagnosticStatus stat, string mes)
		{
			this.status=stat;
			this.message=mes;
		}
	}
}
