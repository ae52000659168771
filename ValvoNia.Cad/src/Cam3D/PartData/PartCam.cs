using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
  /// <summary>
  /// <para>A collection of <see cref="ICam3DItem"/> objects that contain the results of the conversion of CAM macros
  /// into 3D Cam objects.</para>
  /// <para>It contains information about the number of managed, successful and unsuccessful conversions.</para>
  /// </summary>
  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.partId}, Cam={this.camString}]")]
  public class PartCam : Cam3DList<ICam3DItem>
  {
    #region Private fields

    private int partId;
    private string camString;
    private Dictionary<string, CamConversionStatus> blocks;
    private string errorDetails;
    #endregion

    #region Public properties
    /// <summary>
    /// Gets or sets the part id.
    /// </summary>
    /// <value>The part id.</value>
    public int PartId
    {
      get { return this.partId; }
      set { this.partId = value; }
    }

    /// <summary>
    /// Gets or sets the cam string.
    /// </summary>
    /// <value>The cam string.</value>
    public string CamString
    {
      get { return this.camString; }
      set { this.camString = value; }
    }

    /// <summary>
    /// Gets or sets the blocks.
    /// </summary>
    /// <value>The blocks.</value>
    public Dictionary<string, CamConversionStatus> Blocks
    {
      get { return this.blocks; }
      set { this.blocks = value; }
    }

    /// <summary>
    /// Tells if all blocks have been successfully converted.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if all blocks have been converted; otherwise, <c>false</c>.
    /// </value>
    public bool IsFullyConverted
    {
      get
      {
        // Every one of these flag properties walks the whole dictionary, so each read costs time
        // in proportion to the number of blocks.
        foreach (string blockName in this.blocks.Keys)
        {
          // Blocks that are NotManagedInDatabase count as failures here but not in
          // IsConvertedForDisplayOnly; that status is what separates the two properties.
          if ((this.blocks[blockName] == CamConversionStatus.InError) || (this.blocks[blockName] == CamConversionStatus.NotManagedForConversion) || (this.blocks[blockName] == CamConversionStatus.NotManagedInDatabase))
            return false;
        }

        // An empty dictionary yields true, so a part with no blocks counts as fully converted.
        return true;
      }
    }

    /// <summary>
    /// Tells if all blocks have been converted for display purposes.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if all blocks have been converted for display only; otherwise, <c>false</c>.
    /// </value>
    public bool IsConvertedForDisplayOnly
    {
      get
      {
        foreach (string blockName in this.blocks.Keys)
        {
          // Only errors and blocks not managed for conversion block display, so blocks missing
          // from the database can still be shown.
          if ((this.blocks[blockName] == CamConversionStatus.InError) || (this.blocks[blockName] == CamConversionStatus.NotManagedForConversion))
            return false;
        }

        return true;
      }
    }

    /// <summary>
    /// Tells if some instructions couldn't be converted.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if at least one block is in error; otherwise, <c>false</c>.
    /// </value>
    public bool HasErrors
    {
      get
      {
        foreach (string blockName in this.blocks.Keys)
        {
          if (this.blocks[blockName] == CamConversionStatus.InError)
            return true;
        }

        return false;
      }
    }

    /// <summary>
    /// Gets a collection of blocks that could not be converted, in other word that had errors.
    /// </summary>
    public List<string> BlocksInError
    {
      get
      {
        // HasErrors acts as a quick check so the common error-free case skips building a filtered
        // list; callers get an empty list, never null.
        if (this.HasErrors)
        {
          List<string> blocksInError = new List<string>();
          foreach (string blockName in this.blocks.Keys)
          {
            if (this.blocks[blockName] == CamConversionStatus.InError)
              blocksInError.Add(blockName);
          }
          return blocksInError;
        }
        else
          return new List<string>();
      }
    }
    /// <summary>
    /// Tells if the conversion of all instructions is managed.
    /// </summary>
    public bool IsConversionManaged
    {
      get
      {
        foreach (string blockName in this.blocks.Keys)
        {
          if (this.blocks[blockName] == CamConversionStatus.NotManagedForConversion)
            return false;
        }

        return true;
      }
    }

    /// <summary>
    /// Gets a collection of blocks that have not been managed for conversion.
    /// </summary>
    public List<string> BlocksNotManaged
    {
      get
      {
        // Same pattern as BlocksInError: an empty list is returned when every block is managed.
        if (!this.IsConversionManaged)
        {
          List<string> notManaged = new List<string>();
          foreach (string blockName in this.blocks.Keys)
          {
            if (this.blocks[blockName] == CamConversionStatus.NotManagedForConversion)
              notManaged.Add(blockName);
          }
          return notManaged;
        }
        else
          return new List<string>();
      }

    }

    /// <summary>
    /// Gets or sets the error details.
    /// </summary>
    /// <value>The error details.</value>
    public string ErrorDetails
    {
      get { return this.errorDetails; }
      set { this.errorDetails = value; }
    }

    #endregion

    #region Construction & Initialization
    /// <summary>
    /// Constructor
    /// </summary>
    public PartCam()
      : base(ItemType.PartCam)
    {
      // -1 means the object has no part yet; GetPart and the part-name lookup treat any id at or
      // below -1 as "no part".
      this.partId = -1;
      this.camString = string.Empty;
      // Blocks starts out empty rather than null, because the status properties enumerate it
      // without a null check.
      this.blocks = new Dictionary<string, CamConversionStatus>();
      this.errorDetails = string.Empty;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartCam"/> class.
    /// </summary>
    /// <param name="partId">The part id.</param>
    public PartCam(int partId)
      : this()
    {
      this.partId = partId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartCam"/> class.
    /// </summary>
    /// <param name="partId">The part id.</param>
    /// <param name="camString">The cam string.</param>
    public PartCam(int partId, string camString) : this(partId)
    {
      this.camString = camString;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartCam"/> class.
    /// </summary>
    /// <param name="clone">The clone.</param>
    public PartCam(PartCam clone)
      : base(clone)
    {
      // The null checks keep the defaults from the base set-up; if clone.Blocks is null,
      // this.blocks stays null and the status properties will throw when read.
      if (clone.CamString != null)
        this.camString = (string)clone.CamString.Clone();
      if (clone.ErrorDetails != null)
        this.errorDetails = (string)clone.ErrorDetails.Clone();
      this.partId = clone.PartId;
      if (clone.Blocks != null)
      {
        this.blocks = new Dictionary<string, CamConversionStatus>();
        foreach (string blockName in clone.Blocks.Keys)
        {
          // Statuses are copied by value, so changing a block's status on the copy does not touch
          // the source.
          this.blocks.Add((string)blockName.Clone(), clone.Blocks[blockName]);
        }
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
      return new PartCam(this);
    }
    #endregion

    #region Helper methods
    /// <summary>
    /// <para>Gets the corresponding part.</para>
    /// </summary>
    /// <returns>The corresponding part; null if not found.</returns>
    public ValvoNia.Cad.Cam3D.ProjectStructure.Part GetPart()
    {
      // Returns null both for an unset part id and for a PartCam that is not yet attached to an
      // ItemCam3D.
      if (partId > -1)
      {
        if (this.ItemCam3D != null)
          return this.ItemCam3D.ProjectStructure.Parts.GetItemById(this.partId);
        else
          return null;
      }
      else
        return null;
    }
    #endregion

  }
}
