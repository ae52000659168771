/*
 * Wraps a Tekla Part in obj and exposes its properties and queries through IPart. Property getters
 * guard against a null obj by returning null, an empty string or CAST_IN_PLACE, and setters then
 * skip the write. Object-valued getters build a new wrapper around what Tekla returns, and setters
 * unwrap value.Obj with a direct cast. Query methods have no null guard: they cast obj, call
 * Tekla, and wrap the result as a TModelObjectEnumerator, TSolid or TAssembly.
 */
using QuavoRio.Api;
using QuavoRio.Api.Forming;
using QuavoRio.Api.Model;
using System;
using System.Collections;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TPart : TModelObject, IPart
    {
        public INumberingSeries AssemblyNumber
        {
            get
            {
                if (obj is null)
                { return null; }
                return new TNumberingSeries((obj as TSM.Part).AssemblyNumber);
            }
            // The value must be non-null and wrap a TSM.NumberingSeries. The same rule holds for
            // each object-valued setter below, whose direct cast throws InvalidCastException on
            // any other wrapped type.
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).AssemblyNumber = (TSM.NumberingSeries)value.Obj;
                }
            }
        }
        public Api.Model.TPart.CastUnitTypeEnum CastUnitType
        {
            get
            {
                if (obj is null) { return Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE; }
                // Converts by enum member name in both directions, so the Api and Tekla enums must
                // share names. A name missing from the other enum makes Enum.Parse throw.
                return (Api.Model.TPart.CastUnitTypeEnum)Enum.Parse(typeof(Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(typeof(Api.Model.TPart.CastUnitTypeEnum), (obj as TSM.Part).CastUnitType));
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).CastUnitType = (TSM.Part.CastUnitTypeEnum)Enum.Parse(typeof(TSM.Part.CastUnitTypeEnum), Enum.GetName(typeof(TSM.Part.CastUnitTypeEnum), value));
                }
            }
        }
        public string Class
        {
            get
            {
                if (obj is null)
                { return string.Empty; }
                return (obj as TSM.Part).Class;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).Class = value;
                }
            }
        }
        /// <summary>
        /// A fresh TDeformingData wrapper is made on each read, and the setter needs a value that
        /// wraps a TSM.DeformingData.
        /// </summary>
        public IDeformingData DeformingData
        {
            get
            {
                if (obj is null)
                { return null; }
                return new TDeformingData((obj as TSM.Part).DeformingData);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).DeformingData = (TSM.DeformingData)value.Obj;
                }
            }
        }
        public string Finish
        {
            get
            {
                if (obj is null)
                { return string.Empty; }
                return (obj as TSM.Part).Finish;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).Finish = value;
                }
            }
        }
        public IMaterial Material
        {
            get
            {
                if (obj is null)
                { return null; }
                return new TMaterial((obj as TSM.Part).Material);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).Material = (TSM.Material)value.Obj;
                }
            }
        }
        public string Name
        {
            get
            {
                if (obj is null)
                { return string.Empty; }
                return (obj as TSM.Part).Name;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).Name = value;
                }
            }
        }
        public INumberingSeries PartNumber
        {
            get
            {
                if (obj is null)
                { return null; }
                return new TNumberingSeries((obj as TSM.Part).PartNumber);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).PartNumber = (TSM.NumberingSeries)value.Obj;
                }
            }
        }
        public IPosition Position
        {
            get
            {
                if (obj is null)
                { return null; }
                return new TPosition((obj as TSM.Part).Position);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).Position = (TSM.Position)value.Obj;
                }
            }
        }
        public IProfile Profile
        {
            get
            {
                if (obj is null)
                { return null; }
                return new TProfile((obj as TSM.Part).Profile);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Part).Profile = (TSM.Profile)value.Obj;
                }
            }
        }

        public TPart() { }
        public TPart(object obj):base(obj)
        {
        }

        /// <summary>
        /// From here on, methods cast obj without a null check, so a wrapper around null throws
        /// NullReferenceException. PartToCompare must also be non-null and wrap a TSM.Part.
        /// </summary>
        public bool CompareTo(IPart PartToCompare)
        {
            return (obj as TSM.Part).CompareTo((TSM.Part)PartToCompare.Obj);
        }
        /// <summary>
        /// Wraps whatever GetAssembly returns in a new TAssembly on every call.
        /// </summary>
        public IAssembly GetAssembly()
        {
            return new TAssembly((obj as TSM.Part).GetAssembly());
        }
        public IModelObjectEnumerator GetBolts()
        {
            return new TModelObjectEnumerator((obj as TSM.Part).GetBolts());
        }

        public IModelObjectEnumerator GetBooleans()
        {
            return new TModelObjectEnumerator((obj as TSM.Part).GetBooleans());
        }

        public IModelObjectEnumerator GetComponents()
        {
            return new TModelObjectEnumerator((obj as TSM.Part).GetComponents());
        }

        public string GetPartMark()
        {
            return (obj as TSM.Part).GetPartMark();
        }

        public IModelObjectEnumerator GetReinforcements()
        {
            return new TModelObjectEnumerator((obj as TSM.Part).GetReinforcements());
        }

        public ISolid GetSolid()
        {
            return new TSolid((obj as TSM.Part).GetSolid());
        }

        /// <summary>
        /// The Api creation type is mapped onto TSM.Solid.SolidCreationTypeEnum by member name
        /// before Tekla builds the solid.
        /// </summary>
        public ISolid GetSolid(Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
        {
            return new TSolid((obj as TSM.Part).GetSolid((TSM.Solid.SolidCreationTypeEnum)
                Enum.Parse(typeof(TSM.Solid.SolidCreationTypeEnum), Enum.GetName(typeof(TSM.Solid.SolidCreationTypeEnum), SolidCreationType))));
        }

        public ISolid GetSolid(IFormingStates formingStates)
        {
            // formingStates must wrap a TS.Forming.FormingStates, or the explicit cast throws
            // InvalidCastException.
            TS.Forming.FormingStates cforming = (TS.Forming.FormingStates)formingStates.Obj;
            return new TSolid((obj as TSM.Part).GetSolid(cforming));
        }

        public IModelObjectEnumerator GetSurfaceTreatments()
        {
            return new TModelObjectEnumerator((obj as TSM.Part).GetSurfaceTreatments());
        }

        public IModelObjectEnumerator GetWelds()
        {
            return new TModelObjectEnumerator((obj as TSM.Part).GetWelds());
        }


        /// <summary>
        /// The ArrayList constructor copies the returned elements into a new list. Adding or
        /// removing items on the result therefore leaves Tekla's list as it was, though the element
        /// objects themselves are shared.
        /// </summary>
        public ArrayList GetCenterLine(bool withCutsFittings)
        {
            return new ArrayList((obj as TSM.Part).GetCenterLine(withCutsFittings));
        }

        /// <summary>
        /// Copies the result the same way as GetCenterLine, and withCutsFittings goes to Tekla
        /// unchanged.
        /// </summary>
        public ArrayList GetReferenceLine(bool withCutsFittings)
        {
            return new ArrayList((obj as TSM.Part).GetReferenceLine(withCutsFittings));
        }
    }
}
