using System;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// The name the user typed in the file-name screen (FormAskFileNameManager), handed to the 3DCUT export's check, which
    /// sets Valid. In no part for this namespace (CheckFileNameEventArgs.cs holds only its handler); written from its callers
    /// and from 166's sibling (Ralnenex export).
    /// </summary>
    public class CheckFileNameEventArgs : EventArgs
    {
        private string fileName = string.Empty;
        private bool valid;

        public CheckFileNameEventArgs(string fileName)
        {
            this.fileName = fileName;
        }

        public string FileName
        {
            get { return this.fileName; }
        }

        public bool Valid { get => this.valid; set => this.valid = value; }
    }
}
