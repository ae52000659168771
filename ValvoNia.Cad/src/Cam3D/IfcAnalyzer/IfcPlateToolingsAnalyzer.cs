/*
 * Analyzes a plate part read from an IFC file and turns its analyzed outline, inner contours and
 * millings into part toolings. Run walks the analyzer chain down to a plate profile, requires at
 * least one solid, runs a plate profile analyzer on the CAD object and stores its position matrix.
 * AddToolings then reads the contour and millings fields into toolings on the front web.
 * ConvertToStandardFlats optionally hands plate parts to the flat converter. GetAnalyzer
 * separately maps a part's section type to a matching profile analyzer.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Analyzer3D;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
	//-----------------------------------------------------------------------
	internal sealed class IfcPlateToolingsAnalyzer : 
		IfcToolingsAnalyzer
	{
		//-----------------------------------------------------------------------
		internal IfcPlateToolingsAnalyzer(IfcAnalyzer cadAnalyzer,
			IFlatStdConverter flatStdConverter = null,
			IRotationChecker rotationChecker = null) : base(cadAnalyzer, flatStdConverter, rotationChecker)
		{
			// Both start null, so AddToolings throws PlateWithNoContour until a contour with an
			// outline has been set.
			contour = null;
			millings = null;
		}
		//-----------------------------------------------------------------------
		internal IfcAnalyzer CadAnalyzer
		{
			get
			{
				// The analyzer is exposed only when it has a CAD file of IFC type; any other file
				// type yields null.
				if (ifcAnalyzer != null)
					if (ifcAnalyzer.CadFile != null)
						if (ifcAnalyzer.CadFile.FileType == CadFileType.IFC)
							return ifcAnalyzer;
				return null;
			}
		}
		//-----------------------------------------------------------------------
		internal Dictionary<string, List<IfcCad3D>> Geometries
		{
			get
			{
				// Null whenever CadAnalyzer is null, including for non-IFC files.
				if (CadAnalyzer != null)
					return CadAnalyzer.Geometries;
				return null;
			}
		}
		//-----------------------------------------------------------------------
		internal Face3D Contour { get { return contour; } }
		//-----------------------------------------------------------------------
		internal List<PartMilling> Millings { get { return millings; } }
		//-----------------------------------------------------------------------
		protected override void Run()
		{
			// Any missing link, or a profile analyzer that does not report a plate, makes Run
			// return silently; only past these checks do errors get thrown.
			if (CadObject != null)
				if (CadObject.Solids != null)
					if (CadAnalyzer != null)
						if (CadAnalyzer.ProfileAnalyzer != null)
							if (CadAnalyzer.ProfileAnalyzer.ProfileType == ProfileType.Plate)
							{
								Profile profile = GetPart().GetProfile();
								if (profile != null)
									if (profile.Type == SectionType.Plate)
									{
										// A plate object without solids is an error, not a skip.
										if (CadObject.Solids.Count <= 0)
											throw new IfcAnalyzerException(IfcAnalyzerExceptionType.NoSolidsInCadObject, "");
										GetPartSolid();
										// The part field is checked after GetPartSolid; if it is
										// still null the plate is reported as having no contour.
										if (part != null)
										{
											ProfilePlateCadAnalyzer profilePlateCad = new ProfilePlateCadAnalyzer(GetPart());
											profilePlateCad.Run(CadObject);
											matrix = CadObject.PartModeler.GetPositionMatrix();
											return;
										}
										throw new IfcAnalyzerException(IfcAnalyzerExceptionType.PlateWithNoContour, "");
									}
								// Reached when the part has no profile or its section type is not
								// Plate.
								throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownProfile, "");
							}
		}
		//-----------------------------------------------------------------------
		protected override void AddToolings()
		{
			Part part = GetPart();
			if (part != null)
				if (contour != null)
					if (contour.Outline != null)
					{
						// Toolings are added only while the part has no contour collection;
						// otherwise the method returns normally without adding anything, millings
						// included.
						if (part.GetToolings().Contours == null)
						{
							Path3D outline = (Path3D)contour.Outline.Clone();
							// A path that is null or has no curves is skipped without error.
							if (outline != null)
								if (outline.Curves != null)
									if (outline.Curves.Count > 0)
									{
										// Optional, controlled by Param.Unpolygonize and using the
										// arc chordal tolerance.
										if (Param.Unpolygonize)
											outline.Unpolygonize(Param.UnpolygonizeArcChordal, null);
										PartContour partContour = new PartContour(PartContourType.Outline, PartPlane.FrontWeb, outline);
										partContour.Process = PartContourProcess.Undefined;
										partContour.Origin = ToolingOrigin.Analyzed;
										part.AddTooling(partContour, -1);
									}
							// Each inner contour becomes an Inline tooling on the front web,
							// treated the same way as the outline.
							if (contour.Inlines != null)
								if (contour.Inlines.Count > 0)
									for (int i = 0; i < contour.Inlines.Count; i++)
									{
										Path3D inline = (Path3D)contour.Inlines[i].Clone();
										if (inline != null)
											if (inline.Curves != null)
												if (inline.Curves.Count > 0)
												{
													if (Param.Unpolygonize)
														inline.Unpolygonize(Param.UnpolygonizeArcChordal, null);
													PartContour partContour = new PartContour(PartContourType.Inline, PartPlane.FrontWeb, inline);
													partContour.Process = PartContourProcess.Undefined;
													partContour.Origin = ToolingOrigin.Analyzed;
													part.AddTooling(partContour, -1);
												}
									}
							// Millings are added unchanged apart from being marked as analyzed.
							if (millings != null)
								if (millings.Count > 0)
									foreach (PartMilling partMilling in millings)
									{
										partMilling.Origin = ToolingOrigin.Analyzed;
										part.AddTooling(partMilling, -1);
									}
						}
						return;
					}
			// Reached when the part, the contour or its outline is null.
			throw new IfcAnalyzerException(IfcAnalyzerExceptionType.PlateWithNoContour, "");
		}
		//-----------------------------------------------------------------------
		protected override void ConvertToStandardFlats()
		{
			Part part = GetPart();
			// Assumes GetPart returns a part; only plate profile items are considered for
			// conversion.
			PartProfileItem item = part.GetPartProfileItem();
			if (item != null && item.ProfileType == ProfileType.Plate)
			{
				// Conversion needs both the FlatStdAnalysis setting and a converter; otherwise
				// nothing happens.
				if (Param.FlatStdAnalysis)
					if (flatStdConverter != null)
						flatStdConverter.TryConvertToFlatStd(part);
			}
		}
		//-----------------------------------------------------------------------
		public static IfcBaseProfileAnalyzer GetAnalyzer(Part part)
		{
			// A null part throws, a part without a profile yields null, and an unlisted section
			// type throws UnknownProfileAnalyzer.
			if (part == null)
				throw new ArgumentNullException();
			if (part.GetProfile() == null)
				return null;
			switch (part.GetProfile().Type)
			{
				case SectionType.I:
					return new ProfileICadAnalyzer(part);
				case SectionType.U:
					return new ProfileUCadAnalyzer(part);
				case SectionType.M:
					return new ProfileMCadAnalyzer(part);
				case SectionType.L:
					return new ProfileLCadAnalyzer(part);
				case SectionType.T:
					return new ProfileTCadAnalyzer(part);
				case SectionType.C:
					// C1, C2 and C3 all use the U analyzer; any other C subtype returns null
					// instead of throwing.
					SectionSubType subType = part.GetProfile().SubType;
					switch (subType)
					{
						case SectionSubType.C1:
						case SectionSubType.C2:
							return new ProfileUCadAnalyzer(part);
						case SectionSubType.C3:
							return new ProfileUCadAnalyzer(part);
					}
					return null;
				case SectionType.B:
					return new ProfileBCadAnalyzer(part);
				// BF sections share the B analyzer.
				case SectionType.BF:
					return new ProfileBCadAnalyzer(part);
				case SectionType.RU:
					return new ProfileRUCadAnalyzer(part);
				case SectionType.RO:
					return new ProfileROCadAnalyzer(part);
				default:
					throw new IfcAnalyzerException(IfcAnalyzerExceptionType.UnknownProfileAnalyzer, "");
			}
		}
		//-----------------------------------------------------------------------
		private Face3D contour;
		//-----------------------------------------------------------------------
		private List<PartMilling> millings;
		//-----------------------------------------------------------------------
	}
	//-----------------------------------------------------------------------
}
