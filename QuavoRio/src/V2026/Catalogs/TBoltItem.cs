using QuavoRio.Api.Catalogs;
using System;
using System.Collections.Generic;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// A class that represents one bolt item.
    /// </summary>
public class TBoltItem : Api.Catalogs.TBoltItem
    {
        /// <summary>
        /// Gets a list of bolt lengths.
        /// </summary>
        public override List<double> Lengths
        {
            get
            {
                if (obj == null)
                {
                    // Returns a new empty list for an empty wrapper, so callers can iterate
                    // without a null check.
                    return new List<double>();
                }
                // Returns the platform list itself, so changes made to it by the caller reach the
                // platform item.
                return ((P.BoltItem)obj).Lengths;
            }
        }
        /// <summary>
        /// Gets or sets the size of a bolt.
        /// </summary>
        public override double Size
        {
            get
            {
                if (obj == null)
                {
                    return 0;
                }
                return ((P.BoltItem)obj).Size;
            }
            set
            {
                if (obj != null)
                {
                    ((P.BoltItem)obj).Size = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the bolt standard.
        /// </summary>
        public override string Standard
        {
            get
            {
                if (obj == null)
                {
                    // An empty string means no item, not a bolt with an empty standard.
                    return string.Empty;
                }
                return ((P.BoltItem)obj).Standard;
            }
            set
            {
                if (obj != null)
                {
                    ((P.BoltItem)obj).Standard = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the bolt type.
        /// </summary>
        public override BoltItemTypeEnum Type
        {
            get
            {
                if (obj == null)
                {
                    return BoltItemTypeEnum.BOLT_UNKNOWN;
                }
                // The platform type is mapped by enum member name. A platform value whose name is
                // missing from the wrapper enum makes Enum.Parse throw.
                return (BoltItemTypeEnum)Enum.Parse(typeof(BoltItemTypeEnum), Enum.GetName(typeof(BoltItemTypeEnum), ((P.BoltItem)obj).Type));
            }
            set
            {
                if (obj != null)
                {
                    ((P.BoltItem)obj).Type = (P.BoltItem.BoltItemTypeEnum)Enum.Parse(typeof(P.BoltItem.BoltItemTypeEnum), Enum.GetName(typeof(P.BoltItem.BoltItemTypeEnum), value));
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the BoltItem class.
        /// </summary>
        public TBoltItem() : base() 
        {
            obj = new P.BoltItem();
        }
        /// <summary>
        /// Initializes a new instance of the BoltItem class.
        /// </summary>
        /// <param name="obj"></param>
        public TBoltItem(Object obj) : base(obj) { }
        /// <summary>
        /// Exports an XML file that can be used to create full definition for the current bolt item.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public override bool ExportBoltStandard(ref string filename)
        {
            // filename is passed by reference, so the platform can change the value the caller
            // sees. Throws when obj is null.
            return ((P.BoltItem)obj).ExportBoltStandard(ref filename);
        }
    }
}
