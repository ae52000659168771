using System;
using System.Data;

namespace NormeLin
{
    /// <summary>
    /// Fournit des méthodes d'extensions d'actions fonctionnelles pour DataSet
    /// </summary>
    public static class DataSetExtensions
    {
        /// <summary>
        /// Supprime l'association spécifiée d'une collection de relations de l'objet spécifié <see cref="DataSet"/> et 
        /// incrémente de 1 le nombre de numéro de version associé à l'objet <see cref="DataSet"/>
        /// </summary>
        /// <param name="dataSet">L'objet <see cref="DataSet"/> que vous souhaitez supprimer une relation</param>
        /// <param name="dataRelation">Les données <see cref="DataRelation"/>  que vous souhaitez supprimer</param>
        /// <returns><c>true</c> si la relation a été supprimée; Sinon <c>false</c></returns>
        public static bool DeleteRelation(this DataSet dataSet, DataRelation dataRelation)
        {
            if (dataRelation == null)
                throw new ArgumentNullException(nameof(dataRelation));

            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));

            // The foreign key constraint is looked up under the relation's name, so one created
            // with a different name stays on the child table.
            if (dataRelation.ChildTable.Constraints[dataRelation.RelationName] is ForeignKeyConstraint fk)
                dataRelation.ChildTable.Constraints.Remove(fk);

            // Supprime la relation du dataset
            dataSet.Relations.Remove(dataRelation);

            // Always returns true. Remove throws if the relation does not belong to this DataSet.
            return true;
        }

        /// <summary>
        /// Supprime l'objet <see cref="DataTable"/> spécifié de la collection d'objets <see cref="DataTable"/> 
        /// et incrémente de 1 le nombre de numéro de version associé à l'objet <see cref="DataSet"/>, suppression des relations avec les autres tables des l'objets <see cref="DataSet"/>
        /// </summary>
        /// <param name="dataSet">L'object <see cref="DataSet"/> avec lequel l'objet table est associé</param>
        /// <param name="dataTable">L'objet <see cref="DataTable"/> que vous souhaitez supprimer</param>
        /// <returns><c>true</c> si l'objet a été supprimé de la collection; Sinon <c>false</c></returns>
        public static bool DeleteTable(this DataSet dataSet, DataTable dataTable)
        {
            if (dataTable == null)
                throw new ArgumentNullException(nameof(dataTable));

            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));

            bool bEnforce = dataSet.EnforceConstraints;
            // Constraints are switched off while relations and the table are removed, so the
            // intermediate states do not trigger constraint checks.
            dataSet.EnforceConstraints = false;
            // Both loops run backwards because DeleteRelation removes entries from the collection
            // being walked.
            for (int iRel = dataTable.ChildRelations.Count - 1; iRel >= 0; iRel--)
            {
                var childRelation = dataTable.ChildRelations[iRel];

                if (childRelation.DataSet == dataSet)
                    DeleteRelation(dataSet, childRelation);
            }
            for (int iRel = dataTable.ParentRelations.Count - 1; iRel >= 0; iRel--)
            {
                var parentRelation = dataTable.ParentRelations[iRel];

                if (parentRelation.DataSet == dataSet)
                    DeleteRelation(dataSet, parentRelation);
            }

            // A table owned by another DataSet is left in place, yet the method still returns
            // true.
            if (dataTable.DataSet == dataSet)
                dataSet.Tables.Remove(dataTable);

            // Restoring EnforceConstraints can throw if the remaining data violates a constraint.
            // The error is swallowed, so constraints may stay disabled.
            try
            {
                dataSet.EnforceConstraints = bEnforce;
            }
            catch { }

            return true;
        }
    }
}
