/*
 * Holds one path string as a serializable item whose PathText property is shown in designer
 * property grids under "SelbeRel" and persisted by the designer; PathItemCollection searches these
 * items by this text.
 */
using System;
using System.ComponentModel;

namespace ElnoRa
{
    /// <summary>
    /// Represent a pathItem.
    /// </summary>
    /// <seealso cref="PathItemCollection"/>
    [Serializable]
    public class PathItem
    {
        private string pathText;

        /// <summary>
        /// Représente le path.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Chemin.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string PathText
        {
            get => pathText;
            set => pathText = value;
        }

        public PathItem()
        {
            // A default-constructed item starts non-null; the other constructor and the setter
            // store null as given.
            pathText = string.Empty;
        }

        public PathItem(string pathText)
        {
            this.pathText = pathText;
        }
    }
}
