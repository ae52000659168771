/*
 * Typed list view of a Drawings collection, with an optional filter string; all behavior comes
 * from Cam3DListView.
 */
using ValvoNia.Cad.Cam3D.Index;
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.ProjectStructure;
public class DrawingsView :
Cam3DListView<Drawing, DrawingView>,
ICloneable,
IDisposable,
INotifyPropertyChanged
{
    public DrawingsView(Drawings items, string filter = "") : base(items, filter) { }
    public DrawingsView(DrawingsView clone) : base(clone) { }
    public override object Clone() => new DrawingsView(this);
}
