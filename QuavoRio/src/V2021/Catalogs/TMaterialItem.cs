/*
 * Wraps a Tekla Structures catalog material item. The name and type pass through to the library
 * object in obj, and Select looks a material up by name. When obj is null, reads give an empty
 * name or MATERIAL_UNKNOWN and writes are dropped. Enum values are translated between the
 * wrapper's and the library's MaterialItemTypeEnum by member name.
 */
using QuavoRio.Api.Catalogs;
using System;

namespace QuavoRio.V2021.Catalogs
{
    //
    // Summary:
    //     Material
    [Serializable]
    public class TMaterialItem : Api.Catalogs.TMaterialItem
    {
        public override string MaterialName
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.MaterialItem)obj).MaterialName
                    : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Catalogs.MaterialItem)obj).MaterialName = value;
            }
        }

        public override TMaterialItem.MaterialItemTypeEnum Type
        {
            get
            {
                if (obj == null)
                    return MaterialItemTypeEnum.MATERIAL_UNKNOWN;

                // The library value's name is taken from the wrapper enum type and parsed; a value
                // with no name there makes Enum.Parse throw on null.
                return (MaterialItemTypeEnum)Enum.Parse(
                    typeof(MaterialItemTypeEnum)
                    , Enum.GetName(typeof(MaterialItemTypeEnum), ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Type));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Type =
                        (global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum)Enum.Parse(
                            typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum)
                            , Enum.GetName(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), value));
            }
        }

        #region constructor

        /// <summary>
        /// Creating the library object here lets the properties and Select work without a second
        /// step.
        /// </summary>
        public TMaterialItem() { obj = new global::Tekla.Structures.Catalogs.MaterialItem(); }

        public TMaterialItem(object obj) : base(obj) { }

        #endregion

        #region public methods

        //
        // Summary:
        //     Selects the specified material.
        //
        // Parameters:
        //   materialName:
        //     Material name
        //
        // Returns:
        //     An indicator of success
        public override bool Select(string materialName)
        {
            // There is no null guard here: with obj null, the cast yields null and the call throws
            // NullReferenceException.
            return ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Select(materialName);
        }

        #endregion
    }
}
