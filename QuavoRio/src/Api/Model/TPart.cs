/*
 * Describes a part as a set of independent settable properties layered on TModelObject. Every
 * setter stores its value unchanged with no validation, so reference-typed properties read null
 * until they are assigned. The object-taking constructor hands its argument to the base
 * constructor, and this class keeps no wrapped object of its own.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TPart : TModelObject, IPart
    {
        /// <summary>
        /// The explicit values fix the integer each member converts to. Because an unset field
        /// holds 0, a new TPart reports PRECAST until CastUnitType is set.
        /// </summary>
        public enum CastUnitTypeEnum : int
        {
            PRECAST = 0,
            CAST_IN_PLACE = 1,
        }
        private INumberingSeries assemblyNumber;
        private CastUnitTypeEnum castUnitType;
        /// <summary>
        /// Backs the Class property; a null or empty string is stored as given.
        /// </summary>
        private string partClass;
        private IDeformingData deformingData;
        private string finish;
        private IMaterial material;
        private string name;
        private INumberingSeries partNumber;
        private IPosition position;
        private IProfile profile;
        public virtual INumberingSeries AssemblyNumber
        {
            get
            {
                return assemblyNumber;
            }
            set
            {
                 assemblyNumber = value;
            }
        }
        public virtual CastUnitTypeEnum CastUnitType
        {
            get
            {
                return castUnitType;
            }
            set
            {
                 castUnitType = value;
            }
        }
        public virtual string Class
        {
            get
            {
                return partClass;
            }
            set
            {
                 partClass = value;
            }
        }
        public virtual IDeformingData DeformingData
        {
            get
            {
                return deformingData;
            }
            set
            {
                 deformingData = value;
            }
        }
        public virtual string Finish
        {
            get
            {
                return finish;
            }
            set
            {
                 finish = value;
            }
        }
        public virtual IMaterial Material
        {
            get
            {
                return material;
            }
            set
            {
                 material = value;
            }
        }
        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                 name = value;
            }
        }
        public virtual INumberingSeries PartNumber
        {
            get
            {
                return partNumber;
            }
            set
            {
                 partNumber = value;
            }
        }
        public virtual IPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                 position = value;
            }
        }
        public virtual IProfile Profile
        {
            get
            {
                return profile;
            }
            set
            {
                 profile = value;
            }
        }
        /// <summary>
        /// Leaves every field at its default: null references and strings, and PRECAST for
        /// CastUnitType.
        /// </summary>
        public TPart() 
        { 
        }
        /// <summary>
        /// Forwards obj to the TModelObject constructor and sets none of this class's fields, so
        /// they keep their defaults.
        /// </summary>
        public TPart(object obj) : base(obj)
        {
        }
    }
}
