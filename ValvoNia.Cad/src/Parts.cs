/*
 * Holds a list of Part items with deep copying, name lookups and one cached PartsView that is
 * either filtered or unfiltered. The lookups scan the list in order and return the first match, or
 * null when nothing matches. Both GetView overloads share the cached view: each call reuses it
 * when its filter state fits the request and otherwise replaces it. Dispose disposes the cached
 * view.
 */
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;

using ValvoNia.Base;

namespace ValvoNia.Cad
{
    namespace Cam3D
    {
        namespace ProjectStructure
        {
            public class Parts: Cam3DList<Part>, ICam3DListView<PartsView, PartView>
            {
                PartsView view;
                /// <summary>
                /// Builds a new List on each call, so adding to or removing from the result leaves
                /// this collection unchanged.
                /// </summary>
                public override List<Part> Items
                {
                    get
                    {
                        return new List<Part>((IEnumerable<Part>)this);
                    }
                }
                public Parts() : base(ItemType.Part) { }

                /// <summary>
                /// Deep copy: each part is cloned, so the copy shares no Part instances with the
                /// source, and the view is not carried over.
                /// </summary>
                public Parts(Parts clone) : base(clone)
                {
                    for (int i = 0; i < clone.Count; i++)
                    {
                        Add((Part)clone[i].Clone());
                    }
                }

                public override object Clone() {  return new Parts(this); }

                /// <summary>
                /// Disposes the cached view if there is one and clears the reference before the
                /// base dispose runs.
                /// </summary>
                public override void Dispose()
                {
                    if (view != null)
                    {
                        view.Dispose();
                    }
                    view = null;
                    base.Dispose();
                }

                public Part FindItem(Part part)
                {
                    foreach (Part litem in this)
                    {
                        if (litem == part)
                        {
                            return litem;
                        }
                    }
                    return null;
                }
                /// <summary>
                /// A null or empty projectName falls back to the name-only search; otherwise parts
                /// without a project never match, and the first part whose own name and project
                /// name both match is returned.
                /// </summary>
                public Part FindByName(string projectName, string partName)
                {
                    if (string.IsNullOrEmpty(projectName)) return FindByName(partName);

                    foreach (Part litem in this)
                    {
                        if (litem.Name == partName)
                        {
                            if (litem.GetProject() != null)
                            {
                                if (litem.GetProject().Name == projectName)
                                {
                                    return litem;
                                }
                            }
                        }
                    }
                    return null;
                }
                public Part FindByName(string partName)
                {
                    foreach (Part litem in this)
                    {
                        if (litem.Name == partName)
                        {
                            return litem;
                        }
                    }
                    return null;
                }
                /// <summary>
                /// Rebuilds the cached view when it is missing or filtered. For example, after
                /// GetView("ab") a call to GetView() returns a new unfiltered view, and a further
                /// GetView() returns that same instance.
                /// </summary>
                public PartsView GetView()
                {

                    if (view == null)
                    {
                        view = new PartsView(this, "");
                    }
                    else if (view.IsFiltered)
                    {
                        view = new PartsView(this, "");
                    }
                    return view;
                }

                /// <summary>
                /// Keeps the cached view only if it is filtered with the same text: GetView("ab")
                /// twice returns one instance, and GetView("cd") then replaces it.
                /// </summary>
                public PartsView GetView(string filter)
                {

                    if (view == null)
                    {
                        view = new PartsView(this, filter);
                    }
                    else if ((!view.IsFiltered) || (view.Filter != filter))
                    {
                        view = new PartsView(this, filter);
                    }
                    return view;
                }
                
                public List<PartView> GetViewList()
                {
                    return GetView().GetViewList();
                }
                public List<PartView> GetViewList(string filter)
                {
                    return GetView(filter).GetViewList();
                }

                /// <summary>
                /// Replaces the cached view with the given one, so later GetView calls test its
                /// filter state; passing the current view does nothing.
                /// </summary>
                public void SetViewList(PartsView view)
                {
                    if (view != this.view)
                    {
                        this.view = (PartsView)view;
                    }
                }

                public void SetViewItem(PartView view)
                {

                }
            }



        }
    }
}
