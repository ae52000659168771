/*
 * Holds the drawings of a project structure and finds them by name, either by scanning the list or
 * through a name index built on request. FindByName with an index context creates that index once,
 * and later searches use it until the index reports it was disposed, which resets it. It also
 * caches one list view, unfiltered or filtered, and replaces it whenever the requested filter
 * differs.
 */
using ValvoNia.Cad.Cam3D.Index;
using System;
using System.CodeDom;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure;

public class Drawings : Cam3DList<Drawing>, ICam3DListView<DrawingsView, DrawingView>
{
    private DrawingsView view;
    /// <summary>
    /// Each call returns a new list, so changing it does not change the collection.
    /// </summary>
    public override List<Drawing> Items => new List<Drawing>(this);
    #region indices
    private Cam3DIndex<string, Drawing> nameIndex;
    #endregion indices
    public Drawings() : base(ItemType.Drawing) { }
    public Drawings(Drawings clone) : base(clone) {
        for (int i = 0; i < clone.Count; i++) {
            // Each drawing is cloned through its copy constructor, so the new collection holds
            // separate instances.
            Add((Drawing)clone[i].Clone());
        }
    }
    public override object Clone() => new Drawings(this);
    public override void Dispose() {
        if (view != null) {
            view.Dispose();
        }
        view = null;
        base.Dispose();
    }
    // METHODS
    public Drawing FindItem(Drawing drawing) {
        foreach (Drawing item in this) {
            // Matching uses the Drawing operator, so the stored drawing with equal Name and
            // Description is returned, which may be a different instance than the argument.
            if (item == drawing) {
                return item;
            }
        }
        return null;
    }
    #region search methods
    public Drawing FindByName(string drawingName, Cam3DIndexContext indexContext = null) {
        if (indexContext != null) {
            SetNameIndex(indexContext);
        }
        // Once an index exists it is used even when no context is passed; without one the first
        // drawing with a matching name is returned.
        if (nameIndex != null) {
            return System.Linq.Enumerable.FirstOrDefault(nameIndex.Find(drawingName));
        } else {
            foreach (Drawing drawing in this) {
                if (drawing.Name == drawingName) {
                    return drawing;
                }
            }
        }
        return null;
    }
    public Drawing FindByName(string projectName, string drawingName) {
        if (string.IsNullOrEmpty(projectName)) {
            // An empty project name falls back to the name-only search, which still uses an index
            // if one was built earlier.
            return FindByName(drawingName);
        } else {
            foreach (Drawing drawing in this) {
                if (drawing.Name == drawingName) {
                    if (drawing.GetProject() != null) {
                        if (drawing.GetProject().Name == projectName) {
                            return drawing;
                        }
                    }
                }
            }
        }
        return null;
    }
    #endregion search methods
    #region view methods
    /// <summary>
    /// Retrieve drawings view (unfiltered)
    /// </summary>
    /// <returns></returns>
    public DrawingsView GetView() {
        // A cached filtered view is not reused for an unfiltered request; it is replaced, and the
        // old one is not disposed here.
        if (view == null) {
            view = new DrawingsView(this);
        } else if (view.IsFiltered) {
            view = new DrawingsView(this);
        }
        return view;
    }
    /// <summary>
    /// Retrieve drawings view with filter
    /// </summary>
    /// <param name="filter">view filter</param>
    /// <returns></returns>
    public DrawingsView GetView(string filter) {
        if (view == null) {
            view = new DrawingsView(this, filter);
        } else if (view.IsFiltered) {
            // A filtered view is reused only for the same filter string; an unfiltered cached view
            // is always replaced.
            if (view.Filter != filter) {
                view = new DrawingsView(this, filter);
            }
        } else {
            view = new DrawingsView(this, filter);
        }
        return view;
    }
    public List<DrawingView> GetViewList() => GetView().GetViewList();
    public List<DrawingView> GetViewList(string filter) => GetView(filter).GetViewList();
    public void SetViewList(DrawingsView view) {
        if (view != this.view) {
            this.view = view;
        }
    }
    public void SetViewItem(DrawingView view) {

    }
    #endregion view methods
    #region set methods
    #endregion set methods
    #region indices
    public ICam3DIndex SetNameIndex(Cam3DIndexContext indexContext) {
        // An existing index is returned as is, so a different context passed later is ignored.
        if (nameIndex == null) {
            EventHandler disposed = null;
            // The handler unsubscribes itself and clears the field, so the next FindByName with a
            // context builds a new index; disposed is declared first so the lambda can refer to
            // itself.
            disposed = (sender, e) => {
                if (nameIndex != null) {
                    if (disposed != null) {
                        nameIndex.Disposed -= disposed;
                    }
                }
                nameIndex = null;
            };
            nameIndex = new Cam3DIndex<string, Drawing>(indexContext, this, drawing => drawing.Name);
            nameIndex.Disposed += disposed;
        }
        return nameIndex;
    }
    #endregion indices
}
