namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Quarter and half turns about one axis; negative is only given for 90 degrees.
	/// </summary>
	public enum RotationType
	{
		None = 0,
		RotationX90Positive = 1,
		RotationX90Negative = 2,
		RotationX180Positive = 3,
		RotationY90Positive = 4,
		RotationY90Negative = 5,
		RotationY180Positive = 6,
		RotationZ90Positive = 7,
		RotationZ90Negative = 8,
		RotationZ180Positive = 9
	}
}
