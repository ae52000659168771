namespace QuavoRio.Api.Model;

/// <summary>
/// Represents an object that has `IAssemblable` capabilities"/>
/// </summary>
[Serializable]
public partial class TIAssemblable : IIAssemblable
    {
    /// <summary>
    /// Only holder of the wrapped native object; there is no setter, so it is fixed at
    /// construction.
    /// </summary>
    protected object obj;

	public object Obj
	{ 
        get => this.obj;
    }

 // Constructors

public TIAssemblable(object obj)
        {
       // Stores the native object unchanged; it may be null.
       this.obj=obj;
        }
}
