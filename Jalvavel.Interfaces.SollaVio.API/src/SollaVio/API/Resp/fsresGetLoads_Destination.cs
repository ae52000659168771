using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Xml;
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresGetLoads_Destination {
		
		private string _destinationName;

		private fsresGetLoads_Destination_Load[] _load;

		private fsresGetLoads_Destination_MaterialRemaining[] _remaining;

		/// <summary>
		/// <para>Indicates the destination name.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string DestinationName {
			get {
				return _destinationName;
			}
			set {
				_destinationName = value;
			}
		}

		/// <summary>
		/// <para>Indicates the loads that are already associated with this destination.</para>
		/// </summary>
		[XmlElement("Load")]
		public fsresGetLoads_Destination_Load[] Load {
			get {
				return _load;
			}
			set {
				_load = value;
			}
		}

		/// <summary>
		/// <para>Indicates the materials that have been completed and have not been fully assigned to loads.</para>
		/// </summary>
		[XmlArrayItem("MaterialRemaining", IsNullable = false)]
		public fsresGetLoads_Destination_MaterialRemaining[] Remaining {
			get {
				return _remaining;
			}
			set {
				_remaining = value;
			}
		}
	}
}
