/*
 * Provides extension methods that turn project data rows into IProject logic objects and turn a
 * project table into a list of them. The row method fills the name, identifiers, description,
 * status and the nullable start, end and production dates from the row's columns. It reuses the
 * Project object attached to the row when there is one, and the table method calls it for every
 * row.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using Jalvavel.Logic.Objects.ProjectManager;
using System.Collections.Generic;
using Core = ValvoNia;

namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
    using Project = Jalvavel.Logic.Objects.ProjectManager.Project;

    internal static class ProjectMapper
    {
        #region mapper

        /// <summary>
        /// Because this is an extension on Project_Row, it can be chained directly onto a row
        /// lookup, as ProjectProvider does after GetFirst.
        /// </summary>
        internal static IProject ToPOCO(this Project_Row projectRow)
        {
            IProject destination = null;

            if (projectRow != null)
            {
                // The result is held as IProject, so every property assigned below must be
                // declared on that interface.
                destination = MapperHelper.GetLogicObjectReference<Project>(projectRow);

                destination.Name = projectRow.COM_NAM.ToTrim();
                destination.EndDate = projectRow.COM_FIN.ToDateTimeNullable();
                destination.ProductionStartDate = projectRow.COM_DEB_PROD.ToDateTimeNullable();
                destination.ContractId = projectRow.CNT_ID.ToInt32(0);
                destination.Id = projectRow.COM_ID.ToInt32(0);
                destination.StartDate = projectRow.COM_DEB.ToDateTimeNullable();
                destination.Status = projectRow.COM_CAT.ToEnumType(Core.Base.Enums.DrawingStatus.Unknown);
                destination.CompanyId = projectRow.CPY_ID.ToInt32(0);
                destination.Description = projectRow.COM_DES.ToTrim();
                destination.ProductionEndDate = projectRow.COM_FIN_PROD.ToDateTimeNullable();
            }

            return destination;
        }
        internal static List<IProject> ToPocoList(this Project_Table projectTable)
        {
            List<IProject> destination = null;

            if (projectTable != null)
            {
                // A null table and an empty table both return null, not an empty list.
                if (projectTable.Count > 0)
                {
                    destination = new List<IProject>();
                    foreach (var projectRow in projectTable)
                    {
                        destination.Add(projectRow.ToPOCO());
                    }
                }
            }

            return destination;
        }
        #endregion mapper
    }
}
