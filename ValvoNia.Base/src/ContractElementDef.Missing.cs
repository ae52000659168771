namespace ValvoNia.Base
{
    /// <summary>
    /// The five-element constructor without a top level that 082's GenerateReportPartMonitor calls (another version's):
    /// the top level is the contract, as the parameterless constructor sets it.
    /// </summary>
    public partial class ContractElementDef
    {
        public ContractElementDef(ContractElement Level1, ContractElement Level2, ContractElement Level3, ContractElement Level4, ContractElement Level5,
           Enums.Level SelectedLevel)
            : this(Level1, Level2, Level3, Level4, Level5, SelectedLevel, Enums.TopLevel.Contract)
        {
        }

        // The six-element form that 053's affair screen (.Select) builds a sub-assembly's part with; the same default.
        public ContractElementDef(ContractElement Level1, ContractElement Level2, ContractElement Level3, ContractElement Level4, ContractElement Level5,
           ContractElement Level6, Enums.Level SelectedLevel)
            : this(Level1, Level2, Level3, Level4, Level5, Level6, SelectedLevel, Enums.TopLevel.Contract)
        {
        }
    }
}
