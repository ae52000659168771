/*
 * Stores a hierarchy definition's name, identifier, custom type string, type enum, Drawable flag,
 * Father and an untyped HierarchicChildren list as independent virtual properties. Nothing links
 * Father and HierarchicChildren: assigning one leaves the other, and the other object's,
 * untouched, so callers must keep both sides consistent.
 */
namespace QuavoRio.Api.Model;

using System.Collections;

[Serializable]
public partial class THierarchicDefinition : TModelObject, IHierarchicDefinition
    {
    private string _CustomType;
    private bool _Drawable;
    private IHierarchicDefinition _Father;
    /// <summary>
    /// Null until a list is assigned, since no constructor creates one; its elements are untyped
    /// object references.
    /// </summary>
    private ArrayList _HierarchicChildren;
    private string _HierarchyIdentifier;
    private HierarchicDefinitionTypeEnum _HierarchyType;
    private string _Name;

   public virtual string CustomType
	{ 
		set => _CustomType=value;
        get => _CustomType;
    }

	public virtual bool Drawable
	{ 
		set => _Drawable=value;
        get => _Drawable;
    }

	public virtual IHierarchicDefinition Father
	{ 
		set => _Father=value;
        get => _Father;
    }

	public virtual ArrayList HierarchicChildren
	{ 
		set => _HierarchicChildren=value;
        get => _HierarchicChildren;
    }

	public virtual string HierarchyIdentifier
	{ 
		set => _HierarchyIdentifier=value;
        get => _HierarchyIdentifier;
    }

	public virtual HierarchicDefinitionTypeEnum HierarchyType
	{ 
		set => _HierarchyType=value;
        get => _HierarchyType;
    }

	public virtual string Name
	{ 
		set => _Name=value;
        get => _Name;
    }

 // Constructors 

public THierarchicDefinition()
        {
        }

public THierarchicDefinition(IIdentifier ID)
        {
        }

  
    public THierarchicDefinition(object obj):
        base(obj)
        {
    }
}
