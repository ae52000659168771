/*
 * Builds the SQL text that reads one project's row: a comma-separated list of seven column names
 * from SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name, then a FROM clause on that
 * entity's Table, then a WHERE clause that matches the project identifier column to the given
 * number.
 */
using System;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// Requete SQL pour recuperer les informations du projet grace a son identifiant
        /// </summary>
        /// <param name="nesId">Identifiant du projet</param>
        public static string RequestGetByNesId(int nesId)
        {
            string req = "";

            // Each column goes on its own line. The first has no leading comma, and each of the
            // next six is prefixed with ", ".
            req = req + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.IDPROJET + Environment.NewLine;
            req = req + ", " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.NOMPROJET + Environment.NewLine;
            req = req + ", " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.NIVEAU + Environment.NewLine;
            req = req + ", " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.ASSIGNCODE + Environment.NewLine;
            req = req + ", " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.BILLINGCODE + Environment.NewLine;
            req = req + ", " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.CUSTOMERCODE + Environment.NewLine;
            req = req + ", " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.LICENSE + Environment.NewLine;

            req = req + " FROM " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Table + Environment.NewLine;

            // The identifier is written as a bare number with no quotes, so for nesId 42 the text
            // ends with the IDPROJET column name followed by "=42". No line break follows it.
            req = req + " WHERE " + SpTbl.WebServiceDataByRessource.ProjectBase.TestEntity.Name.IDPROJET + "=" + nesId.ToString();

            return req;
        }
    }
}
