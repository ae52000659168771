/*
 * Represents one drawing in the project structure: a list of items plus descriptive fields, with a
 * name that also sets the item key. It holds no direct references to assemblies, parts or its
 * project; the lookup methods reach the shared structure through ItemCam3D and match stored ids,
 * so they return null while that is unset. GetProject resolves projectId, GetContract goes through
 * that project, and the part lookups build on GetAssemblies or GetAssembly. Equality and hashing
 * use only Name and Description, and one DrawingView is created on demand, cached, and disposed
 * with the drawing.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.ProjectStructure;

[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}, Quantity={this.quantity}, ProjectId={this.projectId}]")]
public sealed class Drawing : Cam3DList<ICam3DItem>,
    IEquatable<Drawing>,
    ICam3DItemView<DrawingView>
{

    #region PREFIXES
    #region DRAWING
    public const string PFX_DWG_PRODUCTS = "#PROD#";
    #endregion DRAWING
    #endregion PREFIXES
    /// <summary>
    /// Stores the drawing name
    /// Name is: UNIQUE IDENTIFICATION KEY
    /// </summary>
    private string name;
    /// <summary>
    /// Gets or sets the drawing name
    /// Name is: UNIQUE IDENTIFICATION KEY
    /// </summary>
    public string Name {
        get => name;
        set {
            // Assigning the current value does nothing, so the key is not recomputed; the default
            // constructor stores an empty name directly, so Drawing("") leaves the key as the base
            // set it.
            if (name != value) {
                name = value;
                // A null or empty name falls back to a composed key of the item type name plus id,
                // for example "Drawing" and id 7 give "Drawing7", and isKeyDefined marks that the
                // key did not come from the name.
                if (string.IsNullOrEmpty(value)) {
                    //COMPOSE
                    key = Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                    isKeyDefined = false;
                } else {
                    key = value;
                    isKeyDefined = true;
                }
            }
        }
    }
    private string description;
    public string Description {
        get => description;
        set => description = value;
    }
    private int quantity;
    public int Quantity {
        get => quantity;
        set => quantity = value;
    }
    private int projectId;
    public int ProjectId {
        get => projectId;
        set => projectId = value;
    }
    private DateTime deliveryDate;
    public DateTime DeliveryDate {
        get => deliveryDate;
        set => deliveryDate = value;
    }
    private string designer;
    public string Designer {
        get => designer;
        set => designer = value;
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
    private ExecutionClass executionClass;
    public ExecutionClass ExecutionClass {
        get => executionClass;
        set => executionClass = value;
    }
    private DrawingView view;

    #region constructors
    public Drawing() : base(ItemType.Drawing) {
        //DEFAULTS
        name = string.Empty;
        description = string.Empty;
        // Defaults to one copy; projectId -1 means no project, which GetProject treats as
        // unassigned.
        quantity = 1;
        projectId = -1;
        deliveryDate = DateTime.MinValue;
        comment1 = string.Empty;
        comment2 = string.Empty;
        comment3 = string.Empty;
        designer = string.Empty;
    }
    /// <summary>
    /// Creates new instance with name
    /// </summary>
    /// <param name="name">drawingName</param>
    public Drawing(string name) : this() {
        // Sets the name through the Name setter, so the key logic runs.
        Name = name;
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="clone">Instance to be cloned</param>
    public Drawing(Drawing clone) :
        base(clone) {
        // This constructor does not chain to the default one, so a field whose source is null
        // stays null instead of becoming empty, and Name is stored directly without running the
        // setter's key logic.
        if (clone.Name != null) {
            name = (string)clone.Name.Clone();
        }
        if (clone.Description != null) {
            description = (string)clone.Description.Clone();
        }
        quantity = clone.Quantity;
        projectId = clone.ProjectId;
        deliveryDate = clone.DeliveryDate;
        if (clone.Designer != null) {
            designer = (string)clone.Designer.Clone();
        }
        if (clone.Comment1 != null) {
            comment1 = (string)clone.Comment1.Clone();
        }
        if (clone.Comment2 != null) {
            comment2 = (string)clone.Comment2.Clone();
        }
        if (clone.Comment3 != null) {
            comment3 = (string)clone.Comment3.Clone();
        }
        // The cached view is not copied; the new drawing builds its own on the first GetView call.
        executionClass = clone.ExecutionClass;
    }


    #endregion constructors
    #region cloning
    public override object Clone() {
        return new Drawing(this);
    }
    #endregion


    #region OPERATORS
    public static bool operator ==(Drawing left, Drawing right) {
        if (left is null && right is null) {
            return true;
        }
        if (left is null || right is null) {
            return false;
        }
        // Only Name and Description decide equality, so two drawings with the same name and
        // description but different items, quantity or project compare equal.
        return left.Name == right.Name && left.Description == right.Description;
    }
    public static bool operator !=(Drawing left, Drawing right) {
        return !(left == right);
    }
    #endregion OPERATORS
    #region ovveridden methods of item class
    #region IEquatable<>
    public bool Equals(Drawing other) {
        return this == other;
    }
    public override bool Equals(object other) {
        return (other is Drawing) && this == (Drawing)other;
    }
    #endregion IEquatable<>
    /// <summary>
    /// The hash comes from Name and Description, matching equality.
    /// </summary>
    public override int GetHashCode() {
        // Combines the two equality fields with multiplier 31; unchecked lets the product wrap
        // instead of throwing on overflow, and a null field counts as 0.
        return unchecked((Name?.GetHashCode() ?? 0) * 31 + (Description?.GetHashCode() ?? 0));
    }
    public override void Dispose() {
        // The view is disposed and cleared before the base list, so a later GetView would build a
        // fresh one.
        if (view != null) {
            view.Dispose();
        }
        view = null;
        base.Dispose();
    }
    #endregion overridden methods of item class
    #region methods
    #region GET METHODS
    #region GET CHILDREN
    #region GetAssemblies()
    /// <summary>
    /// Gets list of assemblies belonging to drawing
    /// </summary>
    /// <returns></returns>
    public List<Assembly> GetAssemblies() {
        // Returns null when the drawing is not attached, but an empty list when it is attached and
        // no assembly links it.
        if (ItemCam3D != null) {
            List<Assembly> assemblyList = new List<Assembly>();
            foreach (Assembly assembly in ItemCam3D.ProjectStructure.Assemblies) {
                // Each AssemblyDrawing entry with this id adds its assembly; there is no duplicate
                // check here, so an assembly that lists this drawing twice appears twice.
                foreach (AssemblyDrawing item in assembly.Drawings) {
                    if (item.DrawingId == id) {
                        assemblyList.Add(assembly);
                    }
                }
            }
            return assemblyList;
        }
        return null;
    }
    #endregion

    #region GetAssembly(string assemblyName)
    /// <summary>
    /// Gets drawing's assembly by name
    /// </summary>
    /// <param name="assemblyName">assembly name</param>
    /// <returns>assembly with given name</returns>
    public Assembly GetAssembly(string assemblyName) {
        if (ItemCam3D != null) {
            foreach (Assembly assembly in ItemCam3D.ProjectStructure.Assemblies) {
                foreach (AssemblyDrawing item in assembly.Drawings) {
                    if (item.DrawingId == id) {
                        // The name is compared only for assemblies that link this drawing, so an
                        // assembly with the right name elsewhere in the project is not returned;
                        // the first match wins.
                        if (assembly.Name == assemblyName) {
                            return assembly;
                        }
                    }
                }
            }
        }
        return null;
    }
    #endregion GetAssembly(string assemblyName)
    #region GetParts(string assemblyName)
    /// <summary>
    /// Gets parts belonging to drawing
    /// </summary>
    /// <param name="assemblyName">Assembly name</param>
    /// <returns></returns>
    public List<Part> GetParts(string assemblyName) {
        if (ItemCam3D != null) {
            // Null is returned both when the drawing is detached and when no linked assembly has
            // that name.
            Assembly assembly = GetAssembly(assemblyName);
            if (assembly != null) {
                List<Part> partList = new List<Part>();
                foreach (Part part in ItemCam3D.ProjectStructure.Parts) {
                    foreach (PartAssembly item in part.Assemblies) {
                        if (item.AssemblyId == assembly.Id) {
                            // A part linked to the same assembly through several PartAssembly
                            // entries is added once, judged by Part equality.
                            if (!partList.Contains(part)) {
                                partList.Add(part);
                            }
                        }
                    }
                }
                return partList;
            }
            return null;
        }
        return null;
    }
    #endregion GetParts(string assemblyName)
    #region GetParts()
    /// <summary>
    /// Gets parts belonging to drawing
    /// </summary>
    /// <returns></returns>
    public List<Part> GetParts() {
        if (ItemCam3D != null) {
            List<Assembly> assemblies = GetAssemblies();
            if (assemblies != null) {
                // An empty assembly list yields null rather than an empty part list, so callers
                // must check for null in both cases.
                if (assemblies.Count > 0) {
                    List<Part> partList = new List<Part>();
                    // Every linked assembly scans every part and its links, so the cost grows with
                    // assemblies times parts times links; the Contains check keeps a part shared
                    // by two assemblies from appearing twice.
                    foreach (Assembly assembly in assemblies) {
                        foreach (Part part in ItemCam3D.ProjectStructure.Parts) {
                            foreach (PartAssembly item in part.Assemblies) {
                                if (item.AssemblyId == assembly.Id) {
                                    if (!partList.Contains(part)) {
                                        partList.Add(part);
                                    }
                                }
                            }
                        }
                    }
                    return partList;
                }
            }
            return null;
        }
        return null;
    }
    #endregion GetParts()
    #region GetPart(string partName)
    /// <summary>
    /// GetPart(string partName)
    /// </summary>
    /// <param name="partName"></param>
    /// <returns></returns>
    public Part GetPart(string partName) {
        if (ItemCam3D != null) {
            List<Assembly> assemblies = GetAssemblies();
            if (assemblies != null) {
                if (assemblies.Count > 0) {
                    foreach (Assembly assembly in assemblies) {
                        foreach (Part part in ItemCam3D.ProjectStructure.Parts) {
                            foreach (PartAssembly item in part.Assemblies) {
                                if (item.AssemblyId == assembly.Id) {
                                    // The first part with the name wins, in the order assemblies
                                    // are returned and then the order of parts in the project
                                    // structure.
                                    if (part.Name == partName) {
                                        return part;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        return null;
    }
    #endregion GetPart(string partName)
    #region GetPart(string assemblyName, string partName)
    /// <summary>
    /// Gets part by assembly name and part name
    /// </summary>
    /// <param name="assemblyName">assembly name</param>
    /// <param name="partName">part name</param>
    /// <returns>First part in assembly with given name</returns>
    public Part GetPart(string assemblyName, string partName) {
        if (ItemCam3D != null) {
            Assembly assembly = GetAssembly(assemblyName);
            if (assembly != null) {
                // The part search inside the assembly is left to Assembly.GetPart.
                return assembly.GetPart(partName);
            }
            return null;
        }
        return null;
    }
    #endregion GetPart(string assemblyName, string partName)
    #endregion CHILDREN
    #region GET FATHER
    #region GetProject()
    public Project GetProject() {
        // Any id from 0 upward is looked up; the default -1 returns null without touching
        // ItemCam3D.
        if (projectId > -1) {
            if (ItemCam3D != null) {
                return ItemCam3D.ProjectStructure.Projects.GetItemById(projectId);
            }
            return null;
        }
        return null;
    }
    #endregion
    #region GetContract()
    public Contract GetContract() {
        if (ItemCam3D != null) {
            Project project = GetProject();
            if (project != null) {
                // The contract is asked for only when the project holds at least one item; an
                // empty project yields null.
                if (project.Count > 0) {
                    return project.GetContract();
                }
            }
            return null;
        }
        return null;
    }
    #endregion
    #endregion
    #endregion GET METHODS
    #endregion
    #region VIEW METHODS
    public DrawingView GetView() {
        // The view is built on first use and then reused until Dispose clears it or SetView
        // replaces it.
        if (view == null) {
            view = new DrawingView(this);
        }
        return view;
    }
    public void SetView(DrawingView view) {
        // Replacing the cached view does not dispose the previous one; whoever passes a new view
        // takes over the old one's lifetime.
        if (view != this.view) {
            this.view = view;
        }
    }
    #endregion VIEW METHODS
}
