using ValvoNia.Base;
using System.Collections;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Holds the part structures and caches one list view, which is rebuilt whenever the requested
    /// filter differs from the cached one.
    /// </summary>
    public class PartStructures : Cam3DList<PartStructure>, ICam3DListView<PartStructuresView, PartStructureView>
    {
        #region Members

        private PartStructuresView view = null;

        #endregion Members

        #region Properties

        /// <summary>
        /// Gibt eine Liste mit Objekten des Types <see cref="PartStructure"/> zurück
        /// </summary>
        public override List<PartStructure> Items { get => new List<PartStructure>((IEnumerable<PartStructure>)this); }

        #endregion Properties

        #region Constructors

        public PartStructures() : base(ItemType.PartStructure)
        {
        }

        public PartStructures(PartStructures clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((PartStructure)clone[i].Clone());
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Klont das Objekt
        /// </summary>
        /// <returns>Gibt ein Klon zurück</returns>
        public override object Clone()
        {
            return new PartStructures(this);
        }

        /// <summary>
        /// Gibt das Objekt und seine Ressourcen frei
        /// </summary>
        public override void Dispose()
        {
            // The cached view is disposed before the list itself, and the field is cleared so no
            // disposed view can be returned later.
            if (this.view != null)
            {
                this.view.Dispose();
            }

            this.view = null;

            base.Dispose();
        }

        /// <summary>
        /// Sucht nach <see cref="PartStructure"/> anhang eines Objects <see cref="PartStructure"/>
        /// </summary>
        /// <param name="structure">Objekt des Types <see cref="PartStructure"/></param>
        /// <returns>Gibt das gefundene Objekt zurück oder null</returns>
        public PartStructure FindItem(PartStructure structure)
        {
            // Uses the == operator of PartStructure, so a match shares the same part, part
            // assembly and assembly drawing, not necessarily the same instance.
            foreach (PartStructure structureItem in this)
            {
                if (structureItem == structure)
                {
                    return structureItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Sucht nach <see cref="PartStructure"/> anhand von gegebenen Name und Assembly Name
        /// </summary>
        /// <param name="drawingName">Zeichnungsname</param>
        /// <param name="assemblyName">Baugruppenname</param>
        /// <returns>Gibt das gefundene Objekt zurück oder null</returns>
        public PartStructure FindByName(string drawingName, string assemblyName)
        {
            foreach (PartStructure structureItem in this)
            {
                // Entries whose part assembly or assembly drawing link has no target are skipped.
                if (structureItem.PartAssembly.GetAssembly()?.Name == assemblyName)
                {
                    if (structureItem.AssemblyDrawing.GetDrawing()?.Name == drawingName)
                    {
                        return structureItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The unfiltered view is reused only while it is not filtered; a filtered cache is
        /// replaced by a fresh view with an empty filter.
        /// </summary>
        public PartStructuresView GetView()
        {
            if (this.view == null)
            {
                this.view = new PartStructuresView(this, "");
            }
            else if (this.view.IsFiltered)
            {
                this.view = new PartStructuresView(this, "");
            }

            return this.view;
        }

        public PartStructuresView GetView(string filter)
        {
            if (this.view == null)
            {
                this.view = new PartStructuresView(this, filter);
            }
            else if (this.view.IsFiltered == false && !string.IsNullOrEmpty(filter) || this.view.IsFiltered == true && view.Filter != filter)
            {
                this.view = new PartStructuresView(this, filter);
            }

            return this.view;
        }

        public List<PartStructureView> GetViewList()
        {
            return this.GetView().GetViewList();
        }

        public List<PartStructureView> GetViewList(string filter)
        {
            return this.GetView(filter).GetViewList();
        }

        /// <summary>
        /// Replaces the cached view without disposing the previous one.
        /// </summary>
        public void SetViewList(PartStructuresView view)
        {
            if (view != this.view)
            {
                this.view = view;
            }
        }

        public void SetViewItem(PartStructureView view)
        {
        }

        #endregion Methods
    }
}
