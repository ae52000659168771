using System;
using System.IO;

namespace ValvoNia.Cad.Elrarel.Sections
{
    /// <summary>
    /// Marks a part as a cutout in the written file.
    /// </summary>
    public class ElrarelCutout
    {
        /// <summary>
        /// Is this part a cutout?
        /// </summary>
        private bool isCutout = false;

        /// <summary>
        /// Default constructor of ElrarelCutout
        /// </summary>
        public ElrarelCutout() { }

        /// <summary>
        /// Informs if the part is a cutout?
        /// </summary>
        public bool IsCutout
        {
            get { return this.isCutout; }
            set { this.isCutout = value; }
        }

        /// <summary>
        /// Writes a section type CUTOUT parameters to the stream writer.
        /// </summary>
        /// <param name="writer">The stream writer.</param>
        public void WriteTo(StreamWriter writer)
        {
            // this is never null inside an instance method, so the line is always written. The
            // IsCutout flag is not read here, so callers decide whether to call WriteTo at all.
            string data = string.Empty;

            try
            {
                if (this != null)
                {
                    data += "CutOut = 1\n";
                }
                writer.Write(data);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
        }
    }
}
