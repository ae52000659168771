using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;
using Material = devDept.Graphics.Material;

namespace ValvoNia.Cad.Step
{
	/// <summary>
	/// Information of step file/file
	/// </summary>
	[Serializable()]
	public class StepFile : Import.CadImportFile, IStepFile, ICadGraphicsFile, ICadFile, ICadObject, ICloneable
	{
		#region Private Attribute(s)

		#region Reader

		/// <summary>
		/// Reader
		/// </summary>
		private ReadSTEP? reader;

		#endregion Reader

		#region Cam3D

		/// <summary>
		/// Cam3D
		/// </summary>
		private Cam3D.Cam3D cam3D;

		#endregion Cam3D

		#region Entities

		/// <summary>
		/// Entities
		/// </summary>
		private List<Entity>? entities;

		#endregion Entities

		#region Blocks (new)

		/// <summary>
		/// Blocks
		/// </summary>
		private List<Block>? blocks;

		#endregion Blocks (new)

		#region Units (new)

		/// <summary>
		/// Units
		/// </summary>
		private linearUnitsType units;

		#endregion Units (new)

		#region Layers (new)

		/// <summary>
		/// Layers
		/// </summary>
		private List<Layer>? layers;

		#endregion Layers (new)

		#region Materials

		/// <summary>
		/// Materials
		/// </summary>
		private List<Material>? materials;

		#endregion Materials

		#region Result (new)

		/// <summary>
		/// Result
		/// </summary>
		private bool result;

		#endregion Result (new)

		#region UserAttributes (new)

		/// <summary>
		/// User attributes
		/// </summary>
		private List<StepUserDefinedAttribute>? userAttributes;

		#endregion UserAttributes (new)

		#endregion Private Attribute(s)

		#region Public Properties

		#region FileType

		/// <summary>
		/// Gets the type of the file.
		/// </summary>
		/// <value>
		/// The type of the file.
		/// </value>
		public CadFileType FileType => CadFileType.STEP;

		#endregion FileType

		#region IsLoaded

		/// <summary>
		/// Is file really loaded
		/// </summary>
		/// <value>
		/// true if [is loaded]; otherwise, false.
		/// </value>
		public bool IsLoaded => (reader is null) is false;

		#endregion IsLoaded

		#region IsValid

		/// <summary>
		/// Is this file valid
		/// </summary>
		/// <value>
		/// true if this instance is valid; otherwise, false.
		/// </value>
		public bool IsValid
		  => (IsLoaded) ? result: string.IsNullOrEmpty(filePath) is false && File.Exists(filePath);

		#endregion IsValid

		#region GraphicsResult

		/// <summary>
		/// Graphics result
		/// </summary>
		public bool GraphicsResult => result;

		#endregion
		#region GraphicsUnit

		/// <summary>
		/// GraphicsUnit
		/// </summary>
		public int GraphicsUnit => (int)units;

		#endregion GraphicsUnit
		#region GraphicsEntities

		/// <summary>
		/// GraphicsEntities
		/// </summary>
		public List<object>? GraphicsEntities
		  => (entities is null) is false
		  ? new List<object>().Also(l => entities.ForEach(e => l.Add(e)))

		  : null;

		#endregion GraphicsEntities

		#region GraphicsMaterials

		/// <summary>
		/// GraphicsMaterials
		/// </summary>
		public List<object>? GraphicsMaterials
		  => (materials is null) is false
		  ? new List<object>().Also(l => materials.ForEach(e => l.Add(e)))

		  : null;

		#endregion GraphicsMaterials
		#region GraphicsLayers

		/// <summary>
		/// GraphicsLayers
		/// </summary>
		public List<object>? GraphicsLayers
		  => (layers is null) is false
		  ? new List<object>().Also(l => layers.ForEach(e => l.Add(e)))

		  : null;

		#endregion GraphicsLayers
		#region GraphicsBlocks

		/// <summary>
		/// GraphicsBlocks
		/// </summary>
		public List<object>? GraphicsBlocks
		  => (blocks is null) is false
		  ? new List<object>().Also(l => blocks.ForEach(e => l.Add(e)))

		  : null;

		#endregion GraphicsBlocks
		#region GraphicsLineTypes

		/// <summary>
		/// GraphicsLineTypes
		/// </summary>
		public List<object>? GraphicsLineTypes
		  => null;

		#endregion GraphicsLineTypes
		#region GraphicsTextStyles

		/// <summary>
		/// GraphicsTextStyles
		/// </summary>
		public List<object>? GraphicsTextStyles
		  => null;

		#endregion GraphicsTextStyles

		#region Cam3D
		/// <summary>
		/// Gets or sets the cam3 d.
		/// </summary>
		/// <value>
		/// The cam3 d.
		/// </value>
		public Cam3D.Cam3D Cam3D { get => cam3D; set => cam3D = value; }
		#endregion Cam3D

		#region NbEntities

		/// <summary>
		/// Number of entities
		/// </summary>
		public int NbEntities
		  => IsLoaded
		  ? entities is not null
			? entities.Count
			: 0
		  : 0;

		#endregion NbEntities

		#region Blocks (new)
		/// <summary>
		/// Gets the blocks.
		/// </summary>
		/// <value>
		/// The blocks.
		/// </value>
		public List<Block>? Blocks { get => blocks; set => blocks = value; }
		#endregion Blocks

		#region Layers (new)
		/// <summary>
		/// Gets the layers.
		/// </summary>
		/// <value>
		/// The layers.
		/// </value>
		public List<Layer>? Layers { get => layers; set => layers = value; }
		#endregion Layers (new)

		#region Materials

		/// <summary>
		/// Gets or sets the materials.
		/// </summary>
		/// <value>
		/// The materials.
		/// </value>
		public List<Material>? Materials { get => materials; set => materials = value; }

		#endregion Materials

		#region Entities

		/// <summary>
		/// Gets or sets the entities.
		/// </summary>
		/// <value>
		/// The entities.
		/// </value>
		public List<Entity>? Entities { get => entities; set => entities = value; }

		#endregion Entities

		#region Units
		/// <summary>
		/// Gets the units.
		/// </summary>
		/// <value>
		/// The units.
		/// </value>
		public linearUnitsType Units => units;
		#endregion Units

		#endregion Public Properties

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StepFile"/> class.
		/// </summary>
		public StepFile()
		{
			// All collections are created here so that Read can add to them without null checks.
			filePath = string.Empty;

			reader = null;

			blocks = new();

			units = linearUnitsType.Unitless;

			result = false;

			entities = new();
			materials = new();
			layers = new();

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StepFile"/> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public StepFile(string fileName)
		  : this() => filePath = fileName;

		/// <summary>
		/// Initializes a new instance of the <see cref="StepFile"/> class.
		/// </summary>
		/// <param name="clone">The clone.</param>
		public StepFile(StepFile clone)
		  : this()
		{
			// A clone copies only the path. The loaded reader, entities and parts are not copied,
			// so the clone must be read again.
			if (string.IsNullOrEmpty(clone.FilePath) is false)
			  filePath = (string)clone.FilePath.Clone();
		}
		#endregion Constructors

		#region Public Method(s)

		#region IsConverter

		/// <summary>
		/// Determines whether this instance is converter.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance is converter; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool IsConverter() => true;

		#endregion IsConverter

		#region Read

		/// <summary>
		/// Reads this instance.
		/// </summary>
		/// <returns>
		///   <c>true</c> if [is valid]; otherwise, <c>false</c>.
		/// </returns>
		public bool Read()
		{
			// Reading happens only once: once the reader is set, later calls skip the import and
			// return the stored result.
			if (reader is null)
			{
				result = false;
				// A null or empty path, or a missing file, leaves the result false and records no
				// error.
				if (string.IsNullOrEmpty(filePath) is false && File.Exists(filePath))
				{
					string textContent = File.ReadAllText(filePath,
					  ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
					if (string.IsNullOrEmpty(textContent) is false)
					{
						// User-defined attributes are parsed from the raw text with the configured
						// code page, before the geometry import reads the same file again as
						// bytes.
						userAttributes = StepUserDefinedAttributeParser
						  .Parse(textContent);
						// The STEP reader is given its own in-memory copy of the bytes, so the
						// file is not held open during the import.
						MemoryStream stlStream = new(File.ReadAllBytes(filePath));
						try
						{
							Design design = ValvoNia.Cad.Graphics.EyeshotHelper
							  .Build3DEnvironment();

							try
							{
								if (stlStream is null)
								  throw new UnauthorizedAccessException();

								// Setting the reader here makes IsLoaded true, and this holds even
								// if the import below throws.
								reader = new ReadSTEP(stlStream);
								reader.Simplify = true;
								design.DoWork(reader);
								result = reader.Result;

								if (result)
								{
									units = reader.Units;
									foreach (Block block in reader.Blocks)
									{
										// The factor comes from the block's own units, so it must
										// be read before the block is marked as millimetres below.
										double scale = devDept.Geometry.Utility.GetUnitsToMmFactor(block.Units);
										foreach (Entity entity in block.Entities)
										{
											// Only the nested block references are scaled; the
											// block's own geometry keeps its coordinates.
											if (entity is BlockReference)
											  entity.Scale(scale);
										}
										// After this, every block is labelled as millimetres
										// whatever its source unit.
										block.Units = linearUnitsType.Millimeters;
									}
									for (int i = 0; i < reader.Layers.Count; i++)
									{
										layers.Add(reader.Layers[i]);
									}
									// The list starts with every block name. Any block referenced
									// from another block or from a top-level entity is removed, so
									// what remains are root blocks that nothing places.
									List<string> usedBlocks = new();
									usedBlocks
									  .AddRange(reader.Blocks.Select(b => b.Name)
											.ToList());
									for (int i = 0; i < reader.Blocks.Count; i++)
									{
										blocks.Add(reader.Blocks[i]);
										for (int n = 0; n < reader.Blocks[i].Entities.Count;
										  n++)
										{
											if (reader.Blocks[i].Entities[n] is
											  BlockReference)
											  usedBlocks
												.Remove(((BlockReference)reader
												  .Blocks[i].Entities[n]).BlockName);
										}
									}
									for (int i = 0; i < reader.Entities.Length; i++)
									{
										entities.Add(reader.Entities[i]);
										if (reader.Entities[i] is
										  BlockReference)
										{
											usedBlocks
											  .Remove(((BlockReference)reader
												.Entities[i]).BlockName);
										}
									}
									foreach (string usedBlock in usedBlocks)
									{
										// Each unreferenced root block gets an identity-placed
										// reference at top level, so its contents are not lost.
										// Model space is excluded because its entities are added
										// directly below.
										if (usedBlock !=
										  "*ModelSpace")
										{
											entities
											  .Add(new BlockReference
												(usedBlock));
										}
									}
									Block? modelSpace = blocks
									  .Where(b => b.Name == "*ModelSpace")
									  .FirstOrDefault();
									if (modelSpace is not null)
									{
										// Model-space entities join the top-level list after the
										// root references.
										entities.AddRange(modelSpace.Entities);
									}
								}
								else
								{
									// A failed reader result records a file-read error; exceptions
									// below are only logged.
									errors.Add(new(Import.CadImportErrorLevel.Error,
									  Import.CadImportErrorMessage.FileRead));
								}
							}
							catch (Exception e)
							{
								Log.WriteLog(e, "CAD",
								  "Impossible d'importer le fichier.",
								  false);
							}
							finally
							{
								if (design is not null)
								{
									// The design is only needed to run the reader; the collected
									// blocks and entities outlive it.
									design.Dispose();
									design = null;
								}
							}
						}
						finally
						{
							if (stlStream is not null)
							{
								stlStream.Dispose();
							}
						}
					}
				}
			}
			return result;
		}

		#endregion Read

		#region GetExtensions

		/// <summary>
		/// Gets the extensions.
		/// </summary>
		/// <returns></returns>
		public string[] GetExtensions() => CadFile.GetExtensionForType(FileType);

		#endregion GetExtensions

		#region GetFileTitle

		/// <summary>
		/// Gets the file title.
		/// </summary>
		/// <returns></returns>
		public string GetFileTitle() => CadFile.GetTitleForType(FileType);

		#endregion GetFileTitle

		#region GetFilter

		/// <summary>
		/// Gets the filter.
		/// </summary>
		/// <returns></returns>
		public string GetFilter() => CadFile.GetFilterExtensionForType(FileType);

		#endregion GetFilter

		#region GetFileDialogFilter

		/// <summary>
		/// Gets the file dialog filter.
		/// </summary>
		/// <returns></returns>
		public string GetFileDialogFilter() => CadFile.GetFileDialogFilterForType(FileType);

		#endregion GetFileDialogFilter

		#region ConvertToCam3D

		/// <summary>
		/// Converts to cam3d.
		/// </summary>
		/// <param name="options">The options.</param>
		/// <returns></returns>
		public Cam3D.Cam3D ConvertToCam3D(object? options = null)
		  => StepConverter.ToCam3D(this);

		#endregion ConvertToCam3D

		#region ICadFile

		#region GetCadGraphics

		/// <summary>
		/// Gets the cad graphics.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns></returns>
		public object? GetCadGraphics(int id = -1) => GetGraphics(id);

		#endregion GetCadGraphics

		#region Write

		/// <summary>
		/// Writes the loaded entities to the file path, as STEP.
		/// </summary>
		public void Write()
		{
			using (Design design = ValvoNia.Cad.Graphics.EyeshotHelper.Build3DEnvironment())
			{
				if (entities is not null)
				  design.Entities.AddRange(entities);
				design.DoWork(new WriteSTEP(new WriteParamsWithUnits(design), filePath));
			}
		}

		/// <summary>
		/// Writes the loaded entities to another file, which becomes the file path.
		/// </summary>
		public void WriteTo(string fileName)
		{
			filePath = fileName;
			Write();
		}

		#endregion Write

		#region ConvertCam3D

		/// <summary>
		/// A STEP file is only read: no Cam3D is converted to it.
		/// </summary>
		public ICadFile ConvertCam3D(Cam3D.ICam3DItem cam3D, object? options = null)
		  => throw new NotImplementedException();

		#endregion ConvertCam3D

		#region GetFromString

		/// <summary>
		/// Null or empty content returns null; a STEP file is read from its path only.
		/// </summary>
		public ICadFile? GetFromString(string content)
		{
			if (string.IsNullOrEmpty(content) is false)
			  throw new NotImplementedException();
			return null;
		}

		#endregion GetFromString

		#endregion ICadFile

		#region GetCopy

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone() => new StepFile(this);

		#endregion GetCopy

		#region GetGraphics

		/// <summary>
		/// Gets the graphics.
		/// </summary>
		/// <returns></returns>
		public Jalvavel.Graphics.GraphicsObject? GetGraphics(int id = -1)
		{
			Graphics.StepPartGraphicsManager partGraphicsMgr = new(this, id);
			return partGraphicsMgr.GetGraphicsObject();
		}

		#endregion GetGraphics

		#region GetScale

		/// <summary>
		/// Gets the scale to obtain millimeters
		/// </summary>
		/// <returns></returns>
		public double GetScale() => devDept.Geometry.Utility.GetLinearUnitsConversionFactor(Units, linearUnitsType.Millimeters);

		#endregion GetScale

		#region GetNewPart(new)

		/// <summary>
		/// Gets the new part.
		/// </summary>
		/// <returns></returns>
		public override Import.CadImportPart? GetNewPart()
		  => null;

		#endregion GetNewPart(new)

		#region GenerateParts(new)
		/// <summary>
		/// Generates the parts.
		/// </summary>
		/// <param name="partUnit"></param>
		/// <param name="filters"></param>
		public void GenerateParts(Unite partUnit, List<BlockFilter>? filters = null)
		{
			// Parts are rebuilt from scratch on each call.
			parts.Clear();
			GetPartsFromEntity(entities, new(1),
			  new(), filters);
			// When the Brep pass finds no part, a fallback stitches loose surfaces into one Brep
			// per entity list.
			if (parts.Count == 0)
			  GetANewPartForAllMeshes(entities, new(1),
			    new());

			for (int i = 0; i < parts.Count; i++)
			{
				string? newName;
				newName = parts[i].Nomenclature.Part;
				// Names are cut to 27 characters, leaving room for the "_n" suffix added below.
				if (newName.Length > 27)
				  newName = newName.Substring(0, 27);
				parts[i].Nomenclature.Part =
				  newName;
				// The counter restarts for each part, and the inner loop skips any suffix already
				// taken. For two parts named "Bracket", the first becomes "BRACKET_1" and the
				// second keeps "Bracket", because it is then unique. Renamed parts come out upper
				// case.
				int nbQty = 0;
				while (parts
						 .Count(p => p.Nomenclature.Part.ToUpper() ==
						 newName.ToUpper()) > 1)
				{
					string finalName;
					do
					{
						nbQty++;
						finalName = newName.ToUpper() + "_" + nbQty.ToString();
					}
					while (parts
					  .Count(p => p.Nomenclature.Part.ToUpper() ==
					  finalName.ToUpper())
					  > 0);
					newName = finalName;
				}
				parts[i].Nomenclature.Part = newName;
				// Every part gets the caller's unit, whatever the file's own units are.
				parts[i].Nomenclature.Unit = partUnit;
			}
			// Parts are sorted by the "Nom" property of the import part type.
			parts.Sort(TypeDescriptor.GetProperties(typeof(Import.CadImportPart))["Nom"],
			  ListSortDirection.Ascending);
		}
		/// <summary>
		/// Generates the parts
		/// </summary>
		/// <param name="entities">The entities.</param>
		/// <param name="t">The Transformation.</param>
		/// <param name="stackBlockRef">The stack block reference.</param>
		/// <param name="filters">The filters.</param>
		private void GetPartsFromEntity(List<Entity> entities, Transformation t,
		  Stack<BlockReference> stackBlockRef, List<BlockFilter>? filters = null)
		{
			bool foundOneMesh = false;
			List<Entity> entitiesNoBlockReference = new();
			for (int i = 0; i < entities.Count; i++)
			{
				StepPart? foundedPart;
				StepUserDefinedAttribute? userAttrib;
				Entity? entity = entities[i];
				if (entity is null) continue;
				Layer? l = Layers.Where(layer => layer.Name == entity.LayerName)
				  .FirstOrDefault();
				// The layer index is used as the part's colour index; -1 means the entity's layer
				// is not in the list.
				int layerColor = l is not null ? Layers.IndexOf(l) : -1;

				if (entities[i] is Brep)
				{
					foundedPart = null;
					string meshName = FileNameWithoutExtension;
					Brep brep = (Brep)entities[i];
					// The top of the stack is the innermost block reference, so its block name
					// names the part.
					if (stackBlockRef.Count > 0)
					  meshName = stackBlockRef.First().BlockName;
					// Only the first Brep in an entity list can reuse an existing part with the
					// same name, which adds a placement and raises the quantity. Later Breps in
					// the same list get an "_index" suffix and always become new parts.
					if (foundOneMesh) meshName += "_"+i.ToString();
					for (int j = 0; foundOneMesh is false && foundedPart is null && j < parts.Count; j++)
					{
						if (parts[j].Nomenclature.Part == meshName)
						  foundedPart = parts[j] as StepPart;
					}
					if (foundedPart is null)
					{
						foundedPart = new StepPart(this, brep, layerColor, null);

						foundedPart.Nomenclature.Part = meshName;
						parts.Add(foundedPart);
					}
					foundedPart.AssemblyTransformation
					  .Add(new Transformation3D(t.Matrix));
					foundedPart.BlockStack.Add(stackBlockRef);
					// Quantity always equals the number of placements recorded for the part.
					foundedPart.Nomenclature.Quantity = foundedPart
					  .AssemblyTransformation.Count;
					if (userAttributes is not null)
					{
						// Attributes are matched to the part name without regard to case. Keys
						// already on the part are kept, so the first value seen wins.
						var queryUserAttribute = userAttributes
						  .Where(ua => ua.Identifier.ToUpper() ==
							foundedPart.PartName.ToUpper());
						userAttrib = (queryUserAttribute is null) ?
						  null : queryUserAttribute.FirstOrDefault();

						if (userAttrib is not null)
						{

							if (userAttrib is not null)
							{
								if (userAttrib.UserDefinedAttributes?.Count > 0)
								{
									foreach (var udaEntry in userAttrib
									  .UserDefinedAttributes)
									{

										if (foundedPart.UserDefinedAttributes
										  .ContainsKey(udaEntry.Key)
										  is false)
										{
											foundedPart.UserDefinedAttributes
											  .Add(udaEntry.Key, udaEntry.Value);
										}
									}
								}
							}
						}
					}
					foundOneMesh = true;
				}
				else if (entities[i] is BlockReference)
				{
					BlockReference blockReference = (BlockReference)entities[i];
					bool okFilter = true;
					if (filters is not null)
					{
						foreach (BlockFilter f in filters)
						{
							if (f.Match(blockReference.BlockName))
							{
								okFilter = false;
								break;
							}
						}
					}
					// A block whose name matches any filter is skipped along with everything
					// nested in it.
					if (okFilter is false) continue;

					Block? block = Blocks
					  .Where(b => b.Name == blockReference.BlockName)
					  .FirstOrDefault();
					if (block is null) continue;

					Transformation trans = new(1);
					Transformation tBr = new(blockReference.Transformation.Matrix);
					// The reference's scale is divided out using its X factor, so placements carry
					// only rotation and translation. The nested references were already scaled to
					// millimetres in Read. For example, a scale of 25.4 is multiplied by a scaling
					// of 1/25.4. This assumes a uniform scale.
					double scaleLocalBlock = tBr.ScaleFactorX;
					var local = tBr * (new Scaling(1 / scaleLocalBlock));
					// The parent transform is applied after the local one, so nested placements
					// accumulate from the outermost block inward.
					trans = t * local;

					// Enumerating a stack yields the top first. Pushing the items from last to
					// first rebuilds the same order in a new stack, then the current reference
					// goes on top. Each branch thus gets its own copy, and sibling references do
					// not share state.
					List<BlockReference> tmpRef = stackBlockRef.ToList();
					int brInBrIndex = tmpRef.Count - 1;

					Stack<BlockReference> stackBrInBr = new();
					for (; brInBrIndex >= 0; brInBrIndex--)
					{
						stackBrInBr.Push(tmpRef[brInBrIndex]);
					}
					stackBrInBr.Push(blockReference);

					GetPartsFromEntity(block.Entities.ToList(), trans, stackBrInBr, filters);
				}
				else
				{
					entitiesNoBlockReference.Add(entity);
				}
			}
			if (parts is not null)
			{
				// When the file yields exactly one part with no attributes and the text holds
				// exactly one attribute set, that set goes to the part whatever its identifier.
				// This check runs at every recursion level.
				if (parts.Count == 1)
				{
					if (((StepPart)parts[0]).UserDefinedAttributes is not null
					  && ((StepPart)parts[0]).UserDefinedAttributes.Count == 0)
					{
						if (userAttributes is not null && userAttributes.Count == 1)
						{
							if (userAttributes is not null)
							{
								var userAttrib = userAttributes[0];
								if (userAttrib is not null)
								{
									if (userAttrib.UserDefinedAttributes?.Count > 0)
									{
										foreach (var udaEntry in userAttrib
										  .UserDefinedAttributes)
										{
											((StepPart)parts[0]).UserDefinedAttributes
											 .Add(udaEntry.Key, udaEntry.Value);
										}
									}
								}
							}
						}
					}
				}
			}
			foreach (Entity entity in entitiesNoBlockReference)
			{
				// Only composite curves and texts are kept as extra entities; all other non-Brep,
				// non-reference entities are dropped.
				if (entity is CompositeCurve is false &&
				  entity is Text is false)
				  continue;
				if (entity.BoxMin == null || entity.BoxMax == null)
				  entity.Regen(0.5);
				foreach (Import.CadImportPart p in parts)
				{
					StepPart part = (StepPart)p;
					if (part.Entity is not null)
					{
						if (part.Entity.BoxMin == null || part.Entity.BoxMax == null)
						  part.Entity.Regen(0.5);
						if (devDept.Geometry.Utility.DoOverlapOrTouchWithIntersectionBox(
						  entity.BoxMin, entity.BoxMax,
						  part.Entity.BoxMin, part.Entity.BoxMax,
						  out _))
						{
							// An entity is attached to the first part whose box overlaps or
							// touches its own, and to no other part.
							part.AdditionalEntities.Add(entity);
							break;
						}
					}
				}
			}

		}

		/// <summary>
		/// This fallback gathers surfaces from each entity list and stitches them into a single
		/// Brep per list. Unlike the Brep pass, it applies no filters, keeps the reference's scale,
		/// and, like it, applies the parent transform after the reference's own.
		/// </summary>
		private void GetANewPartForAllMeshes(List<Entity> entities, Transformation t,
		  Stack<BlockReference> stackBlockRef)
		{
			List<Surface> surfaces = new();
			for (int i = 0; i < entities.Count; i++)
			{
				if (entities[i] is Surface)
				{
					surfaces.Add((Surface)entities[i]);
				}
				else if (entities[i] is BlockReference)
				{
					BlockReference blockReference = (BlockReference)entities[i];
					Block? block = Blocks
					  .Where(b => b.Name == blockReference.BlockName)
					  .FirstOrDefault();
					if (block is null) continue;
					Transformation trans = new(1);
					trans = t * blockReference.Transformation;

					Stack<BlockReference> stackBrInBr = new();
					List<BlockReference> tmpRef = stackBlockRef.ToList();
					int brInBrIndex = tmpRef.Count - 1;
					for (; brInBrIndex >= 0; brInBrIndex--)
					{
						stackBrInBr.Push(tmpRef[brInBrIndex]);
					}
					stackBrInBr.Push(blockReference);
					
					GetANewPartForAllMeshes(block.Entities.ToList(), trans, stackBrInBr);
				}
			}

			if (surfaces.Count > 0)
			{
				Brep? reconstruc = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(surfaces);
				if (reconstruc is not null)
				{
					reconstruc.FixTopology();
					reconstruc.Rebuild(0, false);
					((Entity)reconstruc).Regen(1);
					string meshName = String.Empty;
					if (stackBlockRef.Count > 0)
					{
						// A block-derived name is cut to 32 characters, and a name from the file
						// name to 25.
						int length = stackBlockRef
						  .First().BlockName.Length < 32 ?
						  stackBlockRef
						    .First().BlockName.Length : 32;
						meshName = stackBlockRef.First()
						  .BlockName.Substring(0, length);
					}
					else
					{
						if (parts.Count == 0)
						{
							int length = FileNameWithoutExtension.Length < 25 ?
							  FileNameWithoutExtension.Length : 25;
							meshName = FileNameWithoutExtension
							  .Substring(0, length);
						} else
						{
							int length = FileNameWithoutExtension.Length < 25 ?
							  FileNameWithoutExtension.Length : 25;
							meshName = FileNameWithoutExtension
							  .Substring(0, length) + "_" 
							   + (parts.Count + 1);
							// When a second file-named part appears, the first is renamed with
							// "_1", giving the sequence name_1, name_2, and so on.
							if (parts.Count == 1)
							{
								parts[0].Nomenclature.Part =
								  FileNameWithoutExtension
								    .Substring(0, length) + "_1";
							}
						}
					}
					StepPart? foundedPart = null;
					for (int j = 0; foundedPart is null && j < parts.Count; j++)
					{
						if (parts[j].Nomenclature.Part == meshName)
						  foundedPart = parts[j] as StepPart;
					}
					if (foundedPart is null)
					{
						// Fallback parts always use colour index 0.
						foundedPart = new StepPart(this, reconstruc, 0, null);
						foundedPart.Nomenclature.Part = meshName;
						parts.Add(foundedPart);
					}
					foundedPart.AssemblyTransformation
					  .Add(new Transformation3D(t.Matrix));
					foundedPart.BlockStack.Add(stackBlockRef);
					foundedPart.Nomenclature.Quantity = foundedPart
					  .AssemblyTransformation.Count;
				}
			}
		}
		#endregion GenerateParts(new)

		#endregion Public Method(s)
	}
}
