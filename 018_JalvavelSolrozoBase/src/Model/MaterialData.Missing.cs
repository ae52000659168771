// Members of another version of the material data, written from their caller (053's plate nesting manager): the part ids the
// material equivalence dialog skips (.15 adds to them), and the article code/variant (.17) and the material reference (.18,
// compared with a stock row's NST_REF) that no piece fills, so reading them throws.
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Model
{
    public partial class MaterialData
    {
        public List<int> SkippedNedIds { get; } = new List<int>();

        public string ARTCOD => throw new NotSupportedException("MaterialData.ARTCOD: no piece fills it");
        public string ARTVAR => throw new NotSupportedException("MaterialData.ARTVAR: no piece fills it");
        public string MaterialReference => throw new NotSupportedException("MaterialData.MaterialReference: no piece fills it");
    }
}
