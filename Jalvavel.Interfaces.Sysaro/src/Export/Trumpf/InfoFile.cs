/*
 * Builds a fixed-width text file, named Info.txt by default, with one line per part row, and
 * writes it to a folder. GetFileBuffer lays out a separator line and a header, then each row in
 * the order of Rows. Write saves that text into the given folder and replaces any file of the same
 * name.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Text;

namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    public class InfoFile
    {
        private string fileName;
        private System.Collections.Generic.List<InfoFileRow> rows;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public System.Collections.Generic.List<InfoFileRow> Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        #region Constructeurs

        public InfoFile()
        {
            rows = new System.Collections.Generic.List<InfoFileRow>();
            fileName = "Info.txt";
        }

        #endregion
        #region Methodes

        private string GetFileBuffer()
        {
            string row;
            System.Text.StringBuilder buffer = new StringBuilder();

            // With no rows the buffer stays empty, and Write produces an empty file.
            if (Rows != null && rows.Count > 0)
            {
                string separator = string.Format(";");
                string header = string.Format("nom     projet     qten  epaisseur       Matiere path    ");
                buffer.AppendLine(separator);
                buffer.AppendLine(header);

                //on peut compter sur l'ordre des lignes pour que les fichiers nc soient poses au bon endroit.
                foreach (InfoFileRow r in Rows)
                {
                    string name = r.FileName;
                    // File name, name, project and material are each cut to 8 characters so they
                    // fit their 8-wide columns.
                    if (name.Length > 8) name = name.Substring(0, 8);

                    string n = r.Name;
                    if (n.Length > 8) n = n.Substring(0, 8);

                    string project = r.Project;
                    if (project.Length > 8) project = project.Substring(0, 8);

                    string material = r.Material;
                    if (material.Length > 8) material = material.Substring(0, 8);

                    // A negative width pads on the right and a positive width pads on the left.
                    // The three names take 8 characters each, quantity is right-aligned in 6,
                    // nature takes 3, thickness 16 and material 8. For example, a quantity of 12
                    // becomes four spaces followed by 12.
                    row = string.Format("{0,-8}{1,-8}{2,-8}{3,6}{4,-3}{5,-16}{6,-8}",
                        name,
                        n,
                        project,
                        r.Quantity.ToString(),
                        r.Nature,
                        r.Thickness.ToString(),
                        material);
                    buffer.AppendLine(row);
                }
            }
            return buffer.ToString();
        }
        public bool Write(string path)
        {
            // FileMode.Create makes a new file or empties an existing one.
            System.IO.FileStream file = System.IO.File.Open(System.IO.Path.Combine(path, fileName), System.IO.FileMode.Create);

            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(file))
            {
                if (writer == null)
                    return false;

                try
                {
                    writer.Write(GetFileBuffer());
                }
                catch
                {
                    // A failure while writing is reported as false instead of being thrown.
                    return false;
                }
                finally
                {
                    if (writer != null)
                        writer.Close();
                }

            }
            return true;

        }
        #endregion

    }
}
