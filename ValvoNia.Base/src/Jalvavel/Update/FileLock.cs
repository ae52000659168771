/*
 * Implements named lock files. FileLockHelper opens a file in the base folder that other processes
 * may only read, writes the machine ID into it, and keeps the resulting FileLock in a static list.
 * A later request for the same name returns that lock while its stream is still open; if the lock
 * was released, the old entry is dropped and the file is opened again. FileLock.Release truncates
 * and closes the stream once, and the finalizer also calls it. ReleaseAll releases every lock in
 * the list and then empties it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Base;

namespace Jalvavel.Update
{
    public class FileLock
    {
        public string LockName { get { return _lockName; } }

        public bool Active { get { return _fs != null; } }

        private FileStream _fs;

        private bool _released;

        private string _lockName = "";

        internal FileLock(string lockName, FileStream fs)
        {
            _fs = fs;
            _lockName = lockName;
        }

        ~FileLock()
        {
            Release();
        }

        public void Release()
        {
            if (!_released)
            {
                try
                {
                    if (_fs != null)
                    {
                        if (_fs.CanWrite)
                        {
                            // Truncating erases the machine ID written when the lock was taken.
                            // Errors here are ignored so that the close in the finally block still
                            // runs.
                            _fs.SetLength(0);
                        }
                    }
                }
                catch
                {

                }
                finally
                {
                    try
                    {
                        _fs.Close();
                    }
                    catch
                    {
                    }
                }
                _fs = null;
                _released = true;

            }
        }

    }


    public static class FileLockHelper
    {

        static List<FileLock> _locks = new List<FileLock>();
        public static FileLock GetLock(string lockName, string baseFolder)
        {
            FileLock locked = null;
            FileLock tmp = null;

            foreach (var lockF in _locks)
            {
                if (lockF.LockName == lockName)
                {
                    if (lockF.Active)
                    {
                        locked = lockF;
                        return locked;
                    }
                    tmp = lockF;
                }
            }

            if (tmp != null)
            {
                _locks.Remove(tmp);
            }

            FileStream fs = null;
            try
            {
                // FileShare.Read lets others read the file, but a second open for writing fails,
                // lands in the catch and returns null.
                fs = File.Open(Path.Combine(baseFolder, lockName), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                fs.SetLength(0);
                var buff = Encoding.ASCII.GetBytes(Env.MachineID.ToArray());
                fs.Write(buff, 0, Env.MachineID.Length);
                fs.Flush(true);
                tmp = new FileLock(lockName, fs);
                _locks.Add(tmp);
                locked = tmp;
            }
            catch
            {
                if (fs != null)
                {
                    try { fs.Close(); } catch { }
                }
                // Callers get null rather than an exception when the file cannot be opened or
                // written.
                locked = null;
            }
            return locked;
        }

        public static void ReleaseAll()
        {
            // Release only works on each stream once, so entries that were already released are
            // skipped harmlessly.
            foreach (var l in _locks)
            {
                l.Release();
            }
            _locks.Clear();
        }
    }

}
