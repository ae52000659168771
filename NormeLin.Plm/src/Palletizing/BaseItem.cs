/*
 * Builds a pallet nesting tree from XML read forward with an XmlReader. JobPalletNesting.Load
 * reads a pallet's id, name, pallet id and group id, and hands each stack tag to
 * JobNestedStack.Load. That method reads the stack's id and value and hands the nodes inside its
 * elements tag to JobNestedPart.Load. All three share BaseItem's Id and its GetElement helper, and
 * each Load consumes nodes from the same reader, so the caller's next Read continues after what
 * was read. Tag names are compared after ToLowerInvariant, so their case does not matter.
 */
namespace NormeLin.Plm.Palletizing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Holds the id each pallet item is created with; it is fixed at construction and may be null.
    /// </summary>
    public class BaseItem
    {
        private readonly string m_Id;

        public BaseItem(string id)
        {
            m_Id = id;
        }

        public string Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Tries PlmPartId, then __PlmPartId when that is missing or empty, then Name, which is
        /// taken as it is, so an empty Name gives an empty string. The result is upper-cased with
        /// the current culture; null comes back when the element has no attributes or Name is
        /// missing. For example, PlmPartId="" with Name="ab" gives "AB".
        /// </summary>
        public static string GetIdAttribute(XmlReader reader)
        {
            String id = null;
            if (reader.HasAttributes)
            {
                id = reader.GetAttribute("PlmPartId");
                if (String.IsNullOrEmpty(id))
                {
                    id = reader.GetAttribute("__PlmPartId");
                    if (String.IsNullOrEmpty(id))
                    {
                        id = reader.GetAttribute("Name");
                    }
                }
            }
            return id == null ? null : id.ToUpper();
        }

        /// <summary>
        /// Returns the name of the element the reader is on, with its text in value; off an
        /// element, both are null and the reader does not move. The loop keeps the last text node
        /// seen and stops at an end tag with the same name or depth, or at the next start tag. For
        /// &lt;Id&gt;7&lt;/Id&gt; this returns "Id" with value "7" and leaves the reader on
        /// &lt;/Id&gt;.
        /// </summary>
        public static string GetElement(XmlReader reader, out string value)
        {
            Int32 depth = 0;
            string name = null;
            value = null;
            if (reader.NodeType == XmlNodeType.Element)
            {
                depth = reader.Depth;
                name = reader.Name;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Text)
                    {
                        value = reader.Value;
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement && (reader.Name == name || reader.Depth == depth) || reader.NodeType == XmlNodeType.Element)
                    {
                        // Stopping at a start tag means an element with child elements yields only
                        // text read before its first child.
                        break;
                    }
                }
            }
            return name;
        }
    }


    /// <summary>
    /// A part placed in a stack, whose id may carry a bar guid and a part key position separated by
    /// '|'.
    /// </summary>
    public class JobNestedPart : BaseItem
    {
        private String m_BarGuid, m_PartKeyPosition;

        public JobNestedPart(String id)
            : base(id)
        {
            // Without '|', BarGuid and PartKeyPosition stay null. With it, the first two segments
            // are trimmed and anything after a second '|' is ignored, so "B1 | 4 | x" gives "B1"
            // and "4", while Id keeps the untrimmed string.
            if (!String.IsNullOrEmpty(id) && id.Contains('|'))
            {
                var guids = id.Split('|');
                BarGuid = guids[0].Trim();
                PartKeyPosition = guids[1].Trim();
            }
        }

        public String BarGuid
        {
            get { return m_BarGuid; }
            private set { m_BarGuid = value; }
        }

        public String PartKeyPosition
        {
            get { return m_PartKeyPosition; }
            private set { m_PartKeyPosition = value; }
        }

        /// <summary>
        /// Yields a part only for a start tag named id with non-empty text. Any other start tag
        /// except part is still read through by GetElement, and null is returned.
        /// </summary>
        public static JobNestedPart Load(XmlReader reader)
        {
            JobNestedPart jnp = null;
            if (reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() != "part")
            {
                String element, id;
                element = GetElement(reader, out id);
                if (!String.IsNullOrEmpty(element) && !String.IsNullOrEmpty(id))
                {
                    if (element.ToLowerInvariant() == "id")
                    {
                        jnp = new JobNestedPart(id);
                    }
                }
            }
            return jnp;
        }
    }

    /// <summary>
    /// A stack of nested parts whose bar guid and part id come from its value tag; JobNestedParts
    /// stays null until a part is found.
    /// </summary>
    public class JobNestedStack : BaseItem
    {
        private List<JobNestedPart> m_JobNestedParts;
        private String m_PartPlmId, m_BarGuid;

        public JobNestedStack(String id) : base(id)
        {
        } 

        public List<JobNestedPart> JobNestedParts
        {
            get { return m_JobNestedParts; }
            private set { m_JobNestedParts = value; }
        }

        public String PartPlmId
        {
            get { return m_PartPlmId; }
            private set { m_PartPlmId = value; }
        }

        public String BarGuid
        {
            get { return m_BarGuid; }
            private set { m_BarGuid = value; }
        }

        /// <summary>
        /// Reads forward until the stack end tag or an element start tag, and returns null when no
        /// non-empty id tag was read.
        /// </summary>
        public static JobNestedStack Load(XmlReader reader)
        {
            JobNestedStack jns = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() != "elements" && reader.Name.ToLowerInvariant() != "element")
                {
                    String element, id;
                    element = GetElement(reader, out id);
                    if (!String.IsNullOrEmpty(element) && !String.IsNullOrEmpty(id))
                    {
                        switch (element.ToLowerInvariant())
                        {
                            case ("id"):
                                // A later id tag replaces the stack built so far, dropping what
                                // was read before it.
                                jns = new JobNestedStack(id);
                                break;
                            case ("value"):
                                if (jns == null)
                                {
                                    break;
                                }
                                // These segments are not trimmed: "G1|P7" gives BarGuid "G1" and
                                // PartPlmId "P7", while "P7" alone gives a null BarGuid.
                                if (id.Contains("|"))
                                {
                                    var ids = id.Split('|');
                                    jns.BarGuid = ids[0];
                                    jns.PartPlmId = ids[1];
                                }
                                else
                                {
                                    jns.BarGuid = null;
                                    jns.PartPlmId = id;
                                }
                                break;
                        }
                    }
                }
                else if (jns != null && reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "elements")
                {
                    // Every node inside the elements node is offered to JobNestedPart.Load, which
                    // picks up the inner id element of each part.
                    var elementsDepth = reader.Depth;
                    while (reader.Read() && reader.Depth > elementsDepth)
                    {
                        var jnp = JobNestedPart.Load(reader);
                        if (jnp != null)
                        {
                            if (jns.JobNestedParts == null)
                            {
                                jns.JobNestedParts = new List<JobNestedPart>();
                            }
                            jns.JobNestedParts.Add(jnp);
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name.ToLowerInvariant() == "stack" || reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "element")
                {
                    break;
                }
            }
            return jns;
        }
    }

    /// <summary>
    /// A pallet with its name, pallet id, group id and the stacks placed on it.
    /// </summary>
    public class JobPalletNesting : BaseItem
    {
        private String m_Name, m_PalletId, m_GroupId;
        private List<JobNestedStack> m_JobNestedStacks;

        public JobPalletNesting(String id)
            : base(id)
        {
        }

        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public String PalletId
        {
            get { return m_PalletId; }
            set { m_PalletId = value; }
        }

        public String GroupId
        {
            get { return m_GroupId; }
            set { m_GroupId = value; }
        }

        public List<JobNestedStack> JobNestedStacks
        {
            get { return m_JobNestedStacks; }
            set { m_JobNestedStacks = value; }
        }

        /// <summary>
        /// Reads forward until the pallet end tag and creates the pallet at its id tag, setting the
        /// other fields only after that. Stacks may come directly or inside an element tag. Returns
        /// null if no non-empty id is read; JobNestedStacks stays null when no stack loads.
        /// </summary>
        public static JobPalletNesting Load(XmlReader reader)
        {
            JobPalletNesting jpn = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() != "element" && reader.Name.ToLowerInvariant() != "stack")
                {
                    String element, id;
                    element = GetElement(reader, out id);
                    if (!String.IsNullOrEmpty(element) && !String.IsNullOrEmpty(id))
                    {
                        switch (element.ToLowerInvariant())
                        {
                            case ("id"):
                                jpn = new JobPalletNesting(id);
                                break;
                            case ("name"):
                                if (jpn != null)
                                {
                                    jpn.Name = id;
                                }
                                break;
                            case ("ipalletid"):
                                if (jpn != null)
                                {
                                    jpn.PalletId = id;
                                }
                                break;
                            case ("igroupid"):
                                if (jpn != null)
                                {
                                    jpn.GroupId = id;
                                }
                                break;
                        }
                    }
                }
                else if (jpn != null && reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "element")
                {
                    // Each Read here must land straight on a stack start tag; any other node ends
                    // the run of stacks.
                    while (reader.Read() && reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "stack")
                    {
                        var jns = JobNestedStack.Load(reader);
                        if (jns != null)
                        {
                            if (jpn.JobNestedStacks == null)
                            {
                                jpn.JobNestedStacks = new List<JobNestedStack>();
                            }
                            jpn.JobNestedStacks.Add(jns);
                        }
                    }
                }
                else if (jpn != null && reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "stack")
                {
                    // A do/while loop, so the stack tag the reader is already on is loaded before
                    // further sibling stack tags are read.
                    do
                    {
                        var jns = JobNestedStack.Load(reader);
                        if (jns != null)
                        {
                            if (jpn.JobNestedStacks == null)
                            {
                                jpn.JobNestedStacks = new List<JobNestedStack>();
                            }
                            jpn.JobNestedStacks.Add(jns);
                        }
                    }
                    while (reader.Read() && reader.NodeType == XmlNodeType.Element && reader.Name.ToLowerInvariant() == "stack");
                    // If the run of stacks ended on the pallet end tag, that tag is already
                    // consumed, so the outer loop must stop here rather than read past it.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name.ToLowerInvariant() == "pallet")
                    {
                        break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name.ToLowerInvariant() == "pallet")
                {
                    break;
                }
            }
            return jpn;
        }
    }
}
