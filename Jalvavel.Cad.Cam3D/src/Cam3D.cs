/*
 * Defines the root model that owns three fixed child collections (base data, project structure and
 * profile items) and exposes them as typed properties. The constructor adds one child of each
 * kind, and each getter finds it again by type, so removing a child makes its getter throw. The
 * setters never swap the child object: they clear it and copy the items of the given collection
 * into it. The remaining properties report format and program metadata.
 */
using System.Reflection;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.BaseData;

namespace Jalvavel.Cad.Cam3D;

[JsonConverter(typeof(Cam3DItemJsonConverter<Cam3D>))]
public class Cam3D : Cam3DItem
{
    /// <summary>
    /// A model holding empty base data, project structure and profile items.
    /// </summary>
    public Cam3D()
    {
        Add(new BaseData.BaseData());
        Add(new ProjectStructure.ProjectStructure());
        Add(new ProfileItems.ProfileItems());
    }

    public Version Version => new(2, 0);
    /// <summary>
    /// A new UTC time is returned on every read, so two reads can differ.
    /// </summary>
    public DateTime TimeStamp => DateTime.UtcNow;

    public string ProgramName =>
        Assembly.GetEntryAssembly()?.GetName()
            .Name ?? "failed to get program name";

    /// <summary>
    /// Falls back to 0.0 when the entry assembly or its version cannot be read.
    /// </summary>
    public Version ProgramVersion =>
        Assembly.GetEntryAssembly()?.GetName().Version
        ?? new Version();

    public Jalvavel.Cad.Cam3D.BaseData.BaseData BaseData
    {
        // First() throws InvalidOperationException when no BaseData child is present.
        get => this.OfType<BaseData.BaseData>().First();
        set
        {
            if (this.BaseData != value)
            {
                // Clearing and refilling keeps the same child instance, so references other code
                // holds to it stay valid.
                this.BaseData.Clear();
                this.BaseData.AddRange(value);
            }
        }          
    }

    public Jalvavel.Cad.Cam3D.ProjectStructure.ProjectStructure ProjectStructure
    {
        get => this.OfType<ProjectStructure.ProjectStructure>().First();
        set
        {
            if (this.ProjectStructure != value)
            {
                this.ProjectStructure.Clear();
                this.ProjectStructure.AddRange(value);
            }
        }
    }

    public Jalvavel.Cad.Cam3D.ProfileItems.ProfileItems ProfileItems
    {
        get => this.OfType<ProfileItems.ProfileItems>().First();
        set
        {
            if (this.ProfileItems != value)
            {
                this.ProfileItems.Clear();
                this.ProfileItems.AddRange(value);
            }
        }
    }
}
