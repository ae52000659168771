/*
 * Exposes a wrapped Tekla.Structures.Model.Part through IPart. Properties read from the Part, and
 * for nested objects such as numbering series, material, position and profile they return a new
 * V2019 wrapper around what the Part returns. Setters unwrap the given wrapper's Obj and assign
 * it. Methods forward to the Part and wrap the enumerators, solids or assembly it returns in the
 * matching V2019 types. Every property checks obj for null first, but the methods do not, so they
 * need a wrapped Part.
 */
using System;
using QuavoRio.Api.Forming;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using ValvoNia.Base;
using QuavoRio.Api;
using System.Collections;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TPart : TModelObject, IPart, IModelObject, IObject, ITekla, IIAssemblable
	{
		public INumberingSeries AssemblyNumber {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				// Each read builds a new TNumberingSeries, so two reads give two distinct wrapper
				// objects. The same holds for every wrapping getter in this class.
				return new TNumberingSeries (((global::Tekla.Structures.Model.Part)this.obj).AssemblyNumber);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				// value must not be null, since its Obj is read, and its Obj must be a
				// NumberingSeries or the cast throws. The other wrapping setters have the same
				// requirement for their own types.
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
				}
			}
		}

		public QuavoRio.Api.Model.TPart.CastUnitTypeEnum CastUnitType {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return QuavoRio.Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE;
				}
				// The Part's value is converted by looking up its name in the QuavoRio enum type
				// and parsing that name. A value with no name there makes GetName return null and
				// Enum.Parse throw. The setter converts the other way in the same manner.
				return (QuavoRio.Api.Model.TPart.CastUnitTypeEnum)System.Enum.Parse (typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum),System.Enum.GetName (typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum),((global::Tekla.Structures.Model.Part)this.obj).CastUnitType));
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).CastUnitType = (global::Tekla.Structures.Model.Part.CastUnitTypeEnum)System.Enum.Parse (typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum),System.Enum.GetName (typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum),value));
				}
			}
		}

		public System.String Class {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					// Class, Finish and Name read as empty strings while obj is null.
					return System.String.Empty;
				}
				return ((global::Tekla.Structures.Model.Part)this.obj).Class;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).Class = value;
				}
			}
		}

		public IDeformingData DeformingData {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new TDeformingData (((global::Tekla.Structures.Model.Part)this.obj).DeformingData);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).DeformingData = (global::Tekla.Structures.Model.DeformingData)value.Obj;
				}
			}
		}

		public System.String Finish {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return System.String.Empty;
				}
				return ((global::Tekla.Structures.Model.Part)this.obj).Finish;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).Finish = value;
				}
			}
		}

		public IMaterial Material {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new TMaterial (((global::Tekla.Structures.Model.Part)this.obj).Material);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
				}
			}
		}

		public System.String Name {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return System.String.Empty;
				}
				return ((global::Tekla.Structures.Model.Part)this.obj).Name;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).Name = value;
				}
			}
		}

		public INumberingSeries PartNumber {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new TNumberingSeries (((global::Tekla.Structures.Model.Part)this.obj).PartNumber);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).PartNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
				}
			}
		}

		public IPosition Position {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new TPosition (((global::Tekla.Structures.Model.Part)this.obj).Position);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
				}
			}
		}

		public IProfile Profile {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new TProfile (((global::Tekla.Structures.Model.Part)this.obj).Profile);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Part)this.obj).Profile = (global::Tekla.Structures.Model.Profile)value.Obj;
				}
			}
		}

		/// <summary>
		/// This constructor leaves obj unset. Unless a subclass sets it, as TPolyBeam does, the
		/// properties return their defaults and the methods below throw.
		/// </summary>
		public
		TPart ()
		{
			return;
		}

		public
		TPart (System.Object obj)
		: base (obj)
		{
			return;
		}

		public bool CompareTo (IPart PartToCompare)
		{
			// PartToCompare must wrap a Part, since its Obj is cast directly. The result is the
			// inner Part's own comparison result.
			return ((global::Tekla.Structures.Model.Part)this.obj).CompareTo ((global::Tekla.Structures.Model.Part)PartToCompare.Obj);
		}

		public IAssembly GetAssembly ()
		{
			return new TAssembly (((global::Tekla.Structures.Model.Part)this.obj).GetAssembly ());
		}

		public IModelObjectEnumerator GetBolts ()
		{
			// The bolts, booleans, components, reinforcements, surface treatments and welds
			// queries each wrap the inner enumerator in a new TModelObjectEnumerator.
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.Part)this.obj).GetBolts ());
		}

		public IModelObjectEnumerator GetBooleans ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.Part)this.obj).GetBooleans ());
		}

		public IModelObjectEnumerator GetComponents ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.Part)this.obj).GetComponents ());
		}

		public System.String GetPartMark ()
		{
			return ((global::Tekla.Structures.Model.Part)this.obj).GetPartMark ();
		}

		public IModelObjectEnumerator GetReinforcements ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.Part)this.obj).GetReinforcements ());
		}

		public ISolid GetSolid ()
		{
			return new TSolid (((global::Tekla.Structures.Model.Part)this.obj).GetSolid ());
		}

		public ISolid GetSolid (QuavoRio.Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
		{
			// SolidCreationType is mapped to the Tekla enum by name, the same way as CastUnitType.
			return new TSolid (((global::Tekla.Structures.Model.Part)this.obj).GetSolid ((global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum)System.Enum.Parse (typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum),System.Enum.GetName (typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum),SolidCreationType))));
		}

		public ISolid GetSolid (IFormingStates formingStates)
		{
			// formingStates.Obj must be a Tekla.Structures.Forming.FormingStates, or the cast
			// throws.
			global::Tekla.Structures.Forming.FormingStates num = (global::Tekla.Structures.Forming.FormingStates)formingStates.Obj;
			return new TSolid (((global::Tekla.Structures.Model.Part)this.obj).GetSolid (num));
		}

		public IModelObjectEnumerator GetSurfaceTreatments ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.Part)this.obj).GetSurfaceTreatments ());
		}

		public IModelObjectEnumerator GetWelds ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.Part)this.obj).GetWelds ());
		}

		public  ArrayList GetCenterLine (bool withCutsFittings)
		{
			// The inner center line is copied into a new ArrayList, so adding to or removing from
			// the result leaves the collection the Part returned unchanged.
			return new System.Collections.ArrayList (((global::Tekla.Structures.Model.Part)this.obj).GetCenterLine(withCutsFittings));
		}

		public ArrayList GetReferenceLine (bool withCutsFittings)
		{
			// The reference line is copied into a new ArrayList the same way as GetCenterLine, and
			// withCutsFittings is passed through unchanged.
			return new System.Collections.ArrayList (((global::Tekla.Structures.Model.Part)this.obj).GetReferenceLine(withCutsFittings));
		}
	}
}
