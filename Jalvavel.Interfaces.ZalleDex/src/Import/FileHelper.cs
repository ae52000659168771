/*
 * Converts an imported part file (header, drillings and markings) into a CCam object. ToCam drives
 * the conversion: it maps the header profile to a ProfileCam, writes header values as named head
 * entries, initialises the CAM, then adds one hole per drilling and one mark per marking. Holes
 * and marks take their level from ToNiveau and their coordinates from GetCamPoint and ToCamPoint.
 * Lengths and widths are divided by ten before reaching the CAM, as are angle point coordinates,
 * while plate coordinates pass unchanged.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;
using System;
using Jalvavel.Interfaces.ZalleDex.File;

namespace Jalvavel.Interfaces.ZalleDex.Import
{
	public static class FileHelper
	{
		public static ProfileCam ToProfileCam(this IProfile profile)
		{
			if (profile == null) throw new ArgumentNullException(nameof(profile));

			// Dispatch relies on ProfileType; the cast fails if ProfileType disagrees with the
			// actual object type, and any type other than angle or plate reaches the
			// ArgumentException.
			if (profile.ProfileType == ProfileType.Angle) return ToProfileCam((AngleProfile)profile);
			if (profile.ProfileType == ProfileType.Plate) return ToProfileCam((PlateProfile)profile);

			throw new ArgumentException("Type de profil non géré par le CAM");
		}

		public static ProfileCam ToProfileCam(this PlateProfile profile)
		{
			if (profile == null) throw new ArgumentNullException(nameof(profile));

			return new ProfileCam()
			{
				Category = Profile_Category.PLATE,
				A = profile.Thickness
			};
		}

		public static ProfileCam ToProfileCam(this AngleProfile profile)
		{
			if (profile == null) throw new ArgumentNullException(nameof(profile));

			return new ProfileCam()
			{
				Category = Profile_Category.L,
				H = profile.WebHeight,
				B = profile.FlangeHeight,
				A = profile.Thickness
			};
		}

		public static CCam ToCam(this PartFile part)
		{
			if (part == null) throw new ArgumentNullException(nameof(part));

			CCam cam = new CCam { nom = Variables.TempImportCamFileName, type = CamEntitee.Implantation };

			// Converting the profile before writing any head entry means an unsupported profile
			// throws before the CAM is filled.
			var profileCam = part.Header.Profile.ToProfileCam();

			cam.WriteHead("Projet", part.Header.ProjectName);
			cam.WriteHead("Entete1", "Defaut");
			cam.WriteHead("Entete2", "Defaut");
			cam.WriteHead("Entete3", "F");
			cam.WriteHead("Repere", part.Header.PartName);
			cam.WriteHead("Origine", "F");
			// The "F" format uses the current culture, so a length of 12345 becomes "1234.50" with
			// that culture's decimal separator.
			cam.WriteHead("Piece", string.Format("{0:F}", part.Header.Length / 10.0));

			if (part.Header.Profile.ProfileType == ProfileType.Plate)
			{
				cam.WriteHead("Largeur", string.Format("{0:F}", part.Header.Width / 10.0));
				// A plate's profile name is the millimetre gusset prefix followed directly by the
				// thickness.
				cam.WriteHead("NomProfile", string.Format("{0}{1}", Param.GetGussetPrefix(Unite.mm), ((PlateProfile)part.Header.Profile).Thickness));
			}
			else if (part.Header.Profile.ProfileType == ProfileType.Angle)
			{
				cam.WriteHead("NomProfile", ((AngleProfile)part.Header.Profile).ProfileName);
			}

			cam.WriteHead("ProfileType", profileCam.Category.ToString());
			cam.WriteHead("Materiau", part.Header.MaterialName);
			// Width is passed for angles too, scaled the same way as in the head entries.
			cam.InitCam(profileCam, part.Header.Length / 10.0, part.Header.Width / 10.0, Unite.mm, true);

			foreach (var drilling in part.DrillingList)
			{
				var hole = drilling.ToCamHole(part.Header.Profile.ProfileType);
				// The reference depends on hole.niv, so it can only be computed after ToCamHole
				// has set the level.
				hole.Ref = CCam.GetDefaultHoleReference(hole.niv, cam.Shape.Reference);
				cam.Hole.Add(hole);
			}

			foreach (var marking in part.MarkingList)
			{
				var mark = marking.ToCamMark(part.Header.Profile.ProfileType);
				cam.Mark.Add(mark);
			}

			return cam;
		}

		/// <summary>
		/// Web maps to Dessus and Flange to Dessous; any other value throws.
		/// </summary>
		public static Niveau ToNiveau(this Jalvavel.Interfaces.ZalleDex.File.Face face)
		{
			switch (face)
			{
				case Jalvavel.Interfaces.ZalleDex.File.Face.Web: return Niveau.Dessus;
				case Jalvavel.Interfaces.ZalleDex.File.Face.Flange: return Niveau.Dessous;
				default: throw new ArgumentOutOfRangeException("face");
			}
		}

		public static CamPoint GetCamPoint<T>(this T tooling, ProfileType profileType) where T : Tooling
		{
			return ToCamPoint(tooling.Location, tooling.Face, profileType);
		}

		public static CamHole ToCamHole(this Drilling drilling, ProfileType profileType)
		{
			var hole = new CamHole();

			hole.niv = drilling.Face.ToNiveau();
			CamHelper.SetPoint(hole, drilling.GetCamPoint(profileType));
			hole.Type = CamHoleType.De_base;
			hole.Dia = drilling.Diameter;

			return hole;
		}

		public static CamMark ToCamMark(this Jalvavel.Interfaces.ZalleDex.File.Marking marking, ProfileType profileType)
		{
			var mark = new CamMark();

			mark.niv = marking.Face.ToNiveau();
			CamHelper.SetPoint(mark, marking.GetCamPoint(profileType));
			mark.Text = marking.Text;

			return mark;
		}

		public static CamPoint ToCamPoint(this Point point, Face face, ProfileType profileType)
		{
			if (point == null) throw new ArgumentNullException(nameof(point));

			var camPoint = new CamPoint();

			// Only angle coordinates are scaled: an angle X of 250 becomes 25.0, while a plate X
			// of 250 stays 250.
			if (profileType == ProfileType.Angle) camPoint.X = point.X / 10.0;
			else camPoint.X = point.X;

			// The point's Y goes into CamPoint.Y on the web and into CamPoint.Z on the flange,
			// negated for angles, so a web Y of 40 on an angle becomes -4.0; the unused axis keeps
			// its default.
			switch (face)
			{
				case Face.Web:
				{
					if (profileType == ProfileType.Angle) camPoint.Y = -point.Y / 10.0;
					else camPoint.Y = point.Y;
				}
					break;
				case Face.Flange:
				{
					if (profileType == ProfileType.Angle) camPoint.Z = -point.Y / 10.0;
					else camPoint.Z = point.Y;
				}
					break;
				default: throw new ArgumentOutOfRangeException(nameof(face));
			}

			return camPoint;
		}
	}
}
