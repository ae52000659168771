/*
 * Holds a grid plane's settings as plain virtual properties backed by private fields: a colour
 * code, drawing visibility, four directional extensions plus a magnetic-area extension, a magnetic
 * flag, a label, a plane and a Father grid. Setters store values as given, with no validation and
 * no derived state. The object constructor passes the wrapped object up through TModelObject to
 * TObject, which exposes it as Obj.
 */
namespace QuavoRio.Api.Model;

[Serializable]
public class TGridPlane : TModelObject, IGridPlane
    {
    /// <summary>
    /// Kept as a raw int with no range check, so any integer is accepted.
    /// </summary>
    private int _Color;
    private bool _DrawingVisibility;
    private double _ExtensionAbove;
    private double _ExtensionBelow;
    private double _ExtensionForMagneticArea;
    private double _ExtensionLeft;
    private double _ExtensionRight;
    /// <summary>
    /// Only stored, so assigning a Father does not add this plane to any collection on that grid.
    /// </summary>
    private IGrid _Father;
    private bool _IsMagnetic;
    private string _Label;
    private IPlane _Plane;

   public virtual int Color
	{ 
		set => _Color=value;
        get => _Color;
    }

	public virtual bool DrawingVisibility
	{ 
		set => _DrawingVisibility=value;
        get => _DrawingVisibility;
    }

	public virtual double ExtensionAbove
	{ 
		set => _ExtensionAbove=value;
        get => _ExtensionAbove;
    }

	public virtual double ExtensionBelow
	{ 
		set => _ExtensionBelow=value;
        get => _ExtensionBelow;
    }

	public virtual double ExtensionForMagneticArea
	{ 
		set => _ExtensionForMagneticArea=value;
        get => _ExtensionForMagneticArea;
    }

	public virtual double ExtensionLeft
	{ 
		set => _ExtensionLeft=value;
        get => _ExtensionLeft;
    }

	public virtual double ExtensionRight
	{ 
		set => _ExtensionRight=value;
        get => _ExtensionRight;
    }

	public virtual IGrid Father
	{ 
		set => _Father=value;
        get => _Father;
    }

	public virtual bool IsMagnetic
	{ 
		set => _IsMagnetic=value;
        get => _IsMagnetic;
    }

	public virtual string Label
	{ 
		set => _Label=value;
        get => _Label;
    }

	public virtual IPlane Plane
	{ 
		set => _Plane=value;
        get => _Plane;
    }

 // Constructors 

public TGridPlane()
        {
        }

public TGridPlane(IPlane Plane, string Label)
        {
        }

  
    /// <summary>
    /// Forwards obj through TModelObject to TObject, which stores it behind Obj; the parameterless
    /// constructor reaches TObject() instead and leaves Obj null.
    /// </summary>
    public TGridPlane(object obj):
        base(obj)
        {
    }
}
