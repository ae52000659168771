/*
 * Holds the priority entries used to order palletising and stores a level-to-criteria map as XML.
 * GetForPalletisingOrder builds the default list, with one entry per criterion, where only Project
 * is at level Tri and all others are at NonUtilise. Serialize and Deserialize convert a
 * Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>> to an XML string and back. Enum
 * names serve as element names and element values, so a stored string that uses a renamed member's
 * old name loses that entry when read back.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
	public class PriorityTypeCollection : System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType>
	{
		public Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType this[Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria itemPriority]
		{
			get
			{
				// Uses the criteria's numeric value as a list position, e.g. Project (0) returns
				// the first entry; a value at or past Count throws, as the base List indexer does.
				return base[(int)itemPriority];
			}
		}

		public static Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection GetForPalletisingOrder()
		{
			return new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection()
			{
				new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType(Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria.Project, Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName.Tri),
				new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType(Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria.Thickness, Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName.NonUtilise),
				new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType(Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria.Grade, Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName.NonUtilise),
				new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType(Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria.NextWorksation, Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName.NonUtilise),
				new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType(Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria.Customer, Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName.NonUtilise),
				new Jalvavel.Forms.Plm.Palletizing.Interface.PriorityType(Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria.Treatment, Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName.NonUtilise)
			};
		}

		/// <summary>
		/// Produces a root "priorities" with one child per level, named after the level, each
		/// holding one "priority" element per criterion in list order, e.g. {Tri: [Project, Grade]}
		/// gives
		/// &lt;priorities&gt;&lt;Tri&gt;&lt;priority&gt;Project&lt;/priority&gt;&lt;priority&gt;Grade&lt;/priority&gt;&lt;/Tri&gt;&lt;/priorities&gt;,
		/// indented by ToString.
		/// </summary>
		public static string Serialize(System.Collections.Generic.Dictionary<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName, System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria>> priorities)
		{
			if (priorities != null && priorities.Count != 0)
			{
				return new System.Xml.Linq.XElement
				(
					"priorities",
					from
						kvp
					in
						priorities
					select
						new System.Xml.Linq.XElement
						(
							kvp.Key.ToString(),
							from
								val
							in
								kvp.Value
							select
								new XElement("priority", val)
							)
				).ToString();
			}
			// A null map and an empty map both give an empty string, which Deserialize turns into
			// null rather than into an empty map.
			return string.Empty;
		}

		public static System.Collections.Generic.Dictionary<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName, System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria>> Deserialize(string config)
		{
			if (!string.IsNullOrEmpty(config))
			{
				// Malformed XML makes XElement.Parse throw, and the root's own name is never
				// checked.
				System.Xml.Linq.XElement xElement = System.Xml.Linq.XElement.Parse(config);
				System.Collections.Generic.Dictionary<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName, System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria>> dictionary = new System.Collections.Generic.Dictionary<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName, System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria>>();
				using (System.Collections.Generic.IEnumerator<System.Xml.Linq.XElement> enumerator = xElement.Elements().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						System.Xml.Linq.XElement current = enumerator.Current;
						Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName itemPriorityLevelName;
						// Children whose names are not ItemPriorityLevelName members are skipped
						// along with everything inside them.
						if (System.Enum.TryParse<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityLevelName>(current.Name.LocalName, out itemPriorityLevelName))
						{
							System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria> list = new System.Collections.Generic.List<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria>();
							using (System.Collections.Generic.IEnumerator<System.Xml.Linq.XElement> enumerator2 = current.Elements().GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria item;
									// Unknown criterion text is dropped silently, so a level can
									// end up with an empty list.
									if (System.Enum.TryParse<Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.ItemPriorityCriteria>(enumerator2.Current.Value, out item))
									{
										list.Add(item);
									}
								}
							}
							// A level name that appears twice makes Dictionary.Add throw
							// ArgumentException.
							dictionary.Add(itemPriorityLevelName, list);
						}
					}
				}
				return dictionary;
			}
			return null;
		}
		/// <summary>
		/// Member order sets the numeric values that the indexer uses as list positions; the
		/// TradKeyWord attributes hold the keyword text attached to each member.
		/// </summary>
		public enum ItemPriorityCriteria
		{
			[TradKeyWord("Projet")]
			Project,
			[TradKeyWord("Client")]
			Customer,
			[TradKeyWord("Epaisseur")]
			Thickness,
			[TradKeyWord("Nuance")]
			Grade,
			[TradKeyWord("Machine suivante")]
			NextWorksation,
			[TradKeyWord("Traitement")]
			Treatment
		}
		/// <summary>
		/// Serialize writes these names as XML element names, so each name must stay a valid
		/// element name.
		/// </summary>
		public enum ItemPriorityLevelName
		{
			[TradKeyWord("Regroupement")]
			Tri,
			[TradKeyWord("Non utilise")]
			NonUtilise
		}
	}
}
