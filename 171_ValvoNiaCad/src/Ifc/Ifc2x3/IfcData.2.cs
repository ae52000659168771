using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.PresentationOrganizationResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.XbimExtensions.SelectTypes;
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData
	{
		/// <summary>
		/// Resets every lookup table and factor so a second import on the same instance starts from
		/// an empty state.
		/// </summary>
		protected override void Initialize()
		{
			owningPerson = null;
			owningOrganization = null;
			owningApplication = null;
			ownerHistory = null;
			lengthUnit = null;
			units = new Dictionary<IfcUnitEnum, IfcNamedUnit>();
			unitAssignment = null;
			// Scale factors start at 1 and defaultUnits at true; they hold whenever the model
			// assigns no units.
			defaultUnits = true;
			lengthFactor = 1d;
			angleFactor = 1d;
			worldCoordinateSystem = new CoordinateSystem3D();
			actors = new Dictionary<IfcGloballyUniqueId, IfcActor>();
			actorRoles = new Dictionary<IfcGloballyUniqueId, List<IfcRole>>();
			readObjects = new Dictionary<IfcGloballyUniqueId, bool>();
			readNames = new Dictionary<string, bool>();
			objects = new Dictionary<IfcGloballyUniqueId, IfcObject>();
			sites = new Dictionary<IfcGloballyUniqueId, IfcSite>();
			buildings = new Dictionary<IfcGloballyUniqueId, IfcBuilding>();
			storeys = new Dictionary<IfcGloballyUniqueId, IfcBuildingStorey>();
			rooms = new Dictionary<IfcGloballyUniqueId, IfcSpace>();
			elements = new Dictionary<IfcGloballyUniqueId, IfcElement>();
			containedElements = new Dictionary<IfcGloballyUniqueId, IfcElement>();
			buildingElements = new Dictionary<IfcGloballyUniqueId, IfcBuildingElement>();
			placements = new Dictionary<IfcGloballyUniqueId, IfcLocalPlacement>();
			elementsByKind = new Dictionary<int, List<IfcGloballyUniqueId>>();
			propertySets = new Dictionary<IfcGloballyUniqueId, Dictionary<string, Dictionary<string, IfcValue>>>();
			materials = new Dictionary<IfcGloballyUniqueId, IfcMaterial>();
			elementTypes = new Dictionary<IfcGloballyUniqueId, IfcElementType>();
			layerAssignments = new Dictionary<IfcGloballyUniqueId, IfcPresentationLayerAssignment>();
			shapeRepresentations = new Dictionary<IfcGloballyUniqueId, IfcShapeRepresentation>();
			parts = new Dictionary<IfcGloballyUniqueId, Part>();
			profiles = new Dictionary<IfcGloballyUniqueId, IfcProfileDef>();
			coverings = new Dictionary<IfcGloballyUniqueId, IfcCovering>();
			dstvByPiece = new Dictionary<string, Dstv.Dstv>();
			storeyOfElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			buildingOfStorey = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			siteOfBuilding = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			typeOfElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			materialOfElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			layerOfElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			childrenOfAggregate = new Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>>();
			parentOfElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			elementsByTag = new Dictionary<string, List<IfcGloballyUniqueId>>();
			elementsByName = new Dictionary<string, List<IfcGloballyUniqueId>>();
			elementsByObjectType = new Dictionary<string, List<IfcGloballyUniqueId>>();
			elementsByDescription = new Dictionary<string, List<IfcGloballyUniqueId>>();
			elementNames = new Dictionary<IfcGloballyUniqueId, string>();
			elementTags = new Dictionary<IfcGloballyUniqueId, string>();
			elementObjectTypes = new Dictionary<IfcGloballyUniqueId, string>();
			elementDescriptions = new Dictionary<IfcGloballyUniqueId, string>();
			elementsByMark = new Dictionary<string, List<IfcGloballyUniqueId>>();
			elementMarks = new Dictionary<IfcGloballyUniqueId, string>();
			elementsByProfile = new Dictionary<string, List<IfcGloballyUniqueId>>();
			elementProfiles = new Dictionary<IfcGloballyUniqueId, string>();
			profileNames = new Dictionary<string, string>();
			fasteners = new Dictionary<IfcGloballyUniqueId, IfcFastener>();
			fastenersOfElement = new Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>>();
			elementOfFastener = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			firstConnectedElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			secondConnectedElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			connectionElements = new Dictionary<IfcGloballyUniqueId, IfcElement>();
			assemblyNames = new Dictionary<IfcGloballyUniqueId, string>();
			assembliesByName = new Dictionary<string, List<IfcGloballyUniqueId>>();
			assemblyMarks = new Dictionary<IfcGloballyUniqueId, string>();
			assembliesByMark = new Dictionary<string, List<IfcGloballyUniqueId>>();
			assemblyOfElement = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			elementsOfAssembly = new Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>>();
		}

		protected override void ReadData()
		{
			// Machine files are read first so dstvByPiece is filled before products are linked to
			// pieces later.
			ReadDstvFiles();
			ReadAttributes();
			// Units come before structure, properties and products so lengthFactor and angleFactor
			// are set before any measure is scaled.
			ReadUnits();
			ReadActors(null);
			ReadStructure(null);
			ReadPropertySets(null);
			// Products and welds are optional; when skipped, their lookup tables stay empty and
			// the analysis steps see no entries for them.
			if (options.ImportProducts)
			{
				ReadProducts(null);
			}
			if (options.ImportWelds)
			{
				ReadWelds(null);
			}
		}

		protected override void AnalyzeData()
		{
			// Relations are analysed first because element and assembly analysis read the parent,
			// storey and assembly links it builds.
			AnalyzeRelations();
			AnalyzeElements();
			AnalyzeAssemblies();
		}

		private void ReadDstvFiles()
		{
			// Scans only the folder that holds the model file, so machine files elsewhere are
			// never linked; if the path has no separator, LastIndexOf returns -1 and Substring
			// throws.
			string[] files = Directory.GetFiles(fileName.Substring(0, fileName.LastIndexOf(jm.fwd(45337))), jm.fwd(45332));
			for (int i = 0; i < files.Length; i++)
			{
				Dstv.DstvFile dstvFile = new Dstv.DstvFile(files[i], options.DstvOptions);
				dstvFile.Read();
				if (dstvFile.IsValid)
				{
					foreach (Dstv.Dstv dstv in dstvFile.DstvCollection)
					{
						string piece = dstv.StEntity?.Piece;
						// The first machine file found for a piece mark wins; later duplicates and
						// entries with no piece are dropped, so the result depends on the order
						// Directory.GetFiles returns files.
						if (!string.IsNullOrEmpty(piece) && !dstvByPiece.ContainsKey(piece))
						{
							dstvByPiece.Add(piece, dstv);
						}
					}
				}
				// Closed whether or not the file read as valid, so every file opened here is
				// released before the next one.
				dstvFile.CloseFile();
			}
		}

		private void ReadAttributes()
		{
			// Each owner attribute sits in its own try so a failure reading one is logged and the
			// others are still read.
			try
			{
				// Leaves owningPerson null when the model has no default owning user or person.
				if (model.DefaultOwningUser != null && model.DefaultOwningUser.ThePerson != null)
				{
					owningPerson = model.DefaultOwningUser.ThePerson;
				}
			}
			catch (Exception ex)
			{
				log = log + jm.fwd(45369) + Environment.NewLine;
				// Appends the exception type and message after the context line so the log shows
				// which owner attribute failed.
				log = log + ex.GetType()?.ToString() + jm.fwd(45241) + ex.Message + Environment.NewLine;
			}
			try
			{
				if (model.DefaultOwningUser != null && model.DefaultOwningUser.TheOrganization != null)
				{
					owningOrganization = model.DefaultOwningUser.TheOrganization;
				}
			}
			catch (Exception ex)
			{
				log = log + jm.fwd(45233) + Environment.NewLine;
				log = log + ex.GetType()?.ToString() + jm.fwd(45241) + ex.Message + Environment.NewLine;
			}
			try
			{
				if (model.DefaultOwningApplication != null)
				{
					owningApplication = model.DefaultOwningApplication;
				}
			}
			catch (Exception ex)
			{
				log = log + jm.fwd(45093) + Environment.NewLine;
				log = log + ex.GetType()?.ToString() + jm.fwd(45241) + ex.Message + Environment.NewLine;
			}
		}
	}
}
