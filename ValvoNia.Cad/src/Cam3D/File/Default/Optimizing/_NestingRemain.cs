/*
 * Abstract base for nesting remains in the optimizing section. The XmlInclude attributes name the
 * bar and plate subclasses, so a List<_NestingRemain> can be serialized and read back as the
 * concrete type, marked by xsi:type. The ids are XML attributes and the other fields are elements.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
	[Serializable]
	[XmlInclude(typeof(_BarNestingRemain))]
	[XmlInclude(typeof(_PlateNestingRemain))]
	public abstract class _NestingRemain
	{
		/// <summary>
		/// Fields are protected so subclasses share the same backing state.
		/// </summary>
		protected int id;

		protected int profileItemId;

		protected int cuttingNestingId;

		protected bool isScrap;

		protected NestingRemainType type;

		protected string guid;

		protected string filename;

		[XmlAttribute("id")]
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		[XmlAttribute("profileItemId")]
		public int ProfileItemId
		{
			get
			{
				return profileItemId;
			}
			set
			{
				profileItemId = value;
			}
		}

		[XmlAttribute("cuttingNestingId")]
		public int CuttingNestingId
		{
			get
			{
				return cuttingNestingId;
			}
			set
			{
				cuttingNestingId = value;
			}
		}

		[XmlElement("IsScrap")]
		public bool IsScrap
		{
			get
			{
				return isScrap;
			}
			set
			{
				isScrap = value;
			}
		}

		[XmlElement("Type")]
		public NestingRemainType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		[XmlElement("Guid")]
		public string Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid = value;
			}
		}

		[XmlElement("Filename")]
		public string Filename
		{
			get
			{
				return filename;
			}
			set
			{
				filename = value;
			}
		}

		/// <summary>
		/// A value of -1 in the id fields means none has been set; the type starts as Undefined,
		/// and the null strings are left out of the XML until they are assigned.
		/// </summary>
		public _NestingRemain()
		{
			id = -1;
			profileItemId = -1;
			cuttingNestingId = -1;
			isScrap = false;
			type = NestingRemainType.Undefined;
			guid = null;
			filename = null;
		}
	}
}
