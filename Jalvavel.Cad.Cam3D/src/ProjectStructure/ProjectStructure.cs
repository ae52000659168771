using Jalvavel.Cad.Lib;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Repräsentiert eine Cam3D-Klasse (Projektstruktur).<br/>
/// Die Klasse enthält die Projektstruktur, die aus <see cref="Projects"/>, <see cref="Drawing"/>, <see cref="Assembly"/> und <see cref="Part"/> besteht.
/// Zu jedem Eintrag in der Struktur gibt es eine ID. Speziell die IDs zwischen <see cref="Drawing"/> und <see cref="Assembly"/> zwischen <see cref="Assembly"/> und <see cref="Part"/>
/// sind gegenseitig im Konstruktor aufeinander abgestimmt.
/// </summary>
[DebuggerDisplay("ID={this.Id} | {this.GetType().Name} [Contracts={this.Contracts.Count}] [Projects={this.Projects.Count}] [Drawings={this.Drawings.Count}] [Assemblies={this.Assemblies.Count}] [Parts={this.Parts.Count}]")]
[JsonConverter(typeof(Cam3DItemJsonConverter<ProjectStructure>))]
public partial class ProjectStructure : Cam3DItem
{
    #region Properties, public

    /// <summary>
    /// Each collection is found by type among the children, so the constructor must add exactly one
    /// child of each type, or First throws. A setter copies the items into the existing child
    /// instead of replacing that child.
    /// </summary>
    public Contracts Contracts { get => this.OfType<Contracts>().First(); set { if (Contracts != value) { Contracts.Clear(); Contracts.AddRange(value); } } }
    public Projects Projects { get => this.OfType<Projects>().First(); set { if (Projects != value) { Projects.Clear(); Projects.AddRange(value); } } }
    public Drawings Drawings { get => this.OfType<Drawings>().First(); set { if (Drawings != value) { Drawings.Clear(); Drawings.AddRange(value); } } }
    public Assemblies Assemblies { get => this.OfType<Assemblies>().First(); set { if (Assemblies != value) { Assemblies.Clear(); Assemblies.AddRange(value); } } }
    /// <summary>
    /// Clearing before AddRange means assigning a list replaces the contents. Assigning the same
    /// instance is skipped, because clearing it first would empty the source.
    /// </summary>
    public Parts Parts { get => this.OfType<Parts>().First(); set { if (Parts != value) { Parts.Clear(); Parts.AddRange(value); } } }

    #endregion Properties, public

    #region Constructors

    /// <summary>
    /// Konstruktor<br/>
    /// </summary>
    public ProjectStructure() : this(-1) { }

    /// <summary>
    /// A project structure with the given id holding empty contracts, projects, drawings,
    /// assemblies and parts.
    /// </summary>
    public ProjectStructure(int id)
    {
        Id = id;
        Add(new Contracts());
        Add(new Projects());
        Add(new Drawings());
        Add(new Assemblies());
        Add(new Parts());
    }

    #endregion
}
