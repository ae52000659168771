/*
 * Loads an AutoCAD drawing through the Eyeshot ReadAutodesk reader into a temporary Eyeshot
 * design, then wraps its layers, blocks, line types, text styles, materials and top-level entities
 * in Dxf* objects kept in lists on this instance. A successful Read fills those lists and sets the
 * reader result, the unit and the reader object. IsLoaded, IsValid, NbEntities and the Graphics*
 * views depend on that state. Write goes the other way: it pushes the Eyeshot objects held by the
 * wrappers into a new design and saves it to FilePath. Dispose releases the reader's entities,
 * blocks and materials, and the remaining members hand off to CadFile, DxfConverter and the
 * graphics manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Import;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.Base;

namespace ValvoNia.Cad.Autocad
{
    /// <summary>
    /// Holds one drawing: its path, the ReadAutodesk reader kept from the last Read, and the
    /// wrapper lists built from that reader's content.
    /// </summary>
    public class DxfFile : CadImportFile, IAutocadFile
    {
        /// <summary>
        /// The AutoCAD default layer, which every drawing holds.
        /// </summary>
        public const string DEFAULT_LAYER = "0";

        public CadFileType FileType => CadFileType.Autocad;
        /// <summary>
        /// True only while the reader from Read is kept; Dispose sets it back to false, although
        /// the wrapper lists keep their items.
        /// </summary>
        public bool IsLoaded => dxfData != null;

        /// <summary>
        /// Once loaded, reports the outcome of the last Read; before that, it only checks that
        /// FilePath is set and names an existing file, so a file that cannot be parsed still counts
        /// as valid until Read runs.
        /// </summary>
        public bool IsValid => IsLoaded ? _graphicsresult : (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath));

        #region eyeshot values
        /// <summary>
        /// Set to false at the start of every Read and later to the reader's Result; it stays false
        /// if the path is missing or an exception is caught before the result is taken.
        /// </summary>
        private bool _graphicsresult;
        public bool GraphicsResult { get => _graphicsresult; }

        /// <summary>
        /// Holds the reader's Units after a successful Read and Unitless before one; GraphicsUnit
        /// exposes it as the enum's integer value.
        /// </summary>
        private linearUnitsType _graphicsUnit;
        public int GraphicsUnit { get => (int)_graphicsUnit; }
        private List<DxfEntity> entities;
        private List<DxfLayer> layers;
        private List<DxfBlock> blocks;
        private List<DxfLineType> lineTypes;
        private List<DxfTextStyle> textStyles;
        private List<DxfMaterial> materials;
        /// <summary>
        /// The reader is assigned before parsing and processing finish, so it stays set even when
        /// Read fails later on, and IsLoaded then reports true.
        /// </summary>
        private ReadAutodesk dxfData;

        /// <summary>
        /// Each Graphics* property builds a new list of the underlying Eyeshot objects on every
        /// call, in wrapper order; it returns null only if the backing list was set to null, since
        /// the constructor starts every list empty.
        /// </summary>
        public List<object> GraphicsEntities
        {
            get
            {
                if (entities != null)
                {
                    var items = new List<object>();
                    foreach (var e in entities)
                    {
                        items.Add(e.EyeShotEntity);
                    }
                    return items;
                }
                return null;
            }
        }

        public List<object> GraphicsLayers
        {
            get
            {
                if (layers != null)
                {
                    var items = new List<object>();
                    foreach (var l in layers)
                    {
                        items.Add(l.EyeShotLayer);
                    }
                    return items;
                }
                return null;
            }
        }

        public List<object> GraphicsMaterials
        {
            get
            {
                if (materials != null)
                {
                    var items = new List<object>();
                    foreach (var m in materials)
                    {
                        items.Add(m.EyeShotMaterial);
                    }
                    return items;
                }
                return null;
            }
        }

        public List<object> GraphicsBlocks
        {
            get
            {
                if (blocks != null)
                {
                    var items = new List<object>();
                    foreach (var b in blocks)
                    {
                        items.Add(b.EyeShotBlock);
                    }
                    return items;
                }
                return null;
            }
        }

        public List<object> GraphicsLineTypes
        {
            get
            {
                if (lineTypes != null)
                {
                    var items = new List<object>();
                    foreach (var t in lineTypes)
                    {
                        items.Add(t.EyeShotLineType);
                    }
                    return items;
                }
                return null;
            }
        }

        public List<object> GraphicsTextStyles
        {
            get
            {
                if (textStyles != null)
                {
                    var items = new List<object>();
                    foreach (var t in textStyles)
                    {
                        items.Add(t.EyeShotTextStyle);
                    }
                    return items;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Zero whenever the reader is not loaded, for example after Dispose, even if Entities
        /// still holds items.
        /// </summary>
        public int NbEntities => IsLoaded && entities != null ? entities.Count : 0;
        /// <summary>
        /// These setters assign only when the reference differs, which gives the same result as a
        /// plain assignment; a list replaced with null is returned as null by the matching
        /// Graphics* view.
        /// </summary>
        public List<DxfEntity> Entities { get => entities; set { if (entities != value) entities = value; } }
        public List<DxfLayer> Layers { get => layers; set { if (layers != value) layers = value; } }
        public List<DxfBlock> Blocks { get => blocks; set { if (blocks != value) blocks = value; } }
        public List<DxfLineType> LineTypes { get => lineTypes; set { if (lineTypes != value) lineTypes = value; } }
        public List<DxfTextStyle> TextStyles { get => textStyles; set { if (textStyles != value) textStyles = value; } }
        public List<DxfMaterial> Materials { get => materials; set { if (materials != value) materials = value; } }
        #endregion


        /// <summary>
        /// Starts with empty lists, no reader and Unitless, so IsLoaded is false and IsValid stays
        /// false until a path to an existing file is set.
        /// </summary>
        public DxfFile()
        {
            FilePath = string.Empty;
            Entities = new List<DxfEntity>();
            Layers = new List<DxfLayer>();
            Blocks = new List<DxfBlock>();
            LineTypes = new List<DxfLineType>();
            TextStyles = new List<DxfTextStyle>();
            Materials = new List<DxfMaterial>();
            dxfData = null;
            _graphicsUnit = linearUnitsType.Unitless;
        }

        public DxfFile(string fileName) : this()
        {
            FilePath = fileName;
        }

        /// <summary>
        /// Copies only the path: the new instance has empty lists and no reader, so it must be read
        /// again before it holds any content.
        /// </summary>
        public DxfFile(DxfFile clone) : this()
        {
            if (!string.IsNullOrEmpty(clone.FilePath))
                FilePath = (string)clone.FilePath.Clone();
        }

        /// <summary>
        /// Indique s'il s'peut exporter en Cam3D
        /// </summary>
        /// <returns></returns>
        public virtual bool IsConverter()
        {
            // Returns true here; because the method is virtual, derived types can report
            // otherwise.
            return true;
        }

        /// <summary>
        /// Disposes the reader's entities, blocks and materials and skips null items, then drops
        /// the reader; the wrapper lists are left as they are.
        /// </summary>
        public override void Dispose()
        {
            if (dxfData != null)
            {
                var entities = dxfData?.Entities;
                for (int i = 0; i < entities.Length; i++)
                {
                    var e = entities[i];
                    if (e != null)
                    {
                        e.Dispose();
                    }
                }
                foreach (var b in dxfData?.Blocks)
                {
                    if (b != null)
                    {
                        b.Dispose();
                    }
                }
                foreach (var item in dxfData?.Materials)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }
                dxfData = null;
            }
        }

        /// <summary>
        /// Creates a part bound to this file and passes the fixed value 0.1 to DxfPart.
        /// </summary>
        public override CadImportPart GetNewPart() => new DxfPart(this, 0.1);

        /// <summary>
        /// retourne les entités utilisés pour le dessin
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Entity GetEntityForDraw(Entity e)
        {
            // A tabulated surface is replaced by its directrix curve. The curve takes over the
            // surface's layer, line type, line weight and color settings and is regenerated with
            // the configured tolerance; if the directrix is not an Entity, null is returned, as
            // for a hatch.
            if (e is TabulatedSurface ts)
            {
                var e1 = ts.Directrix as Entity;
                if (e1 != null)
                {
                    e1.LayerName = e.LayerName;
                    e1.LineTypeMethod = e.LineTypeMethod;
                    e1.LineTypeName = e.LineTypeName;
                    e1.LineWeight = e.LineWeight;
                    e1.LineWeightMethod = e.LineWeightMethod;
                    e1.LineTypeScale = e.LineTypeScale;
                    e1.Color = e.Color;
                    e1.ColorMethod = e.ColorMethod;
                    e1.Regen(LocalSettings.GraphicOptions.Tolerance);
                }
                return e1;
            }
            // Hatches give null, and Read skips null results, so a hatch never gets drawing
            // settings or a wrapper of its own.
            if (e is Hatch)
            {
                return null;
            }
            return e;
        }

        /// <summary>
        /// Read a DWG file
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            // Reset first so that a missing file or an early exception leaves the result false.
            _graphicsresult = false;
            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
            {
                // All reading happens in a temporary design built by EyeshotHelper and disposed at
                // the end; only the objects referenced by the wrapper lists outlive it.
                using (var viewport3D = EyeshotHelper.Build3DEnvironment())
                {
                    try
                    {
                        // The file is opened read-only with FileShare.ReadWrite, so a drawing that
                        // is still open for writing elsewhere can be read.
                        using (var fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            if (fs == null)
                                throw new UnauthorizedAccessException();
                            dxfData = new ReadAutodesk(fs, null, false, true);
                            var with1 = dxfData;
                            // Layouts are kept, OLE objects and proxies are skipped, dimensions
                            // are exploded and geometry is simplified; these flags must be set
                            // before DoWork runs the read.
                            with1.SkipLayouts = false;
                            with1.SkipOleObjects = true;
                            with1.SkipProxies = true;
                            with1.ExplodeDimensions = true;
                            with1.Simplify = true;
                            viewport3D.DoWork(dxfData);
                            // AddTo copies the read content into the design, and Purge then
                            // removes unused items.
                            with1.AddTo(viewport3D, null);
                            viewport3D.Purge();
                            var separateBlocks = false;
                            // With no top-level entities, the code decides whether to pull the
                            // content from the drawing sheets instead.
                            if (with1.Entities.Length == 0)
                            {
                                var noReadBlocks = with1.Blocks != null && with1.Blocks.Count == 0;
                                var flatBlocks = viewport3D.Blocks != null && viewport3D.Blocks.Count > 0 && viewport3D.Blocks.SelectMany(b => b.Entities).Count(e => e is ICurve) == 0;
                                // Exactly one condition must hold: the reader produced an empty
                                // block list, or the design has blocks and none of them contains a
                                // curve. Example: reader blocks empty and design blocks empty
                                // gives true XOR false, so sheet content is loaded; if both are
                                // true, the result is false and nothing more is done.
                                if (noReadBlocks ^ flatBlocks)
                                {
                                    separateBlocks = true;
                                    // AddTo runs again, then every drawing layer, line type, text
                                    // style and block is added or replaced, the entities of each
                                    // sheet are appended, and a second Purge follows.
                                    with1.AddTo(viewport3D, null);
                                    foreach (var dxfLayer in dxfData.DrawingLayers)
                                    {
                                        viewport3D.Layers.AddOrReplace(dxfLayer);
                                    }
                                    foreach (var dxfType in dxfData.DrawingLineTypes)
                                    {
                                        viewport3D.LineTypes.AddOrReplace(dxfType);
                                    }
                                    foreach (var dxfTextStyle in dxfData.DrawingTextStyles)
                                    {
                                        viewport3D.TextStyles.AddOrReplace(dxfTextStyle);
                                    }
                                    foreach (var dxfBlock in dxfData.DrawingBlocks)
                                    {
                                        viewport3D.Blocks.AddOrReplace(dxfBlock);
                                    }
                                    foreach (var dxfSheet in dxfData.DrawingSheets)
                                    {
                                        viewport3D.Entities.AddRange(dxfSheet.Entities);
                                    }

                                    viewport3D.Purge();
                                }
                            }

                            // When both the reader and the design hold the layer with
                            // LocalContent's default name, the design's copy takes the reader's
                            // color, name, lock state, material, visibility, line type, line
                            // weight and export flag.
                            if (dxfData.Layers.Contains(LocalContent.GetLayer0LibelleDefault()))
                            {
                                if (viewport3D.Layers.Contains(LocalContent.GetLayer0LibelleDefault()))
                                {
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].Color = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].Color;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].Name = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].Name;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].Locked = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].Locked;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].MaterialName = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].MaterialName;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].Visible = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].Visible;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].LineTypeName = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].LineTypeName;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].LineWeight = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].LineWeight;
                                    viewport3D.Layers[LocalContent.GetLayer0LibelleDefault()].Exportable = dxfData.Layers[LocalContent.GetLayer0LibelleDefault()].Exportable;
                                }
                            }
                            // A temporary block named by LocalContent.GetDxfIdBlockExternalTitle
                            // gathers the entities to keep: normally the reader's top-level
                            // entities, or the design's entities when sheet content was loaded
                            // above.
                            var cBlock = new devDept.Eyeshot.Block(LocalContent.GetDxfIdBlockExternalTitle());
                            viewport3D.Blocks.Add(cBlock);
                            if (!separateBlocks)
                            {
                                cBlock.Entities.AddRange(dxfData.Entities);
                            }
                            else
                            {
                                cBlock.Entities.AddRange(viewport3D.Entities);
                            }
                            // The design's entities are cleared, and RemoveJittering is called
                            // with a reference to the temporary block. The block's entities then
                            // become the design's top-level entities, and the block is removed, so
                            // it never reaches the Blocks wrapper list.
                            var block = new BlockReference(LocalContent.GetDxfIdBlockExternalTitle());
                            viewport3D.Entities.Clear();
                            viewport3D.RemoveJittering(block);
                            viewport3D.Entities.AddRange(cBlock.Entities);
                            viewport3D.Blocks.Remove(cBlock);
                            // From here the reader's Result decides between building the wrappers
                            // and recording a FileRead error.
                            _graphicsresult = dxfData.Result;
                            if ((_graphicsresult))
                            {
                                // verification si les entités 2D sont en 3D
                                if (viewport3D.Entities.Count(e => e is IFace) > 0 && viewport3D.Entities.Count(e => e is ICurve) == 0)
                                {
                                    // With faces but no curves at the top level, a Dxf3D error is
                                    // recorded if exactly one of "no blocks" and "blocks without
                                    // curves" holds. Read then returns the reader's result before
                                    // any wrapper list is filled.
                                    var noBlocks = viewport3D.Blocks != null && viewport3D.Blocks.Count == 0;
                                    var flatBlocks = viewport3D.Blocks != null && viewport3D.Blocks.Count > 0 && viewport3D.Blocks.SelectMany(b => b.Entities).Count(e => e is ICurve) == 0;
                                    if (noBlocks ^ flatBlocks)
                                    {
                                        errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.Dxf3D));
                                        return _graphicsresult;
                                    }
                                }

                                // Start index shared by the layer, block and line type loops; at 0
                                // every item is wrapped, and each wrapper gets its index in the
                                // design as its id.
                                int extTitle = 0;
                                for (int i = extTitle; i < viewport3D.Layers.Count; ++i)
                                {
                                    Layers.Add(new DxfLayer(this, i, viewport3D.Layers[i]));
                                }
                                for (int i = extTitle; i < viewport3D.Blocks.Count; i++)
                                {
                                    for (int j = 0; j < viewport3D.Blocks[i].Entities.Count; j++)
                                    {
                                        // Each block entity is swapped for its drawing form with
                                        // line weight 1 set by layer; a null result, from a hatch
                                        // or a surface without an entity directrix, leaves the
                                        // original entity in the block.
                                        var dxfEntity = GetEntityForDraw(viewport3D.Blocks[i].Entities[j]);
                                        if (dxfEntity == null)
                                            continue;
                                        dxfEntity.LineWeight = 1.0f;
                                        dxfEntity.LineWeightMethod = colorMethodType.byLayer;
                                        viewport3D.Blocks[i].Entities[j] = dxfEntity;
                                    }
                                    Blocks.Add(new DxfBlock(this, i, viewport3D.Blocks[i]));
                                }
                                for (int i = extTitle; i < viewport3D.LineTypes.Count; ++i)
                                {
                                    LineTypes.Add(new DxfLineType(this, i, viewport3D.LineTypes[i]));
                                }
                                for (int i = 0; i < viewport3D.TextStyles.Count; ++i)
                                {
                                    TextStyles.Add(new DxfTextStyle(this, i, viewport3D.TextStyles[i]));
                                }
                                for (int i = 0; i < viewport3D.Materials.Count; ++i)
                                {
                                    Materials.Add(new DxfMaterial(this, i, viewport3D.Materials[i]));
                                }
                                // Top-level entities are wrapped in design order, and skipped ones
                                // get no wrapper, so ids follow Entities.Count rather than the
                                // design index. Example: Line, Hatch, Circle gives id 0 to the
                                // line and id 1 to the circle.
                                for (int i = 0; i < viewport3D.Entities.Count; i++)
                                {
                                    var dxfEntity = GetEntityForDraw(viewport3D.Entities[i]);
                                    if (dxfEntity == null)
                                        continue;
                                    dxfEntity.LineWeight = 1.0f;
                                    dxfEntity.LineWeightMethod = colorMethodType.byLayer;
                                    viewport3D.Entities[i] = dxfEntity;
                                    var entity = new DxfEntity();
                                    entity.Id = Entities.Count;
                                    entity.EyeShotEntity = viewport3D.Entities[i];
                                    // The layer id comes from a case-insensitive name match
                                    // against the layers wrapped above. First throws when no layer
                                    // matches, and the catch below turns that into a FileRead
                                    // error, leaving the lists partly filled.
                                    entity.LayerId = Layers.Where((l) => l.EyeShotLayer.Name.ToUpper() == viewport3D.Entities[i].LayerName.ToUpper()).Select((l) => l.Id).First();
                                    // The color resolved by EyeshotHelper.GetEntityColor is kept
                                    // on the wrapper and also written back onto the entity.
                                    entity.Color = EyeshotHelper.GetEntityColor(viewport3D.Entities[i], viewport3D);

                                    viewport3D.Entities[i].Color = entity.Color;
                                    Entities.Add(entity);
                                }
                                // Units are stored only on this path; otherwise the previous value
                                // stays.
                                _graphicsUnit = dxfData.Units;
                            }
                            else
                            {
                                errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.FileRead));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged and recorded as a FileRead error. Read then
                        // returns the result as it stood at that moment: false before the reader's
                        // result was taken, and the reader's result after it.
                        Log.WriteLog(ex, "Core.Cad.Autocad.DxfFile.Read()", base.FilePath, false);
                        errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.FileRead));
                    }
                }
            }
            return _graphicsresult;
        }

        /// <summary>
        /// Write a DWG file
        /// </summary>
        /// <returns></returns>
        public void Write()
        {
            // Nothing is written when FilePath is empty; Write reports no outcome, and any
            // exception, including one from a null list, is only logged.
            if (!string.IsNullOrEmpty(FilePath))
            {
                using (Design viewport3D = EyeshotHelper.Build3DEnvironment())
                {
                    try
                    {
                        // 1a - Fill line types
                        foreach (var item in lineTypes)
                        {
                            viewport3D.LineTypes.Add(item.EyeShotLineType);
                        }

                        // 1b - Fill materials
                        foreach (var item in materials)
                        {
                            viewport3D.Materials.Add(item.EyeShotMaterial);
                        }

                        // 1c - Fill text styles
                        foreach (var item in textStyles)
                        {
                            viewport3D.TextStyles.Add(item.EyeShotTextStyle);
                        }

                        // 1d - Fill blocks
                        foreach (var item in blocks)
                        {
                            viewport3D.Blocks.Add(item.EyeShotBlock);
                        }

                        // 1e - Fill layers
                        foreach (var item in layers)
                        {
                            viewport3D.Layers.Add(item.EyeShotLayer);
                        }

                        // 1f - Fill entities
                        foreach (var item in entities)
                        {
                            viewport3D.Entities.Add(item.EyeShotEntity);
                        }

                        // Purge runs after everything is added, so unused items are dropped before
                        // the layer check.
                        viewport3D.Purge();

                        // The design is searched for a layer named exactly "0"; if there is none,
                        // a white layer with LocalContent's default name is added before saving.
                        var layer0 = viewport3D.Layers.Where(l => l.Name == "0").Count() != 0;
                        if (layer0 == false)
                            viewport3D.Layers.Add(new devDept.Eyeshot.Layer(LocalContent.GetLayer0LibelleDefault(), Color.White));
                        // WriteAutodesk saves the design's document to FilePath.
                        var writeAutodesk = new WriteAutodesk(new WriteAutodeskParams(viewport3D.Document), this.FilePath);
                        writeAutodesk.DoWork();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "Core.Cad.Autocad.DxfFile.Read()", "Dessin null", false);
                    }
                }
            }
        }

        /// <summary>
        /// Write a DWG file
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteTo(string fileName)
        {
            // FilePath stays changed after the call, so later Write or Read calls use the new
            // name.
            this.FilePath = fileName;
            Write();
        }

        /// <summary>
        /// Get extension for a specified file type
        /// </summary>
        /// <returns></returns>
        public string[] GetExtensions()
        {
            // This helper and the three after it pass the Autocad file type to the matching
            // CadFile lookup.
            return CadFile.GetExtensionForType(FileType);
        }

        /// <summary>
        /// Get file title for a specified file type
        /// </summary>
        /// <returns></returns>
        public string GetFileTitle()
        {
            return CadFile.GetTitleForType(FileType);
        }

        /// <summary>
        /// Get filter for a specified file type
        /// </summary>
        /// <returns></returns>
        public string GetFilter()
        {
            return CadFile.GetFilterExtensionForType(FileType);
        }

        /// <summary>
        /// Get full filter for a specified file type
        /// </summary>
        /// <returns></returns>
        public string GetFileDialogFilter()
        {
            return CadFile.GetFileDialogFilterForType(FileType);
        }

        /// <summary>
        /// Converts from an ICadFile to an ICam3DItem given the specified options.
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public Cam3D.Cam3D ConvertToCam3D(object options = null)
        {
            // The options argument is ignored; conversion is left to DxfConverter with this file.
            return DxfConverter.ToCam3D(this);
        }

        /// <summary>
        /// Converts an ICam3DItem to ICadFile given the specified options.
        /// </summary>
        /// <param name="cam3D"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public ICadFile ConvertCam3D(ICam3DItem cam3D, object options = null)
        {
            // Always throws NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Parses a cad file as string
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public ICadFile GetFromString(string content)
        {
            // Returns null for a null or empty string and throws NotImplementedException for any
            // other content.
            if (!string.IsNullOrEmpty(content))
            {
                throw new NotImplementedException();
            } 
            return null;
        }

        /// <summary>
        /// Returns the cad file graphics (read if not)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetCadGraphics(int id = -1)
        {
            // Passes the same id on to GetGraphics.
            return GetGraphics(id);
        }

        public object Clone()
        {
            // Same as the copy constructor: only the path is carried over.
            return new DxfFile(this);
        }

        /// <summary>
        /// Returns the CAD graphics for the given part
        /// </summary>
        /// <returns></returns>
        public Jalvavel.Graphics.DxfPartObject GetGraphics(int id = -1)
        {
            // A new graphics manager is built for this file and id on every call, so nothing is
            // cached here.
            var graphicsManager = new Graphics.DxfPartGraphicsManager(this, id);
            return graphicsManager.GetGraphicsObject();
        }

        /// <summary>
        /// retourne le calque à partir du nom du calque
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DxfLayer GetLayer(string name)
        {
            // Unlike the case-insensitive match in Read, this lookup is exact and case-sensitive;
            // it returns null when no layer matches.
            return layers.Where((l) => l.EyeShotLayer.Name == name).FirstOrDefault();
        }
    }
}
