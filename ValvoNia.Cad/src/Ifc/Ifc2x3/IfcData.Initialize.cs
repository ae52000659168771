/*
 * Sets up and fills the Ifc2x3 import state in three overridden steps. Initialize gives every
 * cached entity and lookup table a fresh empty value. ReadData loads DSTV machine files from disk
 * and then reads the model's owner, project, spatial structure, products and welds. AnalyzeData
 * resolves property relationships and then replaces parts from DSTV data. The dictionaries keyed
 * by IfcGloballyUniqueId are what link these steps, so Initialize must run first: ReadDstvFiles
 * and the collectors add to those dictionaries without creating them.
 */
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
		/// Every collection is replaced with a new empty one and every single entity is set to null
		/// rather than cleared in place, so a repeated import starts with no state left over from
		/// the previous model.
		/// </summary>
		protected override void Initialize()
		{
			person = null;
			organization = null;
			application = null;
			project = null;
			lengthUnit = null;
			angleUnit = null;
			// units maps each unit kind to its named unit, while lengthUnit and angleUnit are kept
			// apart and start as null.
			units = new Dictionary<IfcUnitEnum, IfcNamedUnit>();
			// Scale factors start at 1 and the length unit counts as metric; they hold whenever
			// the model assigns no units.
			isLengthUnitMetric = true;
			lengthFactor = 1d;
			angleFactor = 1d;
			context = null;
			// projectCS starts as a default-constructed coordinate system.
			projectCS = new CoordinateSystem3D();
			actors = new Dictionary<IfcGloballyUniqueId, IfcActor>();
			roles = new Dictionary<IfcGloballyUniqueId, List<IfcRole>>();
			// errors and errorNames are keyed by GUID and by name. Dictionary.Add throws on a key
			// that is already present, so writers must check ContainsKey or use the indexer.
			errors = new Dictionary<IfcGloballyUniqueId, bool>();
			errorNames = new Dictionary<string, bool>();
			objects = new Dictionary<IfcGloballyUniqueId, IfcObject>();
			sites = new Dictionary<IfcGloballyUniqueId, IfcSite>();
			buildings = new Dictionary<IfcGloballyUniqueId, IfcBuilding>();
			buildingStoreys = new Dictionary<IfcGloballyUniqueId, IfcBuildingStorey>();
			spaces = new Dictionary<IfcGloballyUniqueId, IfcSpace>();
			assemblies = new Dictionary<IfcGloballyUniqueId, IfcElement>();
			parts = new Dictionary<IfcGloballyUniqueId, IfcElement>();
			buildingParts = new Dictionary<IfcGloballyUniqueId, IfcBuildingElement>();
			placements = new Dictionary<IfcGloballyUniqueId, IfcLocalPlacement>();
			// placesObjects is keyed by an int rather than a GUID and holds a list, so several
			// object GUIDs can share one key.
			placesObjects = new Dictionary<int, List<IfcGloballyUniqueId>>();
			// properties nests three levels: an object GUID, then two string keys, ending at an
			// IfcValue.
			properties = new Dictionary<IfcGloballyUniqueId, Dictionary<string, Dictionary<string, IfcValue>>>();
			materials = new Dictionary<IfcGloballyUniqueId, IfcMaterial>();
			elementTypes = new Dictionary<IfcGloballyUniqueId, IfcElementType>();
			layers = new Dictionary<IfcGloballyUniqueId, IfcPresentationLayerAssignment>();
			geometries = new Dictionary<IfcGloballyUniqueId, IfcShapeRepresentation>();
			otherGeometries = new Dictionary<IfcGloballyUniqueId, Part>();
			profiles = new Dictionary<IfcGloballyUniqueId, IfcProfileDef>();
			coverings = new Dictionary<IfcGloballyUniqueId, IfcCovering>();
			dstvs = new Dictionary<string, Dstv.Dstv>();
			// Each of these RelAggregates and RelContainedInSpatialStructure maps stores exactly
			// one GUID per key GUID, so a key can record only one link.
			sitesRelAggregates = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			buildingsRelAggregates = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			buildingStoreysRelAggregates = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			spacesRelAggregates = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			assembliesRelContainedInSpatialStructure = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			partsRelAggregates = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			assemblyParts = new Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>>();
			assemblyMainParts = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			// Names and numbers are indexed both ways. The string-keyed maps hold lists because
			// several assemblies or parts can share a name or number, while the GUID-keyed maps
			// hold one string per element.
			assemblyByNames = new Dictionary<string, List<IfcGloballyUniqueId>>();
			assemblyByNumbers = new Dictionary<string, List<IfcGloballyUniqueId>>();
			assemblyNames = new Dictionary<IfcGloballyUniqueId, string>();
			assemblyNumbers = new Dictionary<IfcGloballyUniqueId, string>();
			partByNames = new Dictionary<string, List<IfcGloballyUniqueId>>();
			partByNumbers = new Dictionary<string, List<IfcGloballyUniqueId>>();
			partNames = new Dictionary<IfcGloballyUniqueId, string>();
			partNumbers = new Dictionary<IfcGloballyUniqueId, string>();
			assemblyByDrawingNames = new Dictionary<string, List<IfcGloballyUniqueId>>();
			assemblyDrawingNames = new Dictionary<IfcGloballyUniqueId, string>();
			partByAssemblyNames = new Dictionary<string, List<IfcGloballyUniqueId>>();
			partAssemblyNames = new Dictionary<IfcGloballyUniqueId, string>();
			drawingDescriptions = new Dictionary<string, string>();
			welds = new Dictionary<IfcGloballyUniqueId, IfcFastener>();
			weldsByAssembly = new Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>>();
			assemblyWelds = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			weldMainPart = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			weldSecondaryPart = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			products = new Dictionary<IfcGloballyUniqueId, IfcElement>();
			productsByNames = new Dictionary<string, List<IfcGloballyUniqueId>>();
			productNames = new Dictionary<IfcGloballyUniqueId, string>();
			productByAssemblyNames = new Dictionary<string, List<IfcGloballyUniqueId>>();
			productAssemblyNames = new Dictionary<IfcGloballyUniqueId, string>();
			productsRelAggregates = new Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId>();
			assemblyProducts = new Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>>();
		}

		protected override void ReadData()
		{
			// Machine files are read first so dstvs is filled before parts are linked to them
			// later.
			ReadDstvFiles();
			ReadAttributes();
			// The project, its units, context and actors come before structure, properties and
			// products so lengthFactor and angleFactor are set before any measure is scaled.
			ReadProjectData();
			// Sites, buildings, storeys and spaces, then the assemblies contained in them (with
			// their property sets).
			CollectDecomposition(null);
			cad_data(null);
			// Products and welds are read only when the options ask for them. Otherwise their
			// dictionaries stay empty but not null.
			if (options.ImportProducts)
			{
				CollectProducts(null);
			}
			if (options.ImportWelds)
			{
				ReadWelds();
			}
		}

		protected override void AnalyzeData()
		{
			// Relations are analysed first because element and assembly analysis read the parts
			// and assembly links it builds.
			GetIfcPropertyRelationships(null);
			FindMainFinal();
			AssignGroupNames();
			// Parts are replaced from NC data last, once their names and profiles are known.
			ReplacePartsFromDstv();
		}

		private void ReadDstvFiles()
		{
			// Takes fileName up to, but not including, the last match of the first jm.fwd string,
			// and lists the files in that directory that match the second as a search pattern.
			string[] files = Directory.GetFiles(fileName.Substring(0, fileName.LastIndexOf(jm.fwd(45337))), jm.fwd(45332));
			for (int i = 0; i < files.Length; i++)
			{
				// Each file is opened, read and checked on its own, so one invalid file does not
				// stop the others from loading.
				Dstv.DstvFile dstvFile = new Dstv.DstvFile(files[i], options.DstvOptions);
				dstvFile.Read();
				if (dstvFile.IsValid)
				{
					foreach (Dstv.Dstv dstv in dstvFile.DstvCollection)
					{
						// StEntity may be null, which makes piece null. Such entries are skipped
						// along with empty piece values.
						string piece = dstv.StEntity?.Piece;
						// The first entry seen for a piece wins and later duplicates are dropped.
						// Because Directory.GetFiles does not guarantee any order, which duplicate
						// survives can depend on the file system.
						if (!string.IsNullOrEmpty(piece) && !dstvs.ContainsKey(piece))
						{
							dstvs.Add(piece, dstv);
						}
					}
				}
				// The file is closed whether or not it proved valid.
				dstvFile.CloseFile();
			}
		}

		/// <summary>
		/// Each of the three reads sits in its own try block, so a failure reading the person still
		/// lets the organization and application be read. A failure appends one fixed message line
		/// to log, then a line with the exception type and message.
		/// </summary>
		private void ReadAttributes()
		{
			try
			{
				// Leaves person null when the model has no default owning user or person.
				if (model.DefaultOwningUser != null && model.DefaultOwningUser.ThePerson != null)
				{
					person = model.DefaultOwningUser.ThePerson;
				}
			}
			catch (Exception ex)
			{
				log = log + jm.fwd(45369) + Environment.NewLine;
				log = log + ex.GetType()?.ToString() + jm.fwd(45241) + ex.Message + Environment.NewLine;
			}
			try
			{
				// The organization comes from the same default owning user and is read whether or
				// not a person was found.
				if (model.DefaultOwningUser != null && model.DefaultOwningUser.TheOrganization != null)
				{
					organization = model.DefaultOwningUser.TheOrganization;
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
					application = model.DefaultOwningApplication;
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
