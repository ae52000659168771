/*
 * Holds one client address as a set of strings that start empty. SetWithCam fills them from named
 * header entries of a CCam, and SetWithCam3D fills them from a Cam3D Address. SetInRow then writes
 * them into an address row and, if one is given, a country row. The setters are private, so only
 * the constructor and these fill methods change the values. Equality and hashing rest on Label
 * alone.
 */
using Core = ValvoNia;
using System;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Import.Objects
{
  public class Address_Import : IEquatable<Address_Import>
  {
    private string _Label = string.Empty;
    private string _CLI_AD1 = string.Empty;
    private string _CLI_AD2 = string.Empty;
    private string _CLI_DES = string.Empty;
    private string _CLI_CIT = string.Empty;
    private string _CLI_CTY = string.Empty;
    private string _CLI_ZIP = string.Empty;
    private string _CLI_TEL = string.Empty;
    private string _CLI_FAX = string.Empty;
    private string _CLI_EML = string.Empty;
    private string _CLI_CNT = string.Empty;

    public string Label
    { get => _Label; private set => _Label = value; }
    public string CLI_AD1
    { get => _CLI_AD1; private set => _CLI_AD1 = value; }
    public string CLI_AD2
    { get => _CLI_AD2; private set => _CLI_AD2 = value; }
    public string CLI_DES
    { get => _CLI_DES; private set => _CLI_DES = value; }
    public string CLI_CIT
    { get => _CLI_CIT; private set => _CLI_CIT = value; }
    public string CLI_CTY
    { get => _CLI_CTY; private set => _CLI_CTY = value; }
    public string CLI_ZIP
    { get => _CLI_ZIP; private set => _CLI_ZIP = value; }
    public string CLI_TEL
    { get => _CLI_TEL; private set => _CLI_TEL = value; }
    public string CLI_FAX
    { get => _CLI_FAX; private set => _CLI_FAX = value; }
    public string CLI_EML
    { get => _CLI_EML; private set => _CLI_EML = value; }
    public string CLI_CNT
    { get => _CLI_CNT; private set => _CLI_CNT = value; }

    public Address_Import(string label)
    {
      _Label = label;
    }
    public void SetWithCam(Core.Cad.Cam.CCam cam)
    {
      // The label is a fixed literal here rather than read from the header, so every instance
      // filled this way has the same Label and compares equal to the others.
      _Label = "Värdsgatan";
      // Each field comes from the header entry of the same name. The number passed is 31 for most
      // entries, 15 for the zip code and 63 for email, while SetWithCam3D uses 31 for the zip
      // code.
      _CLI_CTY = cam.ReadHead("CLI_CTY", 31);
      _CLI_ZIP = cam.ReadHead("CLI_ZIP", 15);
      _CLI_AD1 = cam.ReadHead("CLI_AD1", 31);
      _CLI_AD2 = cam.ReadHead("CLI_AD2", 31);
      _CLI_TEL = cam.ReadHead("CLI_TEL", 31);
      _CLI_EML = cam.ReadHead("CLI_EML", 63);
      _CLI_CNT = cam.ReadHead("CLI_CNT", 31);
      _CLI_CIT = cam.ReadHead("CLI_CIT", 31);
      _CLI_FAX = cam.ReadHead("CLI_FAX", 31);
    }

    public void SetWithCam3D(ValvoNia.Cad.Cam3D.BaseData.Address address)
    {
      _Label = address.Label.FormatStringName(31, false);
      _CLI_AD1 = address.Address1.FormatStringName(31, false);
      _CLI_AD2 = address.Address2.FormatStringName(31, false);
      _CLI_DES = address.Description.FormatStringName(31, false);
      _CLI_FAX = address.FaxNumber.FormatStringName(31, false);
      // The country is looked up once. When it is null, the country field keeps what it held
      // before, which is empty for a new instance.
      var country = address.GetCountry();
      _CLI_CIT = address.City.FormatStringName(31, false);
      _CLI_EML = address.Email.FormatStringName(63, false);
      _CLI_CNT = address.Contact.FormatStringName(31, false);
      _CLI_ZIP = address.ZipCode.FormatStringName(31, false);
      _CLI_TEL = address.PhoneNumber.FormatStringName(31, false);
      if (country != null)
        _CLI_CTY = country.Name.FormatStringName(31, false);
    }

    /// <summary>
    /// Label and description are not copied, and the country name is written only when a country
    /// row is passed.
    /// </summary>
    public void SetInRow(NormeLin.Base.Address.Address_Row addressRow, NormeLin.Base.Country.Country_Row countryRow = null)
    {
      addressRow.ADR_AD1 = CLI_AD1;
      addressRow.ADR_AD2 = CLI_AD2;
      addressRow.ADR_FAX = CLI_FAX;
      addressRow.ADR_CNT = CLI_CNT;
      addressRow.ADR_EML = CLI_EML;
      addressRow.ADR_CIT = CLI_CIT;
      addressRow.ADR_TEL = CLI_TEL;
      addressRow.ADR_ZIP = CLI_ZIP;
      if (countryRow != null)
        countryRow.CTY_NAM = CLI_CTY;
    }

    /// <summary>
    /// Only labels are compared, so two addresses with different streets but equal labels are
    /// equal. The argument must not be null.
    /// </summary>
    public bool Equals(Address_Import addimp)
    {
      return _Label == addimp.Label;
    }

    public override int GetHashCode()
    {
      // ToString is not overridden in this class, so it returns the type name and all instances
      // share one hash code. That stays consistent with the label-based Equals.
      return ToString().GetHashCode();
    }
  }
}
