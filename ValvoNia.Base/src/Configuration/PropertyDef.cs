/*
 * Holds one setting's description: its name and value type, plus an object and the name of a
 * property on that object, all stored as given with no checks.
 */
using System;

namespace ValvoNia.Base.Configuration;

public class PropertyDef
{
    private string nameProperty;
    private Type typeProperty;
    private Object controlObject;
    private string controlProperty;

    public string sName
    {
        get
        {
            return nameProperty;
        }
        set
        {
            nameProperty = value;
        }
    }

    public Type TypeProperty
    {
        get
        {
            return typeProperty;
        }
        set
        {
            typeProperty = value;
        }
    }

    /// <summary>
    /// Kept as object, so any kind of control can be stored.
    /// </summary>
    public Object Control
    {
        get
        {
            return controlObject;
        }
        set
        {
            controlObject = value;
        }
    }

    public string sControlProperty
    {
        get
        {
            return controlProperty;
        }
        set
        {
            controlProperty = value;
        }
    }

    public PropertyDef()
    {
    }

    /// <summary>
    /// Fills every field in one call; the parameterless constructor leaves them null until the
    /// properties are set.
    /// </summary>
    public PropertyDef(string sName, Type type, object ctrl, string sProperty)
    {
        nameProperty = sName;
        typeProperty = type;
        controlObject = ctrl;
        controlProperty = sProperty;
    }
}
