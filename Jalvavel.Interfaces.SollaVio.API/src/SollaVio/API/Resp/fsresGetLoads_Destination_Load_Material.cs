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
	/// <para>Indicates materials that are assigned to this Load.</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresGetLoads_Destination_Load_Material {
		
		private string _mainMark;

		private string _pieceMark;

		private string _sequence;

		private string _lotNumber;

		private string _assignedQuantity;

		private string _assignedInstanceNumbers;

		private fsDecimalWithUOM _assignedWeight;

		private string _loadedQuantity;

		private string _loadedInstanceNumbers;

		private fsDecimalWithUOM _loadedWeight;

		private string _quantityAtLocation;

		private string _instanceNumbersAtLocation;

		private string _returnedQuantity;

		private string _returnedInstanceNumbers;

		private fsDecimalWithUOM _returnedWeight;

		private string _drawingNumber;

		private string _drawingRevision;

		private string _approvalStatusCode;

		private string _approvalStatusPurpose;

		private string _shape;

		private fsDimensionsWithMetric _dimensions;

		private fsDecimalWithUOM _length;

		private string _grade;

		[XmlElement(DataType = "token")]
		public string MainMark {
			get {
				return _mainMark;
			}
			set {
				_mainMark = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string PieceMark {
			get {
				return _pieceMark;
			}
			set {
				_pieceMark = value;
			}
		}

		/// <summary>
		/// <para>Indicates the sequence reference number (for nesting).</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string Sequence {
			get {
				return _sequence;
			}
			set {
				_sequence = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string LotNumber {
			get {
				return _lotNumber;
			}
			set {
				_lotNumber = value;
			}
		}

		[XmlElement(DataType = "integer")]
		public string AssignedQuantity {
			get {
				return _assignedQuantity;
			}
			set {
				_assignedQuantity = value;
			}
		}

		/// <summary>
		/// <para>When identification at the module of the part with instance numbers is configured, this element lists all assigned instance numbers.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string AssignedInstanceNumbers {
			get {
				return _assignedInstanceNumbers;
			}
			set {
				_assignedInstanceNumbers = value;
			}
		}

		/// <summary>
		/// <para>Indicates the weight of the material that is assigned to this load.</para>
		/// </summary>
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

		/// <summary>
		/// <para>When identification at the module of the part with instance numbers is configured, this element lists all loaded instance numbers.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string LoadedInstanceNumbers {
			get {
				return _loadedInstanceNumbers;
			}
			set {
				_loadedInstanceNumbers = value;
			}
		}

		/// <summary>
		/// <para>Indicates the weight of the material that was loaded to the truck.</para>
		/// </summary>
		public fsDecimalWithUOM LoadedWeight {
			get {
				return _loadedWeight;
			}
			set {
				_loadedWeight = value;
			}
		}

		/// <summary>
		/// <para>When an inventory location is associated with this load, this will indicate how many of the parts loaded in the load are at the specified location. Generally this is only used for loads that have been completed and leave the source location until returned..</para>
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string QuantityAtLocation {
			get {
				return _quantityAtLocation;
			}
			set {
				_quantityAtLocation = value;
			}
		}

		/// <summary>
		/// <para>When identification at the module of the part with instance numbers and an inventory location is configured, this element lists instance numbers at the associated location.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string InstanceNumbersAtLocation {
			get {
				return _instanceNumbersAtLocation;
			}
			set {
				_instanceNumbersAtLocation = value;
			}
		}

		[XmlElement(DataType = "integer")]
		public string ReturnedQuantity {
			get {
				return _returnedQuantity;
			}
			set {
				_returnedQuantity = value;
			}
		}

		/// <summary>
		/// <para>When identification at the module of the part with instance numbers is configured, this element lists instance numbers that have been returned.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string ReturnedInstanceNumbers {
			get {
				return _returnedInstanceNumbers;
			}
			set {
				_returnedInstanceNumbers = value;
			}
		}

		/// <summary>
		/// <para>Indicates the weight of the material that has been returned.</para>
		/// </summary>
		public fsDecimalWithUOM ReturnedWeight {
			get {
				return _returnedWeight;
			}
			set {
				_returnedWeight = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string DrawingNumber {
			get {
				return _drawingNumber;
			}
			set {
				_drawingNumber = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string DrawingRevision {
			get {
				return _drawingRevision;
			}
			set {
				_drawingRevision = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string ApprovalStatusCode {
			get {
				return _approvalStatusCode;
			}
			set {
				_approvalStatusCode = value;
			}
		}

		/// <summary>
		/// <para>Indicates the category of user for which this approval status is relevant.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string ApprovalStatusPurpose {
			get {
				return _approvalStatusPurpose;
			}
			set {
				_approvalStatusPurpose = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Shape {
			get {
				return _shape;
			}
			set {
				_shape = value;
			}
		}

		public fsDimensionsWithMetric Dimensions {
			get {
				return _dimensions;
			}
			set {
				_dimensions = value;
			}
		}

		public fsDecimalWithUOM Length {
			get {
				return _length;
			}
			set {
				_length = value;
			}
		}

		[XmlElement(DataType = "token")]
		public string Grade {
			get {
				return _grade;
			}
			set {
				_grade = value;
			}
		}
	}
}
