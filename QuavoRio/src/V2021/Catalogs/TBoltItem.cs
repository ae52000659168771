/*
 * Adapts a Tekla Structures catalog bolt item to the wrapper's bolt item type. The library object
 * is kept in obj and cast on every access. When obj is null, getters return a neutral value (an
 * empty list, 0.0, an empty string or BOLT_UNKNOWN) and setters do nothing. Enum values cross
 * between the two enum types through their member names.
 */
using System;
using System.Collections.Generic;
using QuavoRio.Api.Catalogs;
using TeklaContents = global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2021.Catalogs
{
    public class TBoltItem : Api.Catalogs.TBoltItem
    {
        public override List<double> Lengths
        {
            get
            {
                // A new empty list is built on each call, so adding to it changes nothing held by
                // this object.
                if (obj == null)
                    return new List<double>();

                return ((TeklaContents.BoltItem)obj).Lengths;
            }
        }

        public override double Size
        {
            get
            {
                if (obj == null)
                    return 0.0;

                return ((TeklaContents.BoltItem)obj).Size;
            }
            set
            {
                if (obj != null)
                    ((TeklaContents.BoltItem)obj).Size = value;
            }
        }

        public override string Standard
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((TeklaContents.BoltItem)obj).Standard;
            }
            set
            {
                if (obj != null)
                    ((TeklaContents.BoltItem)obj).Standard = value;
            }
        }

        public override TBoltItem.BoltItemTypeEnum Type
        {
            get
            {
                if (obj == null)
                    return BoltItemTypeEnum.BOLT_UNKNOWN;

                // The library value's name is looked up in the wrapper enum type and then parsed
                // back; if no name is found, Enum.Parse receives null and throws.
                return (BoltItemTypeEnum)Enum.Parse(
                    typeof(BoltItemTypeEnum)
                    , Enum.GetName(typeof(BoltItemTypeEnum), ((TeklaContents.BoltItem)obj).Type));
            }
            set
            {
                // This is the same name-based conversion in the other direction, into the
                // library's BoltItemTypeEnum.
                if (obj != null)
                    ((TeklaContents.BoltItem)obj).Type = (TeklaContents.BoltItem.BoltItemTypeEnum)Enum.Parse(
                        typeof(TeklaContents.BoltItem.BoltItemTypeEnum)
                        , Enum.GetName(typeof(TeklaContents.BoltItem.BoltItemTypeEnum), value));
            }
        }

        /// <summary>
        /// The parameterless constructor creates its own library bolt item, so the properties and
        /// ExportBoltStandard work without a second step.
        /// </summary>
        public TBoltItem() { obj = new TeklaContents.BoltItem(); }

        public TBoltItem(object obj) : base(obj) { }

        /// <summary>
        /// Not guarded by a null check of obj, so calling it when obj is null throws.
        /// </summary>
        public override bool ExportBoltStandard(ref string filename)
        {
            return ((TeklaContents.BoltItem)obj).ExportBoltStandard(ref filename);
        }
    }
}
