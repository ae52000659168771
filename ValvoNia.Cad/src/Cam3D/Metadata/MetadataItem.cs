/*
 * Describes a metadata entry attached to another Cam3D entity, identified by the linked entity's
 * type and id plus a code name, and holding one value whose kind ValueType selects: numeric,
 * date/time, or text for Xml and String. Every identifying or value setter calls ManageKey, which
 * assigns a GUID-based key once enough is set and no key exists yet. Equality and the debugger
 * text are built from these same fields. Clone goes through the copy constructor, which resets the
 * GUID and re-runs the key check.
 */
namespace ValvoNia.Cad.Cam3D.Metadata
{
#region using directives

#region System

using System;
using System.Diagnostics;

#endregion

using Newtonsoft.Json;

using ValvoNia.Base;
using ValvoNia.Cad.Macro;

#endregion

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class MetadataItem : Cam3DList<ICam3DItem>, ICloneable, IEquatable<MetadataItem>
{
    #region Private fields

    private MetadataHandlingMode addOrMerge;
    private ValvoNia.Cad.Cam3D.ItemType linkedEntityType;
    private int? linkedEntityId;
    private string metaCodeName;
    private MetadataValueType valueType;
    private double? numericValue;
    private DateTime? dateTimeValue;
    private string stringValue;

    #endregion

    #region Public properties

    public MetadataHandlingMode AddOrMerge
    {
        get { return addOrMerge; }
        set { addOrMerge = value; }
    }

    public ValvoNia.Cad.Cam3D.ItemType LinkedEntityType
    {
        get { return linkedEntityType; }
        set {
            linkedEntityType = value;
            ManageKey();
        }
    }

    public int? LinkedEntityId
    {
        get { return linkedEntityId; }
        set {
            linkedEntityId = value;
            ManageKey();
        }
    }

    public string MetaCodeName
    {
        get { return metaCodeName; }
        set {
            metaCodeName = value;
            ManageKey();
        }
    }

    public MetadataValueType ValueType
    {
        get { return valueType; }
        set {
            valueType = value;
            ManageKey();
        }
    }

    public double? NumericValue
    {
        get { return numericValue; }
        set {
            numericValue = value;
            ManageKey();
        }
    }

    public DateTime? DateTimeValue
    {
        get { return dateTimeValue; }
        set {
            dateTimeValue = value;
            ManageKey();
        }
    }

    public string StringValue
    {
        get { return stringValue; }
        set {
            stringValue = value;
            ManageKey();
        }
    }

    #endregion

    #region Private Readonly Properties

    /// <summary>
    /// Builds text like "ID=3 | &lt;type&gt;(12) | &lt;code name&gt;" and appends the value chosen
    /// by ValueType directly after it: Numeric and DateTime through ToString, Xml as raw text,
    /// String in double quotes, and nothing for other value types.
    /// </summary>
    private string DebuggerDisplay
    {
        get
        {
            string debuggerDisplayString = string.Format("ID={0} | {1}({2}) | {3}", this.Id, this.LinkedEntityType.ToString(), this.LinkedEntityId, this.MetaCodeName);
            switch (ValueType)
            {
                case MetadataValueType.Numeric:
                    debuggerDisplayString += numericValue.ToString();
                    break;
                case MetadataValueType.DateTime:
                    debuggerDisplayString += dateTimeValue.ToString();
                    break;
                case MetadataValueType.Xml:
                    debuggerDisplayString += stringValue;
                    break;
                case MetadataValueType.String:
                    debuggerDisplayString += $"\"{stringValue}\"";
                    break;
            }
            return debuggerDisplayString;
        }
    } 
    #endregion

    #region Private fields

    /// <summary>
    /// Stays empty until ManageKey generates the GUID used in the key.
    /// </summary>
    private Guid guid = Guid.Empty;
    #endregion

    #region Constructors and clone

    public MetadataItem(): base(ValvoNia.Cad.Cam3D.ItemType.MetadataItem)
    {
    }

    public MetadataItem(MetadataItem clone)
        : base(clone)
    {
        // The copy starts without a GUID; the ManageKey call at the end generates a new one only
        // if the key is still undefined at that point.
        this.guid = Guid.Empty;

        this.addOrMerge = clone.addOrMerge;
        this.linkedEntityType = clone.linkedEntityType;
        this.linkedEntityId = clone.linkedEntityId;
        this.metaCodeName = clone.metaCodeName;
        this.valueType = clone.valueType;

        if (clone.NumericValue != null)
            this.numericValue = clone.NumericValue.Value;

        if (clone.dateTimeValue != null)
            this.dateTimeValue = clone.dateTimeValue.Value;

        // Null, empty or whitespace-only strings are not copied, leaving the copy's stringValue
        // null.
        if (!string.IsNullOrWhiteSpace(clone.stringValue))
            this.stringValue = clone.stringValue;

        ManageKey();
    } 
    #endregion

    private void ManageKey()
    {
        bool createKey = false;

        // A key is made only once, when no key is defined yet, the linked type, value type, linked
        // id and a non-blank code name are all present, and the value field matching the value
        // type is set.
        if (isKeyDefined == false &&
            linkedEntityType != ValvoNia.Cad.Cam3D.ItemType.Undefined &&
            valueType != MetadataValueType.Undefined &&
            linkedEntityId != null &&
            !string.IsNullOrWhiteSpace(metaCodeName))
        {
            // For example, with a Numeric value type the key is created by whichever setter fills
            // the last missing piece, say NumericValue = 4.5; later setter calls leave that key
            // unchanged because isKeyDefined is then true. Value types not listed here create no
            // key.
            switch (valueType)
            {
                case MetadataValueType.Numeric:
                    if (numericValue != null)
                        createKey = true;
                        break;
                case MetadataValueType.DateTime:
                        if (dateTimeValue != null)
                            createKey = true;
                        break;
                case MetadataValueType.Xml:
                case MetadataValueType.String:
                    if (!string.IsNullOrWhiteSpace(stringValue))
                        createKey = true;
                    break;
            }
        }

        if (createKey == true)
        {
            // Get new GUID and stringify.
            guid = Guid.NewGuid();
            // The key is the item type's enum name followed by the new GUID string.
            this.key = System.Enum.GetName(typeof(ValvoNia.Cad.Cam3D.ItemType), itemType) + guid.ToString();
            this.isKeyDefined = true;
        }
    }

    #region Methods

    public override object Clone() => new MetadataItem(this);
    #endregion

    #region Operator Overrides
    /// <summary>
    /// Equality compares only the linked entity and code name; values and value type are ignored.
    /// </summary>
    public static bool operator == (MetadataItem left, MetadataItem right)
    {
		if ((object)left == null && (object)right == null)
			return true;

		if ((object)left == null)
			return false;

		if ((object)right == null)
			return false;

		if (left.linkedEntityType != right.linkedEntityType)
			return false;
		
		// Nullable ids compare by value: two nulls are equal, a null and a number are not.
		if (left.linkedEntityId != right.linkedEntityId)
			return false;

		// Code names compare ordinally and case-sensitively.
		if (left.metaCodeName != right.metaCodeName)
			return false;

		return true;
	}

	public static bool operator != (MetadataItem left, MetadataItem right) => !(left == right);

	public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Returns false for null or any argument that is not a MetadataItem.
    /// </summary>
    public override bool Equals(Object other) => other is MetadataItem && this == (MetadataItem)other;
	public bool Equals(MetadataItem other) => this == other;
	#endregion
}
}
