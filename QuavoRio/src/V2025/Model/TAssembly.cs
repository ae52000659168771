/*
 * Wraps a Tekla Structures Assembly behind the Api.Model.IAssembly interface and keeps the Tekla
 * object in the inherited obj field. The properties read and write through obj and return null or
 * an empty string when it is unset. Each method casts obj and forwards the call, so a method
 * throws NullReferenceException on an unset wrapper. Arguments arrive as wrappers and are
 * unwrapped through their Obj. Results come back wrapped in new TAssembly or TModelObject
 * instances, except from GetSubAssemblies.
 */
using System;
using System.Collections;
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TAssembly : TModelObject, Api.Model.IAssembly, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public Api.Model.INumberingSeries AssemblyNumber
		{
			get
			{
				if (obj != null)
				{
					// Each read builds a new TNumberingSeries around the current value, so two
					// reads give two distinct wrapper objects.
					return new TNumberingSeries(((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber = (NumberingSeries)value.Obj;
				}
			}
		}

		public string Name
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Assembly)obj).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Assembly)obj).Name = value;
				}
			}
		}

		/// <summary>
		/// Starts with a fresh Tekla Assembly, so the guarded properties act on a real object
		/// rather than returning their defaults.
		/// </summary>
		public TAssembly()
		{
			obj = new global::Tekla.Structures.Model.Assembly();
		}

		public TAssembly(object assembly) : base(assembly)
		{
		}

		public bool Add(ArrayList Assemblables)
		{
			ArrayList TekAssemblables = new ArrayList();
			// Every element must be a TIAssemblable wrapper. The foreach cast throws
			// InvalidCastException for any other element before Tekla receives any item.
			foreach (TIAssemblable item in Assemblables)
			{
				TekAssemblables.Add((global::Tekla.Structures.Model.IAssemblable)item.Obj);
			}
			return ((global::Tekla.Structures.Model.Assembly)obj).Add(TekAssemblables);
		}

		public bool Add(Api.Model.IAssembly Assembly)
		{
			return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.Assembly)Assembly.Obj);
		}

		public bool Add(Api.Model.IIAssemblable Object)
		{
			return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.IAssemblable)Object.Obj);
		}

		public bool CompareTo(Api.Model.IAssembly AssemblyToCompare)
		{
			return ((global::Tekla.Structures.Model.Assembly)obj).CompareTo((global::Tekla.Structures.Model.Assembly)AssemblyToCompare.Obj);
		}

		public override bool Delete()
		{
			return ((ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Delete();
		}

		public Api.Model.IAssembly GetAssembly()
		{
			return new TAssembly(((global::Tekla.Structures.Model.Assembly)obj).GetAssembly());
		}

		public Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
		{
			return (Api.Model.TAssembly.AssemblyTypeEnum)Enum.Parse(typeof(Api.Model.TAssembly.AssemblyTypeEnum), Enum.GetName(typeof(Api.Model.TAssembly.AssemblyTypeEnum), ((global::Tekla.Structures.Model.Assembly)obj).GetAssemblyType()));
		}

		public Api.Model.IModelObject GetMainPart()
		{
			// The main part comes back as a plain TModelObject, not as a part-specific wrapper.
			return new TModelObject(((global::Tekla.Structures.Model.Assembly)obj).GetMainPart());
		}

		public ArrayList GetSecondaries()
		{
			ArrayList In = ((global::Tekla.Structures.Model.Assembly)obj).GetSecondaries();
			ArrayList rVal = new ArrayList();
			// Each secondary is wrapped in its own TModelObject, and the returned list keeps
			// Tekla's order.
			foreach (ModelObject item in In)
			{
				rVal.Add(new TModelObject(item));
			}
			return rVal;
		}

		public ArrayList GetSubAssemblies()
		{
			// Unlike GetSecondaries, this returns the Tekla list as it is, so its elements are
			// Tekla objects rather than wrappers.
			return ((global::Tekla.Structures.Model.Assembly)obj).GetSubAssemblies();
		}

		public override bool Insert()
		{
			return ((ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Insert();
		}

		public override bool Modify()
		{
			return ((ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Modify();
		}

		public bool Remove(Api.Model.IModelObject Object)
		{
			return ((global::Tekla.Structures.Model.Assembly)obj).Remove((global::Tekla.Structures.Model.ModelObject)Object.Obj);
		}

		public override bool Select()
		{
			return ((ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Select();
		}

		public bool SetMainPart(Api.Model.IPart Part)
		{
			return ((global::Tekla.Structures.Model.Assembly)obj).SetMainPart((global::Tekla.Structures.Model.Part)Part.Obj);
		}
	}
}
