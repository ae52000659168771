/*
 * Builds a whole output file from a model section followed by a part section, both created empty
 * at construction and filled by callers before saving. SaveTo writes the two sections in that
 * fixed order, then a blank line, using code page 1252. When append is true, the text goes after
 * any existing content instead of replacing the file.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace Jalvavel.Solrozo.Base.Ini
{
    /// <summary>
    /// Represents a <code>drafter.ini</code> file used within Solrozo drafter.
    /// </summary>
    public class DrafterIniFile
    {
        #region Properties

        public String Name { get; set; }

        public ModelSection Model { get; private set; }

        public PartSection Part { get; private set; }

        #endregion

        #region Constructors

        public DrafterIniFile()
        {
            Model = new ModelSection();
            Part = new PartSection();
        }

        #endregion

        #region Methods

        public void SaveTo(string outputfilePath, bool append = false)
        {
            using (var writer = new StreamWriter(outputfilePath, append, Encoding.GetEncoding(1252)))
            {
                Model.WriteTo(writer);
                Part.WriteTo(writer);
                writer.WriteLine("");
                writer.Close();
            }
        }

        #endregion
    }
}
