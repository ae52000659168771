/*
 * Holds one comment string that WriteTo places between the values of jm.fwd calls. ReadFrom takes
 * it back as the trimmed text after the colon in a buffer's first line. IsInfos is a plain flag
 * that neither method reads.
 */
namespace ValvoNia.Cad.Elrarel.Sections
{
    using System;
    using System.IO;

    public class ElrarelInfos
    {
        private string commentLine;

        public string Comment
        {
            get
            {
                return commentLine;
            }
            set
            {
                commentLine = value;
            }
        }

        private bool isInfos;

        public bool IsInfos
        {
            get
            {
                return isInfos;
            }
            set
            {
                isInfos = value;
            }
        }

        public ElrarelInfos()
        {
            commentLine = string.Empty;
        }

        public ElrarelInfos(string comment)
            : this()
        {
            commentLine = comment;
        }

        public void WriteTo(StreamWriter writer)
        {
            string _str = string.Empty;
            try
            {
                if (this != null)
                {
                    _str += jm.fwd(32817);
                    _str += jm.fwd(32881);
                    _str += Comment;
                    _str += jm.fwd(36764);
                    _str += jm.fwd(32851);
                    _str += jm.fwd(32866);
                    _str += jm.fwd(32836);
                    _str += jm.fwd(36766);
                    _str += jm.fwd(36764);
                }
                // The whole text is built before the write. The caller keeps ownership of the
                // writer, which is neither flushed nor closed here.
                writer.Write(_str);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        public void ReadFrom(string[] buffer)
        {
            if (buffer != null)
            {
                // Only the first line is read. An empty array throws IndexOutOfRangeException,
                // while a null buffer leaves Comment unchanged.
                string[] array = buffer[0].Split(new char[]
                {
                    ':'
                });
                // Exactly one colon is required: "Note: abc" gives "abc", but "a:b:c" splits into
                // three parts and is ignored.
                if (array.Length == 2)
                {
                    string value = array[1].Trim();
                    // A value that is blank after trimming keeps the earlier comment instead of
                    // clearing it.
                    if (string.IsNullOrEmpty(value) == false)
                    {
                        Comment = value;
                    }
                }
            }
        }
    }
}
