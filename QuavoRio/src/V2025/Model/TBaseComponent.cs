/*
 * Wraps a Tekla BaseComponent and exposes its name, number and named attributes through
 * Api.Model.IBaseComponent. Name and Number return an empty string or 0 when no object is wrapped.
 * The attribute and file methods cast obj directly and pass each call to Tekla.
 */
using System;
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBaseComponent : TModelObject, Api.Model.IBaseComponent, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public string Name
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BaseComponent)obj).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BaseComponent)obj).Name = value;
				}
			}
		}

		public int Number
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BaseComponent)obj).Number;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BaseComponent)obj).Number = value;
				}
			}
		}

		/// <summary>
		/// Unlike TAssembly, this constructor assigns no wrapped object itself, so the properties
		/// give their defaults until obj is set.
		/// </summary>
		public TBaseComponent()
		{
		}

		public TBaseComponent(object obj) : base(obj)
		{
		}

		/// <summary>
		/// Each overload returns Tekla's success flag and passes the value back through the ref
		/// argument. The type of the variable passed picks the overload.
		/// </summary>
		public bool GetAttribute(string AttrName, ref double DValue)
		{
			return ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute(AttrName, ref DValue);
		}

		public bool GetAttribute(string AttrName, ref int Value)
		{
			return ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute(AttrName, ref Value);
		}

		public bool GetAttribute(string AttrName, ref string StrValue)
		{
			return ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute(AttrName, ref StrValue);
		}

		public bool LoadAttributesFromFile(string Filename)
		{
			return ((global::Tekla.Structures.Model.BaseComponent)obj).LoadAttributesFromFile(Filename);
		}

		/// <summary>
		/// These overloads return nothing, so a failed set is not reported here.
		/// </summary>
		public void SetAttribute(string AttrName, double DValue)
		{
			((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute(AttrName, DValue);
		}

		public void SetAttribute(string AttrName, int Value)
		{
			((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute(AttrName, Value);
		}

		public void SetAttribute(string AttrName, string StrValue)
		{
			((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute(AttrName, StrValue);
		}
	}
}
