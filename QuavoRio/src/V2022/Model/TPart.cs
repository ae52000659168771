/*
 * Wraps a Tekla part and implements IPart and IIAssemblable on top of TModelObject. Properties
 * forward to the cast Tekla part. While nothing is wrapped they return empty strings, null or
 * CAST_IN_PLACE. Returned Tekla values such as the numbering series, material, profile and
 * position are wrapped in new QuavoRio wrappers, and setters unwrap their argument through Obj.
 * The methods cast obj with no null check, so they need a wrapped part, and they return Tekla
 * results either directly or wrapped in enumerators, solids or ArrayList copies.
 */
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TPart : TModelObject, QuavoRio.Api.Model.IPart, QuavoRio.Api.Model.IIAssemblable
    {
        #region Properties

        /// <summary>
        /// Each read wraps what the part returns in a new TNumberingSeries. To change the number,
        /// assign a series here, and its Obj is stored on the part.
        /// </summary>
        public QuavoRio.Api.Model.INumberingSeries AssemblyNumber
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TNumberingSeries((object) ((global::Tekla.Structures.Model.Part) this.obj).AssemblyNumber);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).AssemblyNumber =
                        (global::Tekla.Structures.Model.NumberingSeries) value.Obj;
            }
        }

        /// <summary>
        /// With nothing wrapped, the getter reports CAST_IN_PLACE. Otherwise the Tekla value is
        /// matched by underlying number to an API member name, which is then parsed. An unmatched
        /// value makes GetName return null and Parse throw.
        /// </summary>
        public QuavoRio.Api.Model.TPart.CastUnitTypeEnum CastUnitType
        {
            get
            {
                if (this.obj == null)
                    return QuavoRio.Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE;

                return (QuavoRio.Api.Model.TPart.CastUnitTypeEnum) Enum.Parse(
                    typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum),
                    Enum.GetName(typeof(QuavoRio.Api.Model.TPart.CastUnitTypeEnum),
                        ((global::Tekla.Structures.Model.Part) this.obj).CastUnitType));
            }
            set
            {
                // Runs the same number-matched name lookup in the other direction, from the API
                // value into the Tekla enum.
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).CastUnitType = (global::Tekla.Structures.Model.Part.
                        CastUnitTypeEnum) Enum.Parse(
                        typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum),
                        Enum.GetName(typeof(global::Tekla.Structures.Model.Part.CastUnitTypeEnum), value));
            }
        }

        public string Class
        {
            get
            {
                if (this.obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Part) this.obj).Class;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).Class = value;
            }
        }

        /// <summary>
        /// Read as a new TDeformingData wrapper. The setter needs a wrapper whose Obj is a Tekla
        /// DeformingData, and a null value throws before the part is touched.
        /// </summary>
        public QuavoRio.Api.Model.IDeformingData DeformingData
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TDeformingData((object) ((global::Tekla.Structures.Model.Part) this.obj).DeformingData);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).DeformingData =
                        (global::Tekla.Structures.Model.DeformingData) value.Obj;
            }
        }

        public string Finish
        {
            get
            {
                if (this.obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Part) this.obj).Finish;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).Finish = value;
            }
        }

        /// <summary>
        /// Follows the same wrap-on-read and unwrap-on-write pattern, with TMaterial around the
        /// Tekla Material.
        /// </summary>
        public QuavoRio.Api.Model.IMaterial Material
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TMaterial((object) ((global::Tekla.Structures.Model.Part) this.obj).Material);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).Material = (global::Tekla.Structures.Model.Material) value.Obj;
            }
        }

        public string Name
        {
            get
            {
                if (this.obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Part) this.obj).Name;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).Name = value;
            }
        }

        public QuavoRio.Api.Model.INumberingSeries PartNumber
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TNumberingSeries((object) ((global::Tekla.Structures.Model.Part) this.obj).PartNumber);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).PartNumber =
                        (global::Tekla.Structures.Model.NumberingSeries) value.Obj;
            }
        }

        /// <summary>
        /// Follows the same pattern, with TPosition around the Tekla Position.
        /// </summary>
        public QuavoRio.Api.Model.IPosition Position
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TPosition((object) ((global::Tekla.Structures.Model.Part) this.obj).Position);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).Position = (global::Tekla.Structures.Model.Position) value.Obj;
            }
        }

        /// <summary>
        /// Follows the same pattern, with TProfile around the Tekla Profile.
        /// </summary>
        public QuavoRio.Api.Model.IProfile Profile
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TProfile((object) ((global::Tekla.Structures.Model.Part) this.obj).Profile);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Part) this.obj).Profile = (global::Tekla.Structures.Model.Profile) value.Obj;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates no Tekla part here. Subclasses such as TPolyBeam create one in their own
        /// parameterless constructors.
        /// </summary>
        public TPart()
        {
        }

        /// <summary>
        /// Every method below casts obj to a Tekla Part, so the wrapped object must be a Part or a
        /// subclass of it.
        /// </summary>
        public TPart(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unwraps the other part through Obj and uses Tekla's Part.CompareTo, so PartToCompare
        /// must not be null.
        /// </summary>
        public bool CompareTo(QuavoRio.Api.Model.IPart PartToCompare)
        {
            return ((global::Tekla.Structures.Model.Part) this.obj).CompareTo((global::Tekla.Structures.Model.Part) PartToCompare.Obj);
        }

        /// <summary>
        /// Wraps the assembly Tekla reports for the part in a new TAssembly.
        /// </summary>
        public QuavoRio.Api.Model.IAssembly GetAssembly()
        {
            return new TAssembly((object) ((global::Tekla.Structures.Model.Part) this.obj).GetAssembly());
        }

        /// <summary>
        /// Bolts, booleans, components, reinforcements, surface treatments and welds each come back
        /// as the Tekla enumerator wrapped in a new TModelObjectEnumerator.
        /// </summary>
        public QuavoRio.Api.Model.IModelObjectEnumerator GetBolts()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetBolts());
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetBooleans()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetBooleans());
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetComponents()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetComponents());
        }

        /// <summary>
        /// Returns Tekla's part mark string as it is.
        /// </summary>
        public string GetPartMark()
        {
            return ((global::Tekla.Structures.Model.Part) this.obj).GetPartMark();
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetReinforcements()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetReinforcements());
        }

        public QuavoRio.Api.Model.ISolid GetSolid()
        {
            return new TSolid(((global::Tekla.Structures.Model.Part) this.obj).GetSolid());
        }

        /// <summary>
        /// The creation type reaches the Tekla SolidCreationTypeEnum through the same
        /// number-matched name lookup used by CastUnitType.
        /// </summary>
        public QuavoRio.Api.Model.ISolid GetSolid(QuavoRio.Api.Model.TSolid.SolidCreationTypeEnum
            SolidCreationType)
        {
            return new TSolid(((global::Tekla.Structures.Model.Part) this.obj).GetSolid(
                (global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum) Enum.Parse(
                    typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum),
                    Enum.GetName(typeof(global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), SolidCreationType))));
        }

        /// <summary>
        /// The wrapper is unwrapped to a Tekla FormingStates before the call, so a null
        /// formingStates throws.
        /// </summary>
        public QuavoRio.Api.Model.ISolid GetSolid(QuavoRio.Api.Forming.IFormingStates formingStates)
        {
            global::Tekla.Structures.Forming.FormingStates formingStates2 =
                (global::Tekla.Structures.Forming.FormingStates) formingStates.Obj;
            return new TSolid(((global::Tekla.Structures.Model.Part) this.obj).GetSolid(formingStates2));
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetSurfaceTreatments()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetSurfaceTreatments());
        }

        public QuavoRio.Api.Model.IModelObjectEnumerator GetWelds()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetWelds());
        }

        /// <summary>
        /// Copies the points Tekla returns into a new ArrayList, so adding or removing entries
        /// leaves Tekla's list alone. The point objects themselves are shared, not copied.
        /// </summary>
        public ArrayList GetCenterLine(bool withCutsFittings)
        {
            return new ArrayList(((global::Tekla.Structures.Model.Part) this.obj).GetCenterLine(withCutsFittings));
        }

        /// <summary>
        /// Copies the reference line into a new ArrayList in the same way as GetCenterLine.
        /// </summary>
        public ArrayList GetReferenceLine(bool withCutsFittings)
        {
            return new ArrayList(((global::Tekla.Structures.Model.Part) this.obj).GetReferenceLine(withCutsFittings));
        }

        #endregion
    }
}
