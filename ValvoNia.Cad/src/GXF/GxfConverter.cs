using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.GXF.Section;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.GXF
{
    /// <summary>
    /// Convert 3d's object from/to GXF format
    /// </summary>
    public class GxfConverter
    {
        private Cam3D.Cam3D _cam3D = null;
        private Design _viewport = null;

        /// <summary>
        /// On nécessitera de ne passer que le viewport si l'on souhaite traiter uniquement les entities et labels
        /// </summary>
        /// <param name="viewport"></param>
        public GxfConverter(Design viewport)
        {
            _viewport = viewport;
            
            // Colours are rewritten on the viewport's entities themselves when the converter is
            // built, so the caller's scene is changed even if nothing is exported.
            ProcessEntitiesColor();
        }

        /// <summary>
        /// Nécessaire pour traiter les projets cam3d à la place du viewport
        /// </summary>
        /// <param name="cam3d"></param>
        public GxfConverter(Design viewport, Cam3D.Cam3D cam3d) : this(viewport)
        {
            _cam3D = cam3d;
        }

        public void ToStream(MemoryStream ms, ModelerType modelerType = ModelerType.Undefined)
        {
            string jsonString = string.Empty;
            var gxf = ProduceGxf();

            if (gxf != null)
            {
                // On met comme modeler celui passé
                gxf.Header.Modeler = modelerType.ToString();

                // Rendu en JSon
                jsonString = gxf.ToJson();
            }

            // When no document is produced an empty string is written, so the stream stays valid
            // but holds no JSON.
            ms.Flush();
            // The writer is not disposed, because disposing it would also close the caller's
            // stream.
            StreamWriter sw = new StreamWriter(ms);
            sw.Write(jsonString);
            sw.Flush();
            // The stream is rewound so the caller, or ToFile, can read the JSON from the start.
            ms.Position = 0;
            ms.Position = 0;
            return;
        }


        /// <summary>
        /// Sauvegarder une instance gxf dans un fichier au format JSon
        /// </summary>
        /// <param name="filePath"></param>
        public void ToFile(string filePath, ModelerType modelerType = ModelerType.Undefined)
        {
            using (var ms = new MemoryStream())
            {
                this.ToStream(ms, modelerType);

                // FileMode.Create replaces any existing file at the path.
                using (var file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    ms.CopyTo(file);
                    file.Close();
                }
            }
        }


        /// <summary>
        /// Permet de travailler sur les couleur des entité
        /// 
        /// Parfois les métadonné ne contiennent pas la bonne couleur de l'entity.
        /// le but n'est pas de noius attarder sur le sujet ce qui me fait choisir de forcer la couleur de l'entité
        /// en la récupérant dans le graphique.
        /// </summary>
        private void ProcessEntitiesColor()
        {
            if (_viewport != null && _viewport.Entities != null)
            {
                foreach (var entity in _viewport.Entities)
                {
                    entity.Color = EyeshotHelper.GetEntityColor(entity, _viewport);
                }
            }

        }

        /// <summary>
        /// Permet de produire l'objet GXF
        /// </summary>
        private Gxf ProduceGxf()
        {
            // Without a Cam3D project, only the viewport entities and labels are exported.
            if (_cam3D == null)
            {
                return ProduceSimpleGxf();
            }

            return ProduceCam3DGxf();

        }


        /// <summary>
        /// Permet de produire un objet gxf simple à partir des objets du viewport
        /// </summary>
        private Gxf ProduceSimpleGxf()
        {
            var gxf = new Gxf(ContentType.Undefined, ModelerType.Undefined);

            var structure = new StructureItem();
            // Structure ids follow the same rule as data ids: an item's id is the count of the
            // list just before it is added, so the root is always id 0 here.
            structure.Id = gxf.Structure.Count;
            gxf.Structure.Add(structure);

            foreach (var label in _viewport.ActiveViewport.Labels)
            {
                var labelItem = Label.CreateFromEyeshotLabel(label);
                // Only this path links each label back to its document; the Cam3D exports add
                // labels without setting GXF.
                labelItem.GXF = gxf;
                gxf.Labels.Add(labelItem);
            }

            foreach (var entity in _viewport.Entities)
            {
                // Processus récursif
                ToGxf(gxf, structure, entity);
            }

            return gxf;
        }

        /// <summary>
        /// Permet de produire un objet gxf à partir du projet Cam3D
        /// </summary>
        private Gxf ProduceCam3DGxf()
        {

            Cam3DType type = _cam3D.Type;

            switch (type)
            {
                case Cam3DType.Part: return ProducePartGxf();
                case Cam3DType.CuttingNesting: return ProduceCuttingNestingGxf();
                // Any other project type falls back to the plain viewport export.
                default: return ProduceSimpleGxf();
            }
        }


        /// <summary>
        /// Permet de produire un objet Gxf pour une pièce de CAM3D
        ///  
        /// Pour le moment on se base sur le fait qu'il n'y à qu'une seule pièce par projet Cam3D
        /// </summary>
        private Gxf ProducePartGxf()
        {
            Gxf gxf = new Gxf(ContentType.Part, ModelerType.Undefined);

            StructureItem structureItemForTy;
            structureItemForTy = new StructureItem();
            structureItemForTy.Id = gxf.Structure.Count;
            gxf.Structure.Add(structureItemForTy);

            foreach (var label in _viewport.ActiveViewport.Labels)
            {
                gxf.Labels.Add(Label.CreateFromEyeshotLabel(label));
            }

            List<Entity> entities, toolingEntities;

            // Ce qui peut être déplacé (les group / outils - forage fraisage / évidement)
            entities = new List<Entity>();

            // Les outillages spécifique pourrait déroger à cette règle bien sûr.
            toolingEntities = new List<Entity>();

            // On doit trier les entité, entre celle qui seront dans le projet et celle qui sont dans les toolings
            foreach (var entity in _viewport.Entities)
            {
                if (entity is Solid)
                {
                    // A solid is split into its portions. Each portion takes the solid's layer and
                    // its own displayed colour, and is then sorted as project geometry or tooling
                    // geometry by its metadata.
                    foreach (Entity portion in ((Solid)entity).Portions)
                    {
                        portion.LayerName = entity.LayerName;
                        portion.Color = EyeshotHelper.GetEntityColor(portion, _viewport);

                        if (portion.EntityData == null || !(portion.EntityData is GraphicsMetadata))
                        {
                            entities.Add(portion);
                        }
                        else
                        {
                            toolingEntities.Add(portion);
                        }
                    }
                    continue;
                }

                // Entities without GraphicsMetadata are the part's own geometry. Those with it are
                // kept apart and only exported if they match a tooling below.
                if (entity.EntityData == null || !(entity.EntityData is GraphicsMetadata))
                {
                    entities.Add(entity);
                    continue;
                }
                else
                {
                    toolingEntities.Add(entity);
                }
            }

            // Only the first part of the project is exported. Without a part the document holds
            // just the root structure and the labels.
            Part part = _cam3D.ProjectStructure.Parts.FirstOrDefault();
            if (part != null)
            {
                // on génère une liste de partItems

                var partStructure = new StructureItem();
                partStructure.Id = gxf.Structure.Count;
                gxf.Structure.Add(partStructure);
                partStructure.ParentId = structureItemForTy.Id;
                structureItemForTy.ChildrenIds.Add(partStructure.Id);

                foreach (PartItem partItem in part.PartItems)
                {
                    if (partItem.Matrix == null)
                    {
                        continue;
                    }

                    // Each placed part item adds one matrix to the same part structure, and items
                    // with no matrix are skipped.
                    partStructure.Matrix.Add(partItem.Matrix.ToArray());
                }

                // On peut se permettre de mettre toutes les entités dans le premier structure.
                if (entities != null)
                {
                    foreach (var entity in entities)
                    {
                        ToGxf(gxf, partStructure, entity);
                    }
                }

                // On ajoute les metadonnées de la pièce sur le structure de la pièce
                // sur certains objet %json_vars% contient une seule variable
                partStructure.Attributes = part.Cam3DMetadata.AsDictionary();

                // On ajoute les toolings de la pièce
                foreach (PartTooling tooling in part.GetToolings())
                {
                    // An entity belongs to a tooling only when both Tooling_Family and Tooling_Id
                    // match. An entity with no readable Tooling_Id gets -1, which matches no
                    // tooling unless that tooling's id is -1.
                    List<Entity> entitiesOfTooling = toolingEntities.Where(h => ((GraphicsMetadata)h.EntityData)["Tooling_Family"].ToString() == tooling.Cam3DMetadata["Tooling_Family"].ToString() && ((GraphicsMetadata)h.EntityData)["Tooling_Id"].ToInt32(-1) == tooling.Id).ToList();
                    if (entitiesOfTooling != null && entitiesOfTooling.Count > 0)
                    {
                        StructureItem toolingStructure;
                        toolingStructure = new StructureItem();
                        toolingStructure.Id = gxf.Structure.Count;
                        gxf.Structure.Add(toolingStructure);
                        partStructure.ChildrenIds.Add(toolingStructure.Id);
                        toolingStructure.ParentId = partStructure.Id;

                        // on ajoute les différent entity dans la structure
                        foreach (var entity in entitiesOfTooling)
                        {
                            if (entity != null && entity.EntityData != null && entity.EntityData is GraphicsMetadata)
                            {
                                // Each entity of the tooling overwrites the attributes, so the
                                // tooling structure keeps the metadata of the last entity in the
                                // list.
                                toolingStructure.Attributes = ((GraphicsMetadata)entity.EntityData).AsDictionary();
                            }

                            ToGxf(gxf, toolingStructure, entity);
                        }
                    }
                }
            }

            return gxf;
        }

        private Gxf ProduceCuttingNestingGxf()
        {
            Gxf gxf = new Gxf(ContentType.Nesting, ModelerType.Undefined);

            StructureItem structureItemForTy;
            structureItemForTy = new StructureItem();

            structureItemForTy.Id = gxf.Structure.Count;
            gxf.Structure.Add(structureItemForTy);

            foreach (var label in _viewport.ActiveViewport.Labels)
            {
                gxf.Labels.Add(Label.CreateFromEyeshotLabel(label));
            }

            List<Entity> entities, toolingEntities;

            // Ce qui peut être déplacé (les group / outils - forage fraisage / évidement)
            entities = new List<Entity>();

            // Les outillages spécifique pourrait déroger à cette règle bien sûr.
            toolingEntities = new List<Entity>();

            // On doit trier les entité, entre celle qui seront dans le projet et celle qui sont dans les toolings
            foreach (var entity in _viewport.Entities)
            {
                // Unlike the part export, solids are not split into portions here; each entity is
                // sorted as a whole.
                if (entity.EntityData == null
                    || !(entity.EntityData is GraphicsMetadata))
                {
                    entities.Add(entity);
                    continue;
                }
                else
                {
                    toolingEntities.Add(entity);
                }
            }

            // Only the first cutting is exported, and only when it is a BarNesting. Otherwise the
            // document holds just the root structure and the labels.
            BarNesting bn = _cam3D.Optimizing.Cuttings?.FirstOrDefault() as BarNesting;
            if (bn != null)
            {
                // on génère une liste de partItems
                var cuttingStructure = new StructureItem();
                cuttingStructure.Id = gxf.Structure.Count;
                cuttingStructure.ParentId = structureItemForTy.Id;
                structureItemForTy.ChildrenIds.Add(cuttingStructure.Id);
                cuttingStructure.Attributes = bn.Cam3DMetadata.AsDictionary();
                gxf.Structure.Add(cuttingStructure);

                if (entities != null)
                {
                    foreach (var entity in entities)
                    {
                        ToGxf(gxf, cuttingStructure, entity);
                    }
                }

                //1ere passe, traitement des barres 
                Part stockPart = _cam3D.ProjectStructure.Parts.Where(p => p.Name.StartsWith("StockPart")).FirstOrDefault();
                if (stockPart != null)
                {
                    // Stock bar entities go straight under the cutting structure, not under an
                    // item of their own. The part is found by its name prefix, and only the first
                    // match is used.
                    List<Entity> entitiesOfStock = toolingEntities.Where(h => ((GraphicsMetadata)h.EntityData)["Part_Id"]?.ToInt32(-1) == stockPart.Id).ToList();
                    if (entitiesOfStock != null && entitiesOfStock.Count > 0)
                    {
                        foreach (var entity in entitiesOfStock)
                        {
                            ToGxf(gxf, cuttingStructure, entity);
                        }
                    }
                }

                foreach (var bni in bn.BarNestingItems)
                {
                    StructureItem itemStructure;
                    itemStructure = new StructureItem();
                    itemStructure.Id = gxf.Structure.Count;
                    itemStructure.ParentId = cuttingStructure.Id;
                    cuttingStructure.ChildrenIds.Add(itemStructure.Id);
                    gxf.Structure.Add(itemStructure);

                    var bi = bni.GetNestingPart().GetPart();

                    itemStructure.Attributes = bni.Cam3DMetadata.AsDictionary();

                    // Items are matched on both the part item id and the nesting position.
                    // NestingItem_Id is zero-based while Order starts at 1, so the item with Order
                    // 3 takes entities tagged 2.
                    List<Entity> entitiesOfItem = toolingEntities.Where(h => ((GraphicsMetadata)h.EntityData)["PartItem_Id"]?.ToInt32(-1) == bi.Id &&
                                                            ((GraphicsMetadata)h.EntityData)["NestingItem_Id"]?.ToInt32(-1) == bni.Order - 1).ToList();
                    if (entitiesOfItem != null && entitiesOfItem.Count > 0)
                    {
                        // on ajoute les différent entity dans la structure
                        foreach (var entity in entitiesOfItem)
                        {

                            ToGxf(gxf, itemStructure, entity);
                        }
                    }

                }

            }

            return gxf;
        }

        private List<int> ToGxf(Gxf gxf, StructureItem structureParent, Entity e, BlockReference container = null)
        {
            List<Section.Data.Entity> entities = null;
            List<int> entitiesIds = new List<int>();

            // A missing structure list or parent adds nothing and returns an empty id list.
            if (gxf.Structure == null)
            {
                return entitiesIds;
            }

            if (structureParent == null)
            {
                return entitiesIds;
            }

            if (e is BlockReference)
            {
                // Le container doit être une structure liée à la structure parente directement mais il doit pouvoir
                //  être utilisé plusieur fois 1 pour chaque block.
                var block = ((Design)this._viewport).Blocks[((BlockReference)e).BlockName];

                // A reference whose block cannot be found is skipped without error.
                if (block == null)
                {
                    return entitiesIds;
                }

                // on peut viser le block container le block peut être ajouté en multiple emplacement
                var blockStructure = gxf.Structure.Where(si => si.Attributes.ContainsKey("Block_Name") && si.Attributes["Block_Name"].ToString() == block.Name).FirstOrDefault();

                if (blockStructure == null)
                {
                    blockStructure = new StructureItem();
                    blockStructure.Attributes.Add("Block_Name", block.Name);
                    blockStructure.ParentId = structureParent.Id;
                    // on devrait créer une structure pour le block dans ce cas

                    // 2023/04/19 - J'ai modifié pour avoir la structure du block directement sous le block (enfait éviter un step d'imbrication inutile)
                    blockStructure.Id = gxf.Structure.Count;
                    gxf.Structure.Add(blockStructure);
                    structureParent.ChildrenIds.Add(blockStructure.Id);

                    // On ajoute les entités du block en s'occupant bien de l'arbre transformation du container puis de chaque entité
                    foreach (var childE in block.Entities)
                    {
                        // The block's children are exported under the block's own structure item,
                        // which saves one level of nesting. Nested block references recurse
                        // through this same method.
                        ToGxf(gxf, blockStructure, childE, ((BlockReference)e));
                    }
                }
                else
                {
                    // A block met again under a different parent gets a clone with a fresh id. Its
                    // entities are not copied; each one gains the clone's id in its StructureIds,
                    // so a single entity can belong to several structure items.
                    if (blockStructure != null && blockStructure.ParentId != structureParent.Id)
                    {
                        // On peut faire un clone
                        var blockClone = blockStructure.Clone() as StructureItem;

                        blockClone.Id = gxf.Structure.Count;
                        blockClone.ParentId = structureParent.Id;
                        blockClone.Matrix.Clear();
                        gxf.Structure.Add(blockClone);
                        blockStructure = blockClone;

                        // Le parent est commun donc la méthode similaire mais n'insert pas l'entité
                        structureParent.ChildrenIds.Add(blockClone.Id);

                        // A note here we Don't Clone the entities - we simply set new multi depency
                        entities = blockClone.GetEntities();

                        if (entities != null)
                        {
                            foreach (var ent in entities)
                            {
                                ent.StructureIds.Add(blockClone.Id);
                            }
                        }
                    }
                }

                if (blockStructure != null)
                {
                    // Every reference appends its own transformation, so a block placed three
                    // times under one parent ends with three matrices on one structure item. A second reference
                    // under the same parent adds no new item, only a matrix.
                    blockStructure.Matrix.Add(((BlockReference)e).Transformation.Matrix);
                }


            }
            else
            {
                // One Eyeshot entity may give several data entities. Null results are dropped and
                // take no id.
                foreach (var entity in Section.Data.Entity.CreateFromEyeshot(e))
                {
                    if (entity != null)
                    {
                        // Ids are list positions: the id is read from the data count just before
                        // the add, so the first entity gets 0, the next 1, and so on. Adding to
                        // gxf.Data before reading Count would shift every id by one.
                        entity.Id = gxf.Data.Count;
                        entity.StructureIds.Add(structureParent.Id);
                        structureParent.DataIds.Add(entity.Id);
                        gxf.Data.Add(entity);

                        entitiesIds.Add(entity.Id);
                    }
                }
            }

            return entitiesIds;
        }

    }
}
