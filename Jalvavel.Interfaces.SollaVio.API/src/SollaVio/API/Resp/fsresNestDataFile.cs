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
	/// <para>Contains information about a specific nest data file linked to a job.</para>
	/// </summary>
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class fsresNestDataFile {
		
		private string _format;

		private fsresFileData _nestFile;

		/// <summary>
		/// <para>Indicates the nest data file format. This is a text string representing an identifier for a particular CNC format. (e.g. OEMTAG, TRUMP, PATTIN, HYPERTHERM, etc.)</para>
		/// </summary>
		[XmlElement(DataType = "token")]
		public string Format {
			get {
				return _format;
			}
			set {
				_format = value;
			}
		}

		public fsresFileData NestFile {
			get {
				return _nestFile;
			}
			set {
				_nestFile = value;
			}
		}
	}
}
