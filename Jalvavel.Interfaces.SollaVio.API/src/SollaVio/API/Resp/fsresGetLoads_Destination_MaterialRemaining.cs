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
	/// <para>Indicates a material that has been completed, but not all of it has been assigned to loads.</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresGetLoads_Destination_MaterialRemaining {
		
		private string _mainMark;

		private string _pieceMark;

		private string _sequence;

		private string _lotNumber;

		private string _quantity;

		private string _inspectionFailures;

		private string _instanceNumbers;

		private string _instanceNumbersWithInspectionFailures;

		private fsDecimalWithUOM _weight;

		private string _drawingNumber;

		private string _drawingRevision;

		private fsresFileData _drawingFile;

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
		/// <para>Indicates the sequence reference number (for nesting). For non-nested projects, this will be empty or "Piece" depending on how the Project Item Table was configured.</para>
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
		public string Quantity {
			get {
				return _quantity;
			}
			set {
				_quantity = value;
			}
		}

		/// <summary>
		/// <para>Indicates the number of pieces that are not approved. In VDC Shipping and Receiving, these parts would typically be excluded from being loaded in an Load by default.</para>
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string InspectionFailures {
			get {
				return _inspectionFailures;
			}
			set {
				_inspectionFailures = value;
			}
		}

		/// <summary>
		/// <para>When identification at the module of the part with instance numbers is configured, this element lists all instance numbers.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string InstanceNumbers {
			get {
				return _instanceNumbers;
			}
			set {
				_instanceNumbers = value;
			}
		}

		/// <summary>
		/// <para>When identification at the module of the part with instance numbers is configured, this element lists the instance numbers for the pieces that are not approved. In VDK Shipping and Receiving, by default these pieces would be ignored.</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string InstanceNumbersWithInspectionFailures {
			get {
				return _instanceNumbersWithInspectionFailures;
			}
			set {
				_instanceNumbersWithInspectionFailures = value;
			}
		}

		/// <summary>
		/// <para>Indicates the total weight for this material.</para>
		/// </summary>
		public fsDecimalWithUOM Weight {
			get {
				return _weight;
			}
			set {
				_weight = value;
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

		/// <summary>
		/// <para>Available when the Import Shop Drawing outbound action is configured during the parts passage of the project.</para>
		/// </summary>
		public fsresFileData DrawingFile {
			get {
				return _drawingFile;
			}
			set {
				_drawingFile = value;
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
