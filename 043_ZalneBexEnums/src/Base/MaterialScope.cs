namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// A value of 0 marks the material as not usable in production.
	/// </summary>
	public enum MaterialScope
	{
		NotUsableInProduction,
		UsableInProduction
	}
}
