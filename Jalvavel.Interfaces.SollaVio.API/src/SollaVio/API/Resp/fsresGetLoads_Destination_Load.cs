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
	/// <para>Indicates the load.</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresGetLoads_Destination_Load {
		
		private string _loadNumber;

		private string _trailerNumber;

		private string _carrier;

		private fsDecimalWithUOM _capacity;

		private System.Nullable<System.DateTime> _dateShipped;

		private string _assignedQuantity;

		private fsDecimalWithUOM _assignedWeight;

		private string _loadedQuantity;

		private fsDecimalWithUOM _loadedWeight;

		private System.Nullable<bool> _toBeReturned;

		private string _returnedQuantity;

		private fsDecimalWithUOM _returnedWeight;

		private fsresGetLoads_Destination_Load_Material[] _material;

		private fsresGetLoads_Destination_Load_Additional[] _additional;

		[XmlElement(DataType = "token")]
		public string LoadNumber {
			get {
				return _loadNumber;
			}
			set {
				_loadNumber = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string TrailerNumber {
			get {
				return _trailerNumber;
			}
			set {
				_trailerNumber = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Carrier {
			get {
				return _carrier;
			}
			set {
				_carrier = value;
			}
		}

		/// <summary>
		/// <para>Indicates the total weight that is allocated to this load.</para>
		/// </summary>
		public fsDecimalWithUOM Capacity {
			get {
				return _capacity;
			}
			set {
				_capacity = value;
			}
		}

		[XmlElement(DataType = "date")]
		public System.DateTime DateShipped {
			get {
				if (_dateShipped.HasValue) {
					return _dateShipped.Value;
				}
				return default(System.DateTime);
			}
			set {
				_dateShipped = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool DateShippedSpecified {
			get {
				return _dateShipped.HasValue;
			}
			set {
				if (((value == false) 
							== true)) {
					_dateShipped = default(System.Nullable<System.DateTime>);
				}
			}
		}

		/// <summary>
		/// <para>Indicates how much material in matched lots and assemblies in the Destination are assigned to this load.</para>
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string AssignedQuantity {
			get {
				return _assignedQuantity;
			}
			set {
				_assignedQuantity = value;
			}
		}

		public fsDecimalWithUOM AssignedWeight {
			get {
				return _assignedWeight;
			}
			set {
				_assignedWeight = value;
			}
		}

		[XmlElement(DataType = "integer")]
		public string LoadedQuantity {
			get {
				return _loadedQuantity;
			}
			set {
				_loadedQuantity = value;
			}
		}

		public fsDecimalWithUOM LoadedWeight {
			get {
				return _loadedWeight;
			}
			set {
				_loadedWeight = value;
			}
		}

		public bool ToBeReturned {
			get {
				if ((_toBeReturned.HasValue 
							== true)) {
					return _toBeReturned.Value;
				}
				return default(bool);
			}
			set {
				_toBeReturned = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ToBeReturnedSpecified {
			get {
				return _toBeReturned.HasValue;
			}
			set {
				if (((value == false) 
							== true)) {
					_toBeReturned = default(System.Nullable<bool>);
				}
			}
		}

		/// <summary>
		/// <para>Indicates the quantity of the material in this load that is/was marked to be returned to shop.</para>
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string ReturnedQuantity {
			get {
				return _returnedQuantity;
			}
			set {
				_returnedQuantity = value;
			}
		}

		public fsDecimalWithUOM ReturnedWeight {
			get {
				return _returnedWeight;
			}
			set {
				_returnedWeight = value;
			}
		}

		/// <summary>
		/// <para>Indicates the inventory material included in this load.</para>
		/// </summary>
		[XmlElement("Material")]
		public fsresGetLoads_Destination_Load_Material[] Material {
			get {
				return _material;
			}
			set {
				_material = value;
			}
		}
		
		[XmlElement("Additional")]
		public fsresGetLoads_Destination_Load_Additional[] Additional {
			get {
				return _additional;
			}
			set {
				_additional = value;
			}
		}
	}
}
