using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  [System.Diagnostics.DebuggerDisplay("Project = {ProjectName}")]
  internal class SpProject
  {
    /// <summary>
    /// obtient ou définit le nom du project (modèle)
    /// </summary>
    internal string ProjectName { get; set; }

    internal int ProjectId { get; set; }

    internal string ProjectDescription { get; set; }

    internal string ProjectEndDate { get; set; }

    internal SpCustomer Customer { get; set; }

    /// <summary>
    /// Liste des pièces importées du modèle
    /// </summary>
    internal List<SpPart> Parts { get; } = new List<SpPart>();

    /// <summary>
    /// Postes affectés aux pièces
    /// </summary>
    internal string Workshops
    {
      get
      {
        // Each workshop appears once, sorted and joined with "; ". Blank entries and the fragment
        // workshop are left out. A project with no parts gives an empty string.
        return string.Join(
              "; ",
              Parts.Select(p => p.Workshop)
              .Distinct()
              .Where(w => !string.IsNullOrWhiteSpace(w) && w.Trim() != ModelConversion.FragmentWorkshop)
              .OrderBy(w => w)
              .ToList());
      }
    }
  }
}
