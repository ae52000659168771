namespace NormeLin.Base.Funct_Fam
{
	/// <summary>
	/// The field name of another version that 053's FormFunctFamilyManager links the family table to itself by
	/// (no piece holds it; the column name is taken from the constant's name).
	/// </summary>
	public static partial class Funct_Fam_Factory
	{
		public const string FIELD_GROUP_FOR_USER_ID = "GROUP_FOR_USER_ID";
	}
}
