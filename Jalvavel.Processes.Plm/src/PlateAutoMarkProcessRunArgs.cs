/*
 * Bundles the settings for one plate auto-mark run; every property is set only by the constructor
 * and stays read-only to callers.
 */
namespace Jalvavel.Processes.Plm
{
	public class PlateAutoMarkProcessRunArgs
	{
		public ValvoNia.Cad.Cam3D.ProjectStructure.Part Part { get; private set; }
		public string MarkText { get; private set; }
		public ValvoNia.Cad.AutoMark.MarkLocation Location { get; private set; }
		public bool SkipPartOrigin { get; private set; }
		/// <summary>
		/// Nullable, so a height the caller left out stays distinct from zero; the same holds for
		/// the update limit.
		/// </summary>
		public double? MarkHeight { get; private set; }
		public double? MarkHeightUpdateLimit { get; private set; }
		public double EdgeGap { get; private set; }
		public ValvoNia.Cad.AutoMark.MarkToolings Toolings { get; private set; }
		public ValvoNia.Cad.AutoMark.AutoMarkAngle Angle { get; private set; }
		/// <summary>
		/// Only part, markText and edgeGap are required; the defaults are an inside location,
		/// keeping the part origin, no height or limit, the Punch, Marking and Angel tooling flags
		/// combined, and Beta20. Arguments are stored as given, without checks.
		/// </summary>
		public PlateAutoMarkProcessRunArgs(ValvoNia.Cad.Cam3D.ProjectStructure.Part part, string markText, double edgeGap, ValvoNia.Cad.AutoMark.MarkLocation location = ValvoNia.Cad.AutoMark.MarkLocation.Inside, bool skipPartOrigin = false, double? markHeight = null, double? markHeightUpdateLimit = null, ValvoNia.Cad.AutoMark.MarkToolings toolings = ValvoNia.Cad.AutoMark.MarkToolings.Punch | ValvoNia.Cad.AutoMark.MarkToolings.Marking | ValvoNia.Cad.AutoMark.MarkToolings.Angel, ValvoNia.Cad.AutoMark.AutoMarkAngle angle = ValvoNia.Cad.AutoMark.AutoMarkAngle.Beta20)
		{
			Part = part;
			MarkText = markText;
			EdgeGap = edgeGap;
			Location = location;
			SkipPartOrigin = skipPartOrigin;
			MarkHeight = markHeight;
			MarkHeightUpdateLimit = markHeightUpdateLimit;
			Toolings = toolings;
			Angle = angle;
		}
	}
}
