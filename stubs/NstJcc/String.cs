// Stand-in for NstJcc.String, the string table of the NstJcc library (no registry serves it): the table and field names of
// the stock browse data (142's FormBrowseManager). The library's texts are not here, so reading a name throws.
using System;

namespace NstJcc
{
    public static class String
    {
        public static string Tb_Stocks => throw new NotSupportedException("NstJcc.String.Tb_Stocks: the NstJcc library is not here");
        public static string Tb_StockParams => throw new NotSupportedException("NstJcc.String.Tb_StockParams: the NstJcc library is not here");
        public static string Fld_StockParam_DateTime => throw new NotSupportedException("NstJcc.String.Fld_StockParam_DateTime: the NstJcc library is not here");
        public static string Fid_Stock_Place => throw new NotSupportedException("NstJcc.String.Fid_Stock_Place: the NstJcc library is not here");
        public static string Fld_Stock_Drawer => throw new NotSupportedException("NstJcc.String.Fld_Stock_Drawer: the NstJcc library is not here");
        public static string Fld_Stock_Quantity => throw new NotSupportedException("NstJcc.String.Fld_Stock_Quantity: the NstJcc library is not here");
        public static string Fld_Stock_DrawerCapacity => throw new NotSupportedException("NstJcc.String.Fld_Stock_DrawerCapacity: the NstJcc library is not here");
        public static string Fld_Stock_IsTight => throw new NotSupportedException("NstJcc.String.Fld_Stock_IsTight: the NstJcc library is not here");
        public static string Fld_Product_Identifier => throw new NotSupportedException("NstJcc.String.Fld_Product_Identifier: the NstJcc library is not here");
        public static string Fld_Product_Denomination => throw new NotSupportedException("NstJcc.String.Fld_Product_Denomination: the NstJcc library is not here");
        public static string Fld_Stock_PlaceIdentifier => throw new NotSupportedException("NstJcc.String.Fld_Stock_PlaceIdentifier: the NstJcc library is not here");
        public static string Fld_Stock_PlaceDenomination => throw new NotSupportedException("NstJcc.String.Fld_Stock_PlaceDenomination: the NstJcc library is not here");
        public static string Fld_Product_Definition => throw new NotSupportedException("NstJcc.String.Fld_Product_Definition: the NstJcc library is not here");
        public static string Fld_Product_Proprietary => throw new NotSupportedException("NstJcc.String.Fld_Product_Proprietary: the NstJcc library is not here");
        public static string Fld_Product_Family => throw new NotSupportedException("NstJcc.String.Fld_Product_Family: the NstJcc library is not here");
        public static string Fld_Product_Supplier => throw new NotSupportedException("NstJcc.String.Fld_Product_Supplier: the NstJcc library is not here");
        public static string Fld_Stock_Comment => throw new NotSupportedException("NstJcc.String.Fld_Stock_Comment: the NstJcc library is not here");
    }
}
