namespace Jalvavel.Forms.Plm.Drafter
{
	/// <summary>
	/// The comments group the values by the selector that uses them: face, plane and path.
	/// </summary>
	public enum NodeType
	{
		Unknown,

		// Sélecteur de face	
		Part,
		Face,

		// Sélecteur de plane
		Toolings,
		Leadcut,
		LeadcutGroup,
		Draft,

		// Sélecteur de parcours
		Segment,
		Arc,
		Circle
	}
}
