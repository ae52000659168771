using QuavoRio.Api.Catalogs;
using System;
using System.Linq;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// A class that represents one parametric profile item contained in the profile catalog.
    /// </summary>
[Serializable]public class TParametricProfileItem : TProfileItem, IParametricProfileItem
    {
        /// <summary>
        /// Gets or sets the profile prefix associated with this item.
        /// </summary>
        public string ProfilePrefix
        {
            get
            {
                if (obj == null)
                {
                    // An empty string stands in for a missing platform item.
                    return string.Empty;
                }
                return ((P.ParametricProfileItem)obj).ProfilePrefix;
            }
            set
            {
                if (obj != null)
                {
                    ((P.ParametricProfileItem)obj).ProfilePrefix = value;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the ParametricProfileItem class.
        /// </summary>
        public TParametricProfileItem() : base() 
        {
            // Sets obj after the base constructor has run, which leaves it unset.
            obj = new P.ParametricProfileItem();
        }
        /// <summary>
        /// Initializes a new instance of the ParametricProfileItem class.
        /// </summary>
        /// <param name="assembly"></param>
        public TParametricProfileItem(Object assembly) : base(assembly) { }
        /// <summary>
        /// Gets the prefix of the parametric profile.
        /// </summary>
        /// <param name="Subtype"></param>
        /// <returns></returns>
        public string GetParametricProfilePrefix(int Subtype)
        {
            // Static on the platform side, so this works even when obj is null.
            return P.ParametricProfileItem.GetParametricProfilePrefix(Subtype);
        }
        /// <summary>
        /// Selects the parametric profile item using canonical name.
        /// </summary>
        /// <param name="ProfileName">Canonical name of the profile.</param>
        /// <returns></returns>
        public bool Select(string ProfileName)
        {
            // Expects the canonical profile name. Throws when obj is null.
            return ((P.ParametricProfileItem)obj).Select(ProfileName);
        }
    }
}
