/*
 * Builds and caches a 3D CAM model of a bench from one bench row and an optional list of bench
 * items, and rebuilds it when Cam3D is read after BenchData has been given a different list.
 * UpdateCam3D fills the model in three stages under a lock: roll parts at the positions listed in
 * the row, one plate for the bench top, then one part occurrence for each valid bench item. Each
 * stage looks up a project, drawing, assembly and part by name, adds one only when the lookup
 * returns null, and then attaches placement items that carry transformation matrices. OnLoad
 * separately queues the profile table for loading when the row has a bench id.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Base.Profile;
using NormeLin.Plm.WsBench;
using Jalvavel.Fnc;
using Math = System.Math;

#endregion

namespace NormeLin.Plm.Cam3D;
    using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
    using Drawing = ValvoNia.Cad.Cam3D.ProjectStructure.Drawing;
    using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

public sealed class Cam3DBenchManager : Cam3DRowManager
{
    #region const

    /// <summary>
    /// Prefix of the roll part names; the loop appends a 1-based index, so the second roll position
    /// gives the part "__ROLL__PROFILE2".
    /// </summary>
    private const string c_profileRoll = "__ROLL__PROFILE";
    /// <summary>
    /// The roll stage and the bench plate stage both use this name, so both look up the same
    /// assembly key.
    /// </summary>
    private const string c_assemblyName = "01";
    /// <summary>
    /// The roll stage and the bench plate stage both use this drawing name as well.
    /// </summary>
    private const string c_rollDrawingName = "01";
    /// <summary>
    /// Name given to the single profile shared by every roll part.
    /// </summary>
    private const string c_rollsName = "__ROLL__";

    #endregion

    #region vars

    /// <summary>
    /// Passed to UpdateCam3D as the force flag when Cam3D is read; the parameterless constructor
    /// and the BenchData setter set it, and UpdateCam3D clears it.
    /// </summary>
    private bool fNeedUpdate3D;
    /// <summary>
    /// Bench items, each of which becomes one placed part occurrence; when null or empty, the third
    /// build stage adds nothing.
    /// </summary>
    private List<WSBenchData> fBenchData;

    #region props

    /// <summary>
    /// Direct cast, so a Row of another type throws InvalidCastException, while a null Row gives
    /// null and makes UpdateCam3D skip the build.
    /// </summary>
    public NormeLin.Plm.WsBench.WsBench_Row WsBenchRow => (NormeLin.Plm.WsBench.WsBench_Row)Row;

    public List<WSBenchData> BenchData
    {
        get => fBenchData;
        // The comparison is by reference only. Editing the current list in place, or assigning the
        // same list again, does not mark the model for rebuild; only a different list instance
        // does.
        set
        {
            if (!ReferenceEquals(value, fBenchData))
            {
                fBenchData = value;
                fNeedUpdate3D = true;
            }
        }
    }

    
    
    public override ValvoNia.Cad.Cam3D.Cam3D Cam3D
    {
        // Reading the model can trigger a full rebuild. With the flag set, the build is forced
        // even when a model already exists; with it clear, a build happens only if cam3D is still
        // null.
        get
        {
            UpdateCam3D(fNeedUpdate3D);
            return cam3D;
        }
    }
    #endregion

    #endregion

    #region ctor

    /// <summary>
    /// Sets the flag so that the first read of Cam3D forces a build.
    /// </summary>
    public Cam3DBenchManager()
    {
        fNeedUpdate3D = true;
    }

    /// <summary>
    /// Leaves fNeedUpdate3D false, so the first read of Cam3D builds only when cam3D is still null.
    /// Rows of any type other than ProfileBench are rejected with a translated message.
    /// </summary>
    public Cam3DBenchManager(SOLVEVAN_Cam3DRowItem row, List<WSBenchData> benchData) : base(row)
    {
        if (row.Type != Cam3DItemType.ProfileBench)
            throw new ArgumentException(LanguageTool.GetOnlyTrad("APE_ERROR_TABLE"));

        fBenchData = benchData;
    }

    #endregion
    #region methods


    /// <summary>
    /// Queues the profile table for loading, but only when the context accepts tables and the row
    /// has a non-null WSB_ID that converts to zero or more.
    /// </summary>
    protected override void OnLoad()
    {
        if (Context.CanAddTables())
        {
            if (!WsBenchRow.WSB_ID.NullOrDbNull() && WsBenchRow.WSB_ID.ToInt32(0) > -1)
            {
                Context.AddLoadingTable<Profile_Table>(Cam3DUpdateContextSource.Caller, () => Profile_Factory.GetAll());
            }
        }
    }
    /// <summary>
    /// Without forceUpdate, an existing model is returned untouched. Each build creates a new model
    /// and replaces the previous one, so nothing carries over between builds.
    /// </summary>
    public override void UpdateCam3D(bool forceUpdate = false)
    {
        
        // lockUpdate3D serialises concurrent builds, so the flag reset and the replacement of
        // cam3D happen together for one caller at a time.
        lock (lockUpdate3D)
        {
            // The flag is cleared before the build starts, even when nothing will be rebuilt, for
            // example when WsBenchRow is null. A later read of Cam3D will not retry unless
            // BenchData is reassigned or an update is forced.
            fNeedUpdate3D = false;

            if (cam3D == null || forceUpdate)
            {

                // With no bench row, cam3D is left as it was, which stays null if no model was
                // built before.
                if (WsBenchRow != null)
                {
                    cam3D = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Bench);
                    #region PROFIL ROLO

                    // Expected to be a comma-separated list of positions along X, for example
                    // "100,250,400", which gives three roll parts.
                    var strPos = WsBenchRow.WSB_POS_ROLLS.ToString(string.Empty);

                    if (!string.IsNullOrEmpty(strPos))
                    {
                        var listPosition = strPos.Split(',').ToList();

                        if (listPosition != null && listPosition.Count > 0)
                        {
                            // Every roll part shares this one profile, with a height of 150.
                            var profile = new RU_Profile()
                            {
                                Name = c_rollsName,
                                H = 150
                            };
                            cam3D.BaseData.Profiles.Add(profile);

                            var posMin = WsBenchRow.WSB_PMIN.ToDouble(0);

                            // Each roll spans the bench width less the minimum position. For
                            // example, WSB_WID 1200 and WSB_PMIN 200 give a roll length of 1000.
                            var rollProfileItem = new PartProfileItem
                            {
                                ProfileId = profile.Id,
                                Length = WsBenchRow.WSB_WID.ToDouble(0) - posMin,
                                Type = ProfileItemType.Spline,
                                ProfileType = ProfileType.Plant,
                            };
                            cam3D.ProfileItems.PartProfileItems.Add(rollProfileItem);


                            // The project is keyed on the bench library name and marked as coming
                            // from the ERP; a new one is added only when the lookup finds none.
                            var project = cam3D.ProjectStructure.Projects.FindByName(WsBenchRow.WSB_LIB.ToString());

                            if (project == null)
                            {
                                project = new Project()
                                {
                                    Name = WsBenchRow.WSB_LIB.ToString(),
                                    Origin = ProjectOrigin.ERP
                                };
                                cam3D.ProjectStructure.Projects.Add(project);
                            }

                            // Drawing "01" under the library project holds the rolls and, later,
                            // the bench plate.
                            var drawing = cam3D.ProjectStructure.Drawings.FindByName(WsBenchRow.WSB_LIB.ToString(), c_rollDrawingName);
                            if (drawing == null)
                            {
                                drawing = new Drawing()
                                {
                                    Name = c_rollDrawingName,
                                    ProjectId = project.Id
                                };
                                cam3D.ProjectStructure.Drawings.Add(drawing);
                            }

                           

                            // Assembly "01" is looked up with the library name; the rolls and the
                            // bench plate are both attached to it.
                            var assembly = cam3D.ProjectStructure.Assemblies.FindByName(WsBenchRow.WSB_LIB.ToString(), c_assemblyName);
                            if (assembly == null)
                            {
                                assembly = new Assembly()
                                {
                                    
                                    Name = c_assemblyName,
                                };
                                cam3D.ProjectStructure.Assemblies.Add(assembly);
                            }

                            // One assembly drawing with quantity 1 and one identity-placed
                            // assembly item link the drawing into the assembly once for the whole
                            // roll set.
                            var rollAssemblyDrawing = new AssemblyDrawing()
                            {
                                DrawingId = drawing.Id,
                                Quantity = 1
                            };
                            assembly.Drawings.Add(rollAssemblyDrawing);

                            var assemblyItem = new AssemblyItem()
                            {
                                
                                Order = 1,
                                Matrix = ((Transformation)new Identity3D()).Matrix,
                                AssemblyDrawingId = rollAssemblyDrawing.Id
                            };
                            assembly.AssemblyItems.Add(assemblyItem);

                            // One part per listed position. For "100,250,400", i runs 0 to 2 and
                            // creates __ROLL__PROFILE1 to __ROLL__PROFILE3 at X = 100, 250 and
                            // 400.
                            for (int i = 0; i < listPosition.Count; i++)
                            {
                                var to = listPosition[i].StringToDouble();
                                // Parts are keyed on library name plus the indexed roll name; a
                                // newly created part points at the shared roll profile item.
                                var part = cam3D.ProjectStructure.Parts.FindByName(WsBenchRow.WSB_LIB.ToString(), $"{c_profileRoll}{i + 1}");
                                if (part == null)
                                {
                                    part = new Part
                                    {
                                        
                                        Name = $"{c_profileRoll}{i + 1}",
                                        ProfileItemId = rollProfileItem.Id
                                    };

                                    cam3D.ProjectStructure.Parts.Add(part);
                                }
                                
                                 // Each roll part gets its own link to assembly "01", with
                                 // quantity 1.
                                 var assembly1 = new PartAssembly()
                                 {
                                     AssemblyId = assembly.Id,
                                     
                                     Quantity = 1
                                 };

                                part.Assemblies.Add(assembly1);

                               

                                // A quarter turn (PI/2) about the Z axis is combined with the
                                // translation below.
                                var rot = new Rotation3D(ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ, Math.PI / 2);
                                // X comes from the listed position, Y is the minimum position, and
                                // Z is minus half the roll profile's web thickness.
                                var ttran = new Translation3D(new Vector3D(to, posMin, (-1 * profile.GetWebThickness(false)) / 2));

                                // Multiplying the two matrices gives a single placement matrix
                                // stored on the part item.
                                var composite = new Transformation3D(ttran.Matrix * rot.Matrix);

                                var partItem = new PartItem
                                {
                                    
                                    Order = 1,
                                    Matrix = composite.Matrix,
                                    PartAssemblyId = assembly1.Id
                                };

                                part.PartItems.Add(partItem);

                                
                            }
                           

                           

                        }

                    }

                    #endregion


                    // The bench top is a plate profile with A set to 150, placed at the origin
                    // below.
                    var profile1 = new Plate_Profile()
                    {
                        Name = "__BENCH__PROFILE",
                        A = 150

                    };

                    cam3D.BaseData.Profiles.Add(profile1);
                    PartProfileItem profileItem;
                    


                    // The plate takes its length and width straight from the row; ProfileType.Rule
                    // here differs from the Plant type used for the rolls.
                    profileItem = new PartProfileItem
                    {
                        
                        ProfileId = profile1.Id,
                        Length = WsBenchRow.WSB_LEN.ToDouble(0),
                        Width = WsBenchRow.WSB_WID.ToDouble(0),
                        Type = ProfileItemType.Spline,
                        ProfileType = ProfileType.Rule,

                    };
                    cam3D.ProfileItems.PartProfileItems.Add(profileItem);
                       

                    // Uses the same library name and constants as the roll stage, so both stages
                    // look up the same keys; new entries are added only when a lookup returns
                    // null.
                    var project1 = cam3D.ProjectStructure.Projects.FindByName(WsBenchRow.WSB_LIB.ToString());

                    if (project1 == null)
                    {
                        project1 = new Project()
                        {
                            Name = WsBenchRow.WSB_LIB.ToString(),
                            Origin = ProjectOrigin.ERP
                        };
                        cam3D.ProjectStructure.Projects.Add(project1);
                    }

                    var drawing1 = cam3D.ProjectStructure.Drawings.FindByName(WsBenchRow.WSB_LIB.ToString(), c_rollDrawingName);
                    if (drawing1 == null)
                    {
                        drawing1 = new Drawing()
                        {
                            Name = c_rollDrawingName,
                            ProjectId = project1.Id
                        };
                        cam3D.ProjectStructure.Drawings.Add(drawing1);
                    }

                   

                    var assembly2 = cam3D.ProjectStructure.Assemblies.FindByName(WsBenchRow.WSB_LIB.ToString(), c_assemblyName);
                    if (assembly2 == null)
                    {
                        assembly2 = new Assembly()
                        {
                            
                            Name = c_assemblyName,
                        };
                        cam3D.ProjectStructure.Assemblies.Add(assembly2);
                    }
                    // Like the rolls, the plate adds its own assembly drawing with quantity 1 and
                    // an identity assembly item to assembly "01".
                    var assemblyDrawing = new AssemblyDrawing()
                    {
                        DrawingId = drawing1.Id,
                        Quantity = 1
                    };
                    assembly2.Drawings.Add(assemblyDrawing);
                    var assemblyItem1 = new AssemblyItem()
                    {
                        
                        Order = 1,
                        Matrix = ((Transformation)new Identity3D()).Matrix,
                        AssemblyDrawingId = assemblyDrawing.Id
                    };
                    assembly2.AssemblyItems.Add(assemblyItem1);

                    // A newly created bench plate part points at the plate profile item created
                    // just above.
                    var part1 = cam3D.ProjectStructure.Parts.FindByName(WsBenchRow.WSB_LIB.ToString(), "__BENCH__PROFILE");
                    if (part1 == null)
                    {
                        part1 = new Part
                        {
                            
                            Name = "__BENCH__PROFILE",
                            ProfileItemId = profileItem.Id
                        };

                        cam3D.ProjectStructure.Parts.Add(part1);
                    }
                   
                    var assembly3 = new PartAssembly()
                    {
                        AssemblyId = assembly2.Id,
                        
                        Quantity = 1
                    };

                    part1.Assemblies.Add(assembly3);

                    // Order takes the quantity, which is 1, and the zero translation leaves the
                    // plate at the model origin.
                    var partItem1 = new PartItem
                    {
                       
                        Order = assembly3.Quantity,
                        Matrix = ((Transformation)new Translation3D(new Vector3D(0, 0, 0))).Matrix,
                        PartAssemblyId = assembly3.Id
                    };

                    part1.PartItems.Add(partItem1);


                    if (BenchData != null && BenchData.Count > 0)
                    {
                        foreach (var bt in BenchData)
                        {
                            // Null entries, and entries whose IsValid returns false, are skipped
                            // without any error.
                            if (bt != null && bt.IsValid())
                            {
                                // The CAM profile code is compared below with the catalogue
                                // category to decide whether the catalogue profile is used.
                                var progarlaVel = CFnc.GetCamProfile(bt.ProgarlaVel, bt.Profile);
                                var profileData = Profile_Factory.GetByNam(bt.Profile);
                                var cProfile = cam3D.BaseData.Profiles.FindByName(bt.Profile);
                                // If neither branch below assigns it, profile11 keeps this blank
                                // item, which is never added to the profile items, and a newly
                                // created part would point at it.
                                var profile11 = new PartProfileItem();

                                // When the catalogue has entries for the profile name, only the
                                // first one is used.
                                if (profileData != null && profileData.Count > 0)
                                {
                                    var pr = profileData[0];

                                    // The catalogue profile is added to the model only when its
                                    // category matches the CAM profile code and no profile of
                                    // that name exists yet. Otherwise the existing one is reused.
                                    if (cProfile == null && progarlaVel.ToString() == pr.PRF_CAT.ToString())
                                    {
                                        cProfile = (ValvoNia.Cad.Cam3D.BaseData.Profile)pr.ToCam3D();
                                        cam3D.BaseData.Profiles.Add(cProfile);
                                    }
                                    
                                    // A profile found in the model, or one just converted from the
                                    // catalogue, gets a Plant profile item sized from the bench
                                    // item.
                                    if (cProfile != null)
                                    {
                                        profile11 = new PartProfileItem
                                        {
                                            
                                            ProfileId = cProfile.Id,
                                            Length = bt.Length,
                                            Width = bt.Width,
                                            Type = ProfileItemType.Spline,
                                            ProfileType = ProfileType.Plant,

                                        };
                                        cam3D.ProfileItems.PartProfileItems.Add(profile11);
                                    }
                                }
                                else
                                {

                                    // With no catalogue entry, a plate profile named after the
                                    // bench item is created, with its height as A, unless the
                                    // model already has a profile of that name.
                                    if (cProfile == null)
                                    {
                                        cProfile = new Plate_Profile()
                                            {
                                                
                                                Name = bt.Profile, A = bt.Height

                                            };
                                        cam3D.BaseData.Profiles.Add( cProfile);
                                    }
                                        

                                    // Every bench item that takes this branch gets its own Rule
                                    // profile item, even when the profile itself is shared.
                                    profile11 = new PartProfileItem
                                    {
                                        
                                        ProfileId = cProfile.Id,
                                        Length = bt.Length,
                                        Width = bt.Width,
                                        Type = ProfileItemType.Spline,
                                        ProfileType = ProfileType.Rule,

                                    };

                                    cam3D.ProfileItems.PartProfileItems.Add(profile11);

                                }


                                // Projects created from bench items get only a name, with no
                                // Origin set, unlike the library project.
                                var project11 = cam3D.ProjectStructure.Projects.FindByName(bt.Project);

                                if (project11 == null)
                                {
                                    project11 = new Project()
                                    {
                                        Name = bt.Project,
                                        
                                    };
                                    cam3D.ProjectStructure.Projects.Add(project11);
                                }

                                // project11 cannot be null here, because it was created above
                                // whenever the lookup found none.
                                var drawing11 = cam3D.ProjectStructure.Drawings.FindByName(bt.Project, bt.Drawing);
                                if (drawing11 == null)
                                {
                                    drawing11 = new Drawing()
                                    {
                                        Name = bt.Drawing,
                                        ProjectId = project11!.Id
                                    };
                                    cam3D.ProjectStructure.Drawings.Add( drawing11 );
                                }

                                // Assemblies are keyed on project name plus assembly name, so
                                // bench items that share both reuse one assembly.
                                var assembly11 = cam3D.ProjectStructure.Assemblies.FindByName(bt.Project, bt.Assembly);

                                if (assembly11 == null)
                                {
                                    assembly11 = new Assembly()
                                    {
                                        Name = bt.Assembly,
                                    };
                                    cam3D.ProjectStructure.Assemblies.Add(assembly11);
                                }

                                // When the drawing is already linked, its quantity goes up and a
                                // new assembly item takes the new quantity as its order; otherwise
                                // a link with quantity 1 and order 1 is added.
                                if (assembly11.Drawings != null && assembly11.Drawings.Count > 0)
                                {
                                    var assemblyDrawingExisted = assembly11.Drawings.FindDrawing(drawing11.Id);

                                    if (assemblyDrawingExisted != null)
                                    {
                                        // For example, the second bench item with the same drawing
                                        // in the same assembly raises the quantity from 1 to 2 and
                                        // adds an assembly item with order 2.
                                        assemblyDrawingExisted.Quantity++;
                                        var assemblyItem11 = new AssemblyItem()
                                        {
                                            Order = assemblyDrawingExisted.Quantity,
                                            Matrix = ((Transformation)new Identity3D()).Matrix,
                                            AssemblyDrawingId = assemblyDrawingExisted.Id
                                        };
                                        assembly11.AssemblyItems.Add(assemblyItem11);
                                    }
                                    else
                                    {
                                        var assemblyDrawing11 = new AssemblyDrawing()
                                        {
                                            DrawingId = drawing11.Id,
                                            Quantity = 1
                                        };
                                        assembly11.Drawings.Add(assemblyDrawing11);

                                        var assemblyItem111 = new AssemblyItem()
                                        {
                                            
                                            Order = 1,
                                            Matrix = ((Transformation)new Identity3D()).Matrix,
                                            AssemblyDrawingId = assemblyDrawing11.Id
                                        };
                                        assembly11.AssemblyItems.Add(assemblyItem111);
                                    }
                                }
                                else
                                {
                                    // An assembly with no drawing links cannot contain this
                                    // drawing yet, so a first link is added directly without
                                    // searching.
                                    var assemblyDrawing11 = new AssemblyDrawing()
                                    {
                                        DrawingId = drawing11.Id,
                                        Quantity = 1
                                    };
                                    assembly11.Drawings.Add(assemblyDrawing11);

                                    var assemblyItem111 = new AssemblyItem()
                                    {
                                        
                                        Order = 1,
                                        Matrix = ((Transformation)new Identity3D()).Matrix,
                                        AssemblyDrawingId = assemblyDrawing11.Id
                                    };
                                    assembly11.AssemblyItems.Add(assemblyItem111);
                                    
                                }

                                // A part found by project and part name keeps the profile item it
                                // was created with; only a new part takes this item's profile11.
                                var part11 = cam3D.ProjectStructure.Parts.FindByName(bt.Project, bt.Part);
                                if (part11 == null)
                                {
                                    part11 = new Part
                                    {
                                       
                                        Name = bt.Part,
                                        ProfileItemId = profile11.Id
                                    };

                                    cam3D.ProjectStructure.Parts.Add(part11);
                                }

                                // Same counting scheme as for drawings: the part's link to this
                                // assembly is reused and its quantity raised, or a new link with
                                // quantity 1 is created.
                                if (part11.Assemblies != null && part11.Assemblies.Count > 0)
                                {
                                    var assemblyDrawingExisted = part11.Assemblies.FindAssembly(assembly11.Id);

                                    if (assemblyDrawingExisted != null)
                                    {
                                        assemblyDrawingExisted.Quantity++;
                                        // The placement moves X back by half the length and Z up
                                        // by half the height. For example, PosTransversal 500,
                                        // Length 300, PosLongitudinal 800 and Height 40 give the
                                        // translation (350, 800, 20).
                                        var partItem11 = new PartItem
                                        {
                                            
                                            Order = assemblyDrawingExisted.Quantity,
                                            Matrix = ((Transformation)new Translation3D(new Vector3D(bt.PosTransversal - (bt.Length / 2), bt.PosLongitudinal , bt.Height / 2))).Matrix,
                                            PartAssemblyId = assemblyDrawingExisted.Id
                                        };

                                        part11.PartItems.Add(partItem11);
                                    }
                                    else
                                    {
                                        // The part is linked to other assemblies but not this one,
                                        // so it gets a new link with quantity 1 and a part item
                                        // with order 1.
                                        assemblyDrawingExisted = new PartAssembly()
                                        {
                                            AssemblyId = assembly11.Id,
                                            Quantity = 1
                                        };
                                        part11.Assemblies.Add(assemblyDrawingExisted);

                                        var partItem11 = new PartItem
                                        {
                                           
                                            Order = 1,
                                            Matrix = ((Transformation)new Translation3D(new Vector3D(bt.PosTransversal - (bt.Length / 2), bt.PosLongitudinal, bt.Height / 2))).Matrix,
                                            PartAssemblyId = assemblyDrawingExisted.Id
                                        };

                                        part11.PartItems.Add(partItem11);
                                    }
                                }
                                else
                                {
                                    // A part with no links yet gets its first link to this
                                    // assembly and one part item with the same placement as above.
                                    var assemblyDrawingExisted = new PartAssembly()
                                    {
                                        AssemblyId = assembly11.Id,
                                        Quantity = 1
                                    };
                                    part11.Assemblies.Add(assemblyDrawingExisted);

                                    var partItem11 = new PartItem
                                    {
                                        
                                        Order = 1,
                                        Matrix = ((Transformation)new Translation3D(new Vector3D(bt.PosTransversal - (bt.Length / 2), bt.PosLongitudinal, bt.Height / 2))).Matrix,
                                        PartAssemblyId = assemblyDrawingExisted.Id
                                    };

                                    part11.PartItems.Add(partItem11);
                                }
                                
                            }

                        }
                    }
                }

            }

        }
    }

    #endregion
}
