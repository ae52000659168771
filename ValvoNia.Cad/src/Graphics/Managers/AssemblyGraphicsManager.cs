/*
 * Builds and keeps a graphics model for an assembly by combining the graphics of its parts. The
 * constructor reads the assembly's part list once. Update checks the assembly, stores the update
 * mode and level, and creates the model through Initialize if none exists yet. It then merges any
 * supplied graphics data and, on the first call only, adds a block and a graphics object for each
 * part. Each Update ends by pointing the model's datasource at the assembly's Cam3D item.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Options;


namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Manages Graphics Data for an Assembly
    /// </summary>
    public sealed class AssemblyGraphicsManager : GraphicsManager
    {
        #region Fields

        private Assembly _assembly;
        private GraphicsObject _itemGraphicsObject;
        /// <summary>
        /// Read once in the constructor; GetGraphicsObject walks this list and does not call
        /// GetParts again.
        /// </summary>
        List<Part> _parts;
        /// <summary>
        /// Set after the first Update, so later updates do not add each part's block and object to
        /// the model a second time.
        /// </summary>
        private bool _partsAdded;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="assembly">Assembly</param>
        /// <param name="options">Graphics options</param>
        public AssemblyGraphicsManager(Assembly assembly, GraphicsOptions options = null) : base(options)
        {
            _assembly = assembly;
            _parts = _assembly.GetParts();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates graphics manager model
        /// </summary>
        public override void Initialize()
        {
            // Create empty graphics model
            if (model == null)
            {
                // The null check above means repeated calls keep an existing model and its blocks.
                model = new GraphicsModel(ModelType.Assembly);

                // Create block and block item
                GraphicsBlock block = new GraphicsBlock(_assembly.Name, BlockType.Node, BlockItemType.Root);
                // The root node block is tied to the model through its Model property, and the
                // assembly item to the block through its Parent.
                block.Model = model;
                var item = new GraphicsItem(BlockItemType.Assembly);
                item.Parent = block;
            }

        }

        /// <summary>
        /// Updates graphics model
        /// </summary>
        /// <param name="updateMode">Graphics model update mode</param>
        /// <param name="level">Representation level</param>
        /// <param name="data">Graphics data</param>
        public override void Update(UpdateMode updateMode = UpdateMode.Default, RepresentationLevel level = RepresentationLevel.Unknown, GraphicsData data = null)
        {
            // Checked before any field is changed, so a rejected call leaves the stored mode and
            // level as they were.
            if (_assembly == null || _assembly.ItemCam3D == null)
                throw new ArgumentException("Assembly not initialized");

            // Stored before Initialize and ComputeEntities run, so both see the values passed to
            // this call.
            this.updateMode = updateMode;
            this.level = level;

            if (model == null)
            {
                Initialize();
            }

            if (model == null)
                throw new NullReferenceException("Model not initialized");

            if (data != null)
                UpdateData(data);
            // Entities are computed only when the mode is not Default.
            if (this.updateMode != UpdateMode.Default)
            {
                ComputeEntities();
            }
            // Part blocks and objects are added once, on the first call.
            if (!_partsAdded)
            {
                GetGraphicsObject();
                _partsAdded = true;
            }

            // Update graphics data source
            model.Datasource.Cam3D = _assembly.ItemCam3D;
        }

        /// <summary>
        /// Not guarded by _partsAdded: each direct call clones and adds every part again, while
        /// Update calls it only once.
        /// </summary>
        public void GetGraphicsObject()
        {
            GraphicsBlock block = default(GraphicsBlock);

            if (_assembly != null)
            {
                if (_assembly.ItemCam3D != null)
                {
                    if (_parts != null && _parts.Count > 0)
                    {
                        foreach (var part in _parts)
                        {                           

                            // Update part graphics model
                            part.UpdateGraphicsModel();

                            // Create part block and block item item
                            block = part.Model.Blocks[1].Clone() as GraphicsBlock;
                            block.Model = model;
                            // Adds one item per PartItem, each with that placement's matrix; a
                            // part placed three times gets three items under one shared cloned
                            // block.
                            foreach (PartItem partItem in part.PartItems)
                            {
                                var item = new GraphicsItem(BlockItemType.Part);

                                item.Matrix = partItem.Matrix;
                                item.Parent = block;
                            }  

                            // Update graphics object and its datasource
                            GraphicsObject go = part.Model.Blocks[1].GetObject();
                            go.Model = model;
                            model.Datasource.AddObject(go);
                        }
                    }
                }
            }
        }

        protected override void ComputeEntities()
        {
        }

        /// <summary>
        /// Merges only when every nested check passes; a null or empty level at any step skips the
        /// merge without error.
        /// </summary>
        protected override void UpdateData(GraphicsData data)
        {
            if (data != null)
            {
                if (_itemGraphicsObject != null && _itemGraphicsObject.Id > -1)
                {
                    if (_itemGraphicsObject.Entities != null)
                    {
                        if (data.Graphics != null && data.Graphics.Count > 0)
                        {
                            if (data.Graphics.ContainsKey(_itemGraphicsObject.Id))
                            {
                                if (data.Graphics[_itemGraphicsObject.Id] != null)
                                {
                                    if (data.Graphics[_itemGraphicsObject.Id].Entities != null && data.Graphics[_itemGraphicsObject.Id].Entities.Count > 0)
                                    {
                                        foreach (GraphicsEntityData gd in data.Graphics[_assembly.Id].Entities.Keys)
                                        {
                                            // A key the object does not yet hold gets an empty
                                            // list before its entities are added.
                                            if (!_itemGraphicsObject.HasData(gd))
                                                _itemGraphicsObject.Entities.Add(gd, new List<GraphicsEntity>());
                                            // A key whose incoming list is empty is still
                                            // registered with an empty list.
                                            if (data.Graphics[_itemGraphicsObject.Id].Entities[gd].Count > 0)
                                            {
                                                foreach (GraphicsEntity ent in data.Graphics[_itemGraphicsObject.Id].Entities[gd])
                                                {
                                                    GraphicsEntity entity = (GraphicsEntity)ent.Clone();
                                                    _itemGraphicsObject.AddEntity(entity);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
