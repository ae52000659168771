/*
 * Base for a section that writes an optional header line followed by its blocks. Subclasses
 * register blocks in the protected dictionary under integer keys. Because that dictionary is
 * sorted, WriteTo writes the blocks in ascending key order, whatever order they were added in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Jalvavel.Solrozo.Base.Ini
{
    /// <summary>
    /// A section of a <see cref="DrafterIniFile"/>.
    /// </summary>
    [DebuggerDisplay("BeginTag={this.BeginTag}, Count={this.blocks.Count}")]
    public abstract class DrafterIniSection
    {
        protected SortedDictionary<int, DrafterIniBlock> blocks;

        public String BeginTag { get; protected set; }

        public DrafterIniSection()
        {
            blocks = new SortedDictionary<int, DrafterIniBlock>();
        }

        public virtual void WriteTo(StreamWriter writer)
        {
            if (!string.IsNullOrWhiteSpace(BeginTag))
                writer.WriteLine(BeginTag);

            foreach (var key in blocks.Keys)
            {
                blocks[key].WriteTo(writer);
            }
        }
    }
}
