/*
 * Wraps a bolt entry from the Tekla Structures 2019 catalog behind the version-neutral TBoltItem
 * base, keeping the Tekla object in the inherited obj field and casting it to BoltItem on every
 * access. Getters return a neutral default when nothing is wrapped, and setters then do nothing.
 * ExportBoltStandard has no such guard. Enum values cross between the neutral and Tekla types
 * through a name lookup, not a cast.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TBoltItem Object
    public class TBoltItem : QuavoRio.Api.Catalogs.TBoltItem
    {
        #region Properties
        public override List<double> Lengths 
        { 
            get 
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Lengths;
                }
                
                // A new list is built on each call when nothing is wrapped and is never stored, so
                // adding to it changes nothing.
                return new List<double>();
            } 
        }
        public override double Size 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Size;
                }
                
                return 0.0;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Size = value;
                }
            }
        }
        public override string Standard 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Standard;
                }
                
                return string.Empty;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Standard = value;
                }
            }
        }
        public override BoltItemTypeEnum Type 
        { 
            get 
            {
                if (this.obj != null)
                {
                    // Enum.GetName finds the name that BoltItemTypeEnum gives to the Tekla value's
                    // underlying number, and Enum.Parse turns that name back into the neutral
                    // type. If no neutral constant has that number, GetName returns null and Parse
                    // throws ArgumentNullException, so BOLT_UNKNOWN comes back only when nothing
                    // is wrapped.
                    return (BoltItemTypeEnum)Enum.Parse(typeof(BoltItemTypeEnum), Enum.GetName(typeof(BoltItemTypeEnum), ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Type));
                }
                
                return BoltItemTypeEnum.BOLT_UNKNOWN;
            }
            set 
            { 
                // The same name lookup runs in the other direction, into the Tekla enum. A neutral
                // value with no Tekla counterpart throws instead of being ignored.
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Type = (global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum), value));
                }
            } 
        }
        #endregion
        #region Constructor & Destructor
        /// <summary>
        /// Creates a fresh Tekla BoltItem so the setters and ExportBoltStandard have an object to
        /// act on.
        /// </summary>
        public TBoltItem() : base() { this.obj = new global::Tekla.Structures.Catalogs.BoltItem(); }

        /// <summary>
        /// Wraps an object obtained elsewhere, such as Current from TBoltItemEnumerator. Its type
        /// is not checked here, so anything other than a BoltItem fails with InvalidCastException
        /// when a member first casts it.
        /// </summary>
        public TBoltItem(object obj) : base(obj) { }
        #endregion   
        #region Methods
        public override bool ExportBoltStandard(ref string filename)
        {
            // With nothing wrapped this throws NullReferenceException. Because filename is passed
            // by reference, whatever the Tekla call writes to it reaches the caller.
            return ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).ExportBoltStandard(ref filename);
        }
        #endregion
   }
    #endregion
}
