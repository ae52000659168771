using System;
using System.Xml;
using NormeLin.Plm.Palletizing;

namespace Jalvavel.Forms.Plm.Palletizing.Model
{
  /// <summary>
  /// Représentation d'un emplacement de palettisation dans la GUI de configuration de palettisation
  /// </summary>
  public class ConfigSlot : ConfigBaseItem
  {
    #region Properties
    public double Length { get; private set; }
    public double Width { get; private set; }
    public string IdDrawer { get; private set; }
    public string DepositAreaId { get; internal set; }
    public string DepositAreaName { get; internal set; }
    public string WareHouse { get; internal set; }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    /// <param name="id"></param>
    /// <param name="depositAreaId"></param>
    /// <param name="depositAreaName"></param>
    /// <param name="warehouse"></param>
    public ConfigSlot(string id, string depositAreaId, string depositAreaName, string warehouse): base(id)
    {
      DepositAreaId = depositAreaId;
      DepositAreaName = depositAreaName;
      WareHouse = warehouse;
    }
    #endregion

    #region Xml load methods
    /// <summary>
    /// Charge un objet à partir du fichier XML passé en argument
    /// </summary>
    /// <param name="reader">Liseur de flux vers le fichier</param>
    /// <param name="depositAreaId">Id de l'aire de dépôt liée</param>
    /// <param name="depositAreaName">Nom de l'aire de dépôt liée</param>
    /// <param name="warehouse">Entrepôt de l'aire de dépôt liée</param>
    /// <returns>L'objet construit à partir du fichier</returns>
    public static ConfigSlot Load(XmlReader reader, string depositAreaId, string depositAreaName, string warehouse)
    {
      // GetElement fills currentValue through ref, and the variable is reused from one element to
      // the next.
      string currentValue = null;
      ConfigSlot instance = null;
      // Read id
      var currentId = NormeLin.Plm.Palletizing.BaseItem.GetIdAttribute(reader);
      // Without a non-empty id attribute no instance is created, the loop never runs and the
      // method returns null.
      if (!string.IsNullOrEmpty(currentId)) instance = new ConfigSlot(currentId, depositAreaId, depositAreaName, warehouse);
      // Reading stops at the end of the stream or at the closing "drawers" tag, whichever comes
      // first, so the reader is left positioned there for the caller.
      while (reader.Read() && instance != null)
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          // Try get element
          var currentElement = NormeLin.Plm.Palletizing.BaseItem.GetElement(reader, out currentValue);
          // Only elements with a non-empty value are dispatched. Element names are matched
          // case-insensitively through ToLowerInvariant.
          if (!string.IsNullOrEmpty(currentElement) && !string.IsNullOrEmpty(currentValue))
          {
            var jname = currentElement.ToLowerInvariant();
            switch (jname)
            {
              case "name":
                instance.Name = currentValue;
                break;
              case "length":
                // Convert to double
                if (double.TryParse(currentValue, out var length))
                  instance.Length = length;
                break;
              case "width":
                // Convert to double
                if (double.TryParse(currentValue, out var width))
                  instance.Width = width;
                break;
            }
          }
          // Try read drawer
          else if (!string.IsNullOrEmpty(currentElement) && reader.Name.ToLowerInvariant() == "drawers")
          {
            // The drawer id is taken from the text node that follows the "drawers" element and
            // stored upper-cased, so "d1" becomes "D1".
            if (reader.Read())
              if (reader.NodeType == XmlNodeType.Text)
                instance.IdDrawer = reader.Value.ToUpper();
          }
        }
        // Try break
        else if (reader.NodeType == XmlNodeType.EndElement)
        {
          // This closing tag ends the slot. Elements after it are not consumed by this call.
          if (reader.Name.ToLowerInvariant() == "drawers")
            break;
        }
      }
      return instance;
    }

    #endregion

  }

}
