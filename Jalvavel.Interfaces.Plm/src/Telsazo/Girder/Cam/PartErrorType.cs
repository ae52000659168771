namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
	/// <summary>
	/// Error that occured when browsing assembly
	/// </summary>
	public enum PartErrorType
	{
		/// <summary>
		/// None = 0 means no error and is the default.
		/// </summary>
		None, 
		Cam3DNotFound, NoProfile, InvalidProfileType, NoMesh, NoEntityData, InvalidMesh
	}
}
