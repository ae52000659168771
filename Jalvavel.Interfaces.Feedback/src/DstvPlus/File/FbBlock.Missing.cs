namespace Jalvavel.Interfaces.Feedback.DstvPlus.File
{
	public partial class FbBlock
	{
		/// <summary>
		/// The tag line that closes the FB block (its 29 lines, tag line included) and opens the piece lines, as
		/// DstvPlusFile.Read reads it: the piece blocks' tag (no part holds this member).
		/// </summary>
		public const string BlockTag = PiBlock.IDENTIFIER_TAG;
	}
}
