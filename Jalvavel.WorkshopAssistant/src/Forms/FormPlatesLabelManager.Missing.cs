// The nest-item column names FormPlatesLabelManager reads from the bar's items (NestItem_Factory.GetItemsAndSubItemForBar, whose SQL did not come), declared from their caller: no piece shows them, so each read throws.
namespace Jalvavel.WorkshopAssistant.Forms
{
	public partial class FormPlatesLabelManager
	{
		private static string col_ID => throw new System.NotImplementedException("FormPlatesLabelManager.col_ID: no piece shows the column name");
		private static string col_SUB_QTY => throw new System.NotImplementedException("FormPlatesLabelManager.col_SUB_QTY: no piece shows the column name");
		private static string col_Identifier => throw new System.NotImplementedException("FormPlatesLabelManager.col_Identifier: no piece shows the column name");
		private static string col_Name => throw new System.NotImplementedException("FormPlatesLabelManager.col_Name: no piece shows the column name");
		private static string col_Height => throw new System.NotImplementedException("FormPlatesLabelManager.col_Height: no piece shows the column name");
		private static string col_Width => throw new System.NotImplementedException("FormPlatesLabelManager.col_Width: no piece shows the column name");
		private static string col_Comment => throw new System.NotImplementedException("FormPlatesLabelManager.col_Comment: no piece shows the column name");
		private static string col_Reference => throw new System.NotImplementedException("FormPlatesLabelManager.col_Reference: no piece shows the column name");
		private static string col_Grade => throw new System.NotImplementedException("FormPlatesLabelManager.col_Grade: no piece shows the column name");
		private static string col_Density => throw new System.NotImplementedException("FormPlatesLabelManager.col_Density: no piece shows the column name");
		private static string col_ShearingsNumber => throw new System.NotImplementedException("FormPlatesLabelManager.col_ShearingsNumber: no piece shows the column name");
		private static string col_Checks => throw new System.NotImplementedException("FormPlatesLabelManager.col_Checks: no piece shows the column name");
		private static string col_ItemType => throw new System.NotImplementedException("FormPlatesLabelManager.col_ItemType: no piece shows the column name");

		/// <summary>The sort on the identifier column (col_Identifier).</summary>
		private static string sort_col_Identifier => throw new System.NotImplementedException("FormPlatesLabelManager.sort_col_Identifier: no piece shows the column name");
	}
}
