// NamedMefBuilder, which no part holds: the builder that 053's MefBuilder screen hands to its table (MefBuilderView_Table's
// INamedMefBuidlerRequired) to make jobs of the chosen rows under a name. Written from that caller; what a run does is in no
// piece, so Run throws.
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using NormeLin.Plm.MefBuilder;

namespace Jalvavel.Processes.Plm.MefBuilder
{
    public class NamedMefBuilder : INamedMefBuilder
    {
        private readonly MefBuilderLevel level;
        private readonly List<MefBuilderView_Row> rows;
        private readonly UsinageInfos usinageInfos;

        /// <summary>
        /// The builder of the given rows at the table's level, with the machining flags the screen copied onto the table.
        /// </summary>
        public NamedMefBuilder(MefBuilderLevel level, List<MefBuilderView_Row> rows, UsinageInfos usinageInfos)
        {
            this.level = level;
            this.rows = rows;
            this.usinageInfos = usinageInfos;
        }

        public string MefName { get; set; }

        public INamedMefBuilderResult Run()
        {
            throw new NotSupportedException("NamedMefBuilder.Run: its body did not come with the commit");
        }

        public void Dispose()
        {
        }
    }
}
