/*
 * Stores named double values in a dictionary and carries them through XML. WriteXml writes a
 * Parameters element with one ParameterValue child per entry, holding the name in a key attribute
 * and the number as text. ReadXml reads that shape back from inside a PartMacroParameters root and
 * adds the entries to the existing dictionary. The copy constructor, which Clone uses, builds a
 * separate dictionary with the same entries.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.Xml;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.Toolings
{
	[Serializable]
	[XmlRoot("PartMacroParameters")]
	public class PartMacroParameters : ICam3DSerializable, ICloneable, IXmlSerializable
	{
		private Dictionary<string, double> parameters = null;

		public Dictionary<string, double> Dictionary
		{
			get { return parameters; }
			set { parameters = value; }
		}

		public int Count
		{
			get
			{
				if (parameters is not null)
				{
					return parameters.Count;
				}
				return 0;
			}
		}

		/// <summary>
		/// A missing key reads as 0.0 because TryGetValue leaves the default in v, and assigning to
		/// a missing key adds it first.
		/// </summary>
		public double this[string param]
		{
			get
			{
				double v = 0.0;
				parameters.TryGetValue(param, out v);
				return v;
			}
			set
			{
				if (!parameters.ContainsKey(param))
				{
					parameters.Add(param, 0.0);
				}

				if (parameters.ContainsKey(param))
				{
					parameters[param] = (value);
				}
			}
		}

		public void AddOrUpdate(string key, double value)
		{
			if (parameters.ContainsKey(key))
			{
				parameters[key] = (value);
			}
			else
			{
				parameters.Add(key, value);
			}
		}

		public PartMacroParameters()
		{
			parameters = new Dictionary<string, double>();
		}

		/// <summary>
		/// If the source's dictionary is null, this instance's dictionary also stays null and Count
		/// reports 0.
		/// </summary>
		public PartMacroParameters(PartMacroParameters clone)
		{
			if (clone.Dictionary is not null)
			{
				parameters = new Dictionary<string, double>();
				foreach (string key in clone.Dictionary.Keys)
				{
					parameters.Add(key, clone.Dictionary[key]);
				}
			}
		}

		/// <summary>
		/// Unlike AddOrUpdate, an existing key keeps its value and the new value is ignored.
		/// </summary>
		public void Add(string key, double value)
		{
			if (!parameters.ContainsKey(key))
			{
				parameters.Add(key, value);
			}
		}

		public bool Contains(string key)
		{
			return parameters.ContainsKey(key);
		}

		/// <summary>
		/// The keys are copied into a new array, so later changes to the dictionary don't affect
		/// the returned array.
		/// </summary>
		public string[] GetParameterList()
		{
			string[] keys = new string[parameters.Count];
			parameters.Keys.CopyTo(keys, 0);
			return keys;
		}

		public void Clear()
		{
			parameters.Clear();
		}

		public object Clone()
		{
			return new PartMacroParameters(this);
		}

		#region IXmlSerialization

		public virtual System.Xml.Schema.XmlSchema GetSchema() { return null; }

		/// <summary>
		/// Expects the reader to be on the root start element, and an empty root is simply
		/// consumed. If a key is already present or repeats in the XML, Dictionary.Add throws.
		/// </summary>
		public virtual void ReadXml(System.Xml.XmlReader reader)
		{
			double value = 0;
			string str = string.Empty;

			if (reader.Name == nameof(PartMacroParameters)) 
			{
				if (reader.IsStartElement()) 
				{
					if (reader.IsEmptyElement)
					{
						reader.Read();
						return;
					}
					reader.Read();
					if (reader.Name == "Parameters") 
					{
						if (reader.IsStartElement()) 
						{
							if (!reader.IsEmptyElement) 
							{
								reader.Read();

								while (reader.Name == "ParameterValue" && reader.IsStartElement())
								{
									string key = string.Empty;
									string attr = reader.GetAttribute("key");
									if (!string.IsNullOrEmpty(attr))
									{
										key = attr;
									}

									if (!string.IsNullOrEmpty(key))
									{
										value = 0.0;

										if (reader.IsStartElement())
										{
											str = reader.ReadElementString();
										}

										// Replacing commas lets values written with a comma
										// decimal separator parse under the invariant culture, and
										// a failed parse leaves value at 0.
										if (!string.IsNullOrEmpty(str))
											double.TryParse(str.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);

										// Zero and unparsable values are dropped, so a parameter
										// written as 0 is absent after reading but still reads as
										// 0.0 through the indexer.
										if (value != 0.0)
											parameters.Add(key, value);
									}
									else
									{
										reader.Skip();
									}
								}

								// Closes Parameters, then the root.
								reader.ReadEndElement();
								reader.ReadEndElement();
								return;
							}
						}
					}
					// Reached when the first child isn't a non-empty Parameters element: it steps
					// one node, then expects the root's end tag.
					reader.Read();
					reader.ReadEndElement();
				}
			}
		}

		/// <summary>
		/// Writes the Parameters wrapper inside the root element, and the ParameterValue elements
		/// in it, as ReadXml expects.
		/// </summary>
		public virtual void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement("Parameters");

			foreach (string key in parameters.Keys)
			{
				writer.WriteStartElement("ParameterValue");
				writer.WriteAttributeString("key", key);
				// Uses the current culture; ReadXml accepts either a comma or a point as the
				// decimal separator.
				writer.WriteString(Convert.ToString(this.parameters[key]));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		#endregion
	}
}
