/*
 * Carries a lookup from PlateHelper to its event handler and back. The constructor fixes Guid,
 * MefId and CpyId, and the handler writes the answer into Path, which PlateHelper then returns.
 * Path stays null if no handler sets it.
 */
using System;

namespace ValvoNia.Base
{
    public class PlatePathEventArgs : EventArgs
    {
        private string guid;
        private int mefId = 0;
        private int cpyId = 0;
        private string path;

        public string Guid { get { return guid; } private set { guid = value; } }
        public int MefId { get { return mefId; } private set { mefId = value; } }
        public int CpyId { get { return cpyId; } private set { cpyId = value; } }

        public string Path { get { return path; } set { path = value; } }

        public PlatePathEventArgs(string guid, int mefId, int cpyId)
        {
            Guid = guid;
            MefId = mefId;
            CpyId = cpyId;
        }
    }

    public class PlateOffcutPathEventArgs : PlatePathEventArgs
    {
        private string filename;

        public string FileName { get { return filename; } private set { filename = value; } }

        /// <summary>
        /// MefId is fixed at 0 because offcut lookups identify the file by name instead.
        /// </summary>
        public PlateOffcutPathEventArgs(string guid, string fileName, int cpyId) : base(guid, 0, cpyId)
        {
            FileName = fileName;
        }
    }
}
