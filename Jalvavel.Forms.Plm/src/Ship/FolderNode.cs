/*
 * Creates a tree node for a folder: it stores the parent id, shows the given name as text and uses
 * the add-folder icon.
 */
using DevComponents.AdvTree;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FolderNode : FilterGroupNode
    {
        #region Constructors
        public FolderNode(int parentId, string name) : base()
        {
            this.parentId = parentId;
            Text = name;
            ImageKey = "icons8-add-folder-16.png";
        }
        #endregion
    }
}
