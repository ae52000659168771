/*
 * Builds bar preview geometry for a nesting view. For each entry of the piece dictionary, it reads
 * a bar key from that entry's placement tuple, clones the template solids and 2D entities stored
 * under that bar key, moves the copies with the entry's own matrix, and stores them under the
 * entry's key. The template dictionaries are only read. The entry's solid list is overwritten slot
 * by slot, and six 2D dictionaries are created on demand and filled at most once per key. A second
 * routine takes the first 3D entity of a reference body, rotates it about its own minimum X and
 * colours it. Both routines poll cancellation between steps and return early, keeping whatever was
 * built up to that point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics;
using ElnoRa.Graphics.WorkUnits;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Reference body read by PositionPiece: its Solid supplies the entity and its
        /// ElementData.Color, when not Color.Empty, supplies the display colour.
        /// </summary>
        private SolidData _Body;
        /// <summary>
        /// Only the rotation part of this matrix is used by PositionPiece; when it is null the
        /// extracted entity keeps its orientation and position.
        /// </summary>
        private Matrix _MatrixTrasform;
        /// <summary>
        /// Holds the first 3D entity extracted from _Body by PositionPiece, after it has been
        /// rotated and coloured there; it is replaced on every call that finds at least one entity.
        /// </summary>
        private Entity _entity;
        //---------------------------
        private Dictionary<int, List<Solid>> _DictionBarAvailableEntity; //Id Barra => Entità Barra
        /// <summary>
        /// This and the next five template dictionaries are indexed in CreateEmptyBar by Item4 of a
        /// placement tuple, not by the entry key, and their entities are only cloned, never
        /// changed.
        /// </summary>
        private Dictionary<int, List<Entity>> _DictionBarAvailableEntity2D; //Id Barra => Entità2D Barra
        private Dictionary<int, List<Entity>> _DictionBarAvailableEntity2DColorRandom; //Id Barra => Entità2D con colori random Barra
        private Dictionary<int, List<Entity>> _DictionBarAvailableEntity2DColorAvailable; //Id Barra => Entità2D con colori Available Barra
        private Dictionary<int, List<Entity>> _DictionBarAvailableEntity2DPieceStatus; //Id Barra => Entità2D colore in base al colore dello stato del pezzo
        private Dictionary<int, List<Entity>> _DictionBarAvailableEntity2DColorByLayer; //Id Barra => Entità2D ColorByLayer Barra
        private Dictionary<int, List<Entity>> _DictionBarAvailableEntity2DColorFIFO; //Id Barra => Entità2D colore in base al colore utilizzato per la FIFO Barra
        //---------------------------
        //Le tuple sono - X,Y,Len,Id - Dove Id verrà usato per identificare il fondo list della barra sulla quale è stato inserito il pezzo.
        private Dictionary<int, Tuple<int, int, int, int>> _DictionBarPiece; //Id Pezzo => Tuple posizionamento pezzo nella barra 
        /// <summary>
        /// In CreateEmptyBar each list here must already hold at least as many slots as the
        /// matching template solid list, because slot N is overwritten by clone N and slot 0
        /// supplies the EntityData for all clones.
        /// </summary>
        private Dictionary<int, List<Solid>> _DictionPiece; //Id Pezzo => Entità Pezzo
        /// <summary>
        /// Looked up with the same key as _DictionPiece, not with the bar key taken from the
        /// placement tuple; a missing or null matrix leaves clones at the template position.
        /// </summary>
        private Dictionary<int, Matrix> _DictionPieceMatrixTrasfom; //Id Pezzo => Matrice trasformazione Pezzo
        /// <summary>
        /// This and the other five Entity2D target dictionaries are created lazily by
        /// CreateEmptyBar and get one list per entry key, added only when the key is not already
        /// present.
        /// </summary>
        private Dictionary<int, List<Entity>> _DictionPieceEntity2DColorRandom; //Id Pezzo => Entità2D con colori random Pezzo
        private Dictionary<int, List<Entity>> _DictionPieceEntity2DColorAvailable; //Id Pezzo => Entità2D con colori Available Pezzo
        private Dictionary<int, List<Entity>> _DictionPieceEntity2D; //Id Pezzo => Entità2D Pezzo
        private Dictionary<int, List<Entity>> _DictionPieceEntity2DColorByLayer; //Id Pezzo => Entità2D ColorByLayer Pezzo
        private Dictionary<int, List<Entity>> _DictionPieceEntity2DColorFIFO; //Id Pezzo => Entità2D colore in base al colore utilizzato per la FIFO Pezzo
        private Dictionary<int, List<Entity>> _DictionPieceEntity2DPieceStatus; //Id Pezzo => Entità2D colore in base al colore dello stato del pezzo

        #region Funzioni di supporto

        /// <summary>
        /// Creazione di un barra vuota
        /// </summary>
        private void CreateEmptyBar()
        {
            // Both locals are shared across iterations: entity is reset to null at the start of
            // every solid iteration, while entity2D is always reassigned by Clone before it is
            // used.
            Solid entity = null;
            Entity entity2D = null;
            // The null-conditional makes a null dictionary compare as false, so a null or empty
            // piece dictionary leaves every field untouched.
            if (this._DictionPiece?.Count > 0)
            {
                // All six targets are created before the loop so the ContainsKey and Add calls in
                // the 2D blocks never run on a null dictionary.
                if (this._DictionPieceEntity2DPieceStatus == null)
                    this._DictionPieceEntity2DPieceStatus = new Dictionary<int, List<Entity>>();
                if (this._DictionPieceEntity2D == null)
                    this._DictionPieceEntity2D = new Dictionary<int, List<Entity>>();
                if (this._DictionPieceEntity2DColorRandom == null)
                    this._DictionPieceEntity2DColorRandom = new Dictionary<int, List<Entity>>();
                if (this._DictionPieceEntity2DColorFIFO == null)
                    this._DictionPieceEntity2DColorFIFO = new Dictionary<int, List<Entity>>();
                if (this._DictionPieceEntity2DColorAvailable == null)
                    this._DictionPieceEntity2DColorAvailable = new Dictionary<int, List<Entity>>();
                if (this._DictionPieceEntity2DColorByLayer == null)
                    this._DictionPieceEntity2DColorByLayer = new Dictionary<int, List<Entity>>();
                // Cancellation is polled after nearly every step of this method; a return keeps
                // all entries and slots already written.
                if (this.IsCanceled()) { return; }
                // The keys are copied first, so the loop walks a fixed list of keys while values
                // stored in _DictionPiece are being written.
                List<int> bradavanBarIds = new List<int>();
                foreach (int barId in this._DictionPiece.Keys)
                    bradavanBarIds.Add(barId);

                foreach (int barId in bradavanBarIds)
                {
                    // -1 stands for an entry without a usable placement tuple; such entries are
                    // skipped and keep their current solids and 2D lists.
                    int pieceId = -1;

                    // Each null and key check must pass before Item4 is read, so a missing
                    // dictionary, key or tuple simply leaves pieceId at -1.
                    if (this._DictionBarPiece != null)
                        if (this._DictionBarPiece.ContainsKey(barId))
                            if (this._DictionBarPiece[barId] != null)
                                pieceId = this._DictionBarPiece[barId].Item4;
                    if (this.IsCanceled()) { return; }

                    // Only entries that resolved a bar key reach the cloning; everything below
                    // reads the templates with pieceId and writes the results with barId.
                    if (pieceId > -1)
                    {
                        // Stays null when no matrix is stored for this entry, in which case every
                        // clone keeps the position of its template.
                        Matrix matrixTrasf = null;

                        if (this._DictionPieceMatrixTrasfom != null)
                            if (this._DictionPieceMatrixTrasfom.ContainsKey(barId))
                                if (this._DictionPieceMatrixTrasfom[barId] != null)
                                    matrixTrasf = this._DictionPieceMatrixTrasfom[barId];

                        // The condition re-checks the template list on every pass, so a missing or
                        // null list gives zero iterations. Example: with 3 template solids, slots
                        // 0, 1 and 2 of _DictionPiece[barId] are overwritten; an entry list with
                        // only 2 slots would throw on the third pass.
                        for (int barEntityId = 0; this._DictionBarAvailableEntity != null && this._DictionBarAvailableEntity.ContainsKey(pieceId) && this._DictionBarAvailableEntity[pieceId] != null && barEntityId < this._DictionBarAvailableEntity[pieceId].Count; barEntityId++)
                        {
                            entity = null;
                            if (this._DictionBarAvailableEntity != null)
                                if (this._DictionBarAvailableEntity.ContainsKey(pieceId))
                                    if (this._DictionBarAvailableEntity[pieceId] != null)
                                    {
                                        // Colour method and colour are assigned explicitly after
                                        // Clone so the clone is drawn with the same colour
                                        // settings as its template.
                                        entity = (Solid)this._DictionBarAvailableEntity[pieceId][barEntityId].Clone();
                                        entity.ColorMethod = this._DictionBarAvailableEntity[pieceId][barEntityId].ColorMethod;
                                        entity.Color = this._DictionBarAvailableEntity[pieceId][barEntityId].Color;
                                    }
                            if (this.IsCanceled()) { return; }
                            if (entity != null)
                            {
                                // The whole matrix, translation included, is applied here, whereas
                                // PositionPiece uses only the rotation part of its matrix.
                                if (matrixTrasf != null)
                                    entity.TransformBy(new Transformation(matrixTrasf.ToArray()));
                            }
                            if (this.IsCanceled()) { return; }
                            if (entity != null)
                            {
                                // Slot 0 supplies EntityData to every clone. Example: at index 0
                                // the clone takes the metadata of the original slot 0 and then
                                // replaces it; at index 1, slot 0 is that clone, which holds the
                                // same object, so all clones of this entry share one metadata
                                // instance.
                                if (this._DictionPiece[barId][0] != null)
                                    if (this._DictionPiece[barId][0].EntityData != null)
                                        entity.EntityData = this._DictionPiece[barId][0].EntityData;
                            }
                            // Assigns into an existing slot of the entry's list; the list is never
                            // grown here, which is why its length must cover the template count.
                            this._DictionPiece[barId][barEntityId] = entity;
                            if (this.IsCanceled()) { return; }
                        }

                        #region Entity 2D Barra
                        //Entità 2d random
                        if (this._DictionBarAvailableEntity2DColorRandom != null)
                        {
                            if (this._DictionBarAvailableEntity2DColorRandom.ContainsKey(pieceId))
                            {
                                if (this._DictionBarAvailableEntity2DColorRandom[pieceId] != null)
                                {
                                    if (this._DictionBarAvailableEntity2DColorRandom[pieceId].Count > 0)
                                    {
                                        if (!this._DictionPieceEntity2DColorRandom.ContainsKey(barId))
                                        {
                                            // The empty list is registered before it is filled, so
                                            // a cancel part-way through leaves the key present
                                            // with only the entities copied so far.
                                            this._DictionPieceEntity2DColorRandom.Add(barId, new List<Entity>());
                                            foreach ( devDept.Eyeshot.Entities.Entity ent in this._DictionBarAvailableEntity2DColorRandom[pieceId])
                                            {
                                                entity2D = (Entity)ent.Clone();
                                                // Regen is called on the untransformed clone with
                                                // the viewport's Eyeshot tolerance, before colour
                                                // and matrix are applied.
                                                entity2D.Regen(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                entity2D.ColorMethod = ent.ColorMethod;
                                                entity2D.Color = ent.Color;
                                                // The entry key is stored in the clone's metadata
                                                // under the key returned by eu.bst(27199); clones
                                                // whose metadata is null or not GraphicsMetadata
                                                // stay untagged.
                                                if (entity2D.EntityData != null)
                                                    if (entity2D.EntityData is GraphicsMetadata)
                                                        ((GraphicsMetadata) entity2D.EntityData).Add(eu.bst(27199) , barId);
                                                // Same rule as for the solids: without a stored
                                                // matrix the 2D clone keeps its template position.
                                                if (matrixTrasf != null)
                                                    entity2D.TransformBy(new Transformation(matrixTrasf.ToArray()));
                                                // Clones are appended in template order, so index N
                                                // of the target list corresponds to template N.
                                                this._DictionPieceEntity2DColorRandom[barId].Add(entity2D);
                                                if (this.IsCanceled()) { return; }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        // Cancellation is also checked between blocks, so a cancel can leave some
                        // 2D targets filled for this key and others still missing it.
                        if (this.IsCanceled()) { return; }
                        //Entità 2d fifo
                        if (this._DictionBarAvailableEntity2DColorFIFO != null)
                        {
                            // Templates are read with the bar key while the copies are stored
                            // under the entry key, so several entries that share a bar key each
                            // get their own copies.
                            if (this._DictionBarAvailableEntity2DColorFIFO.ContainsKey(pieceId))
                            {
                                if (this._DictionBarAvailableEntity2DColorFIFO[pieceId] != null)
                                {
                                    if (this._DictionBarAvailableEntity2DColorFIFO[pieceId].Count > 0)
                                    {
                                        if (!this._DictionPieceEntity2DColorFIFO.ContainsKey(barId))
                                        {
                                            this._DictionPieceEntity2DColorFIFO.Add(barId, new List<Entity>());
                                            foreach (devDept.Eyeshot.Entities.Entity ent in this._DictionBarAvailableEntity2DColorFIFO[pieceId])
                                            {
                                                entity2D = (Entity)ent.Clone();
                                                entity2D.ColorMethod = ent.ColorMethod;
                                                entity2D.Color = ent.Color;
                                                if (entity2D.EntityData != null)
                                                    if (entity2D.EntityData is GraphicsMetadata)
                                                        ((GraphicsMetadata)entity2D.EntityData).Add(eu.bst(27199), barId);
                                                if (matrixTrasf != null)
                                                    entity2D.TransformBy(new Transformation(matrixTrasf.ToArray()));
                                                this._DictionPieceEntity2DColorFIFO[barId].Add(entity2D);
                                                if (this.IsCanceled()) { return; }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        if (this.IsCanceled()) { return; }
                        //Entità 2d color by layer
                        if (this._DictionBarAvailableEntity2DColorByLayer != null)
                        {
                            // The colour-by-layer variant keeps the template's colour method, so
                            // whatever method the template uses is carried over to the copy.
                            if (this._DictionBarAvailableEntity2DColorByLayer.ContainsKey(pieceId))
                            {
                                if (this._DictionBarAvailableEntity2DColorByLayer[pieceId] != null)
                                {
                                    if (this._DictionBarAvailableEntity2DColorByLayer[pieceId].Count > 0)
                                    {
                                        if (!this._DictionPieceEntity2DColorByLayer.ContainsKey(barId))
                                        {
                                            // Added only once per entry key; any later call for
                                            // the same key leaves this list unchanged even if the
                                            // templates have changed.
                                            this._DictionPieceEntity2DColorByLayer.Add(barId, new List<Entity>());
                                            foreach (devDept.Eyeshot.Entities.Entity ent in this._DictionBarAvailableEntity2DColorByLayer[pieceId])
                                            {
                                                entity2D = (Entity)ent.Clone();
                                                entity2D.Regen(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                entity2D.ColorMethod = ent.ColorMethod;
                                                entity2D.Color = ent.Color;
                                                if (entity2D.EntityData != null)
                                                    if (entity2D.EntityData is GraphicsMetadata)
                                                        ((GraphicsMetadata)entity2D.EntityData).Add(eu.bst(27199), barId);
                                                if (matrixTrasf != null)
                                                    entity2D.TransformBy(new Transformation(matrixTrasf.ToArray()));
                                                this._DictionPieceEntity2DColorByLayer[barId].Add(entity2D);
                                                if (this.IsCanceled()) { return; }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        if (this.IsCanceled()) { return; }
                        //Entità 2d color available
                        if (this._DictionBarAvailableEntity2DColorAvailable != null)
                        {
                            // The colour-available templates are read under the same bar key as
                            // every other variant; a missing key here does not affect the other
                            // five targets.
                            if (this._DictionBarAvailableEntity2DColorAvailable.ContainsKey(pieceId))
                            {
                                if (this._DictionBarAvailableEntity2DColorAvailable[pieceId] != null)
                                {
                                    if (this._DictionBarAvailableEntity2DColorAvailable[pieceId].Count > 0)
                                    {
                                        if (!this._DictionPieceEntity2DColorAvailable.ContainsKey(barId))
                                        {
                                            // As above, the target list for this key is created
                                            // empty and then filled one clone at a time.
                                            this._DictionPieceEntity2DColorAvailable.Add(barId, new List<Entity>());
                                            foreach (devDept.Eyeshot.Entities.Entity ent in this._DictionBarAvailableEntity2DColorAvailable[pieceId])
                                            {
                                                entity2D = (Entity)ent.Clone();
                                                entity2D.Regen(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                entity2D.ColorMethod = ent.ColorMethod;
                                                entity2D.Color = ent.Color;
                                                if (entity2D.EntityData != null)
                                                    if (entity2D.EntityData is GraphicsMetadata)
                                                        ((GraphicsMetadata)entity2D.EntityData).Add(eu.bst(27199), barId);
                                                if (matrixTrasf != null)
                                                    entity2D.TransformBy(new Transformation(matrixTrasf.ToArray()));
                                                this._DictionPieceEntity2DColorAvailable[barId].Add(entity2D);
                                                if (this.IsCanceled()) { return; }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        if (this.IsCanceled()) { return; }
                        //Entità 2d
                        if (this._DictionBarAvailableEntity2D != null)
                        {
                            // The plain 2D variant is copied after the coloured ones; the order of
                            // the blocks decides which targets are already filled when a cancel
                            // returns.
                            if (this._DictionBarAvailableEntity2D.ContainsKey(pieceId))
                            {
                                if (this._DictionBarAvailableEntity2D[pieceId] != null)
                                {
                                    if (this._DictionBarAvailableEntity2D[pieceId].Count > 0)
                                    {
                                        if (!this._DictionPieceEntity2D.ContainsKey(barId))
                                        {
                                            // Once added, this key is skipped on later calls, so
                                            // existing entries are never rebuilt here.
                                            this._DictionPieceEntity2D.Add(barId, new List<Entity>());
                                            foreach (devDept.Eyeshot.Entities.Entity ent in this._DictionBarAvailableEntity2D[pieceId])
                                            {
                                                entity2D = (Entity)ent.Clone();
                                                entity2D.Regen(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                entity2D.ColorMethod = ent.ColorMethod;
                                                entity2D.Color = ent.Color;
                                                if (entity2D.EntityData != null)
                                                    if (entity2D.EntityData is GraphicsMetadata)
                                                        ((GraphicsMetadata)entity2D.EntityData).Add(eu.bst(27199), barId);
                                                if (matrixTrasf != null)
                                                    entity2D.TransformBy(new Transformation(matrixTrasf.ToArray()));
                                                this._DictionPieceEntity2D[barId].Add(entity2D);
                                                if (this.IsCanceled()) { return; }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        if (this.IsCanceled()) { return; }
                        //Entità 2d color piece status
                        if (this._DictionBarAvailableEntity2DPieceStatus != null)
                        {
                            // The piece-status variant is the last block; reaching its end means
                            // all six targets were considered for this entry.
                            if (this._DictionBarAvailableEntity2DPieceStatus.ContainsKey(pieceId))
                            {
                                if (this._DictionBarAvailableEntity2DPieceStatus[pieceId] != null)
                                {
                                    if (this._DictionBarAvailableEntity2DPieceStatus[pieceId].Count > 0)
                                    {
                                        if (!this._DictionPieceEntity2DPieceStatus.ContainsKey(barId))
                                        {
                                            // Same pattern as the other blocks: register the key,
                                            // then copy, regenerate, recolour, tag and transform
                                            // each template.
                                            this._DictionPieceEntity2DPieceStatus.Add(barId, new List<Entity>());
                                            foreach (devDept.Eyeshot.Entities.Entity ent in this._DictionBarAvailableEntity2DPieceStatus[pieceId])
                                            {
                                                entity2D = (Entity)ent.Clone();
                                                entity2D.Regen(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                entity2D.ColorMethod = ent.ColorMethod;
                                                entity2D.Color = ent.Color;
                                                if (entity2D.EntityData != null)
                                                    if (entity2D.EntityData is GraphicsMetadata)
                                                        ((GraphicsMetadata)entity2D.EntityData).Add(eu.bst(27199), barId);
                                                if (matrixTrasf != null)
                                                    entity2D.TransformBy(new Transformation(matrixTrasf.ToArray()));
                                                this._DictionPieceEntity2DPieceStatus[barId].Add(entity2D);
                                                if (this.IsCanceled()) { return; }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        #endregion Entity 2D Barra
                        // Ends the work for one entry; the outer loop then moves on to the next
                        // copied key.
                        if (this.IsCanceled()) { return; }
                    }
                    if (this.IsCanceled()) { return; }
                }
            }
        }

        /// <summary>
        /// Posiziona il pezzo di riferimento
        /// </summary>
        private void PositionPiece()
        {
            // Only the Rotation of this transformation is used below, so any translation held in
            // _MatrixTrasform has no effect on the entity.
            Transformation3D transf = null;
            if (this._Body != null)
            {
                if (this._Body.Solid != null)
                {
                    // Entities are extracted with the viewport's Eyeshot tolerance; only the first
                    // one returned is kept and any others are ignored.
                    List<Entity> ents = this._Body.Solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                    if (ents != null)
                        if (ents.Count > 0)
                        {
                            // The field is overwritten even when the matrix is null, so _entity
                            // always reflects the latest extraction that returned something.
                            this._entity = ents[0];
                            if (this._entity != null)
                            {
                                if (this._MatrixTrasform != null)
                                {
                                    //Shifto via tutto...
                                    double XDiff = ((Point2D)this._entity.BoxMin).X;
                                    // Example: with BoxMin.X = 500, the entity is moved by -500 so
                                    // its minimum X lies at 0, rotated about the origin, then
                                    // moved back by +500, so the rotation pivots on the point
                                    // (500, 0, 0) instead of the world origin.
                                    this._entity.TransformBy(new Translation(-1 * XDiff, 0, 0));
                                    //Applico la matrice di trasformazione
                                    transf = new Transformation3D(this._MatrixTrasform);
                                    // The rotation is applied while the entity's minimum X sits at
                                    // 0, which is what makes the surrounding translations act as a
                                    // pivot shift.
                                    this._entity.TransformBy(new Transformation(transf.Rotation.Matrix.ToArray()));
                                    //Riposiziono all'origine
                                    this._entity.TransformBy(new Translation(XDiff, 0, 0));
                                }
                                // With Color.Empty the entity keeps the colour and colour method
                                // that came from the body's solid.
                                if (this._Body.ElementData.Color != Color.Empty)
                                {
                                    // byEntity is set so that the assigned Color is the one drawn.
                                    this._entity.ColorMethod = colorMethodType.byEntity;
                                    // The body colour is applied after the rotation; colour does
                                    // not depend on the transformation order.
                                    this._entity.Color = this._Body.ElementData.Color;
                                    // Alpha 127 out of 255 draws the entity at roughly half
                                    // opacity while keeping its red, green and blue values.
                                    if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                        this._entity.Color = Color.FromArgb(127, this._entity.Color);
                                }
                            }
                        }
                    // Progress is reported whenever the body has a Solid, including when
                    // extraction returned no entities, but not when _Body or its Solid is null.
                    this.UpdateProgressBar();
                }
            }
        }
        #endregion Funzioni di supporto

    }

}
