namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// No values are given explicitly, so Undefined is 0. Reordering the members changes stored
    /// values.
    /// </summary>
    public enum ResourceType
    {
        Undefined,
        Workstation,
        Vehicle,
        Employe,
        Project,
        Operation,
        /// <summary>Resource types of the Solrozo planning of another version that NormeLin.Plm's CalendarEventColorUtil colours; no part gives their values.</summary>
        ProjectSolrozo = 6,
        ActionSolrozo = 7,
        PersonalSolrozo = 8,
        WsSolrozo = 9,
        // Other-version members that NormeLin.Plm's Plan appointments name; own values (chosen).
        Emp = 10,
        Operateur = 11,
        Station = 12,
        Ws = 13,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        WorkStation = 14,
        // The company's virtual resources that 053's planning managers bind the Gantt to (BasePlanningManager); own value (chosen).
        Virtual = 15,
        // The spelling 141's plan resources (EmployeeItem) use; same as Employe.
        Employee = Employe,
        // The contract and article plans of another version that 053's feedback Gantt (FormFeebbackProdGantt) shows and reports double-clicks for; own values (chosen).
        Contract = 16,
        Article = 17,
        // The resource grouping of another version that 053's workstation loader (WorkstationResourcesData.AddTasksGroup) gives its merged intervals when grouped by workstation; own value (chosen).
        Resource = 18,
    }
}
