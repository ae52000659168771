// The resource kinds, link-grid column names and texts of another version (in no part) that the task editor (FormTaskEditorManager,
// Event.cs's ResourceTypeCollection, GridResourceTypeComboXEditControl) reads, written from those callers with only the names they read.
using System;
using NormeLin.Plm.Plan.Task;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    // A task's resource kind (its RSC_TYP), which the editor compares with the resources' own RSC_TYP (108's ResourceType).
    internal static class EnResourceType
    {
        // The kind a new task starts with (Task_Row's default RSC_TYP 0).
        public const int Undefined = (int)ValvoNia.Base.Enums.ResourceType.Undefined;
        // The kind the planning managers give the tasks they make from the workstations' categories (RSC_TYP 1).
        public const int Resource = (int)ValvoNia.Base.Enums.ResourceType.Workstation;
        // The departments (workstations of sub-type Department); own value (chosen), no resource row has it.
        public const int Department = 19;
    }

    // The properties of a task's links (030's TaskPred) that the dependencies grid shows.
    internal static class Tsk_Links
    {
        public static string Tsk_link_status => throw new NotImplementedException("Tsk_Links.Tsk_link_status: another version's link state; no piece shows which value of the link it is");
        public const string Typ_tsk_pred = nameof(TaskPred.PredType);
        public const string Avance = nameof(TaskPred.Lag);
    }

    internal static class VariablesForms
    {
        internal static class Plm
        {
            internal static class Plan
            {
                public static string ResourcesIdle => throw new NotImplementedException("VariablesForms.Plm.Plan.ResourcesIdle: a text table in no part");
            }
        }
    }
}
