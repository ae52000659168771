/*
 * Holds the settings for one DataTreeList column: the data field it matches, a header caption used
 * only when non-empty, a read-only flag that decides whether the column can be edited, and the
 * editor kind, where Hide hides the column and DateTime gets a date edit control. Changing a
 * property of an entry already in the list raises no notification, so DisplayMembers is rebuilt
 * only when the list itself changes.
 */
using System.ComponentModel;

namespace ElnoRa.Data
{
    public class DisplayMembersEx
    {
        private string dataColumnName;

        private string headerCaption;

        private bool readOnly;

        private DataTreeListEditorType editor;

        public string DataColumnName
        {
            get { return dataColumnName; }
            set { dataColumnName = value; }
        }

        public string HeaderCaption
        {
            get { return headerCaption; }
            set { headerCaption = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public DataTreeListEditorType Editor
        {
            get { return editor; }
            set { editor = value; }
        }

        public DisplayMembersEx() { }

        public DisplayMembersEx(string dataColumnName, string headerCaption, bool readOnly, DataTreeListEditorType editor)
        {
            this.dataColumnName = dataColumnName;
            this.headerCaption = headerCaption;
            this.readOnly = readOnly;
            this.editor = editor;
        }

    }
}
