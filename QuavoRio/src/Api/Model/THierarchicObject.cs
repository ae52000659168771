/*
 * Represents a named node with a Definition, a Father and an untyped HierarchicChildren list, all
 * plain stored references. Parent and child links are not kept in step, and the list stays null
 * until assigned because no constructor creates it.
 */
namespace QuavoRio.Api.Model;

using System.Collections;

[Serializable]
public partial class THierarchicObject : TModelObject, IHierarchicObject
    {
    private IHierarchicDefinition _Definition;
    private IHierarchicObject _Father;
    private ArrayList _HierarchicChildren;
    private string _Name;

   public virtual IHierarchicDefinition Definition
	{ 
		set => _Definition=value;
        get => _Definition;
    }

	public virtual IHierarchicObject Father
	{ 
		set => _Father=value;
        get => _Father;
    }

	public virtual ArrayList HierarchicChildren
	{ 
		set => _HierarchicChildren=value;
        get => _HierarchicChildren;
    }

	public virtual string Name
	{ 
		set => _Name=value;
        get => _Name;
    }

 // Constructors 

public THierarchicObject()
        {
        }

public THierarchicObject(IIdentifier ID)
        {
        }

  
    public THierarchicObject(object obj):
        base(obj)
        {
    }
}
