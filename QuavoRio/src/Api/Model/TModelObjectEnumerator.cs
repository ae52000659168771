namespace QuavoRio.Api.Model;


/// <summary>
/// Represents an enumerator for a collection of Modeling Objects.
/// </summary>
[Serializable]
public partial class TModelObjectEnumerator: IModelObjectEnumerator
    {
    protected object obj;
    /// <summary>
    /// Stored as given; nothing in this class reads it.
    /// </summary>
    private bool _SelectInstances;

	public object Obj
	{ 
        get => this.obj;
    }

public virtual bool SelectInstances
	{ 
		set => _SelectInstances=value;
        get => _SelectInstances;
    }

    
   public TModelObjectEnumerator(object obj)
       {
      // There is no parameterless constructor, so an enumerator always has to be created with an
      // explicit object, though that object may be null.
      this.obj=obj;
       }
}
