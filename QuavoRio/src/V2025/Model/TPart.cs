/*
 * Wraps a native Part behind IPart, exposing its attributes and queries for the objects attached
 * to it. Property getters build a new wrapper around the native value on each read and fall back
 * to "", null or CAST_IN_PLACE while obj is null; setters are skipped in that case. The methods
 * after the constructors have no such guard and cast obj straight to the native Part, so obj must
 * be set first. Wrapped arguments are unwrapped through their Obj property and must hold the
 * matching native type.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Forming;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2025.Geometry3d;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TPart : TModelObject, IPart, IModelObject, IObject, ITekla, IIAssemblable
	{
		public INumberingSeries AssemblyNumber
		{
			get
			{
				if (obj != null)
				{
					// Each read returns a new TNumberingSeries, so two reads never give the same
					// wrapper instance.
					return new TNumberingSeries(((global::Tekla.Structures.Model.Part)obj).AssemblyNumber);
				}
				return null;
			}
			set
			{
				// Assigning unwraps value.Obj; a null value throws NullReferenceException, and a
				// value wrapping another native type throws InvalidCastException. The other
				// wrapped setters behave the same.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
				}
			}
		}

		public Api.Model.TPart.CastUnitTypeEnum CastUnitType
		{
			get
			{
				if (obj != null)
				{
					// The native value maps to the wrapper enum member with the same numeric
					// value, found by name; a value the wrapper enum lacks gives a null name and
					// Enum.Parse throws.
					return (Api.Model.TPart.CastUnitTypeEnum)Enum.Parse(typeof(Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(typeof(Api.Model.TPart.CastUnitTypeEnum), ((global::Tekla.Structures.Model.Part)obj).CastUnitType));
				}
				return Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE;
			}
			set
			{
				// Converts back the same way, from the wrapper value to the native enum.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).CastUnitType = (global::Tekla.Structures.Model.Part.CastUnitTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), value));
				}
			}
		}

		public string Class
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Part)obj).Class;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).Class = value;
				}
			}
		}

		public IDeformingData DeformingData
		{
			get
			{
				if (obj != null)
				{
					return new TDeformingData(((global::Tekla.Structures.Model.Part)obj).DeformingData);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).DeformingData = (global::Tekla.Structures.Model.DeformingData)value.Obj;
				}
			}
		}

		public string Finish
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Part)obj).Finish;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).Finish = value;
				}
			}
		}

		public IMaterial Material
		{
			get
			{
				if (obj != null)
				{
					// Material, Position and Profile follow the same pattern: a fresh wrapper per
					// read and an unwrapped native object per write.
					return new TMaterial(((global::Tekla.Structures.Model.Part)obj).Material);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
				}
			}
		}

		public string Name
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Part)obj).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).Name = value;
				}
			}
		}

		public INumberingSeries PartNumber
		{
			get
			{
				if (obj != null)
				{
					return new TNumberingSeries(((global::Tekla.Structures.Model.Part)obj).PartNumber);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).PartNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
				}
			}
		}

		public IPosition Position
		{
			get
			{
				if (obj != null)
				{
					return new TPosition(((global::Tekla.Structures.Model.Part)obj).Position);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
				}
			}
		}

		public IProfile Profile
		{
			get
			{
				if (obj != null)
				{
					return new TProfile(((global::Tekla.Structures.Model.Part)obj).Profile);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Part)obj).Profile = (global::Tekla.Structures.Model.Profile)value.Obj;
				}
			}
		}

		/// <summary>
		/// Unlike TNumberingSeries or TPolyBeam, this constructor creates no native object of its
		/// own.
		/// </summary>
		public TPart()
		{
		}

		public TPart(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Returns the native Part.CompareTo result; PartToCompare must wrap a native Part.
		/// </summary>
		public bool CompareTo(IPart PartToCompare)
		{
			return ((global::Tekla.Structures.Model.Part)obj).CompareTo((global::Tekla.Structures.Model.Part)PartToCompare.Obj);
		}

		public IAssembly GetAssembly()
		{
			return new TAssembly(((global::Tekla.Structures.Model.Part)obj).GetAssembly());
		}

		/// <summary>
		/// GetBolts, GetBooleans, GetComponents, GetReinforcements, GetSurfaceTreatments and
		/// GetWelds each wrap the native enumerator the part returns in a new
		/// TModelObjectEnumerator.
		/// </summary>
		public IModelObjectEnumerator GetBolts()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetBolts());
		}

		public IModelObjectEnumerator GetBooleans()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetBooleans());
		}

		public IModelObjectEnumerator GetComponents()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetComponents());
		}

		public string GetPartMark()
		{
			return ((global::Tekla.Structures.Model.Part)obj).GetPartMark();
		}

		public IModelObjectEnumerator GetReinforcements()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetReinforcements());
		}

		public ISolid GetSolid()
		{
			return new TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid());
		}

		public ISolid GetSolid(Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
		{
			// The solid creation type is matched by numeric value, as in CastUnitType.
			return new TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid((global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), SolidCreationType))));
		}

		public ISolid GetSolid(IFormingStates formingStates)
		{
			// The forming states are unwrapped before the part is touched, so a null argument
			// throws there.
			global::Tekla.Structures.Forming.FormingStates formingStates2 = (global::Tekla.Structures.Forming.FormingStates)formingStates.Obj;
			return new TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid(formingStates2));
		}

		public IModelObjectEnumerator GetSurfaceTreatments()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetSurfaceTreatments());
		}

		public IModelObjectEnumerator GetWelds()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetWelds());
		}

		public ArrayList GetCenterLine(bool withCutsFittings)
		{
			// new ArrayList copies the native list, so changing the result leaves the native list
			// as it was. The elements stay native objects, not wrappers, and a null native result
			// makes the ArrayList constructor throw ArgumentNullException.
			return new ArrayList(((global::Tekla.Structures.Model.Part)obj).GetCenterLine(withCutsFittings));
		}

		public ArrayList GetReferenceLine(bool withCutsFittings)
		{
			// Same copy as GetCenterLine, for the reference line.
			return new ArrayList(((global::Tekla.Structures.Model.Part)obj).GetReferenceLine(withCutsFittings));
		}
	}
}
