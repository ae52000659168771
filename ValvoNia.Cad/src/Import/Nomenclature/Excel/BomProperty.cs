/*
 * Ties a BomField to a column, a line and a constraint. Each setter raises PropertyChanged under
 * its own property name, even when the value does not change. Label, Parent, TextConstraint and
 * ColumnConstraint are derived from field and constraint, and XmlIgnore keeps XML serialization to
 * the four stored values. TextConstraint and ColumnConstraint write straight into the current
 * constraint, so Constraint must be set before they are used. BomProperties listens to these
 * events to relay them.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base.Extensions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Import.Nomenclature.Excel;

[Serializable]
public class BomProperty : INotifyPropertyChanged
{
    protected BomField field;
    protected int column;
    protected int line;
    protected BomConstraint constraint;

    public BomField Field
    {
        get => field;
        set
        {
            field = value;
            OnPropertyChanged();
        }
    }

    public int Column
    {
        get => column;
        set
        {
            column = value;
            OnPropertyChanged();
        }
    }
    public int Line
    {
        get => line;
        set
        {
            line = value;
            OnPropertyChanged();
        }
    }

    public BomConstraint Constraint
    {
        get => constraint;
        set
        {
            constraint = value;
            OnPropertyChanged();
        }
    }

    [XmlIgnore]
    public string Label => this.field.GetTrad();

    [XmlIgnore]
    public BomField Parent
    {
        get
        {
            // Reads the BomFieldParent attribute on this enum member by reflection. A member
            // without the attribute is its own parent, so such a field returns itself. This needs
            // field to be a named member, because Enum.GetName returns null for an undefined
            // value.
            BomFieldParent parent = (BomFieldParent)Attribute.GetCustomAttribute(typeof(BomField).GetField(Enum.GetName(typeof(BomField), field)),
                typeof(BomFieldParent));
            if (parent != null)
                return parent.Parent;
            else
                return this.Field;
        }
    }

    [XmlIgnore]
    public string TextConstraint
    {
        get => constraint.TextConstraint;
        set
        {
            // The event is raised as "TextConstraint", not "Constraint", so a listener watching
            // Constraint is not told of this edit. The same holds for ColumnConstraint.
            constraint.TextConstraint = value;
            OnPropertyChanged();
        }
    }

    [XmlIgnore]
    public int ColumnConstraint
    {
        get => constraint.ColumnConstraint;
        set
        {
            constraint.ColumnConstraint = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A public parameterless constructor, as XmlSerializer and the object initializer in
    /// BomProperties require. Every field keeps its default until it is set.
    /// </summary>
    public BomProperty()
    {
    }

	private PropertyChangedEventHandler propertyChanged;
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			PropertyChangedEventHandler valueWas, result;
			// Same retrying CompareExchange loop as in BomProperties, so concurrent subscribers
			// are not lost.
			do
			{
				valueWas = propertyChanged;
				result = (PropertyChangedEventHandler)Delegate.Combine(valueWas, value);
			} while (System.Threading.Interlocked.CompareExchange(ref propertyChanged, result, valueWas) != valueWas);
		}
		remove
		{
			PropertyChangedEventHandler valueWas, result;
			do
			{
				valueWas = propertyChanged;
				result = (PropertyChangedEventHandler)Delegate.Remove(valueWas, value);
			} while (System.Threading.Interlocked.CompareExchange(ref propertyChanged, result, valueWas) != valueWas);
		}
	}

	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		if (propertyChanged != null)
			propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
