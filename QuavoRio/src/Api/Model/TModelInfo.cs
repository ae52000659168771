/******************************************************************************
 * QuavoRio.Api.Model -  QuavoRio.Api.Model/TModelInfo.cs
 ******************************************************************************/
namespace QuavoRio.Api.Model;

/// <summary>
/// Represents the files and information for the model.
/// </summary>
[Serializable]
public class TModelInfo: IModelInfo
    {
    /// <summary>
    /// Set only by the constructors; Obj has no setter, so outside code cannot replace it, though
    /// derived classes can write this protected field.
    /// </summary>
    protected object obj;
    private string _ModelName;
    private string _ModelPath;
    /// <summary>
    /// Stored as any double, with no unit conversion or range normalisation applied.
    /// </summary>
    private double _NorthDirection;

	public object Obj
	{ 
        get => this.obj;
    }

	public virtual string ModelName
	{ 
		set => _ModelName=value;
        get => _ModelName;
    }

	public virtual string ModelPath
	{ 
		set => _ModelPath=value;
        get => _ModelPath;
    }

	public virtual double NorthDirection
	{ 
		set => _NorthDirection=value;
        get => _NorthDirection;
    }

 // Constructors 

public TModelInfo()
        {
       // Leaves Obj null, so callers reading Obj must handle null.
       this.obj=null;
        }

public TModelInfo(object obj)
        {
       this.obj=obj;
        }
}
