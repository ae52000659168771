using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class CommBlock : PartBlockBase, IPartBlock
    {
        /// <summary>
        /// Gets and sets the comment.
        /// </summary>
        public string Comm { get; set; }

        /// <summary>
        /// Initializes the object to default values.
        /// </summary>
        public CommBlock()
        {
            Comm = string.Empty;
        }

        /// <summary>
        /// Initializes the object to values of another object.
        /// </summary>
        /// <param name="block"></param>
        public CommBlock(CommBlock block) {
            if (block == null)
                throw new ArgumentNullException("block");

            Comm = block.Comm;
        }

        #region public void Read(string buffer)
        /// <summary>
        /// Reads a string and captures data from it.
        /// </summary>
        /// <param name="buffer">The string to read.</param>
        public void Read(string buffer)
        {
            string[] buffers = buffer.Split(' ');
            // A buffer of one character, or one without any space, is ignored and Comm keeps its
            // previous value.
            if (buffer.Length <= 1 || buffers.Length <= 1)
                return;

            // The whole buffer is kept as the comment, spaces included.
            Comm = buffer;
        }
        #endregion
        #region public void Write(StringBuilder sb)
        /// <summary>
        /// Writes the object data to an actual string.
        /// </summary>
        /// <param name="sb"></param>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // An empty comment writes nothing. The unit is not used because a comment holds no
            // sizes.
            if (Comm != string.Empty)
                sb.AppendFormat(" AH={0}" + Environment.NewLine, Comm);
        }
        #endregion

        #region public CommBlock Copy()
        /// <summary>
        /// Duplicates the calling object.
        /// </summary>
        /// <returns>A new instance.</returns>
        public CommBlock Copy()
        {
            return new CommBlock(this);
        }
        #endregion
    }
}
