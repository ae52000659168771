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
	/// <para>Indicates an operation that moved inventory from one location to another. This is a response for the inventory operations of locations import, pickup and drop off, or assignment to a job</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresInventoryOperation {
		
		private fsresReportableChangesReportableChange[] _reportableChanges;

		private fsresInventoryRecord _oldRecord;

		private fsresInventoryRecord _newRecord;

		[XmlArrayItem("ReportableChange", IsNullable = false)]
		public fsresReportableChangesReportableChange[] ReportableChanges {
			get {
				return _reportableChanges;
			}
			set {
				_reportableChanges = value;
			}
		}

		public fsresInventoryRecord OldRecord {
			get {
				return _oldRecord;
			}
			set {
				_oldRecord = value;
			}
		}

		public fsresInventoryRecord NewRecord {
			get {
				return _newRecord;
			}
			set {
				_newRecord = value;
			}
		}
	}
}
