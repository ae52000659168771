/*
 * Sets up a graphic manager for part objects that supports only CAD and Solid3D viewports, with
 * low-CAD solids mode in both the 2D and 3D Eyeshot options. CreateViewport builds a viewport only
 * when its type is supported and the matching Eyeshot and tab flags are all enabled; otherwise it
 * returns null. GetDefaultViewport maps 2D tabs to CAD and 3D tabs to Solid3D. SelectViewport
 * reports a switch between 3D viewports within a single 3D tab, and records whether the new
 * viewport holds mesh data as the part preview default.
 */
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Autocad2D;

public sealed class PartAutocad2DManager: GraphicManager
{
	public PartAutocad2DManager(GraphicControl control): base(control)
	{
		controlType = ControlType.Autocad2D;
		managerType = ManagerType.PartAutocad2D;
			
		objectType = ObjectType.Part;
		// CreateViewport accepts only these two types; any other type yields null.
		supportedViewports.Add(ViewportType.CAD);
		supportedViewports.Add(ViewportType.Solid3D);
		//setta le opzioni delle configurazioni
		Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.SolidsMode = SolidsMode.LowCad;
		Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = SolidsMode.LowCad;
    }
	
	protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown,
		string name = "")
	{
		IGraphicViewport viewport = null;
		if (supportedViewports != null && supportedViewports.Contains(type))
		{
			// The control's options are checked, but the enabling flags below are read from this
			// manager's Options.
			if (control != null && control.Options != null)
			{
				switch (type)
				{
					case ViewportType.CAD:
						// A CAD viewport also needs the CAD and 2D tabs enabled, so disabling
						// either one yields null.
						if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled && 
						     this.Options.ControlOptions.TabOptions.TabCADEnabled && 
						     this.Options.ControlOptions.TabOptions.Tab2DEnabled)
							viewport = new PartAutocad2DViewportCAD(this, name);
						break;
					case ViewportType.Solid3D:
						if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && 
						    this.Options.ControlOptions.TabOptions.TabCADEnabled &&
						    this.Options.ControlOptions.TabOptions.Tab3DEnabled)
							viewport = new PartAutocad2DViewport3D(this, name);
						break;
					default:
						break;
				}
			}
		}
		return viewport;
	}
	
	protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
	{
		switch (tab.Type)
		{
			case TabType.Tab2D:
				return ViewportType.CAD;
			case TabType.Tab3D:
				return ViewportType.Solid3D;
			default: 
				return ViewportType.Unknown;
		}
	}
	
	protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display,out string tabName)
	{
		// The out values are set before any return, so even a true result gives Unknown and an
		// empty name.
		display = DisplayType.Unknown;
		tabName = string.Empty;
		if (viewport != null)
		{
            ViewportType viewportType = viewport.Type;
			switch (viewportType)
			{
				case ViewportType.CAD:
					// CAD and Solid3D return true without setting the display type or the tab
					// name.
					return true;
				case ViewportType.Solid3D:
					return true;
				default:
					return false;
			}
		}
		return false;
	}
	
	protected internal override bool SelectViewport(IGraphicViewport viewport)
	{
		if (viewport != null)
		{
			// Only 3D viewports can be selected; every other display type returns false.
			if(viewport.DisplayType == DisplayType.Display3D)
			{
				using (var tabs3D = GetViewportsByDisplayType(DisplayType.Display3D).GetEnumerator())
				{
					while (tabs3D.MoveNext())
					{
						// The viewport is matched among the 3D viewports by name, not by
						// reference.
						if (tabs3D.Current.Name == viewport.Name)
						{
							var tabs = GetTabByDisplayType(viewport.DisplayType);
							if (tabs != null)
							{
								switch (tabs.Count)
								{
									// Only one 3D tab is handled; zero or several tabs leave the
									// option as it is.
									case 1:
										var tab = tabs[0];
										if (tab.GetCurrentViewport() != null)
										{
											// Reselecting the viewport that is already current
											// returns false and changes nothing.
											if (tab.GetCurrentViewport().Name != viewport.Name)
											{
												// Mesh data makes the 3D mesh the preview default,
												// and any other data type clears it.
												this.Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = viewport.DataType == DataType.Mesh;
												return true;
											}
										}
										break;
								}
							}
						}
					}
				}
			}
		}
		return false;
	}
}
