namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    /// <summary>
    /// Written (in no piece): the progress keys CalcTotalProgress counts the expected rows of an import under, one a kind. Each is
    /// its own name (chosen: the steps that advance the progress pass other versions' texts or hidden ids).
    /// </summary>
    internal static class Ctes
    {
        public const string Material = "Material";
        public const string Profile = "Profile";
        public const string Customer = "Customer";
        public const string Treatment = "Treatment";
        public const string Product = "Product";
        public const string Painting = "Painting";
        public const string Tooling = "Tooling";
        public const string Project = "Project";
        public const string Assembly = "Assembly";
        public const string Drawing = "Drawing";
        public const string Key = "Key";
        public const string KeyDwg = "KeyDwg";
        public const string Part = "Part";
        public const string PartTool = "PartTool";
        public const string KeyDwgItem = "KeyDwgItem";
        public const string KeyAssItem = "KeyAssItem";
        public const string KeyGuidHarmo = "KeyGuidHarmo";
        public const string KeyGuidWeldHarmo = "KeyGuidWeldHarmo";
        public const string KeyWeldItem = "KeyWeldItem";
        public const string KeyBlockTooling = "KeyBlockTooling";
        public const string Phase = "Phase";
        public const string Job = "Job";
        public const string JobDetail = "JobDetail";
    }
}
