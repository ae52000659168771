/*
 * Describes a document viewer application for Actcut 3.10, taking its executable name from a
 * resource setting and always reporting a fixed version.
 */
using System;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V310
{
  internal class DocViewer : DocViewerApplication
 {
  #region properties

  /// <summary>
  /// The name is read through ResourceLoader on every access and is not cached here.
  /// </summary>
  public override String ExeName { get { return ResourceLoader.GetSetting(11032); } }

  public override ActcutVersion Version { get { return ActcutVersion.Actcut310; } }

  #endregion

  #region constructor of the class

  public DocViewer()
  {
  }
  #endregion
 }
}
