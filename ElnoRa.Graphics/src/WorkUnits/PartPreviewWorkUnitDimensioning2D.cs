/*
 * Builds the 2D dimensioning layout of a part. LoadGraphicsData copies the part's solid groups
 * into inherited fields, picking some groups by profile type and stopping as soon as cancellation
 * is seen, and records the profile category. CalculateViewTransformation uses that category to
 * choose a dimensioning row from the shop drawing options, and the row's flags decide where each
 * projected view goes. It fills transformationsView with one transformation per ElementFace, so
 * LoadGraphicsData has to run first for the category to match the current part.
 */
using devDept.Eyeshot.Entities;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.WorkUnits
{

	public class PartPreviewWorkUnitDimensioning2D : PartPreviewWorkUnitSolid2D
	{
		/// <summary>
		/// Set by LoadGraphicsData and read by CalculateViewTransformation, whose text is compared
		/// with each RowDim.Category.
		/// </summary>
		private Profile_Category profileCategory;
		public PartPreviewWorkUnitDimensioning2D(ViewportEyeshot2D viewport)
			: base(viewport)
		{
			
		}
		/// <summary>
		/// Returns true only when the graphics object is a part with non-null Entities and Part and
		/// no cancellation was seen; every other path returns false, possibly after some fields
		/// were already overwritten.
		/// </summary>
		protected override bool LoadGraphicsData()
		{
			SetProgressBarText(Traduction.TradWord("Mise en plan"));
			// A false refresh aborts before any field is assigned.
			if (!RefreshProgressBar())
			{
				return false;
			}
			if (graphics.Type == ObjectType.Part)
			{
				PartObject partObject = (PartObject)graphics;
				if (partObject.Entities != null)
				{
					if (partObject.Part != null)
					{
						//1
						PartGraphics part = partObject.Part;
						//Le pourtour
						profileItemGraphics = part.FastPartProfileSolid;
						//2
						//Profile
						profileType = part.GetProfileType();
						//Quelle Catégorie de profil
						profileCategory = part.CAM.Profile;
						// Cancellation is polled after each group, so an abort keeps the groups
						// copied so far while later fields keep their previous values.
						if (IsCanceled())
						{
							return false;
						}
						//3
						//Le pourtour
						if (profileType == ProfileType.Structure)
						{
							// Outline, inner holes, chamfers and folds are copied only for
							// Structure profiles, breaks and macros only for Tube profiles;
							// otherwise those fields are left as they were.
							outlineGraphics = part.OutlineSolids;
						}
						if (IsCanceled())
						{
							return false;
						}
						//4
						//Les Trous intérieurs
						if (profileType == ProfileType.Structure)
						{
							inlineGraphics = part.InlineSolids;
						}
						if (IsCanceled())
						{
							return false;
						}
						//5
						//Les Chanfreins
						if (profileType == ProfileType.Structure)
						{
							chamferGraphics = part.ChamferSolids;
						}
						if (IsCanceled())
						{
							return false;
						}
						//6
						//Les coupes
						if (profileType == ProfileType.Tube)
						{
							breakGraphics = part.BreakSolids;
						}
						if (IsCanceled())
						{
							return false;
						}
						//7
						//Des macros (Liberté)
						if (profileType == ProfileType.Tube)
						{
							macroGraphics = part.MacroSolids;
						}
						if (IsCanceled())
						{
							return false;
						}
						//8
						//les lead-cut
						leadcutGraphics = part.LeadcutSolids;
						if (IsCanceled())
						{
							return false;
						}
						//9
						//les Usinage 2D (toolpath)
						toolpathGraphics = part.ToolpathSolids;
						if (IsCanceled())
						{
							return false;
						}
						//10
						//Les plis
						if (profileType == ProfileType.Structure)
						{
							foldGraphics = part.FoldSolids;
						}
						if (IsCanceled())
						{
							return false;
						}
						//11
						//FastScribing
						scribingGraphics = part.FastScribingSolids;
						if (IsCanceled())
						{
							return false;
						}
						//12
						//FastHole
						holeGraphics = part.FastHoleSolids;
						if (IsCanceled())
						{
							return false;
						}
						//13
						//FastMilling
						millingGraphics = part.FastMillingSolids;
						if (IsCanceled())
						{
							return false;
						}
						//14
						//FastMarquage
						markingGraphics = part.FastMarkingSolids;
						if (IsCanceled())
						{
							return false;
						}
						//15
						//Hole Legend (if exist)
						holeLegendGraphics = part.HoleLegends;
						if (IsCanceled())
						{
							return false;
						}

						// Lead-cuts, toolpaths, scribing, holes, milling, marking and hole legends
						// are copied whatever the profile type.
						return true;
					}
				}
			}
			// Non-part graphics, or a part object lacking Entities or Part, loads nothing.
			return false;
		}
		/// <summary>
		/// Each view is composed as translate-to-origin, rotation, layout translation and a final Z
		/// shift; every new Transformation multiplies on the left, so it is applied after those
		/// already combined.
		/// </summary>
		protected override void CalculateViewTransformation(Entity part)
		{
			// Returning here happens before transformationsView is recreated, so the previous
			// call's dictionary stays in place.
			if (part == null)
			{
				return;
			}

			// Every branch below adds each ElementFace key once, so Add never meets a duplicate.
			transformationsView = new Dictionary<ElementFace, Transformation>();
			ShopDrawingOptions option = viewport.Manager.Options.ShopDrawingOptions;

			bool ame = true;
			bool ameArriere = true;
			bool aileSuperieure = true;
			bool aileInferieure = true;
			// The four flags default to true and are overwritten from the first row whose Category
			// equals the profile category's text; an empty list keeps the defaults.
			if (option.ListRowDim.Count > 0)
			{
				if (option.ListRowDim.Where(l => l.Category.Equals(profileCategory.ToString())).ToList().Count > 0)
				{
					RowDim row = option.ListRowDim.Where(l => l.Category.Equals(profileCategory.ToString())).ToList()[0];
					ame = row.Ame;
					ameArriere = row.AmeArriere;
					aileSuperieure = row.AileSuperieure;
					aileInferieure = row.AileInferieure;
					bool gauche = row.Gauche;
					bool droite = row.Droite;
				}
				else if (option.ListRowDim.Where(l => l.Category.Equals(string.Empty)).ToList().Count > 0)
				{
					// When no row matches the category, the row with an empty Category is used as
					// the fallback; if that row is also absent, the all-true defaults are kept.
					RowDim row = option.ListRowDim.Where(l => l.Category.Equals(string.Empty)).ToList()[0];
					ame = row.Ame;
					ameArriere = row.AmeArriere;
					aileSuperieure = row.AileSuperieure;
					aileInferieure = row.AileInferieure;
					bool gauche = row.Gauche;
					bool droite = row.Droite;
				}
			}

			//Always we start with identity transformation
			Transformation finalTransformation = new Identity();

			//First translate part point to local coordinate
			finalTransformation = new Translation(new Vector3D(-1 * part.BoxMin.X, -1 * part.BoxMin.Y, -1 * part.BoxMin.Z)) * finalTransformation;

			// The top view (ElementFace.Face) keeps the part's orientation at x 0..BoxSize.X, y
			// 0..BoxSize.Y. Each view's last Z shift makes its highest Z equal -1; for the top, z
			// 0..BoxSize.Z shifted by -BoxSize.Z-1 gives -BoxSize.Z-1..-1.
			if(option.Representation == RepresentationMode.Package)
			{
				//part à plat sur son centre, dans le sens de l'identité, les points finaux seront par opposition
				Transformation top = new Identity() * finalTransformation;
				top = new Translation(new Vector3D(0, 0, -1 * part.BoxSize.Z - 1)) * top;
				transformationsView.Add(ElementFace.Face, top);


				//définition de tout les emplacements des faces (face arrière)
				Transformation back = new Identity() * finalTransformation;
				// Rotating +90° about X maps (x, y, z) to (x, -z, y), so the back view spans y
				// -BoxSize.Z..0 and z 0..BoxSize.Y.
				back = new Rotation(Math.PI / 2, Vector3D.AxisX) * back;
				if (ame)
				{
					// With ame the back view sits one gap above the top view: for Y 200, Z 10,
					// ViewGap 50 the shift is 260, giving y 250..260. Without it, it takes the
					// band y BoxSize.Y-BoxSize.Z..BoxSize.Y.
					back = new Translation(new Vector3D(0,
					part.BoxSize.Y + option.ViewGap + part.BoxSize.Z,
					0)) * back;
				}
				else
				{
					back = new Translation(new Vector3D(0, part.BoxSize.Y, 0)) * back;
				}
				back = new Translation(new Vector3D(0, 0, -1 * part.BoxSize.Y - 1)) * back;
				transformationsView.Add(ElementFace.Back, back);


				//définition de tout les emplacements des faces (face du dessous)
				Transformation bottom = new Identity() * finalTransformation;
				// Rotating -90° about X maps (x, y, z) to (x, z, -y), so the bottom view spans y
				// 0..BoxSize.Z and z -BoxSize.Y..0.
				bottom = new Rotation(-Math.PI / 2, Vector3D.AxisX) * bottom;
				if (ame)
				{
					// With ame the bottom view sits one gap below the top view (Z 10, ViewGap 50
					// gives y -60..-50); otherwise aileSuperieure puts it one gap below the back
					// view's band, and with neither flag it takes that band.
					bottom = new Translation(new Vector3D(0,
						-option.ViewGap - part.BoxSize.Z,
						0)) * bottom;
				}
				else
				if (aileSuperieure)
				{
					bottom = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z * 2 - option.ViewGap,
						0)) * bottom;
				}
				else
				{
					bottom = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z,
						0)) * bottom;
				}
				bottom = new Translation(new Vector3D(0, 0, -1)) * bottom;
				transformationsView.Add(ElementFace.Bottom, bottom);


				//définition de tout les emplacements des faces (face avant)
				Transformation front = new Identity() * finalTransformation;
				// Rotating 180° about X maps (x, y, z) to (x, -y, -z), so the front view spans y
				// -BoxSize.Y..0.
				front = new Rotation(Math.PI, Vector3D.AxisX) * front;
				// The branches cover every flag combination. With ame and aileInferieure the front
				// view stacks below the bottom view: Y 200, Z 10, ViewGap 50 gives shift -110 and
				// y -310..-110, 50 below the bottom view's -60.
				if (ame && aileInferieure)
				{
					front = new Translation(new Vector3D(0,
						-option.ViewGap - part.BoxSize.Z - option.ViewGap,
						0)) * front;
				}
				else
				if (ame && !aileInferieure)
				{
					front = new Translation(new Vector3D(0,
						-option.ViewGap,
						0)) * front;
				}
				else
				if (!ame && aileSuperieure && aileInferieure)
				{
					front = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z * 2 - option.ViewGap * 2,
						0)) * front;
				}
				else
				if ((!ame && aileSuperieure && !aileInferieure) || (!ame && !aileSuperieure && aileInferieure))
				{
					front = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z - option.ViewGap,
						0)) * front;
				}
				else
				if (!ame && !aileSuperieure && !aileInferieure)
				{
					front = new Translation(new Vector3D(0,
						part.BoxSize.Y,
						0)) * front;
				}

				front = new Translation(new Vector3D(0, 0, -1)) * front;
				transformationsView.Add(ElementFace.Front, front);

				Transformation left = new Identity() * finalTransformation;
				// Rotating -90° about Y maps (x, y, z) to (-z, y, x), so the left view spans x
				// -BoxSize.Z..0 and z 0..BoxSize.X.
				left = new Rotation(-Math.PI / 2, Vector3D.AxisY) * left;

				// With all four flags the left view spans x ViewGap..ViewGap+BoxSize.Z; otherwise
				// it starts one gap past the top view's right edge.
				if (ame && ameArriere && aileSuperieure && aileInferieure)
				{
					left = new Translation(new Vector3D(
						option.ViewGap + part.BoxSize.Z,
					0,
					0)) * left;
				}
				else
				{
					left = new Translation(new Vector3D(
						option.ViewGap + part.BoxSize.X + part.BoxSize.Z,
						0,
						0)) * left;
				}
				left = new Translation(new Vector3D(0, 0, -1 - part.BoxSize.X)) * left;
				transformationsView.Add(ElementFace.Left, left);

				Transformation right = new Identity() * finalTransformation;
				// Rotating +90° about Y maps (x, y, z) to (z, y, -x), so the right view spans x
				// 0..BoxSize.Z; with all four flags it ends at x 0, touching the top view's left
				// edge, otherwise one gap further left.
				right = new Rotation(Math.PI / 2, Vector3D.AxisY) * right;
				if (ame && ameArriere && aileSuperieure && aileInferieure)
				{
					right = new Translation(new Vector3D(
						-1 * part.BoxSize.Z,
						0,
						0)) * right;
				}
				else
				{
					right = new Translation(new Vector3D(
						-1 * part.BoxSize.Z - option.ViewGap,
						0,
						0)) * right;
				}
				right = new Translation(new Vector3D(0, 0, -1)) * right;

				transformationsView.Add(ElementFace.Right, right);

				return;
			}
			// Peerless keeps Package's rotations and Z shifts but swaps the sides of the back and
			// bottom views; any other representation mode leaves transformationsView empty.
			if (option.Representation == RepresentationMode.Peerless)
			{
				//part à plat sur son centre, dans le sens de l'identité, les points finaux seront par opposition
				Transformation top = new Identity() * finalTransformation;
				top = new Translation(new Vector3D(0, 0, -1 * part.BoxSize.Z - 1)) * top;
				transformationsView.Add(ElementFace.Face, top);


				//définition de tout les emplacements des faces (face arrière)
				Transformation back = new Identity() * finalTransformation;
				back = new Rotation(Math.PI / 2, Vector3D.AxisX) * back;
				if (ame)
				{
					// With ame the back view sits one gap below the top view; without it, it takes
					// the band y BoxSize.Y-BoxSize.Z..BoxSize.Y when aileInferieure is cleared, or
					// the band one gap below that when set.
					back = new Translation(new Vector3D(0, -option.ViewGap, 0)) * back;
				}
				else
				if (!aileInferieure)
				{
					back = new Translation(new Vector3D(0, part.BoxSize.Y, 0)) * back;
				}
				else
				{
					back = new Translation(new Vector3D(0, part.BoxSize.Y - part.BoxSize.Z - option.ViewGap, 0)) * back;
				}
				back = new Translation(new Vector3D(0, 0, -1 * part.BoxSize.Y - 1)) * back;
				transformationsView.Add(ElementFace.Back, back);


				//définition de tout les emplacements des faces (face du dessous)
				Transformation bottom = new Identity() * finalTransformation;
				bottom = new Rotation(-Math.PI / 2, Vector3D.AxisX) * bottom;
				if (ame)
				{
					// With ame the bottom view spans y
					// BoxSize.Y+ViewGap..BoxSize.Y+ViewGap+BoxSize.Z, one gap above the top view.
					bottom = new Translation(new Vector3D(0,
						part.BoxSize.Y + option.ViewGap,
						0)) * bottom;
				}
				else
				{
					bottom = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z,
						0)) * bottom;
				}
				bottom = new Translation(new Vector3D(0, 0, -1)) * bottom;
				transformationsView.Add(ElementFace.Bottom, bottom);


				//définition de tout les emplacements des faces (face avant)
				Transformation front = new Identity() * finalTransformation;
				front = new Rotation(Math.PI, Vector3D.AxisX) * front;
				// The ame cases here test aileSuperieure instead of aileInferieure; with both set
				// the front view ends at y -2·ViewGap-BoxSize.Z, one gap below the back view.
				if (ame && aileSuperieure)
				{
					front = new Translation(new Vector3D(0,
						-option.ViewGap - part.BoxSize.Z - option.ViewGap,
						0)) * front;
				}
				else
				if (ame && !aileSuperieure)
				{
					front = new Translation(new Vector3D(0,
						-option.ViewGap,
						0)) * front;
				}
				else
				if (!ame && aileSuperieure && aileInferieure)
				{
					front = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z * 2 - option.ViewGap * 2,
						0)) * front;
				}
				else
				if ((!ame && aileSuperieure && !aileInferieure) || (!ame && !aileSuperieure && aileInferieure))
				{
					front = new Translation(new Vector3D(0,
						part.BoxSize.Y - part.BoxSize.Z - option.ViewGap ,
						0)) * front;
				}
				else
				if (!ame && !aileSuperieure && !aileInferieure)
				{
					front = new Translation(new Vector3D(0,
						part.BoxSize.Y,
						0)) * front;
				}

				front = new Translation(new Vector3D(0, 0, -1)) * front;
				transformationsView.Add(ElementFace.Front, front);

				// Left and right placement repeats the Package rules.
				Transformation left = new Identity() * finalTransformation;
				left = new Rotation(-Math.PI / 2, Vector3D.AxisY) * left;

				if (ame && ameArriere && aileSuperieure && aileInferieure)
				{
					left = new Translation(new Vector3D(
						option.ViewGap + part.BoxSize.Z,
						0,
						0)) * left;
				}
				else
				{
					left = new Translation(new Vector3D(
						option.ViewGap + part.BoxSize.X + part.BoxSize.Z,
						0,
						0)) * left;
				}
				left = new Translation(new Vector3D(0, 0, -1 - part.BoxSize.X)) * left;
				transformationsView.Add(ElementFace.Left, left);

				Transformation right = new Identity() * finalTransformation;
				right = new Rotation(Math.PI / 2, Vector3D.AxisY) * right;
				if (ame && ameArriere && aileSuperieure && aileInferieure)
				{
					right = new Translation(new Vector3D(
						-1 * part.BoxSize.Z,
						0,
						0)) * right;
				}
				else
				{
					right = new Translation(new Vector3D(
						-1 * part.BoxSize.Z - option.ViewGap,
						0,
						0)) * right;
				}
				right = new Translation(new Vector3D(0, 0, -1)) * right;
				transformationsView.Add(ElementFace.Right, right);

				return;
			}
		}
	}
}
