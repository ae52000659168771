// PlateOffcut_Row (s35, pltc): columns of the plate offcut row that 053's plate nesting manager (.27) matches a stock row's
// offcut by, written from that caller. PLO_NST_ID is the stock row id the offcut queries of PlateOffcut_Factory give
// (NST_INFO.NST_ID AS PLO_NST_ID); NST_YPOS is in no query or table of this version, so reading it throws.
namespace NormeLin.Plm.Plate_Offcut
{
    public partial class PlateOffcut_Row
    {
        public object PLO_NST_ID { get { return this["PLO_NST_ID"]; } set { this["PLO_NST_ID"] = value; } }

        public object NST_YPOS => throw new System.NotSupportedException("column in no part");
    }
}
