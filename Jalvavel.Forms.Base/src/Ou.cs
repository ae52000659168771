/*
 * Models a tree of organizational units and builds an OU=... path by walking from one unit up
 * through its parents.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    ///     An Organizational Unit, used in Active Directory
    /// </summary>
    [DebuggerDisplay("{Name} ({Children.Count})")]
    public class Ou
    {
        private string _name;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public List<Ou> Children { get; } = new List<Ou>();

        private Ou _parent;

        public Ou Parent
        {
            get => _parent;
            set => _parent = value;
        }

        /// <summary>
        /// Recurses upward: for Sales under Europe, Sales yields "OU=Sales" and Europe returns
        /// "OU=Sales,OU=Europe". Units with blank names add nothing.
        /// </summary>
        public string FilterString(string childString = "")
        {
            string result = childString;
            if (string.IsNullOrWhiteSpace(Name) == false)
            {
                // A comma is added only after existing text, so the path never starts with a
                // separator.
                if(result.Length > 0)
                    result += ",";

                result += "OU=" + Name;
            }
            if (Parent != null)
                return Parent.FilterString(result);
            return result;
        }
    }
}
