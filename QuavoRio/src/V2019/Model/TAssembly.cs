/*
 * Adapts the Tekla Structures Assembly to the QuavoRio IAssembly interface by casting the
 * inherited obj field to the library type on each call. QuavoRio arguments are unwrapped through
 * their Obj property, and returned library objects are wrapped in TAssembly or TModelObject. Only
 * the two properties check for a missing wrapped object.
 */
using System;
using System.Collections;

namespace QuavoRio.V2019.Model
{
	[Serializable()]
	public class TAssembly : TModelObject, QuavoRio.Api.Model.IAssembly
	{
		/// <summary>
		/// Each get builds a new TNumberingSeries wrapper, so two reads give two distinct objects;
		/// set reads value.Obj, so value must not be null while an object is wrapped.
		/// </summary>
		public QuavoRio.Api.Model.INumberingSeries AssemblyNumber
		{
			get
			{
				if (obj == null)
					return null;
				return new TNumberingSeries(((global::Tekla.Structures.Model.Assembly) obj).AssemblyNumber);
			}
			set
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Assembly) obj).AssemblyNumber =
						(global::Tekla.Structures.Model.NumberingSeries) value.Obj;
			}
		}

		/// <summary>
		/// With nothing wrapped, reads give an empty string and writes are dropped instead of
		/// throwing.
		/// </summary>
		public string Name
		{
			get
			{
				if (obj == null)
					return string.Empty;
				return ((global::Tekla.Structures.Model.Assembly) obj).Name;
			}
			set
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Assembly) obj).Name = value;
			}
		}

		public TAssembly()
		{
			obj = new global::Tekla.Structures.Model.Assembly();
		}

		public TAssembly(object assembly) : base(assembly)
		{
		}

		/// <summary>
		/// Each element must be a TIAssemblable, or the foreach cast throws; the unwrapped objects
		/// go into a new list, leaving the caller's list unchanged.
		/// </summary>
		public bool Add(ArrayList Assemblables)
		{
			ArrayList tmp = new ArrayList();
			foreach (TIAssemblable o in Assemblables)
			{
				tmp.Add((global::Tekla.Structures.Model.IAssemblable) o.Obj);
			}

			return ((global::Tekla.Structures.Model.Assembly) obj).Add(tmp);
		}

		public bool Add(Api.Model.IAssembly Assembly)
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Add((global::Tekla.Structures.Model.Assembly) Assembly.Obj);
		}

		public bool Add(Api.Model.IIAssemblable Object)
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Add((global::Tekla.Structures.Model.IAssemblable) Object.Obj);
		}

		public bool CompareTo(Api.Model.IAssembly AssemblyToCompare)
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).CompareTo((global::Tekla.Structures.Model.Assembly) AssemblyToCompare.Obj);
		}

		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Delete();
		}

		public Api.Model.IAssembly GetAssembly()
		{
			return new TAssembly(((global::Tekla.Structures.Model.Assembly) obj).GetAssembly());
		}

		/// <summary>
		/// Maps by name, not number: the library value's ToString name is parsed into the API enum,
		/// so a name missing there makes Enum.Parse throw.
		/// </summary>
		public Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
		{
			return (Api.Model.TAssembly.AssemblyTypeEnum) Enum.Parse(typeof (Api.Model.TAssembly.AssemblyTypeEnum),
				((global::Tekla.Structures.Model.Assembly) obj).GetAssemblyType().ToString());
		}

		public Api.Model.IModelObject GetMainPart()
		{
			return new TModelObject(((global::Tekla.Structures.Model.Assembly) obj).GetMainPart());
		}

		public ArrayList GetSecondaries()
		{
			ArrayList tempList = ((global::Tekla.Structures.Model.Assembly) obj).GetSecondaries();
			ArrayList list = new ArrayList();
			foreach (global::Tekla.Structures.Model.ModelObject t in tempList)
			{
				list.Add(new TModelObject(t));
			}

			return list;
		}

		/// <summary>
		/// Returns the library's list as is, so its items are library objects, unlike
		/// GetSecondaries, which wraps each item in TModelObject.
		/// </summary>
		public ArrayList GetSubAssemblies()
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).GetSubAssemblies();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Modify();
		}

		public bool Remove(Api.Model.IModelObject Object)
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Remove((global::Tekla.Structures.Model.ModelObject) Object.Obj);
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).Select();
		}

		public bool SetMainPart(Api.Model.IPart Part)
		{
			return ((global::Tekla.Structures.Model.Assembly) obj).SetMainPart((global::Tekla.Structures.Model.Part) Part.Obj);
		}
	}
}
