/*
 * Converts a Project to and from XML. The string overload serializes the whole Project into a
 * UTF-16 buffer. The file overload writes four header comments and then either the whole Project
 * or a transfer element holding only the innermost beam's head, parts and process. Deserialize
 * streams through a file, copies Name attributes from the project, sequence, load, batch and nest
 * elements, and hands a machines or transfer element to one of two serializers that are created
 * once and kept for later calls to build the Beam.
 */
using ValvoNia.Base;
using Jalvavel.Interfaces.Plm.Garvefen.Xml;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace Jalvavel.Interfaces.Plm.Garvefen
{
	public static class Serializer // static
	{
		private enum ExportDataPart
		{
			Unknow,
			head
		}

		// PRIVATE
		private static XmlSerializer machinesSerializer;
		private static XmlSerializer transferSerializer;

		private const String TransferNamespace = "http://www.win-con.com/machine-transfer";

		/// <summary>
		/// With the default empty argument, unprefixed elements are written with no namespace.
		/// </summary>
		private static XmlSerializerNamespaces ExportNameSpaces(String defaultNamespace = "")
		{
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

			// Mapping only the empty prefix stops XmlSerializer from adding the default xsi and
			// xsd declarations to the root element.
			ns.Add(String.Empty, defaultNamespace);

			return ns;
		}

		private static XmlWriterSettings Settings()
		{
			// Unicode here matches the UnicodeEncoding that the string overload uses to turn the
			// buffer back into text.
			return new XmlWriterSettings() { Encoding = Encoding.Unicode, OmitXmlDeclaration = true, Indent = true };
		}


		// PUBLIC
		internal static String Serialize(Project export)
		{
			// Callers get null on any failure, because the catch below only logs the error.
			String result = null;

			try
			{
				XmlSerializer x = new XmlSerializer(export.GetType());

				UnicodeEncoding encoding = new UnicodeEncoding();

				using (MemoryStream ms = new MemoryStream())
				using (XmlWriter w = XmlWriter.Create(ms, Settings()))
				{
					x.Serialize(w, export, ExportNameSpaces());

					result = encoding.GetString(ms.ToArray());

					w.Close();
					ms.Close();
				}
			}
			catch (Exception e) 
			{
				Log.WriteLog(e, String.Empty, "");
				result = null;
			}

			return result;
		}

		/// <summary>
		/// FileMode.Create replaces any existing file, so a failed write can leave a partial file
		/// behind.
		/// </summary>
		public static void Serialize(Project export, String filename, ExportOptions options)
		{
			try
			{
				XmlSerializer x = new XmlSerializer(export.GetType());

				using (FileStream fs = new FileStream(filename, FileMode.Create))
				using (XmlWriter w = XmlWriter.Create(fs, Settings()))
				{
					AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();

					// These four comments come before the root element, so any reader must skip
					// comments, as Deserialize does.
					w.WriteComment(Application.CompanyName);
					w.WriteComment(DateTime.Now.ToString(Variables.Culture));
					w.WriteComment(Application.ProductName + " (" + Application.ProductVersion + ")");
					w.WriteComment(assemblyName.Name + " (" + assemblyName.Version.ToString() + ")");

					// With Web set, the whole Project is written; otherwise only the beam under
					// Sequence.Load.Batch.Nest is exported.
					if (!options.Web)
					{
						w.WriteStartElement("transfer", TransferNamespace);

						// XmlWriter accepts this xmlns attribute only because it equals the
						// namespace given to WriteStartElement.
						w.WriteAttributeString("xmlns", "http://www.win-con.com/machine-transfer");

						// Head, parts and process are written in the transfer namespace, so they
						// carry no prefix and no namespace declaration of their own.
						XmlSerializer headSerializer = new XmlSerializer(typeof(Head), TransferNamespace);
						// If any link in the Sequence.Load.Batch.Nest.Beam chain is null, this
						// throws, and the catch logs and rethrows it.
						headSerializer.Serialize(w, export.Sequence.Load.Batch.Nest.Beam.Head, ExportNameSpaces(TransferNamespace));

						XmlSerializer part = new XmlSerializer(typeof(Part), TransferNamespace);

						w.WriteStartElement("machines");

						// A null or empty Assembly still writes an empty machines element.
						if (export.Sequence.Load.Batch.Nest.Beam.Assembly != null && export.Sequence.Load.Batch.Nest.Beam.Assembly.Count > 0)
						{
							foreach (Part extPart in export.Sequence.Load.Batch.Nest.Beam.Assembly)
							{
								// Each part is written as its own root element inside machines.
								part.Serialize(w, extPart, ExportNameSpaces(TransferNamespace));
							}
						}

						w.WriteEndElement();

						XmlSerializer process = new XmlSerializer(typeof(Process), TransferNamespace);
						// The element order is head, machines, then process, with process written
						// last before transfer is closed.
						process.Serialize(w, export.Sequence.Load.Batch.Nest.Beam.Process, ExportNameSpaces(TransferNamespace));

						w.WriteEndElement();
					}
					else
					{
						x.Serialize(w, export, ExportNameSpaces());
					}

					w.Close();
					fs.Close();
				}
			}
			catch (Exception e) 
			{
				// Errors are logged and then passed on, so callers can tell the file was not written.
				Log.WriteLog(e, String.Empty, "");
				throw;
			}
		}


		public static Project Deserialize(String fileName)
		{
			// Unlike the string overload, failures return this partly filled Project instead of
			// null.
			Project result = new Project();

			try
			{
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings() {  IgnoreComments = true, IgnoreWhitespace = false};

				using (FileStream fs = new FileStream(fileName, FileMode.Open))
				using (XmlReader r = XmlReader.Create(fs, xmlReaderSettings))
				{
					while (r.Read())
					{
						// Names are lowercased before comparison, so "PROJECT" and "project" both
						// match.
						if (r.Name.ToLowerInvariant() == "project")
						{
							// End tags carry the same name, so only start tags are read.
							if (r.IsStartElement())
							{
								result.Name = r.GetAttribute("Name");
							}
						}
						else if (r.Name.ToLowerInvariant() == "sequence")
						{
							if (r.IsStartElement())
							{
								result.Sequence.Name = r.GetAttribute("Name");
							}
						}
						else if (r.Name.ToLowerInvariant() == "load")
						{
							if (r.IsStartElement())
							{
								result.Sequence.Load.Name = r.GetAttribute("Name");
							}
						}
						else if (r.Name.ToLowerInvariant() == "batch")
						{
							if (r.IsStartElement())
							{
								result.Sequence.Load.Batch.Name = r.GetAttribute("Name");
							}
						}
						else if (r.Name.ToLowerInvariant() == "nest")
						{
							if (r.IsStartElement())
							{
								result.Sequence.Load.Batch.Nest.Name = r.GetAttribute("Name");
							}
						}
						else if (r.Name.ToLowerInvariant() == "machines")
						{
							if (r.IsStartElement())
							{
								// The root name lets a machines element be read as a Beam.
								XmlSerializer x = machinesSerializer ?? (machinesSerializer = new XmlSerializer(typeof(Beam), new XmlRootAttribute("machines")));

								Beam beam = x.Deserialize(r) as Beam;

								result.Sequence.Load.Batch.Nest.Beam = beam;

								continue;
							}
						}
						else if (r.Name.ToLowerInvariant() == "transfer")
						{
							if (r.IsStartElement())
							{
								XmlSerializer x = transferSerializer ?? (transferSerializer = new XmlSerializer(typeof(Beam), new XmlRootAttribute("transfer")));

								Beam beam = x.Deserialize(r) as Beam;

								result.Sequence.Load.Batch.Nest.Beam = beam;
							}
						}
					}

					r.Close();
					fs.Close();
				}
			}
			catch (Exception e)
			{
				Log.WriteLog(e, String.Empty, "");
			}



			return result;
		}
	}
}
