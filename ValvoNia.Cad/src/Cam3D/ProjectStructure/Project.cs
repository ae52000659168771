using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure;

/// <summary>
/// A project of the project structure: it belongs to a contract (ContractId, -1 for none) and
/// its drawings point back at it through Drawing.ProjectId. The fields are those the Cam3D file
/// keeps for it (_Project).
/// </summary>
[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}, ContractId={this.contractId}]")]
public sealed partial class Project : Cam3DList<ICam3DItem>,
    IEquatable<Project>,
    ICam3DItemView<ProjectView>
{
    private string name;
    public string Name {
        get => name;
        set => name = value;
    }
    private string sourceName;
    public string SourceName {
        get => sourceName;
        set => sourceName = value;
    }
    private int contractId;
    public int ContractId {
        get => contractId;
        set => contractId = value;
    }
    private int customerId;
    public int CustomerId {
        get => customerId;
        set => customerId = value;
    }
    private string description;
    public string Description {
        get => description;
        set => description = value;
    }
    private DateTime startDate;
    public DateTime StartDate {
        get => startDate;
        set => startDate = value;
    }
    private DateTime endDate;
    public DateTime EndDate {
        get => endDate;
        set => endDate = value;
    }
    // The last update date that NormeLin.Plm's Cam3D managers (another version's pieces) set from the project row; the Cam3D file of
    // this version does not keep it.
    public DateTime LastUpdate { get; set; }
    private string manager;
    public string Manager {
        get => manager;
        set => manager = value;
    }
    private string obj;
    public string Obj {
        get => obj;
        set => obj = value;
    }
    private string comment1;
    public string Comment1 {
        get => comment1;
        set => comment1 = value;
    }
    private string comment2;
    public string Comment2 {
        get => comment2;
        set => comment2 = value;
    }
    private string comment3;
    public string Comment3 {
        get => comment3;
        set => comment3 = value;
    }
    private ProjectOrigin origin;
    public ProjectOrigin Origin {
        get => origin;
        set => origin = value;
    }
    private ProjectAddresses addresses;
    public ProjectAddresses Addresses {
        get => addresses;
        set => addresses = value;
    }
    private ExecutionClass executionClass;
    public ExecutionClass ExecutionClass {
        get => executionClass;
        set => executionClass = value;
    }
    private ProjectView view;

    #region constructors
    public Project() : base(ItemType.Project) {
        name = string.Empty;
        sourceName = string.Empty;
        description = string.Empty;
        manager = string.Empty;
        obj = string.Empty;
        comment1 = string.Empty;
        comment2 = string.Empty;
        comment3 = string.Empty;
        contractId = -1;
        startDate = DateTime.MinValue;
        endDate = DateTime.MinValue;
        addresses = new ProjectAddresses();
    }
    public Project(string name) : this() {
        this.name = name;
    }
    public Project(Project clone) : base(clone) {
        name = clone.Name;
        sourceName = clone.SourceName;
        contractId = clone.ContractId;
        customerId = clone.CustomerId;
        description = clone.Description;
        startDate = clone.StartDate;
        endDate = clone.EndDate;
        manager = clone.Manager;
        obj = clone.Obj;
        comment1 = clone.Comment1;
        comment2 = clone.Comment2;
        comment3 = clone.Comment3;
        origin = clone.Origin;
        executionClass = clone.ExecutionClass;
        if (clone.Addresses != null) {
            addresses = (ProjectAddresses)clone.Addresses.Clone();
        }
    }
    #endregion constructors

    public override object Clone() {
        return new Project(this);
    }

    #region OPERATORS
    public static bool operator ==(Project left, Project right) {
        if (left is null && right is null) {
            return true;
        }
        if (left is null || right is null) {
            return false;
        }
        return left.Name == right.Name && left.Description == right.Description;
    }
    public static bool operator !=(Project left, Project right) {
        return !(left == right);
    }
    public bool Equals(Project other) {
        return this == other;
    }
    public override bool Equals(object other) {
        return (other is Project) && this == (Project)other;
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }
    #endregion OPERATORS

    public override void Dispose() {
        if (view != null) {
            view.Dispose();
        }
        view = null;
        base.Dispose();
    }

    #region GET CHILDREN
    public List<Drawing> GetDrawings() {
        if (ItemCam3D != null) {
            List<Drawing> drawingList = new List<Drawing>();
            foreach (Drawing drawing in ItemCam3D.ProjectStructure.Drawings) {
                if (drawing.ProjectId == id) {
                    drawingList.Add(drawing);
                }
            }
            return drawingList;
        }
        return null;
    }
    public Drawing GetDrawing(string drawingName) {
        if (ItemCam3D != null) {
            foreach (Drawing drawing in ItemCam3D.ProjectStructure.Drawings) {
                if (drawing.ProjectId == id && drawing.Name == drawingName) {
                    return drawing;
                }
            }
        }
        return null;
    }
    public List<Assembly> GetAssemblies(string drawingName) {
        Drawing drawing = GetDrawing(drawingName);
        return drawing != null ? drawing.GetAssemblies() : null;
    }
    public List<Part> GetParts(string drawingName, string assemblyName) {
        Drawing drawing = GetDrawing(drawingName);
        return drawing != null ? drawing.GetParts(assemblyName) : null;
    }
    public List<Assembly> GetAssemblies() {
        List<Drawing> drawings = GetDrawings();
        if (drawings == null) {
            return null;
        }
        List<Assembly> assemblyList = new List<Assembly>();
        foreach (Drawing drawing in drawings) {
            foreach (Assembly assembly in drawing.GetAssemblies()) {
                if (!assemblyList.Contains(assembly)) {
                    assemblyList.Add(assembly);
                }
            }
        }
        return assemblyList;
    }
    public List<Part> GetParts() {
        List<Drawing> drawings = GetDrawings();
        if (drawings == null) {
            return null;
        }
        List<Part> partList = new List<Part>();
        foreach (Drawing drawing in drawings) {
            List<Part> parts = drawing.GetParts();
            if (parts == null) {
                continue;
            }
            foreach (Part part in parts) {
                if (!partList.Contains(part)) {
                    partList.Add(part);
                }
            }
        }
        return partList;
    }
    #endregion GET CHILDREN

    #region GET FATHER
    public Contract GetContract() {
        if (contractId > -1 && ItemCam3D != null) {
            return ItemCam3D.ProjectStructure.Contracts.GetItemById(contractId);
        }
        return null;
    }
    #endregion GET FATHER

    #region VIEW METHODS
    public ProjectView GetView() {
        if (view == null) {
            view = new ProjectView(this);
        }
        return view;
    }
    public void SetView(ProjectView view) {
        if (view != this.view) {
            this.view = view;
        }
    }
    #endregion VIEW METHODS
}
