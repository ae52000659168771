namespace QuavoRio.Api.Model;

/// <summary>
/// Represents a Modeling Object selector.
/// This selection can be based on Modeling Object type and/or filter name.
/// </summary>
[Serializable]
public partial class TModelObjectSelector: IModelObjectSelector
    {
    protected object obj;

	public object Obj
	{ 
        get => this.obj;
    }

 // Constructors 

public TModelObjectSelector(object obj)
        {
       // The only constructor, so every selector is created around a supplied object, which may be
       // null.
       this.obj=obj;
        }
}
