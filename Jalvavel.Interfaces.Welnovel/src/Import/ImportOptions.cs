/*
 * Holds the batch import options: the first sheet row to read (default 2) and the column letters
 * XlsAssNam, XlsPceNam and XlsPceQty (defaults A, B and E). Imported files are never offered for
 * deletion. IsXlsField accepts a field name only if it is a single letter.
 */
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Welnovel.Import
{
  public class ImportOptions : LinkImportFilesOptions
  {
    public int XlsStart { get { return xlsStart; } set { xlsStart = value; } }
    public string XlsAssNam { get { return xlsAssNam; } set { xlsAssNam = value; } }
    public string XlsPceNam { get { return xlsPceNam; } set { xlsPceNam = value; } }
    public string XlsPceQty { get { return xlsPceQty; } set { xlsPceQty = value; } }

    private int xlsStart = 2;
    private string xlsAssNam = "A";
    private string xlsPceNam = "B";
    private string xlsPceQty = "E";

    public ImportOptions() : base()
    {
    }

    public override bool CanDeleteImportedFiles
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// For example, "b" and "E" pass, while "AB", "1", "" and null fail. Case is ignored because
    /// the character is uppercased before the letter test.
    /// </summary>
    public bool IsXlsField(string fieldName)
    {
      if (!IsValidField(fieldName))
        return false;
      if (fieldName.Length > 1)
        return false;
      return char.IsLetter(char.ToUpper(fieldName[0]));
    }

    public bool IsValidField(string fieldName)
    {
      if (string.IsNullOrEmpty(fieldName))
        return false;
      return true;
    }
  }
}
