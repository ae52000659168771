/*
 * Extends SOLVEVAN_Table and GridTable with read-only flags telling whether dates and times are
 * managed.
 */
using System;
using ValvoNia.Base.Data;

namespace NormeLin.Base.Project_Fbk_Typ
{
    public interface ITableForFeedbackType : SOLVEVAN_Table, GridTable
 {
     Boolean ManageDate { get; }
     Boolean ManageTime { get; }
 }
}
