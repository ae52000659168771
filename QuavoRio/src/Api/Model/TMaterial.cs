/*
 * Wraps an optional object, exposed read-only through Obj, together with a freely settable
 * MaterialString. The parameterless constructor leaves Obj null, and the object constructor stores
 * the given reference.
 */
namespace QuavoRio.Api.Model;



/// <summary>
/// Represents the material properties of an object"/>
/// </summary>
[Serializable]
public class TMaterial: IMaterial
    {
    protected object obj;
    private string _MaterialString;

	public object Obj
	{ 
        get => this.obj;
    }

	public virtual string MaterialString
	{ 
		set => _MaterialString=value;
        get => _MaterialString;
    }

 // Constructors 

public TMaterial()
        {
       this.obj=null;
        }

public TMaterial(object obj)
        {
       this.obj=obj;
        }
}
