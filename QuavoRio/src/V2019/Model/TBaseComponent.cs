/*
 * Adapts the Tekla Structures BaseComponent to IBaseComponent by casting the inherited obj on each
 * call. The Name and Number properties tolerate a missing wrapped object, while the attribute
 * methods cast it directly.
 */
using System;

namespace QuavoRio.V2019.Model
{
	[Serializable()]
	public class TBaseComponent: TModelObject, QuavoRio.Api.Model.IBaseComponent
	{
		public string Name
		{
			get
			{
				if (obj == null)
					return string.Empty;

				return ((global::Tekla.Structures.Model.BaseComponent) obj).Name;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BaseComponent) obj).Name = value;
				}
			}
		}

		/// <summary>
		/// With nothing wrapped, reads give 0 and writes are ignored.
		/// </summary>
		public int Number
		{
			get
			{
				if (obj == null)
					return 0;

				return ((global::Tekla.Structures.Model.BaseComponent) obj).Number;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BaseComponent) obj).Number = value;
				}
			}
		}

		public TBaseComponent() : base()
		{
		}

		public TBaseComponent(object obj) : base(obj)
		{
		}

		/// <summary>
		/// The library writes into DValue through the ref parameter and its bool result is passed
		/// back unchanged, so callers should check it before trusting DValue.
		/// </summary>
		public bool GetAttribute(string AttrName, ref double DValue)
		{
			return ((global::Tekla.Structures.Model.BaseComponent) obj).GetAttribute(AttrName, ref DValue);
		}

		public bool GetAttribute(string AttrName, ref int Value)
		{
			return ((global::Tekla.Structures.Model.BaseComponent) obj).GetAttribute(AttrName, ref Value);
		}

		public bool GetAttribute(string AttrName, ref string StrValue)
		{
			return ((global::Tekla.Structures.Model.BaseComponent) obj).GetAttribute(AttrName, ref StrValue);
		}

		public bool LoadAttributesFromFile(string Filename)
		{
			return ((global::Tekla.Structures.Model.BaseComponent) obj).LoadAttributesFromFile(Filename);
		}

		/// <summary>
		/// The library call returns no status here, unlike the GetAttribute overloads.
		/// </summary>
		public void SetAttribute(string AttrName, double DValue)
		{
			((global::Tekla.Structures.Model.BaseComponent) obj).SetAttribute(AttrName, DValue);
		}

		public void SetAttribute(string AttrName, int Value)
		{
			((global::Tekla.Structures.Model.BaseComponent) obj).SetAttribute(AttrName, Value);
		}

		public void SetAttribute(string AttrName, string StrValue)
		{
			((global::Tekla.Structures.Model.BaseComponent) obj).SetAttribute(AttrName, StrValue);
		}
	}
}
