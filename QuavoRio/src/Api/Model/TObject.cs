/*
 * Abstract root that keeps an optional wrapped object, read-only through Obj and null unless the
 * object constructor supplies it, plus a settable Identifier.
 */
namespace QuavoRio.Api.Model;

[Serializable]
public abstract class TObject: IObject
    {
    protected object obj;
    private IIdentifier _Identifier;

	public object Obj
	{ 
        get => this.obj;
    }

	public virtual IIdentifier Identifier
	{ 
		set => _Identifier=value;
        get => _Identifier;
    }

 // Constructors 

public TObject()
        {
       this.obj=null;
        }

public TObject(object obj)
        {
       this.obj=obj;
        }
}
