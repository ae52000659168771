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
	/// <para>Indicates a lot.</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresGetLots_Lot {
		
		private string _lotNumber;

		private string _assemblyQuantity;

		private string _totalQuantity;

		private fsDecimalWithUOM _weight;

		/// <summary>
		/// <para>Indicates the lot number.</para>
		/// </summary>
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
		public string AssemblyQuantity {
			get {
				return _assemblyQuantity;
			}
			set {
				_assemblyQuantity = value;
			}
		}

		[XmlElement(DataType = "integer")]
		public string TotalQuantity {
			get {
				return _totalQuantity;
			}
			set {
				_totalQuantity = value;
			}
		}

		/// <summary>
		/// <para>Indicates the total weight of all parts with the lot.</para>
		/// </summary>
		public fsDecimalWithUOM Weight {
			get {
				return _weight;
			}
			set {
				_weight = value;
			}
		}
	}
}
