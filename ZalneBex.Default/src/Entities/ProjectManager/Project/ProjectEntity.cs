/*
 * Holds one project's company id, name, description, status and four optional dates, plus when and
 * by whom it was created and last modified. Every member is a plain settable property with a
 * default.
 */
using System.Diagnostics;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.ProjectManager.Project;

[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class ProjectEntity : BaseIdEntity, IModificationNullableUserEntity
{
  #region Fields

  private string? _description;
  private string _name = string.Empty;

  #endregion

  #region Properties

  /// <summary>
  /// Starts at -1 rather than 0 until a caller assigns it.
  /// </summary>
  public int CompanyId { get; set; } = -1;

  /// <summary>
  /// The backing field starts as an empty string, so a new instance never returns null here.
  /// </summary>
  public string Name
  {
    get => _name;
    set => _name = value;
  }

  public string? Description
  {
    get => _description;
    set => _description = value;
  }

  public ProjectStatusEntity Status { get; set; }

  public DateTime? StartDate { get; set; }

  public DateTime? EndDate { get; set; }

  public DateTime? ProductionStartDate { get; set; }

  public DateTime? ProductionEndDate { get; set; }

  #endregion

  #region ICreationDateEntity Members

  /// <summary>
  /// Both dates read local DateTime.Now separately at construction, so the two values can differ
  /// slightly.
  /// </summary>
  public DateTime CreationDate { get; set; } = DateTime.Now;

  #endregion

  #region IModificationDateEntity Members

  public DateTime ModificationDate { get; set; } = DateTime.Now;

  #endregion

  #region ICreationNullableUserEntity Members

  /// <summary>
  /// Nullable, yet it starts at -1 rather than null.
  /// </summary>
  public int? CreationUserId { get; set; } = -1;

  #endregion

  #region IModificationNullableUserEntity Members

  public int? ModificationUserId { get; set; } = -1;

  /// <summary>
  /// Nothing here keeps these user objects in step with the id properties.
  /// </summary>
  public UserEntity? CreationUser { get; set; }

  public UserEntity? ModificationUser { get; set; }

  #endregion
}
