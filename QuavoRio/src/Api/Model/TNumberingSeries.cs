/*
 * Holds a numbering prefix and start number alongside an optional wrapped object exposed through
 * Obj. The two-argument constructor fills both values and leaves Obj null, so ("P", 1) gives
 * Prefix "P" and StartNumber 1. The object constructor leaves Prefix null and StartNumber 0.
 */
namespace QuavoRio.Api.Model;



/// <summary>
/// Represents a numbering series for an object"/>
/// </summary>
[Serializable]
public class TNumberingSeries: INumberingSeries
    {
    protected object obj;
    private string _Prefix;
    private int _StartNumber;

	public object Obj
	{ 
        get => this.obj;
    }

	public virtual string Prefix
	{ 
		set => _Prefix=value;
        get => _Prefix;
    }

	public virtual int StartNumber
	{ 
		set => _StartNumber=value;
        get => _StartNumber;
    }

 // Constructors 

public TNumberingSeries()
        {
       this.obj=null;
        }

public TNumberingSeries(string Prefix, int Number)
        {
       this.obj=null;
       this._Prefix=Prefix;
       this._StartNumber=Number;
        }

public TNumberingSeries(object obj)
        {
       this.obj=obj;
        }
}
