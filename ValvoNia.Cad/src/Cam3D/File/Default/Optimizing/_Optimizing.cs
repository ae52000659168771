/*
 * Serializable container for the optimizing section, with five independent lists: nestings,
 * stocks, parts, remains and cuttings. Each list is written as a wrapper element with a singular
 * child element per entry.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
	[Serializable]
	public class _Optimizing
	{
		private List<_Nesting> nestings;

		private List<_NestingStock> stocks;

		private List<_NestingPart> parts;

		private List<_NestingRemain> remains;

		private List<_CuttingNesting> cuttings;

		[XmlArray("Nestings")]
		[XmlArrayItem("Nesting")]
		public List<_Nesting> Nestings
		{
			get
			{
				return nestings;
			}
			set
			{
				nestings = value;
			}
		}

		[XmlArray("Stocks")]
		[XmlArrayItem("Stock")]
		public List<_NestingStock> Stocks
		{
			get
			{
				return stocks;
			}
			set
			{
				stocks = value;
			}
		}

		[XmlArray("Parts")]
		[XmlArrayItem("Part")]
		public List<_NestingPart> Parts
		{
			get
			{
				return parts;
			}
			set
			{
				parts = value;
			}
		}

		/// <summary>
		/// The list is typed to the abstract _NestingRemain, so entries are serialized as bar or
		/// plate remains through the XmlInclude attributes on that base class.
		/// </summary>
		[XmlArray("Remains")]
		[XmlArrayItem("Remain")]
		public List<_NestingRemain> Remains
		{
			get
			{
				return remains;
			}
			set
			{
				remains = value;
			}
		}

		[XmlArray("Cuttings")]
		[XmlArrayItem("Cutting")]
		public List<_CuttingNesting> Cuttings
		{
			get
			{
				return cuttings;
			}
			set
			{
				cuttings = value;
			}
		}

		/// <summary>
		/// Every list starts null, so a section that is never filled in writes no wrapper elements,
		/// and code reading one of these lists must handle null.
		/// </summary>
		public _Optimizing()
		{
			nestings = null;
			stocks = null;
			parts = null;
			remains = null;
			cuttings = null;
		}
	}
}
