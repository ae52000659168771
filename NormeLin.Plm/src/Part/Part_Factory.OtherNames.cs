using System;
using System.Data.Common;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Members that other-version pieces of Part_Factory name and no piece holds: the assembly and drawing ids SetLevelId keeps for
    /// the update command (assemblyId, drawingId), and the builders of the delete, part-view delete and tooling-code queries, the MEF part
    /// select, the id-list IN clause and a query tail (evh, evi, evg, DataRequestSelectMEF, SP_SqlExtender.IN, evf). The builders' bodies did not
    /// come with the commit and nothing in the tree shows them: each one throws NotSupportedException when reached.
    /// </summary>
    public static partial class Part_Factory
    {
        private static int assemblyId;
        private static int drawingId;

        private static DbCommand evh()
        {
            throw new NotSupportedException("Part_Factory.evh: its body did not come with the commit");
        }

        private static DbCommand evi()
        {
            throw new NotSupportedException("Part_Factory.evi: its body did not come with the commit");
        }

        private static string evg(string selectedTableName, FilterStringList sqlWhere)
        {
            throw new NotSupportedException("Part_Factory.evg: its body did not come with the commit");
        }

        private static string DataRequestSelectMEF(ref DrawingStatus status, int? comId, int mefId, FilterStringList sqlWhere)
        {
            throw new NotSupportedException("Part_Factory.DataRequestSelectMEF: its body did not come with the commit");
        }

        private static string evf(bool value)
        {
            throw new NotSupportedException("Part_Factory.evf: its body did not come with the commit");
        }

        private static class SP_SqlExtender
        {
            public static string IN(string parameterName)
            {
                throw new NotSupportedException("Part_Factory.SP_SqlExtender.IN: its body did not come with the commit");
            }
        }
    }
}
