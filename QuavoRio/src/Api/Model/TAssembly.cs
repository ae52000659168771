/*
 * Holds an assembly's numbering series and name as plain settable state on top of TModelObject,
 * with an enum of assembly kinds. No value is derived or validated here.
 */
using System;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public partial class TAssembly : TModelObject, IAssembly
    {
        public enum AssemblyTypeEnum
        {
            STEEL_ASSEMBLY,
            PRECAST_ASSEMBLY,
            IN_SITU_ASSEMBLY,
            TIMBER_ASSEMBLY,
            UNKNOWN_ASSEMBLY
        }

        #region IAssembly Members
        INumberingSeries assemblyNumber;
        string name;

        public virtual INumberingSeries AssemblyNumber
        {
            get { return assemblyNumber; }
            set { assemblyNumber = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region TAssembly Members
        public TAssembly() { }
        /// <summary>
        /// Passes obj to the TModelObject base constructor. The assembly number and name stay null
        /// until they are set.
        /// </summary>
        public TAssembly(Object obj) 
            : base(obj) { }
        #endregion
    }
}
