/*
 * Holds a tracking number and a supplier string and converts them to and from XML text with
 * XmlSerializer. Serialize writes the object into a memory stream as UTF-16 and decodes those
 * bytes back into a string. Deserialize encodes the string as UTF-16 bytes and reads the object
 * back from them. Errors are written to the console: Deserialize then returns a blank instance and
 * Serialize returns null.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace NormeLin.Plm.Feedback {
	/// <summary>
	/// Tracking number
	/// </summary>
	[Serializable]
	public class AssemblyTrackingInfo {

		#region Propriétés

		// Tracking number
		private string fecTrackingNumber;
		/// <summary>
		/// Tracking number
		/// </summary>
		public string TrackingNumber {
			get { return fecTrackingNumber; }
			set { fecTrackingNumber = value; }
		}

		/// <summary>
		/// Feedback supplier
		/// </summary>
		private string supplier;
		public string Supplier {
			get { return supplier; }
			set { supplier = value; }
		}

		#endregion

		#region Constructeurs

		/// <summary>
		/// XmlSerializer needs this parameterless constructor; it starts both fields as empty
		/// strings instead of null.
		/// </summary>
		public AssemblyTrackingInfo() {
			TrackingNumber = string.Empty;
			Supplier = string.Empty;
		}

		public AssemblyTrackingInfo(string trackingNumber, string supplier) {
			TrackingNumber = trackingNumber;
			Supplier = supplier;
		}

		#endregion

		#region Fonctions

		/// <summary>
		/// The result is never null: null or empty input, or any exception while reading, gives a
		/// new instance with empty fields.
		/// </summary>
		public static AssemblyTrackingInfo Deserialize( string xml ) {
			AssemblyTrackingInfo at = null;
			if ( !string.IsNullOrEmpty( xml ) ) {
				try {
					var xs = new XmlSerializer( typeof ( AssemblyTrackingInfo ) );
					var ue = new UnicodeEncoding();
					// The bytes are UTF-16, the same encoding Serialize writes with.
					using ( var ms = new MemoryStream( ue.GetBytes( xml ) ) ) {
						var xtw = new XmlTextWriter( ms, Encoding.Unicode );

						// Reconstruction de l'object
						at = ( AssemblyTrackingInfo ) xs.Deserialize( ms );

						ms.Close();
					}
				}
				catch ( Exception ex ) {
					Console.WriteLine( ex );
					at = new AssemblyTrackingInfo();
				}
			} else {
				at = new AssemblyTrackingInfo();
			}
			return at;
		}

		public static string Serialize( AssemblyTrackingInfo assemblyTrackingInfo ) {
			string xml = null;
			try {
				var xs = new XmlSerializer( typeof ( AssemblyTrackingInfo ) );
				var ue = new UnicodeEncoding();
				using ( var ms = new MemoryStream() ) {
					using ( var xtw = new XmlTextWriter( ms, Encoding.Unicode ) ) {

						xs.Serialize( xtw, assemblyTrackingInfo );

						// The writer's base stream is ms, so these are the serialized bytes,
						// decoded with the same UTF-16 encoding used to write them.
						xml = ue.GetString( ( ( MemoryStream ) xtw.BaseStream ).ToArray() );

						xtw.Close();
					}
					ms.Close();
				}
			}
			catch ( Exception ex ) {
				Console.WriteLine( ex );
				// Unlike Deserialize, a failure here returns null, so callers must check for it.
				xml = null;
			}
			return xml;
		}
		#endregion
	}
}
