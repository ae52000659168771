using System;
using System.IO;

namespace ValvoNia.Cad.Elrarel.Sections
{
    /// <summary>
    /// Marks a part as a free cut in the written file.
    /// </summary>
    public class ElrarelFreeCutting
    {   
        /// <summary>
        /// Is this part a free cutting?
        /// </summary>
        private bool isFreeCutting = false;

        /// <summary>
        /// Default constructor of ElrarelFreeCutting
        /// </summary>
        public ElrarelFreeCutting() { }
        /// <summary>
        /// Informs if the part is a free cutting?
        /// </summary>
        public bool IsFreeCutting
        {
            get { return this.isFreeCutting; }
            set { this.isFreeCutting = value; }
        }

        /// <summary>
        /// Writes a section type free cutting parameters to the stream writer.
        /// </summary>
        /// <param name="writer">The stream writer.</param>
        public void WriteTo(StreamWriter writer)
        {
            // The CutLbl line is always written, whatever IsFreeCutting holds; callers decide
            // whether to call WriteTo at all.
            string data = string.Empty;

            try
            {
                if (this != null)
                {
                    data += "CutLbl = 2\n";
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
