/*
 * Event data that carries a proposed file name to handlers; a handler accepts the name by setting
 * Valid to true.
 */
using System;

namespace Jalvavel.Interfaces.Ralnenex.Export
{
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

            /// <summary>
            /// Valid starts false, so the name counts as rejected unless some handler sets it to
            /// true.
            /// </summary>
            public bool Valid { get => this.valid; set => this.valid = value; }
    }
}
