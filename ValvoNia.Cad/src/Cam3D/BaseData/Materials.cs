/*
 * Holds the Material entries and caches a single MaterialsView built over them. GetView and
 * GetView(filter) reuse the cached view only when its filter state fits the request and otherwise
 * replace it. GetViewList delegates to whichever view they return. SetViewList swaps in a view
 * supplied from outside, and Dispose releases the cached view. Copying clones every material, and
 * lookups walk the list in order and return the first match or null.
 */
using ValvoNia.Cad.Macro.Ini;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Cam3D.BaseData
{
	using System.Collections.Generic;
	//--------------------------------------------------------------------------------------------------------------------------
	public class Materials : Cam3DList<Material>, ICam3DListView<MaterialsView, MaterialView>
	{
		//--------------------------------------------------------------------------------------------------------------------------
		// View
		MaterialsView view;
		//--------------------------------------------------------------------------------------------------------------------------
		public override List<Material> Items { get { return new List<Material>(this); } }
		//************************************************************************************************************************
		// Constructors
		//------------------------------------------------------------------------------------------------------------------------
		public Materials() : base(ItemType.Material) { }

		/// <summary>
		/// The copy gets clones of every material but no view; its view field stays null until
		/// GetView creates one for it.
		/// </summary>
		public Materials(Materials clone) : base (clone)
		{
			for (int i = 0; i < clone.Count; i++)
				Add((Material)clone[i].Clone());
		}
		//------------------------------------------------------------------------------------------------------------------------

		public override object Clone() { return new Materials(this); }
		//------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Dispose the view of the <see cref="Material"/>s.
		/// </summary>
		public override void Dispose()
		{
			// The view is disposed and then the field is cleared, so the next GetView call builds
			// a fresh view instead of returning a disposed one.
			if (view != null) view.Dispose();
			view = null;
		}

		/// <summary>
		/// Find a <see cref="Material"/> that is equal to the given one.
		/// </summary>
		/// <param name="material">The <see cref="Material"/> to search.</param>
		/// <returns><see cref="Material"/> if the search is successful, otherwise null.</returns>
		public Material FindItem(Material material)
		{
			// The comparison uses the == defined for Material and returns the stored instance, not
			// the argument.
			foreach (Material i in this) { if (i == material) return i; }
			return null;
		}
		//************************************************************************************************************************
		// Methods
		//------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Find a material in the "Materials Library".
		/// </summary>
		/// <param name="materialName">Name of the material.</param>
		/// <returns>If material exists the material, otherwise null.</returns>
		public Material FindByName(string materialName)
		{
			// Name comparison is ordinal and case-sensitive, so for example "Steel" does not find
			// "steel".
			foreach (Material i in this) { if (i.Name == materialName) return i; }
			return null;
		}

		//------------------------------------------------------------------------------------------------------------------------
		// Method: "GetView()"
		//------------------------------------------------------------------------------------------------------------------------

		/// <summary>
		/// Search for an existing view match filter parameters.
		/// If not a new view is created.
		/// See "MaterialsView.cs".
		/// </summary>
		/// <returns>The view.</returns>
		public MaterialsView GetView()
		{
			// An unfiltered request keeps the cached view only if that view is not filtered. A
			// view left over from GetView(filter) is replaced with a new one built with an empty
			// filter.
			if (view == null)				view = new MaterialsView(this, ""); else
			if (view.IsFiltered)			view = new MaterialsView(this, ""); 

			return view;
		}
		//------------------------------------------------------------------------------------------------------------------------
		public MaterialsView GetView(string filter)
		{
			// The cached view is reused only when it is filtered and its Filter equals the
			// argument. For example, a call with "abc" right after GetView() always builds a new
			// view, and a second call with "abc" then reuses it if that view reports IsFiltered.
			if (view == null)													view = new MaterialsView(this, filter); else
			if ((!view.IsFiltered) || (view.Filter != filter))					view = new MaterialsView(this, filter); 

			return view;
		}
		//------------------------------------------------------------------------------------------------------------------------
		public	List<MaterialView> GetViewList()	              { return GetView().GetViewList(); }
		//------------------------------------------------------------------------------------------------------------------------
		public	List<MaterialView> GetViewList(string filter) { return GetView(filter).GetViewList(); }
		//------------------------------------------------------------------------------------------------------------------------
		public void SetViewList(MaterialsView view) { if ((object)view != this.view) this.view = view; }
		//------------------------------------------------------------------------------------------------------------------------
		public void SetViewItem(MaterialView  view) { }
	}
}
