/*
 * Adapts a Tekla.Structures.Model.Part held in the inherited obj field to the IPart interface.
 * Each property getter checks obj for null and then returns a default: null, an empty string or a
 * fixed enum member. Otherwise the getter reads the Part's property and, for object values, wraps
 * the result in a new V2024 wrapper. Setters take the Tekla object out of the given wrapper
 * through its Obj, cast it and assign it, and do nothing while obj is null. The methods forward
 * straight to the Part and wrap the enumerators, solids and assemblies it returns.
 */
using System;
using System.Collections;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPart : QuavoRio.V2024.Model.TModelObject, QuavoRio.Api.Model.IPart
    {
        /// <summary>
        /// Each read builds a new TNumberingSeries, so two reads never return the same wrapper
        /// instance and comparing them by reference gives false.
        /// </summary>
        public QuavoRio.Api.Model.INumberingSeries AssemblyNumber
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TNumberingSeries(((global::Tekla.Structures.Model.Part)obj).AssemblyNumber);
            }
            // value.Obj must be a Tekla NumberingSeries, or the cast throws InvalidCastException;
            // the Material, DeformingData, Position and Profile setters below follow the same rule
            // with their own Tekla types.
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj; }
        }
        public QuavoRio.Api.Model.TPart.CastUnitTypeEnum CastUnitType
        {
            get
            {
                // CAST_IN_PLACE is reported when nothing is wrapped, so this value alone does not
                // show whether a real part was read.
                if (obj == null) return QuavoRio.Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE;
                // The Tekla value is converted by member name, not by number: a part whose
                // CastUnitType is named CAST_IN_PLACE becomes the API member named CAST_IN_PLACE,
                // even if the two enums number it differently.
                return (QuavoRio.Api.Model.TPart.CastUnitTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum), ((global::Tekla.Structures.Model.Part)obj).CastUnitType));
            }
            // The same name mapping runs in the other direction; if the API value has no name,
            // Enum.GetName returns null and Enum.Parse throws ArgumentNullException.
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).CastUnitType = (global::Tekla.Structures.Model.Part.CastUnitTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), value)); }
        }
        public string Class
        {
            get
            {
                // With no wrapped part, string properties give an empty string rather than null,
                // so callers can use the result without a null check.
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Part)obj).Class;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).Class = value; }
        }
        public QuavoRio.Api.Model.IDeformingData DeformingData
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TDeformingData(((global::Tekla.Structures.Model.Part)obj).DeformingData);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).DeformingData = (global::Tekla.Structures.Model.DeformingData)value.Obj; }
        }
        public string Finish
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Part)obj).Finish;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).Finish = value; }
        }
        public QuavoRio.Api.Model.IMaterial Material
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TMaterial(((global::Tekla.Structures.Model.Part)obj).Material);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).Material = (global::Tekla.Structures.Model.Material)value.Obj; }
        }
        public string Name
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Part)obj).Name;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).Name = value; }
        }
        public QuavoRio.Api.Model.INumberingSeries PartNumber
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TNumberingSeries(((global::Tekla.Structures.Model.Part)obj).PartNumber);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).PartNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj; }
        }
        public QuavoRio.Api.Model.IPosition Position
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TPosition(((global::Tekla.Structures.Model.Part)obj).Position);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj; }
        }
        public QuavoRio.Api.Model.IProfile Profile
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TProfile(((global::Tekla.Structures.Model.Part)obj).Profile);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Part)obj).Profile = (global::Tekla.Structures.Model.Profile)value.Obj; }
        }
        /// <summary>
        /// This constructor assigns nothing itself, so obj is whatever TModelObject's parameterless
        /// constructor leaves; the null checks in the properties cover the case where that is null.
        /// </summary>
        public TPart() { }
        public TPart(object obj) : base(obj) { }
        /// <summary>
        /// Unlike the properties, this method and the ones below do not check obj for null, so they
        /// need a wrapped Part; PartToCompare.Obj must also be a Tekla Part.
        /// </summary>
        public bool CompareTo(QuavoRio.Api.Model.IPart PartToCompare)
        { return ((global::Tekla.Structures.Model.Part)obj).CompareTo((global::Tekla.Structures.Model.Part)PartToCompare.Obj); }
        public QuavoRio.Api.Model.IAssembly GetAssembly()
        { return new QuavoRio.V2024.Model.TAssembly(((global::Tekla.Structures.Model.Part)obj).GetAssembly()); }
        /// <summary>
        /// The Tekla enumerator is wrapped in TModelObjectEnumerator; GetBooleans, GetComponents,
        /// GetReinforcements, GetSurfaceTreatments and GetWelds do the same.
        /// </summary>
        public QuavoRio.Api.Model.IModelObjectEnumerator GetBolts()
        { return new QuavoRio.V2024.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetBolts()); }
        public QuavoRio.Api.Model.IModelObjectEnumerator GetBooleans()
        { return new QuavoRio.V2024.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetBooleans()); }
        public QuavoRio.Api.Model.IModelObjectEnumerator GetComponents()
        { return new QuavoRio.V2024.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetComponents()); }
        public string GetPartMark()
        { return ((global::Tekla.Structures.Model.Part)obj).GetPartMark(); }
        public QuavoRio.Api.Model.IModelObjectEnumerator GetReinforcements()
        { return new QuavoRio.V2024.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetReinforcements()); }
        public QuavoRio.Api.Model.ISolid GetSolid()
        { return new QuavoRio.V2024.Model.TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid()); }
        /// <summary>
        /// The API solid creation type is mapped to the Tekla enum by member name before the call,
        /// as CastUnitType is.
        /// </summary>
        public QuavoRio.Api.Model.ISolid GetSolid(QuavoRio.Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
        { return new QuavoRio.V2024.Model.TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid((global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), SolidCreationType)))); }
        public QuavoRio.Api.Model.ISolid GetSolid(QuavoRio.Api.Forming.IFormingStates formingStates)
        {
            // formingStates.Obj must be a Tekla FormingStates, or this cast throws before the Part
            // is asked for its solid.
            global::Tekla.Structures.Forming.FormingStates tmodelformingstate = (global::Tekla.Structures.Forming.FormingStates)formingStates.Obj;
            return new QuavoRio.V2024.Model.TSolid(((global::Tekla.Structures.Model.Part)obj).GetSolid(tmodelformingstate));
        }
        public QuavoRio.Api.Model.IModelObjectEnumerator GetSurfaceTreatments()
        { return new QuavoRio.V2024.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetSurfaceTreatments()); }
        public QuavoRio.Api.Model.IModelObjectEnumerator GetWelds()
        { return new QuavoRio.V2024.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)obj).GetWelds()); }
        /// <summary>
        /// new ArrayList(collection) copies the returned points into a fresh list, so adding or
        /// removing entries in the result does not change the collection Tekla returned.
        /// </summary>
        public ArrayList GetCenterLine(bool withCutsFittings)
        { return new System.Collections.ArrayList(((global::Tekla.Structures.Model.Part)obj).GetCenterLine(withCutsFittings)); }
        public ArrayList GetReferenceLine(bool withCutsFittings)
        { return new System.Collections.ArrayList(((global::Tekla.Structures.Model.Part)obj).GetReferenceLine(withCutsFittings)); }
    }
}
