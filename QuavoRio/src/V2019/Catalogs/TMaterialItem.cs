/*
 * Wraps a Tekla 2019 catalog material item behind the neutral TMaterialItem base. Property getters
 * fall back to an empty name or MATERIAL_UNKNOWN when no object is wrapped, and setters then do
 * nothing. Select always calls through to the wrapped object. The Type property translates between
 * the neutral and Tekla enums through a name lookup in each direction.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TMaterialItem Object
    [Serializable]
    public class TMaterialItem : QuavoRio.Api.Catalogs.TMaterialItem
    {
        #region Properties
        public override string MaterialName 
        { 
            get
            {
                if (this.obj != null)
                {                
                    return ((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).MaterialName;
                }
                
                return string.Empty;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).MaterialName = value;
                }
            }
        }
        public override MaterialItemTypeEnum Type 
        { 
            get
            {
                if (this.obj != null)
                {
                    // Looks up the MaterialItemTypeEnum name for the Tekla value's underlying
                    // number and parses it. A Tekla value that has no such name makes GetName
                    // return null and Parse throw, so MATERIAL_UNKNOWN means only that nothing is
                    // wrapped.
                    return (MaterialItemTypeEnum)Enum.Parse(typeof(MaterialItemTypeEnum), Enum.GetName(typeof(MaterialItemTypeEnum), ((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).Type));
                }
                
                return MaterialItemTypeEnum.MATERIAL_UNKNOWN;
            }
            set
            {
                // Reverse mapping into the Tekla enum. A neutral value missing there throws
                // instead of being silently dropped.
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).Type = (global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), value));
                }
            } 
        }
        #endregion
        #region Constructor & Destructor   
        /// <summary>
        /// Creates its own Tekla MaterialItem so Select and the properties have an object to act
        /// on.
        /// </summary>
        public TMaterialItem() : base() { this.obj = new global::Tekla.Structures.Catalogs.MaterialItem(); }

        public TMaterialItem(object obj) : base(obj) { }
		#endregion
        #region Methods
        public override bool Select(string materialName)
        {
            // Throws NullReferenceException if nothing is wrapped. Otherwise it returns Tekla's
            // result for the given name.
            return ((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).Select(materialName);
        }
        #endregion
	}
    #endregion
}
