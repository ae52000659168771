/*
 * Serialises one bar as DSTV-style text: the BA entity is written first, then, if any PI entities
 * exist, a tab-only separator line followed by each PI in list order. The same WriteTo path feeds
 * both a file named after the bar identifier and an in-memory string.
 */
using ValvoNia.Cad.Dstv.Entity;
using System.Collections.Generic;
using System.IO;

namespace ValvoNia.Cad.Dstv
{
    [System.Diagnostics.DebuggerDisplay("{this.BaEntity}")]
    public class DstvBar
    {
        /// <summary>
        /// Right-aligns a number in eight characters with two decimals, e.g. 12.5 becomes "
        /// 12.50".
        /// </summary>
        internal const string FloatFormat = "{0,8:0.00}";
        /// <summary>
        /// Right-aligns a value in three characters, e.g. 7 becomes "  7".
        /// </summary>
        internal const string IntFormat = "{0,3}";
        protected BaEntity baEntity;
        protected List<Entity.PiEntity> piCollection;

        public ValvoNia.Cad.Dstv.Entity.BaEntity BaEntity { get => baEntity; set => baEntity = value; }
        public List<Entity.PiEntity> PiCollection { get => piCollection; set => piCollection = value; }
        public string Extension { get => this.extension; set => this.extension = value; }
        protected string extension = "bvl";
        public DstvBar()
        {
            baEntity = new BaEntity();
            piCollection = new List<PiEntity>();
        }       

        /// <summary>
        /// Chains to the parameterless constructor so the BA entity and PI list still exist.
        /// </summary>
        public DstvBar(string extension):this()
        {
            this.extension = extension;
        }

        public void WriteToBarFile(string outputFolderPath)
        {
            // With BarIdt "B12" and the default extension, this creates "B12.bvl" inside
            // outputFolderPath.
            using (var sw = new StreamWriter(Path.Combine(outputFolderPath, string.Format("{0}." + extension, this.BaEntity.BarIdt))))
            {
                WriteTo(sw);
                sw.Flush();
                sw.Close();
            }
        }

        public void WriteTo(StreamWriter writer)
        {
            this.baEntity.WriteTo(writer);
            // A null or empty list writes only the BA entity, with no separator line.
            if (this.piCollection != null)
            {
                if (this.piCollection.Count > 0)
                {
                    writer.WriteLine("\t");
                    foreach (var item in this.piCollection)
                    {
                        item.WriteTo(writer);
                    } 
                }
            }
        }

        public string ToDstvString()
        {
            string dstvText = null;
            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter streamWriter = new StreamWriter(memoryStream))
            {
                WriteTo(streamWriter);
                // Flushing pushes buffered text into the stream, and rewinding lets the reader
                // start from the beginning.
                streamWriter.Flush();
                memoryStream.Position = 0;
                using (StreamReader textReader = new StreamReader(memoryStream))
                {
                    dstvText = textReader.ReadToEnd();
                }
            }
            return dstvText;
        }
    }
}
