/*
 * Groups diagnostic results in a list and reports their combined status, which is computed on each
 * read rather than stored.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.ServiceModel;

namespace TeldaRia
{	
	[DataContract]
	public class ServiceDiagnostics
	{
		public ServiceDiagnostics()
		{
			this.items=new List<ServiceDiagnostic>();
		}

		[DataMember]
		public ServiceDiagnosticStatus OveralStatus
		{
			get
			{
				ServiceDiagnosticStatus overalStatus=ServiceDiagnosticStatus.OK;
				foreach(ServiceDiagnostic item in items)
				{
					// Keeps the largest underlying enum value, starting from OK, so an empty list
					// yields OK.
					overalStatus=(ServiceDiagnosticStatus)Math.Max((int)overalStatus,(int)item.Status);
				}
				return overalStatus;
			}
			// The empty setter lets the member deserialize; any incoming value is discarded.
			set
			{

			}
		}

		private List<ServiceDiagnostic> items;
		[DataMember]
		public List<ServiceDiagnostic> Items
		{
			get { return items; }
			set { items = value; }
		}	
	}
}
