/*
 * Passes the source Cam3D to the destination's AddCam3D and returns its result, or -1 when the
 * destination is null.
 */
namespace NormeLin.Plm
{
	using ValvoNia.Cad.Cam3D;

	public static class Cam3DManager
	{
		#region Methods

		public static int AddCam3D(ValvoNia.Cad.Cam3D.Cam3D destCam3D, ValvoNia.Cad.Cam3D.Cam3D srcCam3D)
		{
			if (destCam3D is not null)
				return destCam3D.AddCam3D(srcCam3D);
			return -1;
		}
		#endregion Methods
	}
}
