namespace ValvoNia.Services.Cad.AutoMark
{
	using System;

	using devDept.Eyeshot.Entities;

	using devDept.Geometry;

	/// <summary>
	/// Описывает местонахождение и движение Solid
	/// </summary>
	public class LocalizableSolid
	{
		/// <summary>
		/// Текущее местонахождение
		/// </summary>
		private Point3D location;

		/// <summary>
		/// Solid
		/// </summary>
		private Solid solid;

		/// <summary>
		/// Нормальный вектор к плоскости нарезания
		/// </summary>
		private Vector3D normal;

		/// <summary>
		/// Приращение
		/// </summary>
		private Vector3D delta;

		/// <summary>
		/// Gets Solid
		/// </summary>
		public Solid Solid =>	this.solid;

		/// <summary>
		/// Gets location of solid
		/// </summary>
		public Point3D Location =>	this.location;

		/// <summary>
		/// Приращения
		/// </summary>
		public Vector3D Delta => this.delta;

		/// <summary>
		/// Initializes a new instance of the LocalizableSolid class.
		/// Конструктор
		/// </summary>
		/// <param name="solid">Solid</param>
		/// <param name="initialLocation">Initial location</param>
		/// <param name="normal">plane's normal vector</param>
		/// <param name="delta">движение</param>
		public LocalizableSolid(Solid solid, Point3D initialLocation, Vector3D normal = null, Vector3D delta = null)
		{
			// The solid is not moved here; initialLocation is taken as where the solid already
			// sits, since every later move translates by the difference from it.
			this.solid = solid;
			this.location = initialLocation;
			this.normal = normal;
			this.delta = delta;
		}

		/// <summary>
		/// Двигает Solid на заданную локацию
		/// </summary>
		/// <param name="location">Location</param>
		public void MoveSolid(Point2D location)
		{
			Point3D moveTo = null;
			// Any nonzero Y in the normal means a vertical cutting plane: the 2D Y becomes world Z
			// and the current Y is kept. Example: at (0,5,0), moving to 2D (3,4) gives (3,5,4).
			if (this.normal != null && Math.Abs(this.normal.Y) > 0)
			{
				moveTo = new Point3D(location.X, this.Location.Y, location.Y);
			}
			else
			{
				// default for plate's upper surface
				moveTo = new Point3D(location.X, location.Y, this.Location.Z);
			}

			this.MoveSolid(moveTo);
		}

		/// <summary>
		/// Двигает Solid на заданную локацию
		/// </summary>
		/// <param name="location">Location</param>
		public void MoveSolid(Point3D location)
		{
			// Translation is relative, so the solid moves by the offset from the stored location.
			// Example: from (1,2,3) to (4,2,0) translates by (3,0,-3).
			double dY = default(double), dZ = default(double);

			double dX = location.X - this.Location.X;
			dY = location.Y - this.Location.Y;
			dZ = location.Z - this.Location.Z;

			this.Solid.Translate(dX, dY, dZ);
			// A copy is stored so that later changes to the caller's point cannot shift the
			// recorded location away from the solid's real position.
			this.location = (Point3D)location.Clone();
		}
	}
}
