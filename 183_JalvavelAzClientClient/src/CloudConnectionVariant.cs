namespace PelneRen.Client
{
	/// <summary>
	/// The cloud storage that a call goes to: the development, test or production account.
	/// </summary>
	public enum CloudConnectionVariant
	{
		Dev,
		Test,
		Prod,
		// Another version's names (082's FeedbackCloudProcess: the default, and its /EXTRA1 and /EXTRA2 switches); values chosen
		Public = 3,
		Extra1 = 4,
		Extra2 = 5
	}
}
