using System;

// Written from its caller (Excel/Import/Import.cs, another version); no piece holds these constants.
namespace Jalvavel.Interfaces.Plm.Excel.Import
{
    internal static class Cst
    {
        /// <summary>
        /// The 3DCUT file's part header keys the import writes each row to, and the values it writes for yes/no and for a
        /// missing value. In the version the import comes from they are hidden strings whose ids did not come with the
        /// commit (as CCam's own header keys, 171 CCam.HeadKeys.cs): reading one throws, so a run stops at a row's first key.
        /// </summary>
        internal static class Param
        {
            private static string Missing(string name)
            {
                throw new NotSupportedException("Cst.Param." + name + ": its text did not come with the commit");
            }

            public static string Cam_Part_Head_Assembly => Missing(nameof(Cam_Part_Head_Assembly));
            public static string Cam_Part_Head_Client => Missing(nameof(Cam_Part_Head_Client));
            public static string Cam_Part_Head_Client_Object => Missing(nameof(Cam_Part_Head_Client_Object));
            public static string Cam_Part_Head_Comment1 => Missing(nameof(Cam_Part_Head_Comment1));
            public static string Cam_Part_Head_Comment2 => Missing(nameof(Cam_Part_Head_Comment2));
            public static string Cam_Part_Head_Comment3 => Missing(nameof(Cam_Part_Head_Comment3));
            public static string Cam_Part_Head_Contract => Missing(nameof(Cam_Part_Head_Contract));
            public static string Cam_Part_Head_Description1 => Missing(nameof(Cam_Part_Head_Description1));
            public static string Cam_Part_Head_Description2 => Missing(nameof(Cam_Part_Head_Description2));
            public static string Cam_Part_Head_Drawing => Missing(nameof(Cam_Part_Head_Drawing));
            public static string Cam_Part_Head_Finition => Missing(nameof(Cam_Part_Head_Finition));
            public static string Cam_Part_Head_Group => Missing(nameof(Cam_Part_Head_Group));
            public static string Cam_Part_Head_Length => Missing(nameof(Cam_Part_Head_Length));
            public static string Cam_Part_Head_Material => Missing(nameof(Cam_Part_Head_Material));
            public static string Cam_Part_Head_NomPiece => Missing(nameof(Cam_Part_Head_NomPiece));
            public static string Cam_Part_Head_Order_Name => Missing(nameof(Cam_Part_Head_Order_Name));
            public static string Cam_Part_Head_Profile => Missing(nameof(Cam_Part_Head_Profile));
            public static string Cam_Part_Head_Project_Client => Missing(nameof(Cam_Part_Head_Project_Client));
            public static string Cam_Part_Head_Quantity => Missing(nameof(Cam_Part_Head_Quantity));
            public static string Cam_Part_Head_Reference => Missing(nameof(Cam_Part_Head_Reference));
            public static string Cam_Part_Head_Stockable => Missing(nameof(Cam_Part_Head_Stockable));
            public static string Cam_Part_Head_Surface => Missing(nameof(Cam_Part_Head_Surface));
            public static string Cam_Part_Head_Treatment => Missing(nameof(Cam_Part_Head_Treatment));
            public static string Cam_Part_Head_Unite => Missing(nameof(Cam_Part_Head_Unite));
            public static string Cam_Part_Head_Web => Missing(nameof(Cam_Part_Head_Web));
            public static string Cam_Part_Head_Weight => Missing(nameof(Cam_Part_Head_Weight));
            public static string Cam_Part_Head_Width => Missing(nameof(Cam_Part_Head_Width));
            public static string Cam_Part_Inter_Unity => Missing(nameof(Cam_Part_Inter_Unity));
            public static string Cam_Part_Piece_Outline_IsProfile => Missing(nameof(Cam_Part_Piece_Outline_IsProfile));
            public static string NA => Missing(nameof(NA));
            public static string X => Missing(nameof(X));
            public static string Y => Missing(nameof(Y));
            public static string YES => Missing(nameof(YES));
        }

        /// <summary>The message for a file that is neither .xls, .csv nor .xlsx: a text of the language files, which did not come.</summary>
        internal static class language
        {
            public static string ExcelFileExtension => throw new NotSupportedException("Cst.language.ExcelFileExtension: its text did not come with the commit");
        }
    }
}
