using System;
using System.Xml.Serialization;
using System.Diagnostics;
using Newtonsoft.Json;

namespace ValvoNia.Cad.Cam3D.BaseData
{
  /// <summary>
  /// Address data class
  /// </summary>
  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Label={this.label}, Description={this.description}]")]
  public sealed class Address : Cam3DList<ICam3DItem>
  {
    #region Fields
    private string label;
    private string description;
    private string address1;
    private string address2;
    private string zipCode;
    private string city;
    private string state;
    private int countryId;
    private string email;
    private string faxNumber;
    private string phoneNumber;
    private string contact; 
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the Address Label
    /// </summary>
    public string Label
    {
      get => this.label;
      set
      {
        this.label = value;
        if (!string.IsNullOrEmpty(value))
        {
          // A non-empty label becomes the item key and marks the key as defined.
          this.key = value;
          this.isKeyDefined = true;
        }
        else
        {
          // An empty or null label falls back to a generated key from the item type name and id,
          // so an Address with id 7 gets the key "Address7".
          this.key = Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
          this.isKeyDefined = false;
        }
      }
    }

    /// <summary>
    /// Gets or sets the Address Description
    /// </summary>
    public string Description
    {
      get => this.description;
      set => this.description = value;
    }

    /// <summary>  
    /// Gets or sets the Address1
    /// </summary>  
    public string Address1
    {
      get => this.address1;
      set => this.address1 = value;
    }

    /// <summary>  
    /// Gets or sets the Address2
    /// </summary>  
    public string Address2
    {
      get => this.address2;
      set => this.address2 = value;
    }

    /// <summary>  
    /// Gets or sets the City
    /// </summary>  
    public string City
    {
      get => this.city;
      set => this.city = value;
    }

    /// <summary>  
    /// Gets or sets the Country State
    /// </summary>  
    public string State
    {
      get => this.state;
      set => this.state = value;
    }

    /// <summary>  
    /// Gets or sets the ZipCode
    /// </summary>  
    public string ZipCode
    {
      get => this.zipCode;
      set => this.zipCode = value;
    }

    /// <summary>  
    /// Gets or sets the Country identification
    /// </summary>  
    public int CountryId
    {
      get => this.countryId;
      set => this.countryId = value;
    }

    /// <summary>  
    /// Gets or sets the main Email
    /// </summary>  
    public string Email
    {
      get => this.email;
      set => this.email = value;
    }

    /// <summary>  
    /// Gets or sets the main FaxNumber
    /// </summary>  
    public string FaxNumber
    {
      get => this.faxNumber;
      set => this.faxNumber = value;
    }

    /// <summary>  
    /// Gets or sets the main PhoneNumber
    /// </summary>  
    public string PhoneNumber
    {
      get => this.phoneNumber;
      set => this.phoneNumber = value;
    }

    /// <summary>  
    /// Gets or sets the Contact
    /// </summary>  
    public string Contact
    {
      get => this.contact;
      set => this.contact = value;
    } 
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="Address"/> data class
    /// </summary>
    public Address() : base(ItemType.Address)
    {
      this.label = string.Empty;
      this.description = string.Empty;
      this.address1 = string.Empty;
      this.address2 = string.Empty;
      this.state = string.Empty;
      this.zipCode = string.Empty;
      this.city = string.Empty;
      // -1 means no country is assigned; GetCountry returns null for any negative id.
      this.countryId = -1;
      this.email = string.Empty;
      this.phoneNumber = string.Empty;
      this.faxNumber = string.Empty;
      this.contact = string.Empty;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Address"/> data class
    /// </summary>
    /// <param name="label">Address Label</param>
    public Address(string label) : this()
    {
      // This assigns the field directly and does not run the Label setter, so key and isKeyDefined
      // are not updated here.
      this.label = label;
    }

    /// <summary>
    /// Initializes a new instance of the Address data class as a copy of the specified instance
    /// </summary>
    /// <param name="clone">The data Address instance to be cloned</param>
    public Address(Address clone) : base(clone)
    {
      // This constructor chains to base(clone), not this(), so a null field in the source stays
      // null in the copy rather than becoming string.Empty.
      if (clone.Label != null)
        this.label = (string)clone.Label.Clone();

      if (clone.Description != null)
        this.description = (string)clone.Description.Clone();

      if (clone.Address1 != null)
        this.address1 = (string)clone.Address1.Clone();

      if (clone.Address2 != null)
        this.address2 = (string)clone.Address2.Clone();

      if (clone.ZipCode != null)
        this.zipCode = (string)clone.ZipCode.Clone();

      if (clone.City != null)
        this.city = (string)clone.City.Clone();

      if (clone.State != null)
        this.state = (string)clone.State.Clone();

      // CountryId is a value type and is copied as is, with no null check.
      this.countryId = clone.CountryId;

      if (clone.Email != null)
        this.email = (string)clone.Email.Clone();

      if (clone.FaxNumber != null)
        this.faxNumber = (string)clone.FaxNumber.Clone();

      if (clone.PhoneNumber != null)
        this.phoneNumber = (string)clone.PhoneNumber.Clone();

      if (clone.Contact != null)
        this.contact = (string)clone.Contact.Clone();
    }
    #endregion

    #region Clone Support
    /// <summary>
    /// Returns a deep copy of this Address data list instance.
    /// </summary>
    /// <remarks>
    /// This method uses the copy constructor of this class to create its copy.
    /// </remarks>
    public override object Clone()
    {
      // The copy constructor does the work, so any new field has to be copied there as well.
      return new Address(this);
    }
    #endregion

    #region ==(Equals) Operator Methods
    public static bool operator ==(Address left, Address right)
    {
      // Two null references compare equal; one null and one instance compare unequal.
      if (left is null && right is null)
        return true;

      if (left is object && right is object)
      {
        // Equality looks only at Label and Description; address lines, contact data and CountryId
        // are ignored. String == compares ordinally and treats two nulls as equal.
        if (left.Label == right.Label && left.Description == right.Description)
          return true;
        else
          return false;
      }
      else
      {
        return false;
      }
    }

    public static bool operator !=(Address left, Address right)
    {
      return !(left == right);
    }

    public bool Equals(Address other)
    {
      return this == other;
    }

    public override bool Equals(object other)
    {
      // The type test comes first, so a null or non-Address argument returns false instead of
      // failing the cast.
      return other is Address && this == (Address)other;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Gets the Address Country
    /// </summary>
    /// <returns></returns>
    public Country GetCountry()
    {
      // Only non-negative ids are looked up; the unset value -1 never reaches the country list.
      if (this.countryId > -1)
      {
        // Without an owning ItemCam3D there is no project base data to search, so the result is
        // null.
        if (this.ItemCam3D != null)
          return this.ItemCam3D.BaseData.Countries.GetItemById(this.countryId);
        else
          return null;
      }
      else
      {
        return null;
      }
    } 
    #endregion

  }
}
