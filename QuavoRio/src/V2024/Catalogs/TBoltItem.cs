/*
 * Wraps a Tekla Structures catalog BoltItem held in the inherited obj field and forwards each
 * property and method to it. When obj is null, properties read defaults and setters do nothing,
 * but ExportBoltStandard has no such guard. Any other object type in obj fails on the cast.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    public class TBoltItem : Api.Catalogs.TBoltItem
    {
        /// <summary>
        /// Without a wrapped item this returns a new empty list on every read, so entries added to
        /// it are not kept.
        /// </summary>
        public override System.Collections.Generic.List<double> Lengths => (obj != null) ? ((BoltItem)obj).Lengths : new System.Collections.Generic.List<double>();

        public override double Size {
            get => (obj != null) ? ((BoltItem)obj).Size : 0.0;
            set { if (obj != null) ((BoltItem)obj).Size = value; }
         }

        public override string Standard {
            get => (obj != null) ? ((BoltItem)obj).Standard : string.Empty;
            set { if (obj != null) ((BoltItem)obj).Standard = value; }
        }

        public override Api.Catalogs.TBoltItem.BoltItemTypeEnum Type {
            // Converts between the catalog enum and the Api enum through Enum.GetName and
            // Enum.Parse rather than a direct cast, in both getter and setter.
            get => (obj != null) ? (Api.Catalogs.TBoltItem.BoltItemTypeEnum)Enum.Parse(typeof (Api.Catalogs.TBoltItem.BoltItemTypeEnum), Enum.GetName(typeof (Api.Catalogs.TBoltItem.BoltItemTypeEnum), (object)((BoltItem)obj).Type)) : Api.Catalogs.TBoltItem.BoltItemTypeEnum.BOLT_UNKNOWN;
            set { if (obj != null) ((BoltItem)obj).Type = (BoltItem.BoltItemTypeEnum)Enum.Parse(typeof (BoltItem.BoltItemTypeEnum), Enum.GetName(typeof (BoltItem.BoltItemTypeEnum), (object)value)); }
        }

        public TBoltItem() => this.obj = (object)new global::Tekla.Structures.Catalogs.BoltItem();

        public TBoltItem(object obj)
            : base(obj)
        {
        }

        public override bool ExportBoltStandard(ref string filename) => ((BoltItem)this.obj).ExportBoltStandard(ref filename);
    }
}
