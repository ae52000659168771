using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Xml;
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
	/// <summary>
	/// <para>Indicates materials included that will be routed alongside materials in the ProductionControl Trucks transaction, such as sand or blocking. These items are not routed through the steel hierarchy and are not subject to Fab. Track procedures or any production reporting in VDC.</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresGetLoads_Destination_Load_Additional {
		
		private string _productionControlTrucksAdditionalID;

		private string _quantity;

		private string _description;

		private string _notes;

		private fsDecimalWithUOM _weightEach;

		private fsDecimalWithUOM _totalWeight;

		[XmlElement(DataType = "integer")]
		public string ProductionControlTrucksAdditionalID {
			get {
				return _productionControlTrucksAdditionalID;
			}
			set {
				_productionControlTrucksAdditionalID = value;
			}
		}

		[XmlElement(DataType = "integer")]
		public string Quantity {
			get {
				return _quantity;
			}
			set {
				_quantity = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Description {
			get {
				return _description;
			}
			set {
				_description = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Notes {
			get {
				return _notes;
			}
			set {
				_notes = value;
			}
		}

		public fsDecimalWithUOM WeightEach {
			get {
				return _weightEach;
			}
			set {
				_weightEach = value;
			}
		}

		public fsDecimalWithUOM TotalWeight {
			get {
				return _totalWeight;
			}
			set {
				_totalWeight = value;
			}
		}
	}
}
