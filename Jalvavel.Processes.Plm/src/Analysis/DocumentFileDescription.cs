/*
 * Holds descriptive data about a single file as settable properties with no behaviour; only Rev
 * and Lock are computed, and both return fixed values.
 */
using System;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class DocumentFileDescription
    {
        public int Number { get; set; } = 0;

        public string Name { get; set; }
        public long Length { get; set; } = 0;
        public string Type { get; set; }
        public string FileName { get; set; }
        public string FullPath { get; set; }
        public string Author { get; set; }
        public DateTime DateC { get; set; }
        public DateTime DateM { get; set; }
        public byte[] Icon { get; set; }
        /// <summary>
        /// Always 0, and Lock always -1; neither has a setter, so callers cannot change them.
        /// </summary>
        public int Rev { get => 0; }
        public int Lock { get => -1; }
    }
}
