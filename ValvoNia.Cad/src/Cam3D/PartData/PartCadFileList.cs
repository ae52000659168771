using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.PartData
{
  #region PartCadFileList
  /// <summary>
  /// Represents a collection of <see cref="PartCadFile"/> objects. Additionally it contains some general information
  /// that is relevant for the collection.
  /// </summary>
  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
  public class PartCadFileList : Cam3DList<PartCadFile>
  {
    #region Public Methods

    /// <summary>
    /// Gets the items.
    /// </summary>
    public override List<PartCadFile> Items
    {
      get
      {
        // Returns a fresh copy of the contents, so adding or removing through this list never
        // changes the collection itself.
        return new List<PartCadFile>(this);
      }
    }

    /// <summary>
    /// Gets a <see cref="List{PartCadFile}"/> containing the list's contents.
    /// </summary>
    public List<PartCadFile> PartCadFiles
    {
      get
      {
        // Also a copy, same as Items; callers get a snapshot that does not follow later changes.
        return new List<PartCadFile>(this);
      }
    }
    #endregion
    #region Constructor & Cloning

    /// <summary>
    /// Initializes a new instance of the <see cref="PartCadFileList"/> class.
    /// </summary>
    public PartCadFileList()
      : base(ItemType.PartCadFileList)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartCadFileList"/> class.
    /// </summary>
    /// <param name="clone">The clone.</param>
    public PartCadFileList(PartCadFileList clone)
      : base(clone)
    {
      for (int j = 0; j < clone.Count; j++)
      {
        // Each entry is cloned, so the new list shares no PartCadFile objects with the source.
        this.Add((PartCadFile)clone[j].Clone());
      }
    }

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    public override object Clone()
    {
      return new PartCadFileList(this);
    }
    #endregion
    #region Finding part with part id or by name


    /// <summary>
    /// <para>Finds the part cad file by its part id.</para>
    /// </summary>
    /// <param name="partId">The part id.</param>
    /// <returns>The corresponding <see cref="PartCadFile"/> object; null if not found.</returns>
    public PartCadFile FindByPartId(int partId)
    {
      PartCadFile foundEntry = null;

      // Returns the first match in list order; if several entries share a part id, later ones are
      // never reached.
      foreach (var entry in this)
      {
        if (entry.PartId == partId)
        {
          foundEntry = entry;
          break;
        }
      }

      return foundEntry;
    }


    /// <summary>
    /// Finds the part cad file by its part name.
    /// </summary>
    /// <param name="partName">Name of the part.</param>
    /// <returns>The corresponding <see cref="PartCadFile"/> object; null if not found.</returns>
    public PartCadFile FindByPartName(string partName)
    {
      PartCadFile foundEntry = null;
      // Names live in the project structure, so without an owning ItemCam3D no name can be
      // resolved and the result is null.
      if (this.ItemCam3D != null)
      {
        foreach (PartCadFile entry in this)
        {
          // Part ids of -1 or below mark entries with no part, so they are skipped rather than
          // looked up.
          if (entry.PartId <= -1)
            continue;
          ProjectStructure.Part part = this.ItemCam3D.ProjectStructure.Parts.GetItemById(entry.PartId);
          // The comparison is ordinal and case-sensitive; a null partName matches only a part
          // whose name is also null.
          if ((part != null) && (part.Name == partName))
          {
            foundEntry = entry;
            break;
          }
        }
      }
      return foundEntry;
    }
    #endregion    
  }
  #endregion
}
