/*
 * Holds CAD source objects grouped by file type together with graphics objects keyed by integer
 * id, and offers typed views onto the first object of each type. Each typed getter looks up the
 * list for its CadFileType and returns index 0 only when that entry is of the expected class, so
 * two properties that share one list compete for the same slot. Setters create the list on demand
 * and then either insert at the front or append. Cloning builds a deep copy through the copy
 * constructor, and equality compares both dictionaries entry by entry. Dispose nulls out the
 * source lists and disposes the graphics objects; if graphics held entries, AddObject no longer
 * works afterwards.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Ifc;
using ValvoNia.Cad.Step;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace ValvoNia.Cad.Graphics
{
    public class GraphicsData : ICloneable, IEquatable<GraphicsData>, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Maps each CAD file type to the objects stored for it. The typed properties treat the
        /// first element of a list as the current object and ignore the rest. The field becomes
        /// null after Dispose when it held any key.
        /// </summary>
        private Dictionary<CadFileType, List<ICadObject>> source;
        /// <summary>
        /// Graphics objects keyed by their Id and filled through AddObject. An entry may hold null,
        /// which HasError skips and the copy constructor keeps as a key.
        /// </summary>
        private Dictionary<int, Model.GraphicsObject> graphics;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made through it are seen by
        /// every typed property and by equality. It is null after Dispose of a non-empty instance.
        /// </summary>
        public Dictionary<CadFileType, List<ICadObject>> Source { get { return source; } }

        /// <summary>
        /// Also the live dictionary, so entries added here bypass the Id checks in AddObject.
        /// </summary>
        public Dictionary<int, Model.GraphicsObject> Graphics { get { return graphics; } }

        public bool HasGraphics
        {
            get
            {
                return graphics != null && graphics.Count > 0;
            }
        }

        /// <summary>
        /// True as soon as one non-null graphics object reports an error. An empty or null
        /// dictionary gives false.
        /// </summary>
        public bool HasError
        {
            get
            {
                if (HasGraphics)
                {
                    foreach (int id in graphics.Keys)
                    {
                        if (graphics[id] != null)
                        {
                            if (graphics[id].HasError)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Reads and writes the CAM3D list, which Cam3DFile shares. The getter yields null when the
        /// list is missing or empty, or when its first entry is another type, for example a
        /// Cam3DFile stored there first.
        /// </summary>
        public Cam3D.Cam3D Cam3D
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.CAM3D))
                    {
                        List<ICadObject> list = source[CadFileType.CAM3D];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as Cam3D.Cam3D) != null)
                            {
                                return (Cam3D.Cam3D)source[CadFileType.CAM3D][0];
                            }
                        }
                    }
                }
                
                return null;
            }
            set
            {
                // Null values and a null dictionary are ignored without error, and earlier entries
                // stay in the list behind the new one.
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.CAM3D))
                        {
                            source.Add(CadFileType.CAM3D, new List<ICadObject>());
                        }

                        // The setter puts the new object first in the list, which is the entry
                        // the getter returns.
                        source[CadFileType.CAM3D].Insert(0, value);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up index 0 of the same CAM3D list as Cam3D, so which of the two getters returns
        /// non-null depends on the type sitting at the front.
        /// </summary>
        public Cam3DFile Cam3DFile
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.CAM3D))
                    {
                        List<ICadObject> list = source[CadFileType.CAM3D];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as Cam3DFile) != null)
                            {
                                return (Cam3DFile)source[CadFileType.CAM3D][0];
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.CAM3D))
                        {
                            source.Add(CadFileType.CAM3D, new List<ICadObject>());
                        }

                        // Appends rather than inserts, so the getter returns this value only if
                        // the list was empty before; otherwise whatever is already first keeps
                        // being returned.
                        source[CadFileType.CAM3D].Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first CAM entry when it is a CCam. CamString and CamProfile read that same
        /// entry, so setting Cam changes what they report.
        /// </summary>
        public CCam Cam
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.CAM))
                    {
                        List<ICadObject> list = source[CadFileType.CAM];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as CCam) != null)
                            {
                                return (CCam)source[CadFileType.CAM][0];
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.CAM))
                        {
                            source.Add(CadFileType.CAM, new List<ICadObject>());
                        }

                        // Inserting at index 0 makes the new CCam the one every CAM getter
                        // returns, while the previous one stays further down the list.
                        source[CadFileType.CAM].Insert(0, value);
                    }
                }
            }
        }

        public string CamString
        {
            // Renders the first CCam into text through Ecrire, starting from an empty string. It
            // returns null, not an empty string, when there is no CCam.
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.CAM))
                    {
                        List<ICadObject> list = source[CadFileType.CAM];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as CCam) != null)
                            {
                                CCam cam = (CCam)source[CadFileType.CAM][0];
                                string text = string.Empty;
                                
                                if (cam != null)
                                {
                                    cam.Ecrire(ref text);
                                }

                                return text;
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.CAM))
                        {
                            source.Add(CadFileType.CAM, new List<ICadObject>());
                        }
                        
                        // Parses the text into a new CCam and puts it first, so the getters
                        // reflect it.
                        CCam cam = new CCam();
                        
                        // Lire runs before the insert, so if it throws, no CCam is added; the key
                        // created just above may still remain with an empty list.
                        cam.Lire(value);

                        source[CadFileType.CAM].Insert(0, cam);
                    }
                }
            }
        }

        /// <summary>
        /// Read-only. Gives Profile_Category.Null when there is no CCam or its Shape is null, and
        /// otherwise the Shape's Category.
        /// </summary>
        public Profile_Category CamProfile
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.CAM))
                    {
                        List<ICadObject> list = source[CadFileType.CAM];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as CCam) != null)
                            {
                                CCam cam = ((CCam)source[CadFileType.CAM][0]);
                                if (cam != null)
                                {
                                    if (cam.Shape != null)
                                    {
                                        return cam.Shape.Category;
                                    }
                                }
                            }
                        }
                    }
                }
                
                return Profile_Category.Null;
            }
        }

        /// <summary>
        /// Reads index 0 of the DSTV list, which DstvFile shares, and returns null when that entry
        /// is a DstvFile or another type.
        /// </summary>
        public Dstv.Dstv Dstv
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.DSTV))
                    {
                        List<ICadObject> list = source[CadFileType.DSTV];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as Dstv.Dstv) != null)
                            {
                                return (Dstv.Dstv)source[CadFileType.DSTV][0];
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.DSTV))
                        {
                            source.Add(CadFileType.DSTV, new List<ICadObject>());
                        }

                        // Appends, so a Dstv set later is not the one the getter returns while an
                        // earlier entry stays first in the list.
                        source[CadFileType.DSTV].Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same lookup on the shared DSTV list, returning null when index 0 holds a
        /// different type. Its setter also appends, so only the first stored entry is ever visible.
        /// </summary>
        public DstvFile DstvFile
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.DSTV))
                    {
                        List<ICadObject> list = source[CadFileType.DSTV];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as DstvFile) != null)
                            {
                                return (DstvFile)source[CadFileType.DSTV][0];
                            }
                        }
                    }
                }
                
                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.DSTV))
                        {
                            source.Add(CadFileType.DSTV, new List<ICadObject>());
                        }

                        source[CadFileType.DSTV].Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads index 0 of the STEP list. Setting appends, so the getter keeps returning the first
        /// StepFile stored there.
        /// </summary>
        public StepFile StepFile
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.STEP))
                    {
                        List<ICadObject> list = source[CadFileType.STEP];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as StepFile) != null)
                            {
                                return (StepFile)source[CadFileType.STEP][0];
                            }
                        }
                    }
                }
                
                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.STEP))
                        {
                            source.Add(CadFileType.STEP, new List<ICadObject>());
                        }

                        source[CadFileType.STEP].Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for the IFC list: the first stored IfcFile stays the one returned, and
        /// later values are appended behind it.
        /// </summary>
        public IfcFile IfcFile
        {
            get
            {
                if (source != null)
                {
                    if (source.ContainsKey(CadFileType.IFC))
                    {
                        List<ICadObject> list = source[CadFileType.IFC];
                        if (list != null && list.Count > 0)
                        {
                            if ((list[0] as IfcFile) != null)
                            {
                                return (IfcFile)source[CadFileType.IFC][0];
                            }
                        }
                    }
                }
                
                return null;
            }
            set
            {
                if (source != null)
                {
                    if (value != null)
                    {
                        if (!source.ContainsKey(CadFileType.IFC))
                        {
                            source.Add(CadFileType.IFC, new List<ICadObject>());
                        }
                        
                        source[CadFileType.IFC].Add(value);
                    }
                }
            }
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Starts with empty dictionaries, so AddObject and the setters work right away.
        /// </summary>
        public GraphicsData()
        {
            source = new Dictionary<CadFileType, List<ICadObject>>();

            graphics = new Dictionary<int, Model.GraphicsObject>();
        }

        /// <summary>
        /// Makes a deep copy by cloning each non-null source object and graphics object through its
        /// Clone. A null data argument throws NullReferenceException at the first access. A null
        /// Source or Graphics in data leaves the matching field null here.
        /// </summary>
        public GraphicsData(GraphicsData data)
        {
            if (data.Source != null)
            {
                source = new Dictionary<CadFileType, List<ICadObject>>();

                if (data.Source != null && data.Source.Count > 0)
                {
                    foreach (CadFileType type in data.Source.Keys)
                    {
                        if (!source.ContainsKey(type))
                        {
                            source.Add(type, new List<ICadObject>());
                        }

                        // A null or empty list in data becomes an empty list in the copy.
                        if (data.Source[type] != null && data.Source[type].Count > 0)
                        {
                            foreach (ICadObject obj in data.Source[type])
                            {
                                // Null elements are dropped, so a copied list can be shorter than
                                // the original; for example, a list [a, null, b] copies to [clone
                                // of a, clone of b].
                                if (obj != null)
                                {
                                    source[type].Add((ICadObject)obj.Clone());
                                }
                            }
                        }
                    }
                }
            }

            if (data.Graphics != null)
            {
                graphics = new Dictionary<int, Model.GraphicsObject>();
                
                if (data.Graphics != null && data.Graphics.Count > 0)
                {
                    foreach (int id in data.Graphics.Keys)
                    {
                        if (!graphics.ContainsKey(id))
                        {
                            // The id is kept even when its object is null, so the copy has the
                            // same key set as data.
                            graphics.Add(id, null);
                        }

                        if (data.Graphics[id] != null)
                        {
                            graphics[id] = (Model.GraphicsObject)data.Graphics[id].Clone();
                        }
                    }
                }
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Returns a deep copy built by the copy constructor; callers receive object and must cast
        /// it.
        /// </summary>
        public object Clone()
        {
            return new GraphicsData(this);
        }

        /// <summary>
        /// Compares contents, not references. It checks the key sets of both dictionaries, compares
        /// each source list with SequenceEqual, and compares each graphics entry with the !=
        /// operator of Model.GraphicsObject.
        /// </summary>
        public static bool operator ==(GraphicsData left, GraphicsData right)
        {
            // Casting to object forces a reference comparison, which keeps these null checks from
            // calling this operator again and recursing.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            // When both Source dictionaries are null the result is true right here, without
            // Graphics being compared.
            if (left.Source == null && right.Source == null)
            {
                return true;
            }

            if (left.Source == null && right.Source != null)
            {
                return false;
            }

            if (left.Source != null && right.Source == null)
            {
                return false;
            }

            // With equal counts, finding every left key in right means the key sets match. The
            // first missing key or unequal list returns false immediately.
            if (left.Source.Count != right.Source.Count)
            {
                return false;
            }

            foreach (CadFileType key in left.Source.Keys)
            {
                if (!right.Source.ContainsKey(key))
                {
                    return false;
                }
                else
                {
                    // Lists are compared element by element using each object's own equality;
                    // a null list only equals another null list.
                    if (left.Source[key] == null || right.Source[key] == null ? left.Source[key] != right.Source[key] : !Enumerable.SequenceEqual(left.Source[key], right.Source[key]))
                    {
                        return false;
                    }
                }
            }

            foreach (CadFileType key in right.Source.Keys)
            {
                if (!left.Source.ContainsKey(key))
                {
                    return false;
                }
            }

            if (left.Graphics == null && right.Graphics == null)
            {
                return true;
            }

            if (left.Graphics == null && right.Graphics != null)
            {
                return false;
            }

            if (left.Graphics != null && right.Graphics == null)
            {
                return false;
            }

            // The graphics dictionaries get the same count-then-keys check as the source
            // dictionaries above.
            if (left.Graphics.Count != right.Graphics.Count)
            {
                return false;
            }

            foreach (int key in left.Graphics.Keys)
            {
                if (!right.Graphics.ContainsKey(key))
                {
                    return false;
                }
                else
                {
                    // Uses the equality operator chosen for Model.GraphicsObject at compile time.
                    // If that type defines none, this is a reference comparison, and two separate
                    // clones compare unequal.
                    if (left.Graphics[key] != right.Graphics[key])
                    {
                        return false;
                    }
                }
            }

            foreach (int key in right.Graphics.Keys)
            {
                if (!left.Graphics.ContainsKey(key))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator !=(GraphicsData left, GraphicsData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Delegates to the operator, so a null other gives false because this instance is never
        /// null here.
        /// </summary>
        public bool Equals(GraphicsData other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any value that is not a GraphicsData, including null, yields false before the cast
            // is attempted.
            return other is GraphicsData && this == (GraphicsData)other;
        }

        /// <summary>
        /// The hash comes from the number of source keys, so instances that compare equal hash
        /// alike in a dictionary or set.
        /// </summary>
        public override int GetHashCode()
        {
            // A null source gives 0, and instances with the same number of file types share a hash
            // whatever their content.
            return source == null ? 0 : source.Count;
        }

        /// <summary>
        /// Releases graphics objects by calling their Dispose, while source objects are only
        /// unreferenced by nulling each list slot. Dictionaries that are already empty are kept and
        /// not set to null.
        /// </summary>
        public void Dispose()
        {
            if (source != null && source.Count > 0)
            {
                foreach (CadFileType type in source.Keys)
                {
                    if (source[type] != null && source[type].Count > 0)
                    {
                        for (int i = 0; i < source[type].Count; i++)
                        {
                            // Lists are cleared slot by slot rather than removed, so anyone
                            // holding a list from Source sees nulls at the same length.
                            source[type][i] = null;
                        }
                    }
                }

                source = null;
            }

            if (graphics != null && graphics.Count > 0)
            {
                foreach (int id in graphics.Keys)
                {
                    if (graphics[id] != null)
                    {
                        graphics[id].Dispose();
                    }
                }

                // Once graphics is null, AddObject throws NullReferenceException. The getters and
                // setters instead check source for null and return null or do nothing.
                graphics = null;
            }
        }
        
        /// <summary>
        /// Stores obj under its Id, replacing any entry with the same Id without disposing the old
        /// one. Null objects and negative Ids are ignored, so an Id of -1 never enters the
        /// dictionary.
        /// </summary>
        public void AddObject(Model.GraphicsObject obj)
        {
            if (obj != null)
            {
                if (obj.Id > -1)
                {
                    if (!graphics.ContainsKey(obj.Id))
                    {
                        graphics.Add(obj.Id, obj);
                    }
                    else
                    {
                        graphics[obj.Id] = obj;
                    }
                }
            }
        }

        #endregion Public Methods
    }
}
