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
		Extra2 = 5,
		// The names Jalvavel.Forms' FormUpdateManager (120) sends its download history with: the production account
		// (its default), and the acceptance-test account of its DEVMODUAT switch (another version's; value chosen)
		Official = Prod,
		UAT = 6
	}
}
