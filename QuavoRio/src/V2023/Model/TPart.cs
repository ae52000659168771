/*
 * Wraps a Tekla Part and maps the IPart interface onto it. Class, Finish and Name pass strings
 * through; object-valued properties wrap the Tekla value in a new V2023 wrapper on each read and
 * hand value.Obj to the part on each write; enum properties are converted by member name. Query
 * methods such as GetBolts or GetSolid cast obj, call the Tekla method and wrap the result.
 * Property accessors guard against a null obj, but the methods do not and throw when no Tekla part
 * is held.
 */
using System;
using System.Collections;

#region Extended

using QuavoRio.Api.Forming;
using QuavoRio.Api.Model;

#endregion

namespace QuavoRio.V2023.Model
{
    /// <summary>
    /// Derives from the V2023 TModelObject, so model operations come from that base; TPolyBeam
    /// derives from this class and supplies the concrete Tekla object.
    /// </summary>
    [Serializable]
    public class TPart : QuavoRio.V2023.Model.TModelObject, QuavoRio.Api.Model.IPart, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla, QuavoRio.Api.Model.IIAssemblable
    {
        #region Constructors

        /// <summary>
        /// Sets no obj; TPolyBeam's constructors run this first and then assign a new Tekla
        /// PolyBeam.
        /// </summary>
        public TPart()
        {
        }

        public TPart(Object obj) : base(obj)
        {
        }

        #endregion

        #region IPart Members

        /// <summary>
        /// Each read returns a new TNumberingSeries around the part's series, so two reads give
        /// distinct wrapper instances.
        /// </summary>
        public QuavoRio.Api.Model.INumberingSeries AssemblyNumber
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Model.TNumberingSeries(((global::Tekla.Structures.Model.Part)this.obj).AssemblyNumber);
                }
            }
            set
            {
                // When obj is present, a null value throws because value.Obj is read before the
                // cast; every object-valued setter in this class behaves the same way.
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
                }
            }
        }

        public QuavoRio.Api.Model.TPart.CastUnitTypeEnum CastUnitType
        {
            get
            {
                if (this.obj == null)
                {
                    // CAST_IN_PLACE is only a fallback here, so reading it does not prove a part
                    // is held.
                    return QuavoRio.Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE;
                }
                else
                {
                    // The Tekla value is looked up by name in the wrapper enum and parsed; a value
                    // with no name there makes GetName return null and Enum.Parse throw.
                    return (QuavoRio.Api.Model.TPart.CastUnitTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum), ((global::Tekla.Structures.Model.Part)this.obj).CastUnitType));
                }
            }
            // Converts the other way, wrapper value to Tekla enum by name, with the same failure
            // for an unnamed value.
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).CastUnitType = (global::Tekla.Structures.Model.Part.CastUnitTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), value));
                }
            }
        }

        public string Class
        {
            get
            {
                if (this.obj == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Part)this.obj).Class;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).Class = value;
                }
            }
        }

        public QuavoRio.Api.Model.IDeformingData DeformingData
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    // A new TDeformingData is built on every read, as with the other object-valued
                    // properties.
                    return new QuavoRio.V2023.Model.TDeformingData(((global::Tekla.Structures.Model.Part)this.obj).DeformingData);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).DeformingData = (global::Tekla.Structures.Model.DeformingData)value.Obj;
                }
            }
        }

        public string Finish
        {
            get
            {
                if (this.obj == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Part)this.obj).Finish;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).Finish = value;
                }
            }
        }

        public QuavoRio.Api.Model.IMaterial Material
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Model.TMaterial(((global::Tekla.Structures.Model.Part)this.obj).Material);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
                }
            }
        }

        public string Name
        {
            get
            {
                if (this.obj == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Part)this.obj).Name;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).Name = value;
                }
            }
        }

        public QuavoRio.Api.Model.INumberingSeries PartNumber
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Model.TNumberingSeries(((global::Tekla.Structures.Model.Part)this.obj).PartNumber);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).PartNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
                }
            }
        }

        public QuavoRio.Api.Model.IPosition Position
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Model.TPosition(((global::Tekla.Structures.Model.Part)this.obj).Position);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
                }
            }
        }

        public QuavoRio.Api.Model.IProfile Profile
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Model.TProfile(((global::Tekla.Structures.Model.Part)this.obj).Profile);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Part)this.obj).Profile = (global::Tekla.Structures.Model.Profile)value.Obj;
                }
            }
        }

        /// <summary>
        /// A null PartToCompare, or an obj that is not a Tekla Part, throws before the comparison
        /// runs.
        /// </summary>
        public bool CompareTo(QuavoRio.Api.Model.IPart PartToCompare)
        {
            return ((global::Tekla.Structures.Model.Part)this.obj).CompareTo((global::Tekla.Structures.Model.Part)PartToCompare.Obj);
        }

        /// <summary>
        /// Whatever the Tekla GetAssembly returns is wrapped without a null check.
        /// </summary>
        public QuavoRio.Api.Model.IAssembly GetAssembly()
        {
            return new QuavoRio.V2023.Model.TAssembly(((global::Tekla.Structures.Model.Part)this.obj).GetAssembly());
        }

        /// <summary>
        /// GetBolts, GetBooleans, GetComponents, GetReinforcements, GetSurfaceTreatments and
        /// GetWelds each wrap the Tekla enumerator in a new TModelObjectEnumerator.
        /// </summary>
        public QuavoRio.Api.Model.IModelObjectEnumerator GetBolts()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)this.obj).GetBolts());
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetBooleans()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)this.obj).GetBooleans());
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetComponents()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)this.obj).GetComponents());
        }

        /// <summary>
        /// Returns the Tekla mark string as is; unlike the property getters, a null obj throws
        /// here.
        /// </summary>
        public string GetPartMark()
        {
            return ((global::Tekla.Structures.Model.Part)this.obj).GetPartMark();
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetReinforcements()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)this.obj).GetReinforcements());
        }

        public QuavoRio.Api.Model.ISolid GetSolid()
        {
            return new QuavoRio.V2023.Model.TSolid(((global::Tekla.Structures.Model.Part)this.obj).GetSolid());
        }

        /// <summary>
        /// The creation type is converted by name into the Tekla enum before the call, so an
        /// unnamed value throws from Enum.Parse.
        /// </summary>
        public QuavoRio.Api.Model.ISolid GetSolid(QuavoRio.Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
        {
            return new QuavoRio.V2023.Model.TSolid(((global::Tekla.Structures.Model.Part)this.obj).GetSolid((global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), SolidCreationType))));
        }

        public QuavoRio.Api.Model.ISolid GetSolid(IFormingStates formingStates)
        {
            // The cast comes first, so a null argument or a wrong inner type throws before
            // GetSolid is called.
            global::Tekla.Structures.Forming.FormingStates formingStates1 = (global::Tekla.Structures.Forming.FormingStates)formingStates.Obj;
            return new QuavoRio.V2023.Model.TSolid(((global::Tekla.Structures.Model.Part)this.obj).GetSolid(formingStates1));
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetSurfaceTreatments()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)this.obj).GetSurfaceTreatments());
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetWelds()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.Part)this.obj).GetWelds());
        }

        public ArrayList GetCenterLine(bool withCutsFittings)
        {
            // The Tekla result is copied into a new ArrayList whose elements are the Tekla objects
            // themselves, not QuavoRio wrappers; a null result makes the ArrayList constructor
            // throw ArgumentNullException.
            return new System.Collections.ArrayList(((global::Tekla.Structures.Model.Part)this.obj).GetCenterLine(withCutsFittings));
        }

        public ArrayList GetReferenceLine(bool withCutsFittings)
        {
            // Same copy and element rules as GetCenterLine, applied to the reference line.
            return new System.Collections.ArrayList(((global::Tekla.Structures.Model.Part)this.obj).GetReferenceLine(withCutsFittings));
        }

        #endregion
    }
}
