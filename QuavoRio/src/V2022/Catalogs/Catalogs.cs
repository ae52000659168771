/*
 * Wraps Tekla Structures catalog objects (bolts, materials, profiles, profile parameters, their
 * enumerators and the catalog handler) behind the Api.Catalogs types, holding the library object
 * in obj and casting it on each access. When obj is null, property getters return a default such
 * as an empty string, 0, false, null or an UNKNOWN enum member, and setters do nothing. Methods
 * cast and call without that check. TCatalogHandler is the entry point: each Get call wraps the
 * library's enumerator, whose Current hands back the raw library item, which the object
 * constructors of the item wrappers accept. Enum values cross between library and API enums by
 * member name.
 */
using QuavoRio.Api.Catalogs;
using System;
using System.Collections.Generic;

namespace QuavoRio.V2022.Catalogs
{
    /// <summary>
    /// Reads and writes a library BoltItem held in obj; the parameterless constructor creates a new
    /// empty one, and the object constructor adopts an existing one such as a bolt enumerator's
    /// Current.
    /// </summary>
    public class TBoltItem : Api.Catalogs.TBoltItem
    {
        /// <summary>
        /// Returns the library's own list; when obj is null a new empty list is made on each read,
        /// so items added to it are kept nowhere.
        /// </summary>
        public override List<double> Lengths
        {
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.BoltItem)obj).Lengths : new List<double>(); }
        }
        public override double Size
        {
            // 0.0 stands for no wrapped item; setting Size while obj is null is silently dropped,
            // and reading it back then still gives 0.0.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.BoltItem)obj).Size : 0.0; }
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.BoltItem)obj).Size = value; }
        }
        public override string Standard
        {
            // Empty string when nothing is wrapped, and writes are lost in that case.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.BoltItem)obj).Standard : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.BoltItem)obj).Standard = value; }
        }
        public override TBoltItem.BoltItemTypeEnum Type
        {
            // Maps the library value into the API enum by member name, through Enum.GetName and
            // then Enum.Parse, rather than by numeric value; BOLT_UNKNOWN when obj is null.
            get { return (obj != null) ? (TBoltItem.BoltItemTypeEnum)Enum.Parse(typeof(TBoltItem.BoltItemTypeEnum), Enum.GetName(typeof(TBoltItem.BoltItemTypeEnum), ((global::Tekla.Structures.Catalogs.BoltItem)obj).Type)) : TBoltItem.BoltItemTypeEnum.BOLT_UNKNOWN; }
            // Reverse mapping by member name from the API value into the library enum; ignored
            // when obj is null.
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.BoltItem)obj).Type = (global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum), value)); }
        }

        // Constructors
        public TBoltItem()
        { obj = new global::Tekla.Structures.Catalogs.BoltItem(); }
        /// <summary>
        /// Hands an existing library object to the base constructor; the casts in this class assume
        /// it is a BoltItem, otherwise each member access on a non-null obj throws
        /// InvalidCastException.
        /// </summary>
        public TBoltItem(object obj)
            : base(obj)
        { }

        /// <summary>
        /// Needs a wrapped item, since obj is cast without a null check; filename goes by ref, so
        /// whatever the library assigns to it reaches the caller, and the library's bool comes back
        /// unchanged.
        /// </summary>
        public override bool ExportBoltStandard(ref string filename)
        { return ((global::Tekla.Structures.Catalogs.BoltItem)obj).ExportBoltStandard(ref filename); }
    }

    /// <summary>
    /// Forwards enumeration to a library BoltItemEnumerator; Current returns the library item as
    /// is, not a wrapper (null when obj is null), and TBoltItem(object) accepts it. MoveNext, Reset
    /// and GetSize need obj to be set.
    /// </summary>
    [Serializable]
    public class TBoltItemEnumerator : Api.Catalogs.TBoltItemEnumerator
    {
        // Properties
        public override object Current { get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).Current : null; } }

        // Constructors
        public TBoltItemEnumerator(object obj)
            : base(obj)
        { }

        // Functions
        public override bool MoveNext() { return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).MoveNext(); }
        public override void Reset() { ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).Reset(); }
        /// <summary>
        /// The count comes straight from the library enumerator; nothing is counted here.
        /// </summary>
        public override int GetSize() { return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).GetSize(); }
    }

    /// <summary>
    /// Entry point to the catalog: the parameterless constructor creates a new library
    /// CatalogHandler, and every Get method calls it again and wraps whatever enumerator the
    /// library returns.
    /// </summary>
    [Serializable]
    public class TCatalogHandler : Api.Catalogs.TCatalogHandler
    {
        // Constructors
        public TCatalogHandler()
        { obj = new global::Tekla.Structures.Catalogs.CatalogHandler(); }
        /// <summary>
        /// Adopts an existing library CatalogHandler instead of creating one.
        /// </summary>
        public TCatalogHandler(object obj)
            : base(obj)
        { }

        // Functions
        public override bool GetConnectionStatus() { return ((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetConnectionStatus(); }
        /// <summary>
        /// Library, standard and parametric profile lists all come back as TProfileItemEnumerator,
        /// so the kind of item is known only from what Current holds.
        /// </summary>
        public override IProfileItemEnumerator GetLibraryProfileItems() { return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetLibraryProfileItems()); }
        public override IProfileItemEnumerator GetProfileItems() { return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetProfileItems()); }
        public override IProfileItemEnumerator GetParametricProfileItems() { return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetParametricProfileItems()); }
        public override IMaterialItemEnumerator GetMaterialItems() { return new TMaterialItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetMaterialItems()); }
        /// <summary>
        /// Each call builds a new wrapper around the enumerator returned by that call.
        /// </summary>
        public override IBoltItemEnumerator GetBoltItems() { return new TBoltItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetBoltItems()); }
    }

    /// <summary>
    /// Library profile item on top of the shared profile members of TProfileItem; its parameterless
    /// constructor creates a library LibraryProfileItem after TProfileItem's empty constructor has
    /// run.
    /// </summary>
    [Serializable]
    public class TLibraryProfileItem : TProfileItem, ILibraryProfileItem
    {
        public string ProfileName
        {
            // Empty when obj is null, and writes are dropped then.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).ProfileName : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).ProfileName = value; }
        }

        // Constructors
        public TLibraryProfileItem()
        { obj = new global::Tekla.Structures.Catalogs.LibraryProfileItem(); }
        /// <summary>
        /// Adopts an existing library LibraryProfileItem through TProfileItem(object).
        /// </summary>
        public TLibraryProfileItem(object assembly)
            : base(assembly)
        { }

        /// <summary>
        /// Overload taking a name, forwarded to the library with its bool result; the parameterless
        /// Select comes from TProfileItem. Needs obj to be set.
        /// </summary>
        public bool Select(string profileName)
        { return ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).Select(profileName); }
    }

    /// <summary>
    /// Wraps a library MaterialItem with the same null rules as TBoltItem.
    /// </summary>
    [Serializable]
    public class TMaterialItem : Api.Catalogs.TMaterialItem
    {
        public override string MaterialName
        {
            // Empty when obj is null; writes are lost then.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.MaterialItem)obj).MaterialName : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.MaterialItem)obj).MaterialName = value; }
        }
        public override TMaterialItem.MaterialItemTypeEnum Type
        {
            // Same name-based enum mapping as TBoltItem.Type; MATERIAL_UNKNOWN when obj is null.
            get { return (obj != null) ? (TMaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof(TMaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(TMaterialItem.MaterialItemTypeEnum), ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Type)) : TMaterialItem.MaterialItemTypeEnum.MATERIAL_UNKNOWN; }
            // Reverse name mapping into the library enum; dropped when obj is null.
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Type = (global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), value)); }
        }

        // Constructors
        public TMaterialItem()
        { obj = new global::Tekla.Structures.Catalogs.MaterialItem(); }
        /// <summary>
        /// Adopts an existing library MaterialItem, such as a material enumerator's Current.
        /// </summary>
        public TMaterialItem(object obj)
            : base(obj)
        { }

        /// <summary>
        /// Forwarded without a null check on obj; returns the library's bool.
        /// </summary>
        public override bool Select(string materialName)
        { return ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Select(materialName); }
    }

    /// <summary>
    /// Same forwarding as TBoltItemEnumerator over a library MaterialItemEnumerator; Current is the
    /// raw library item, which TMaterialItem(object) accepts.
    /// </summary>
    [Serializable]
    public class TMaterialItemEnumerator : Api.Catalogs.TMaterialItemEnumerator
    {
        // Properties
        public override object Current { get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).Current : null; } }

        // Constructors
        public TMaterialItemEnumerator(object obj)
            : base(obj)
        { }

        // Functions
        public override bool MoveNext() { return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).MoveNext(); }
        public override void Reset() { ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).Reset(); }
        public override int GetSize() { return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).GetSize(); }
    }

    /// <summary>
    /// Parametric profile on top of TProfileItem; the parameterless constructor creates a library
    /// ParametricProfileItem after the empty base constructor.
    /// </summary>
    [Serializable]
    public class TParametricProfileItem : TProfileItem, IParametricProfileItem
    {
        public string ProfilePrefix
        {
            // Empty when obj is null; writes are dropped then.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).ProfilePrefix : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).ProfilePrefix = value; }
        }

        // Constructors
        public TParametricProfileItem()
        { obj = new global::Tekla.Structures.Catalogs.ParametricProfileItem(); }
        /// <summary>
        /// Adopts an existing library ParametricProfileItem through TProfileItem(object).
        /// </summary>
        public TParametricProfileItem(object assembly)
            : base(assembly)
        { }

        /// <summary>
        /// Calls the library's static method, so obj is not used and the call also works on a
        /// wrapper whose obj is null.
        /// </summary>
        public string GetParametricProfilePrefix(int Subtype)
        { return global::Tekla.Structures.Catalogs.ParametricProfileItem.GetParametricProfilePrefix(Subtype); }
        /// <summary>
        /// Name overload forwarded to the library; needs obj to be set.
        /// </summary>
        public bool Select(string ProfileName)
        { return ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).Select(ProfileName); }
    }

    /// <summary>
    /// Shared profile members for the library and parametric wrappers; obj is cast to the library's
    /// base ProfileItem, so either concrete library type fits. The parameterless constructor sets
    /// nothing, leaving derived constructors to assign obj.
    /// </summary>
    [Serializable]
    public abstract class TProfileItem : Api.Catalogs.TProfileItem
    {
        public override System.Collections.ArrayList aProfileItemParameters
        {
            // Returns the library's ArrayList itself, whose elements are not wrapped here; null,
            // not an empty list, when obj is null.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItem)obj).aProfileItemParameters : null; }
        }
        public override string ParameterString
        {
            // Read-only; empty when nothing is wrapped.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ParameterString : string.Empty; }
        }
        public override TProfileItem.ProfileItemSubTypeEnum ProfileItemSubType
        {
            get
            {
                // No wrapped item maps to PROFILE_UNKNOWN_SUBTYPE.
                if (obj == null) return TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
                string name = Enum.GetName(typeof(TProfileItem.ProfileItemSubTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ProfileItemSubType);
                // Same name-based mapping as the other enum properties, but the name is checked
                // first, so a value with no name yields PROFILE_UNKNOWN_SUBTYPE instead of passing
                // null to Enum.Parse, which would throw.
                return !string.IsNullOrEmpty(name) ? (TProfileItem.ProfileItemSubTypeEnum)Enum.Parse(typeof(TProfileItem.ProfileItemSubTypeEnum), name) : TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
            }
        }
        public override TProfileItem.ProfileItemTypeEnum ProfileItemType
        {
            // Name-based mapping without the guard used in ProfileItemSubType; PROFILE_UNKNOWN
            // when obj is null.
            get { return (obj != null) ? (TProfileItem.ProfileItemTypeEnum)Enum.Parse(typeof(TProfileItem.ProfileItemTypeEnum), Enum.GetName(typeof(TProfileItem.ProfileItemTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ProfileItemType)) : TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN; }
        }

        // Constructors
        public TProfileItem()
        { }
        /// <summary>
        /// Hands an existing library profile item to the base constructor.
        /// </summary>
        public TProfileItem(object obj)
            : base(obj)
        { }

        /// <summary>
        /// IsProfileUserDefined, IsProfileUserParametric and Select() all cast obj without a null
        /// check, so they need a wrapped item.
        /// </summary>
        public override bool IsProfileUserDefined()
        { return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).IsProfileUserDefined(); }
        public override bool IsProfileUserParametric()
        { return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).IsProfileUserParametric(); }
        public override bool Select()
        { return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).Select(); }
    }

    /// <summary>
    /// Forwarding enumerator for every profile list of TCatalogHandler; as with the others, Current
    /// is the library item, and it also exposes SelectInstances.
    /// </summary>
    [Serializable]
    public class TProfileItemEnumerator : Api.Catalogs.TProfileItemEnumerator
    {
        // Properties
        public override object Current { get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).Current : null; } }
        public override bool SelectInstances
        {
            // False when nothing is wrapped; a set with no obj is lost.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).SelectInstances : false; }
            set { if (obj != null) ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).SelectInstances = value; }
        }

        // Constructors
        public TProfileItemEnumerator(object obj)
            : base(obj)
        { }

        // Functions
        public override bool MoveNext() { return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).MoveNext(); }
        public override void Reset() { ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).Reset(); }
        public override int GetSize() { return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).GetSize(); }
    }

    /// <summary>
    /// Read-only view of a library ProfileItemParameter; every property has a default for a null
    /// obj.
    /// </summary>
    [Serializable]
    public class TProfileItemParameter : Api.Catalogs.TProfileItemParameter
    {
        public override int CrossSectionNumber
        {
            // 0 is returned both for no wrapped parameter and for a real zero, so the two cannot
            // be told apart here.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).CrossSectionNumber : 0; }
        }
        public override TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType
        {
            // Name-based enum mapping; INPUT_NONE when obj is null.
            get { return (obj != null) ? (TProfileItemParameter.ParameterUnitTypeEnum)Enum.Parse(typeof(TProfileItemParameter.ParameterUnitTypeEnum), Enum.GetName(typeof(TProfileItemParameter.ParameterUnitTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).ParameterUnitType)) : TProfileItemParameter.ParameterUnitTypeEnum.INPUT_NONE; }
        }
        public override string Property
        {
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Property : string.Empty; }
        }
        public override string Symbol
        {
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Symbol : string.Empty; }
        }
        public override double Value
        {
            // 0.0 when nothing is wrapped.
            get { return (obj != null) ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Value : 0.0; }
        }

        // Constructors
        public TProfileItemParameter()
        { obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter(); }
        /// <summary>
        /// Adopts an existing library ProfileItemParameter.
        /// </summary>
        public TProfileItemParameter(object obj)
            : base(obj)
        { }
    }
}
