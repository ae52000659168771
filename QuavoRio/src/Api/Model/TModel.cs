namespace QuavoRio.Api.Model;



/// <summary>
/// Represents the model in which Modeling Objects are created.
/// </summary>
[Serializable]
public partial class TModel: IModel
    {
    /// <summary>
    /// Set only by the constructors; there is no setter.
    /// </summary>
    protected object obj;

	public object Obj
	{ 
        get => this.obj;
    }

 // Constructors 

public TModel()
        {
       // Without a native object, Obj returns null.
       this.obj=null;
        }

public TModel(object obj)
        {
       this.obj=obj;
        }
}
