/*
 * Adapts the Tekla Structures catalog API to the QuavoRio catalog types: each class holds one
 * library object in obj and forwards its properties and methods to it. TCatalogHandler is the
 * entry point, and each of its Get methods wraps a library enumerator. The enumerators return raw
 * library items through Current, which a caller can pass to the matching object constructor, such
 * as TBoltItem(object). Property getters return a default and setters do nothing when obj is null,
 * but methods cast and call with no guard, so they need a wrapped object.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using TS = Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;
using TSM = Tekla.Structures.Model;
using TSC = Tekla.Structures.Catalogs;

namespace QuavoRio.V2025.Catalogs {
    public class TBoltItem : Api.Catalogs.TBoltItem {
        
        #region Properties
        
        /// <summary>
        /// With no wrapped item this returns a new empty list rather than null, so callers can
        /// iterate without a null check.
        /// </summary>
        public override List<double> Lengths {
			get {
				return (null == this.obj) ? new List<double>() : ((TSC.BoltItem) this.obj).Lengths;
			}
		}

		/// <summary>
		/// Reads 0 when nothing is wrapped, and a write in that state is dropped without any error.
		/// </summary>
		public override double Size {
			get {
				return (null == this.obj) ? 0 : ((TSC.BoltItem) this.obj).Size;
			}
			set {
				if (null != this.obj)
					((TSC.BoltItem) this.obj).Size = value;
			}
		}

		public override string Standard {
			get {
				return (null == this.obj) ? string.Empty : ((TSC.BoltItem) this.obj).Standard;
			}
			set {
				if (null != this.obj)
					((TSC.BoltItem) this.obj).Standard = value;
			}
		}

		/// <summary>
		/// An item with nothing wrapped reports BOLT_UNKNOWN instead of reading the library type.
		/// </summary>
		public override TBoltItem.BoltItemTypeEnum Type {
			get {
				return (null == this.obj) ? TBoltItem.BoltItemTypeEnum.BOLT_UNKNOWN : (TBoltItem.BoltItemTypeEnum)
                    Enum.Parse(typeof(TBoltItem.BoltItemTypeEnum), Enum.GetName(typeof(TBoltItem.BoltItemTypeEnum), ((TSC.BoltItem) this.obj).Type));
			}
			set {
				if (null != this.obj)
					((TSC.BoltItem) this.obj).Type = (TSC.BoltItem.BoltItemTypeEnum)
                        Enum.Parse(typeof(TSC.BoltItem.BoltItemTypeEnum), Enum.GetName(typeof(TSC.BoltItem.BoltItemTypeEnum), value));
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Starts from a new library bolt item, so the Size, Standard and Type setters take effect
		/// instead of being dropped.
		/// </summary>
		public TBoltItem()
		{
			this.obj = new TSC.BoltItem ();
		}
		
		/// <summary>
		/// Adopts an existing library object, such as Current from TBoltItemEnumerator. Whatever
		/// base(obj) keeps in obj must be a TSC.BoltItem, or the casts in these members throw
		/// InvalidCastException.
		/// </summary>
		public TBoltItem(object obj) : base(obj)
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// filename is passed by ref, so the library call can replace the caller's string. There is
		/// no null guard, so with nothing wrapped this throws NullReferenceException.
		/// </summary>
		public override bool ExportBoltStandard (ref string filename)
		{
			return ((TSC.BoltItem) this.obj).ExportBoltStandard (ref filename);
		}

		#endregion Methods

	}//TBoltItem
    [Serializable]
    public class TBoltItemEnumerator : Api.Catalogs.TBoltItemEnumerator {

        #region Properties

        /// <summary>
        /// Returns the library item itself, not a TBoltItem, so wrap it with new TBoltItem(Current)
        /// to use the QuavoRio members. Returns null when no enumerator is wrapped.
        /// </summary>
        public override object Current {
			get {
				return (null == this.obj) ? null : ((TSC.BoltItemEnumerator) this.obj).Current;
			}
		}

		#endregion Properties

		#region Constructors

		public TBoltItemEnumerator(object obj) : base(obj)
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Follows the IEnumerator pattern: call MoveNext first and read Current only while it
		/// returns true. Unlike Current, this has no null guard.
		/// </summary>
		public override bool MoveNext ()
		{
			return ((TSC.BoltItemEnumerator) this.obj).MoveNext ();
		}

		public override void Reset ()
		{
			((TSC.BoltItemEnumerator) this.obj).Reset ();
		}

		#region Get Size
		/// <summary>
		/// Forwards to the library enumerator without a null guard, like MoveNext and Reset.
		/// </summary>
		public override int GetSize ()
		{
			return ((TSC.BoltItemEnumerator) this.obj).GetSize ();
		}
		#endregion Get Size

		#endregion Methods
	}//TBoltItemEnumerator
    [Serializable]
    public class TCatalogHandler : Api.Catalogs.TCatalogHandler {
        
        #region Constructors

        /// <summary>
        /// Creates its own library catalog handler, so the Get methods below work without passing
        /// anything in.
        /// </summary>
        public TCatalogHandler ()
		{
			this.obj = new TSC.CatalogHandler ();
		}

		public TCatalogHandler(object obj) : base(obj)
		{
		}
		#endregion Constructors

		#region Methods

		public override bool GetConnectionStatus ()
		{
			return ((TSC.CatalogHandler) this.obj).GetConnectionStatus ();
		}

		/// <summary>
		/// Each call wraps whatever the library returns in a new TProfileItemEnumerator, so callers
		/// never share a wrapper between calls.
		/// </summary>
		public override IProfileItemEnumerator GetLibraryProfileItems ()
		{
			return new TProfileItemEnumerator (((TSC.CatalogHandler) this.obj).GetLibraryProfileItems ());
		}

        /// <summary>
        /// Uses the same enumerator wrapper as the library and parametric lists. The caller picks
        /// TLibraryProfileItem or TParametricProfileItem from the library type of each Current.
        /// </summary>
        public override IProfileItemEnumerator GetProfileItems() {
            return new TProfileItemEnumerator(((TSC.CatalogHandler)this.obj).GetProfileItems());
        }

        public override IProfileItemEnumerator GetParametricProfileItems() {
            return new TProfileItemEnumerator(((TSC.CatalogHandler)this.obj).GetParametricProfileItems());
        }

        /// <summary>
        /// Items from Current are library material items that TMaterialItem(object) can adopt.
        /// </summary>
        public override IMaterialItemEnumerator GetMaterialItems() {
            return new TMaterialItemEnumerator(((TSC.CatalogHandler)this.obj).GetMaterialItems());
        }

        public override IBoltItemEnumerator GetBoltItems() {
            return new TBoltItemEnumerator(((TSC.CatalogHandler)this.obj).GetBoltItems());
        }

        #endregion Methods

    }//TCatalogHandler
    [Serializable]
    public class TLibraryProfileItem : TProfileItem,  ILibraryProfileItem {

        #region Properties

        /// <summary>
        /// Reads empty and ignores writes when no library item is wrapped.
        /// </summary>
        public string ProfileName {
			get {
				return (null == this.obj) ? string.Empty : ((TSC.LibraryProfileItem) this.obj).ProfileName;
			}
			set {
				if (null != this.obj)
					((TSC.LibraryProfileItem) this.obj).ProfileName = value;
			}
		}

		#endregion Properties

		#region Constructors

		public TLibraryProfileItem()
		{
			// The TProfileItem() base constructor does nothing, so this assignment is what gives
			// the item a library object.
			obj = new TSC.LibraryProfileItem ();
		}

		/// <summary>
		/// The parameter named assembly is the library object to adopt. It must be a
		/// TSC.LibraryProfileItem for ProfileName and Select to work.
		/// </summary>
		public TLibraryProfileItem(object assembly) : base(assembly)
		{
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Takes a profile name, unlike the parameterless Select inherited from TProfileItem. It
		/// has no null guard.
		/// </summary>
		public bool Select (string profileName)
		{
			return ((TSC.LibraryProfileItem) this.obj).Select (profileName);
		}

		#endregion Methods
	}//TLibraryProfileItem
    [Serializable]
    public class TMaterialItem : Api.Catalogs.TMaterialItem {

        #region Properties

        public override string MaterialName {
			get {
				return (null == this.obj) ? string.Empty : ((TSC.MaterialItem) this.obj).MaterialName;
			}
			set {
				if (null != this.obj)
					((TSC.MaterialItem) this.obj).MaterialName = value;
			}
		}

		/// <summary>
		/// An item with nothing wrapped reports MATERIAL_UNKNOWN.
		/// </summary>
		public override TMaterialItem.MaterialItemTypeEnum Type {
			get {
				return (null == this.obj) ? TMaterialItem.MaterialItemTypeEnum.MATERIAL_UNKNOWN : (TMaterialItem.MaterialItemTypeEnum)
                    Enum.Parse(typeof(TMaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(TMaterialItem.MaterialItemTypeEnum), ((TSC.MaterialItem) this.obj).Type));
			}
			set {
				if (null != this.obj)
					((TSC.MaterialItem) this.obj).Type = (TSC.MaterialItem.MaterialItemTypeEnum)
                        Enum.Parse(typeof(TSC.MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(TSC.MaterialItem.MaterialItemTypeEnum), value));
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Starts from a new library material item, so MaterialName and Type writes are kept.
		/// </summary>
		public TMaterialItem()
		{
			this.obj = new TSC.MaterialItem ();
		}
		
		public TMaterialItem(object obj) : base(obj)
		{
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Has no null guard; the result is whatever the library Select returns for materialName.
		/// </summary>
		public override bool Select (string materialName)
		{
			return ((TSC.MaterialItem) this.obj).Select (materialName);
		}

		#endregion Methods

	}//TMaterialItem
    [Serializable]
    public class TMaterialItemEnumerator : Api.Catalogs.TMaterialItemEnumerator {

        #region Properties

        /// <summary>
        /// Returns the raw library material item, or null when nothing is wrapped.
        /// </summary>
        public override object Current {
			get {
				return (null == this.obj) ? null : ((TSC.MaterialItemEnumerator) this.obj).Current;
			}
		}
		#endregion Properties

		#region Constructors

		public TMaterialItemEnumerator(object obj) : base(obj)
		{
		}
		#endregion Constructors

		#region Methods

		public override bool MoveNext ()
		{
			return ((TSC.MaterialItemEnumerator) this.obj).MoveNext ();
		}

		public override void Reset ()
		{
			((TSC.MaterialItemEnumerator) this.obj).Reset ();
		}

		#region Get Size
		public override int GetSize ()
		{
			return ((TSC.MaterialItemEnumerator) this.obj).GetSize ();
		}
		#endregion Get Size

		#endregion Methods
	}//TMaterialItemEnumerator
    [Serializable]
    public class TParametricProfileItem : TProfileItem, IParametricProfileItem {
        
        #region Properties

        /// <summary>
        /// Reads empty and ignores writes when no library item is wrapped.
        /// </summary>
        public string ProfilePrefix {
			get {
				return (null == this.obj) ? string.Empty : ((TSC.ParametricProfileItem) this.obj).ProfilePrefix;
			}
			set {
				if (null != this.obj)
					((TSC.ParametricProfileItem) this.obj).ProfilePrefix = value;
			}
		}

		#endregion Properties

		#region Constructors

		public TParametricProfileItem()
		{
			obj = new TSC.ParametricProfileItem ();
		}

		public TParametricProfileItem(object assembly) : base(assembly)
		{
		}

		#endregion Constructors
        #region Methods
		
		/// <summary>
		/// Calls a static library method, so it works even when nothing is wrapped. Subtype is
		/// passed through unchanged.
		/// </summary>
		public string GetParametricProfilePrefix (int Subtype)
		{
			return TSC.ParametricProfileItem.GetParametricProfilePrefix (Subtype);
		}

		/// <summary>
		/// Unlike GetParametricProfilePrefix, this needs a wrapped item.
		/// </summary>
		public bool Select (string ProfileName)
		{
			return ((TSC.ParametricProfileItem) this.obj).Select (ProfileName);
		}

        #endregion Methods
    }//TParametricProfileItem
    [Serializable]
    public abstract class TProfileItem : Api.Catalogs.TProfileItem {
        
        #region Properties

        /// <summary>
        /// Returns null, not an empty ArrayList, when nothing is wrapped (unlike
        /// TBoltItem.Lengths), so check before iterating.
        /// </summary>
        public override ArrayList aProfileItemParameters {
            get {
                return (null == this.obj) ? null : ((TSC.ProfileItem)this.obj).aProfileItemParameters;
            }
        }

        public override string ParameterString {
            get {
                return (null == this.obj) ? string.Empty : ((TSC.ProfileItem)this.obj).ParameterString;
            }
        }

        /// <summary>
        /// With nothing wrapped this reports PROFILE_UNKNOWN_SUBTYPE before touching the library.
        /// </summary>
        public override TProfileItem.ProfileItemSubTypeEnum ProfileItemSubType {
            get {
                if (null == this.obj)
                    return TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;

                var value = ((TSC.ProfileItem)this.obj).ProfileItemSubType;
                // The library value is looked up by name in the QuavoRio enum.
                var name = Enum.GetName(typeof(TProfileItem.ProfileItemSubTypeEnum), value);
                
                // A null or empty name falls back to PROFILE_UNKNOWN_SUBTYPE instead of reaching
                // Enum.Parse, which throws on an empty string.
                return string.IsNullOrEmpty(name) ? TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE
                    : (TProfileItem.ProfileItemSubTypeEnum) Enum.Parse(typeof(TProfileItem.ProfileItemSubTypeEnum), name);
            }
        }

        public override TProfileItem.ProfileItemTypeEnum ProfileItemType {
            get {
                return (null == this.obj) ? TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN : (TProfileItem.ProfileItemTypeEnum)
                    Enum.Parse(typeof(TProfileItem.ProfileItemTypeEnum), Enum.GetName(typeof(TProfileItem.ProfileItemTypeEnum), ((TSC.ProfileItem)this.obj).ProfileItemType));
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves obj unset; the derived parameterless constructors assign their own library item.
        /// </summary>
        public TProfileItem() 
		{

		}

        public TProfileItem(object obj) : base(obj) {

        }
		#endregion Constructors


        #region Methods
        /// <summary>
        /// This method and the two after it have no null guard and need a wrapped library profile
        /// item.
        /// </summary>
        public override bool IsProfileUserDefined ()
		{
			return ((TSC.ProfileItem) this.obj).IsProfileUserDefined ();
		}

		public override bool IsProfileUserParametric ()
		{
			return ((TSC.ProfileItem) this.obj).IsProfileUserParametric ();
		}

		public override bool Select ()
		{
			return ((TSC.ProfileItem) this.obj).Select ();
		}

        #endregion Methods
    }//TProfileItem
    [Serializable]
    public class TProfileItemEnumerator : Api.Catalogs.TProfileItemEnumerator {

        #region Properties

        public override object Current {
			get {
				return (null == this.obj) ? null : ((TSC.ProfileItemEnumerator) this.obj).Current;
			}
		}

        /// <summary>
        /// Reads false and ignores writes when no enumerator is wrapped; otherwise it goes straight
        /// to the library flag.
        /// </summary>
        public override bool SelectInstances
        {
            get
            {
                return (null == this.obj) ? false : ((TSC.ProfileItemEnumerator)this.obj).SelectInstances;
            }
            set
            {
                if (null != this.obj)
                    ((TSC.ProfileItemEnumerator)this.obj).SelectInstances = value;
            }
        }

        #endregion Properties

        #region Constructors

        public TProfileItemEnumerator(object obj) : base(obj)
		{
		}

		#endregion Constructors

		#region Methods

		public override bool MoveNext ()
		{
			return ((TSC.ProfileItemEnumerator) this.obj).MoveNext ();
		}

		public override void Reset ()
		{
			((TSC.ProfileItemEnumerator) this.obj).Reset ();
        }

        #region Get Size
        public override int GetSize ()
		{
			return ((TSC.ProfileItemEnumerator) this.obj).GetSize ();
		}
		#endregion Get Size

		#endregion Methods
	}//TProfileItemEnumerator
    [Serializable]
    public class TProfileItemParameter : Api.Catalogs.TProfileItemParameter {

        #region Properties

        /// <summary>
        /// Every member here is read-only and returns 0, INPUT_NONE or an empty string when nothing
        /// is wrapped.
        /// </summary>
        public override int CrossSectionNumber {
            get {
                return (null == this.obj) ? 0 : ((TSC.ProfileItemParameter)this.obj).CrossSectionNumber;
            }
        }

        public override TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType {
            get {
                return (null == this.obj) ? TProfileItemParameter.ParameterUnitTypeEnum.INPUT_NONE : (TProfileItemParameter.ParameterUnitTypeEnum)
                    Enum.Parse(typeof(TProfileItemParameter.ParameterUnitTypeEnum), Enum.GetName(typeof(TProfileItemParameter.ParameterUnitTypeEnum), ((TSC.ProfileItemParameter)this.obj).ParameterUnitType));
            }
        }

        public override string Property {
            get {
                return (null == this.obj) ? string.Empty : ((TSC.ProfileItemParameter)this.obj).Property;
            }
        }

        public override string Symbol {
            get {
                return (null == this.obj) ? string.Empty : ((TSC.ProfileItemParameter)this.obj).Symbol;
            }
        }

        public override double Value {
            get {
                return (null == this.obj) ? 0 : ((TSC.ProfileItemParameter)this.obj).Value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a new library parameter. No member here sets its values, so they stay as the
        /// library object starts.
        /// </summary>
        public TProfileItemParameter() {
            obj = new TSC.ProfileItemParameter ();
		}

		public TProfileItemParameter(object obj) : base(obj)
		{
		}
		#endregion Constructors
	}//TProfileItemParameter
}
