/*
 * Four node classes share BaseNode's constructor and differ only in their defaults: CompanyNode
 * alone sets image index 0 and starts expanded and unselectable, while the other three keep the
 * base defaults.
 */
namespace ElnoRa.Data.Alridex
{
    internal class CompanyNode : BaseNode
    {
        public CompanyNode(int id, string name) : base(id, name)
        {
            ImageIndex = 0;
            Expanded = true;
            Selectable = false;
        }
    }

    internal class SiteNode : BaseNode
    {
        public SiteNode(int id, string name) : base(id, name)
        {
        }
    }

    internal class DepartmentNode : BaseNode
    {
        public DepartmentNode(int id, string name) : base(id, name)
        {
        }
    }

    internal class WorkstationNode : BaseNode
    {
        public WorkstationNode(int id, string name) : base(id, name)
        {
        }
    }
}
