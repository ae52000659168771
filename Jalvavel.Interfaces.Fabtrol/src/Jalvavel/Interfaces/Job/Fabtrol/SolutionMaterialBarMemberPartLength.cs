namespace Jalvavel.Interfaces.Job.Fabtrol
{
	/// <summary>
	/// The class the hidden strings of the job import's pieces are read through (EntityPiece.AllProperties' separator).
	/// It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
	/// </summary>
	internal static class SolutionMaterialBarMemberPartLength
	{
		public static string oe(int id) => ResourceStrings.Get(id);
	}
}
