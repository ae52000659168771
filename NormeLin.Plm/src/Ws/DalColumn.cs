namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// One column of the data access layer that Ws_Factory.GetByEmpIdAndCpyId reads: its plain name and the name it
    /// takes in SQL text.
    /// </summary>
    internal sealed class DalColumn
    {
        public DalColumn(string name, string nameSql)
        {
            Name = name;
            NameSql = nameSql;
        }

        public string Name { get; }

        public string NameSql { get; }
    }
}
