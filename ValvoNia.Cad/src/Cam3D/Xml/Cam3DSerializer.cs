/*
 * Converts objects of type T to and from XML with XmlSerializer: to a StringBuilder, to a UTF-8
 * file, or to a list of builders produced by ValvoNia.Single.Tools.EncryptAndCompress, and back
 * from a file path, a stream, a builder or such a list. Every failure the methods catch is
 * rethrown as PrivoVik3DSerializerException with a Cam3DSerializerExceptionType. Each deserialize
 * call clears the instance field errorLog and hooks UnknownElement_CovertCncPart to the
 * serializer's UnknownNode event. Once reading ends, a non-empty log turns into one Deserialize
 * exception, unless a wrapped exception is already on its way out.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.File.CncPart;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.Xml
{
	/// <summary>
	/// Describes a Cam3DSerializer&lt;T&gt; object.
	/// </summary>
	internal class Cam3DSerializer<T> where T : ICam3DSerializable
	{
		#region "P R I V A T E"

		/// <summary>
		/// Text built by UnknownElement_CovertCncPart during one deserialize call; it is instance
		/// state, reset at the start of every deserialize method and read in their finally blocks.
		/// </summary>
		private string errorLog;

		#endregion "P R I V A T E"

		#region "I N T E R N A L   M E T H O D S"

		/// <summary>
		/// Creates a new instance of the Cam3DSerializer&lt;T&gt; class.
		/// </summary>
		internal Cam3DSerializer()
		{
			this.errorLog = string.Empty;
		}

		internal StringBuilder Serialize(T item)
		{
			if (item == null)
			{
				Exception exception = new ArgumentNullException(nameof(item));
				throw exception;
			}

			XmlSerializerNamespaces namespaces = null;
			XmlSerializer serializer = null;
			XmlWriterSettings settings = null;
			StringBuilder builder = new StringBuilder();
			NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;

			try
			{
				// Built afresh on every call; nothing is cached between calls.
				serializer = new XmlSerializer(typeof(T));

				// Create our own namespaces for the output
				namespaces = new XmlSerializerNamespaces();
				// Add an empty namespace and empty value
				namespaces.Add("", "");
				// The writer targets a StringBuilder, so the text stays in memory, and with
				// OmitXmlDeclaration the Encoding value never appears in the output.
				settings = new XmlWriterSettings
				{
					Encoding = Encoding.Unicode,
					OmitXmlDeclaration = true,
					Indent = true
				};

				using (XmlWriter writer = XmlWriter.Create(builder, settings))
				{
					// Passing the empty prefix/namespace pair stops XmlSerializer from adding its
					// default xsi and xsd namespace declarations to the root element.
					serializer.Serialize(writer, item, namespaces);
				}
			}
			catch (NotSupportedException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Serialize, ex);
			}
			catch (ArgumentNullException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (InvalidOperationException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Serialize, ex);
			}
			finally
			{
				serializer = null;
			}

			// Callers receive a new builder on each call; nothing else holds it.
			return builder;
		}

		internal void Serialize(T item, string path)
		{
			if (item == null)
			{
				Exception exception = new ArgumentNullException(nameof(item));
				throw exception;
			}

			if (string.IsNullOrEmpty(path))
			{
				Exception exception = new ArgumentNullException(nameof(path));
				throw exception;
			}

			StreamWriter sw = null;

			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				// The false argument overwrites an existing file instead of appending; unlike the
				// in-memory Serialize, this output keeps the XML declaration and the default
				// namespace declarations.
				sw = new StreamWriter(path, false, Encoding.UTF8);
				serializer.Serialize(sw, item);
			}
			catch (ArgumentNullException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (ArgumentException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.WriteFile, ex);
			}
			catch (InvalidOperationException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Serialize, ex);
			}
			finally
			{
				if (sw != null)
				{
					// Closing in finally releases the file handle even when Serialize throws
					// partway, which can leave a partly written file behind.
					sw.Close();
					sw = null;
				}
			}
		}

		internal List<StringBuilder> SerializeAndEncrypt(T item)
		{
			if (item == null)
			{
				Exception exception = new ArgumentNullException(nameof(item));
				throw exception;
			}

			List<StringBuilder> xml = null;

			try
			{
				StringBuilder builder = new StringBuilder();
				UnicodeEncoding encoding = new UnicodeEncoding();
				ASCIIEncoding encoding2 = new ASCIIEncoding();

				XmlSerializer serializer = new XmlSerializer(typeof(T));
				// Same settings as the in-memory Serialize but without indentation, and no
				// namespaces object is passed, so the default xsi/xsd declarations stay in the
				// text.
				XmlWriterSettings settings = new XmlWriterSettings
				{
					Encoding = Encoding.Unicode,
					OmitXmlDeclaration = true,
					Indent = false
				};

				using (XmlWriter writer = XmlWriter.Create(builder, settings))
				{
					serializer.Serialize(writer, item);
				}

				try
				{
					//Compress and encrypt the objects string
					xml = ValvoNia.Single.Tools.EncryptAndCompress(builder);
				}
				catch
				{
					xml = new List<StringBuilder>();
					xml.Add(new StringBuilder(builder.ToString()));
					// Clearing the builder leaves the element just added to the list intact,
					// because the list holds a copy rather than that same builder.
					builder.Clear();
				}

				// Returning from inside the try is fine; the outer catch blocks wrap only
				// exceptions thrown by the serializer or writer above.
				return xml;
			}
			catch (NotSupportedException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Serialize, ex);
			}
			catch (ArgumentNullException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (InvalidOperationException ex)
			{
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Serialize, ex);
			}
		}

		internal T DeserializePath(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				Exception exception = new ArgumentNullException(nameof(path));
				throw exception;
			}

			if (System.IO.File.Exists(path) == false)
			{
				// A missing file is reported as ReadFile with no inner exception, before any
				// serializer is created.
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.ReadFile);
			}

			XmlSerializer serializer = null;
			StreamReader sr = null;
			T _cncPart = default(T);
			// Set by each catch so the finally block does not throw the errorLog exception in
			// place of the exception already being thrown, which would otherwise be lost.
			bool swThrow = false;

			try
			{
				serializer = new XmlSerializer(typeof(T));
				serializer.UnknownNode += new XmlNodeEventHandler(UnknownElement_CovertCncPart);
				// Cleared only after the handler is hooked and before reading starts, so the log
				// holds only this call's unknown nodes.
				this.errorLog = string.Empty;
				sr = new StreamReader(path, Encoding.UTF8);
				_cncPart = (T)serializer.Deserialize(sr);
			}
			catch (ArgumentNullException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (ArgumentException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.ReadFile, ex);
			}
			catch (InvalidOperationException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			finally
			{
				if (serializer != null)
				{
					// Removing with a new delegate instance works because delegates compare equal
					// when target and method match.
					serializer.UnknownNode -= new XmlNodeEventHandler(UnknownElement_CovertCncPart);
					serializer = null;
				}

				if (sr != null)
				{
					sr.Close();
					sr = null;
				}

				// Unknown-node problems are raised only after the file is closed; the object read
				// so far is discarded, since this exception does not carry _cncPart.
				if ((string.IsNullOrEmpty(this.errorLog) == false) && (swThrow == false))
				{
					throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, this.errorLog);
				}
			}

			return _cncPart;
		}

		internal T DeserializeStream(Stream stream)
		{
			if (stream == null)
			{
				Exception exception = new ArgumentNullException(nameof(stream));
				throw exception;
			}

			XmlSerializer serializer = null;
			T _cncpart = default(T);
			bool swThrow = false;

			try
			{
				this.errorLog = string.Empty;
				serializer = new XmlSerializer(typeof(T));
				serializer.UnknownNode += new XmlNodeEventHandler(UnknownElement_CovertCncPart);

				// Disposing the StreamReader also closes the caller's stream, so it cannot be
				// reused after this call.
				using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
				{
					object obj = serializer.Deserialize(sr);
					// A null result leaves _cncpart at default(T) instead of casting null.
					if (obj != null) { _cncpart = (T)obj; }
				}
			}
			catch (NotSupportedException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			catch (ArgumentNullException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (ArgumentException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.ReadFile, ex);
			}
			catch (InvalidOperationException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			finally
			{
				if (serializer != null)
				{
					serializer.UnknownNode -= new XmlNodeEventHandler(UnknownElement_CovertCncPart);
					serializer = null;
				}
				
				if ((string.IsNullOrEmpty(this.errorLog) == false) && (swThrow == false))
				{
					throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, this.errorLog);
				}
			}

			return _cncpart;
		}

		internal T DeserializeXml(StringBuilder xml)
		{
			// An empty builder is rejected the same way as a null one, with ArgumentNullException
			// naming xml.
			if ((xml == null) || (xml.Length == 0))
			{
				Exception exception = new ArgumentNullException(nameof(xml));
				throw exception;
			}

			XmlSerializer serializer = new XmlSerializer(typeof(T));
			T _cncpart = default(T);
			bool swThrow = false;

			try
			{
				this.errorLog = string.Empty;
				serializer.UnknownNode += new XmlNodeEventHandler(UnknownElement_CovertCncPart);

				UnicodeEncoding uniEncoding = new UnicodeEncoding();
				// The text is encoded to UTF-16 bytes and read back with the same UnicodeEncoding,
				// so the reader decodes exactly what was encoded.
				using (MemoryStream stream = new MemoryStream(uniEncoding.GetBytes(xml.ToString()), false))
				using (StreamReader sr = new StreamReader(stream, uniEncoding))
				{
					object obj = serializer.Deserialize(sr);
					if (obj != null) { _cncpart = (T)obj; }
				}
			}
			catch (NotSupportedException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			catch (ArgumentNullException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (ArgumentException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.ReadFile, ex);
			}
			catch (InvalidOperationException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			finally
			{
				if (serializer != null)
				{
					serializer.UnknownNode -= new XmlNodeEventHandler(UnknownElement_CovertCncPart);
					serializer = null;
				}

				if ((string.IsNullOrEmpty(this.errorLog) == false) && (swThrow == false))
					{ throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, this.errorLog, _cncpart); }
			}

			return _cncpart;
		}

		internal T DeserializeXmlAndDecrypt(List<StringBuilder> xmlEncrypted)
		{
			// Only element 0 is checked; the other elements are passed to the Tools call
			// unchecked.
			if ((xmlEncrypted == null) || (xmlEncrypted.Count == 0) || (xmlEncrypted[0] == null) || (xmlEncrypted[0].Length == 0))
			{
				Exception exception = new ArgumentNullException(nameof(xmlEncrypted));
				throw exception;
			}

			XmlSerializer serializer = new XmlSerializer(typeof(T));
			T _cncpart = default(T);
			bool swThrow = false;

			try
			{
				this.errorLog = string.Empty;
				serializer.UnknownNode += new XmlNodeEventHandler(UnknownElement_CovertCncPart);

				UnicodeEncoding uniEncoding = new UnicodeEncoding();
				ASCIIEncoding encoding = new ASCIIEncoding();

				StringBuilder xmlbuilder = null;

				try
				{
					//Decompress
					xmlbuilder = ValvoNia.Single.Tools.DecryptAndUncompress(xmlEncrypted);
				}
				catch (Exception ex)
				{
					// The decrypt failure is logged and swallowed. Element 0 is then parsed as
					// plain XML, which matches the fallback list SerializeAndEncrypt returns.
					Log.WriteLog(ex, "Error decompress file", "", false);
					xmlbuilder = xmlEncrypted[0];
				}

				{
					// If element 0 is not XML either, the resulting InvalidOperationException is
					// wrapped as Deserialize below.
					using (MemoryStream stream = new MemoryStream(uniEncoding.GetBytes(xmlbuilder.ToString()), false))
					using (StreamReader sr = new StreamReader(stream, uniEncoding))
					{
						object obj = serializer.Deserialize(sr);
						if (obj != null) { _cncpart = (T)obj; }
					}
				}
			}
			catch (NotSupportedException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			catch (ArgumentNullException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.NullArgument, ex);
			}
			catch (ArgumentException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.ReadFile, ex);
			}
			catch (InvalidOperationException ex)
			{
				swThrow = true;
				throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, ex);
			}
			finally
			{
				if (serializer != null)
				{
					serializer.UnknownNode -= new XmlNodeEventHandler(UnknownElement_CovertCncPart);
					serializer = null;
				}

				if ((string.IsNullOrEmpty(this.errorLog) == false) && (swThrow == false))
					{ throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.Deserialize, this.errorLog, _cncpart); }
			}

			return _cncpart;
		}

		#endregion "I N T E R N A L   M E T H O D S"

		#region "P R I V A T E   M E T H O D S"

		/// <summary>
		/// Called by XmlSerializer for each node it cannot map. Problems are appended to errorLog rather
		/// than thrown, so one read reports every unknown item at once and the caller raises a
		/// single exception afterwards.
		/// </summary>
		private void UnknownElement_CovertCncPart(object sender, XmlNodeEventArgs e)
		{
			// Each throw below is caught at the end of this method, so the exception serves only
			// to format one log line from its Message, Error and Details.
			try
			{
				if (e.NodeType == XmlNodeType.Attribute)
				{
					// An unmapped attribute named EyeShotFlip is ignored without a log entry; any
					// other unmapped attribute is logged as an unknown property.
					if ((e.Name == "EyeShotFlip") == false)
					{
						throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.DeserializeUnknownProperty, e);
					}
				}
				else
				{
					// Any unmapped node that is neither an attribute nor an element, such as stray
					// text, is logged as an unknown node.
					if (e.NodeType != XmlNodeType.Element)
					{
						throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.DeserializeUnknownNode, e);
					}

					// Unknown elements are tolerated only while the object being filled is a
					// _CncPart; under any other object they are logged.
					if ((e.ObjectBeingDeserialized is _CncPart) == false)
					{
						throw new PrivoVik3DSerializerException(Cam3DSerializerExceptionType.DeserializeUnknownElement, e);
					}
				}
			}
			catch (PrivoVik3DSerializerException ex)
			{
				// Entries are appended one per line, so a file with three unknown items yields
				// three lines in a single exception message.
				this.errorLog = this.errorLog + ex.Message + " - " + ex.Error + " - Details: " + ex.Details + Environment.NewLine;
			}
		}

		#endregion "P R I V A T E   M E T H O D S"
	}
}
