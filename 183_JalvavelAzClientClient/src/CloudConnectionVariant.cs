namespace PelneRen.Client
{
	/// <summary>
	/// The cloud storage that a call goes to: the development, test or production account.
	/// </summary>
	public enum CloudConnectionVariant
	{
		Dev,
		Test,
		Prod
	}
}
