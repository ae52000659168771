/*
 * Imports the painting list of the import set into the painting table by matching each entry on
 * its name, and records a name/ID key in paintingKeys for later steps. A name found in the table
 * gets the table row's ID. A missing name either becomes a new row with a key ID of 0, when strict
 * mode is off, or is collected for SetPaintingStrict, whose false result stops the import. The
 * table is saved only when nothing was collected. After the save, keys still at 0 take their ID
 * from the row found again by name.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using NormeLin.Base.Painting;



namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    //===================================================

    /// <summary >
    /// Classe de management de l'import d'un projets suivant une base Access
    /// </summary >
    public partial class ProjectImportManagerBase
    {
        //===================================================
        #region # Private

        //I Private

        //I Private Methods

        /// <summary >
        /// Import des peintures
        /// </summary >
        private Boolean ImportPainting()
        {
            // Becomes true as soon as any imported name is missing from the table, in either
            // strict or non-strict mode, and then triggers the filling event and the key refresh.
            Boolean Exists;
            // Holds the missing names only in strict mode, where no rows are created, so a
            // non-empty list means the table has nothing new to save.
            SortableBindingList<Objects.Painting_Strict> BradavanNotInDatabase;

            // Logged before any check, so it is written even when the import holds no paintings.
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, abc.lch(182376), "", "");

            //## WriteLog

            BeginStep(abc.lch(182325));

            // With no imported paintings, the method skips the lookup and the save, writes the
            // closing log and returns true.
            if (Import.BradavanPainting.Count > 0)
            {
                //## Control

                Exists = false;

                //:Set Exists to False

                BradavanNotInDatabase = new SortableBindingList<Objects.Painting_Strict>();

                //:Set BradavanNotInDatabase to New SortableBindingList(Of Painting_Strict)

                paintingTable = NormeLin.Base.Painting.Painting_Factory.GetAll();

                //:Set Table_Painting to Painting_Factory.GetAll()

                paintingTable.SetPrimaryKey(abc.lch(184270));

                //:Table_Painting.SetPrimaryKey("PNT_NOM")

                //---------------------------------------------------

                foreach (Objects.Painting_Import Row_Import in Import.BradavanPainting)
                {
                    //## Sort row

                    Painting_Row Row_Db = paintingTable.FindName(Row_Import.PNT_NOM);

                    //:Set Row_Db to Table_Painting.FindName(Row_Import.PNT_NOM)

                    //---------------------------------------------------

                    if (Row_Db == null)
                    {
                        //## Not Found

                        Exists = true;

                        //:Set Exists to True

                        if (Param.PaintingStrict == false)
                        {
                            //## Row Creation

                            Row_Db = new Painting_Row(paintingTable.GetTable());

                            //:Set Row_Db to New Painting_Row(Table_Painting.GetTable)

                            Row_Import.SetInRow(Row_Db);

                            //:Row_Import.SetInRow(Row_Db)

                            paintingTable.NewRow(Row_Db);

                            //:Table_Painting.NewRow(Row_Db)

                            //-----------------------------------------------

                            counter1 += 1;

                            //:Set SeqPaintingCreateCount to SeqPaintingCreateCount + 1

                            paintingKeys.Add(new Objects.Base_Key(Row_Import.PNT_NOM, 0, null));

                            //:bradavanKey.Add(New Base_Key(Row_Import.PNT_NOM, 0))
                        }
                        else
                        {
                            //## Strict

                            BradavanNotInDatabase.Add(new Objects.Painting_Strict(Row_Import.PNT_NOM, Row_Import));

                            //:BradavanNotInDatabase.Add(New Painting_Strict(Row_Import.PNT_NOM, Row_Import))
                        }
                    }
                    else
                    {
                        //## Found

                        paintingKeys.Add(new Objects.Base_Key(Row_Import.PNT_NOM, Convert.ToInt32(Row_Db.PNT_ID), null));

                        //:bradavanKey.Add(New Base_Key(Row_Import.PNT_NOM, Row_Db.PNT_ID))
                    }

                    //------------------------------------------------------------

                    IgnoreData_Import_ValidRowEvent(abc.lch(184194));
                }

                //:@WriteLogFillObject

                if (BradavanNotInDatabase.Count > 0)
                {
                    // A false answer from the strict handler returns false at once, before the key
                    // refresh and without the closing log.
                    if (SetPaintingStrict(BradavanNotInDatabase) == false)
                    {
                        //## Strict - No Action

                        return false;

                        //:Return False
                    }
                }
                else
                {
                    // Reached when every name was found or, with strict mode off, the missing ones
                    // were added as new rows.
                    paintingTable.BeginSave();

                    //:Table_Painting.BeginSave()

                    Painting_Factory.Save(paintingTable);

                    //:Painting_Factory.Save(Table_Painting)
                }

                //--------Update Subparts------------------------

                if (Exists == true)
                {
                    // Raised only when at least one imported name had no row in the table.
                    Import_FillingEvent();

                    //:@WriteLogCreation

                    int I;

                    // Walks every key in paintingKeys, including keys that were already in the
                    // list before this import.
                    for (I = 0; I < paintingKeys.Count; I++)
                    {
                        // An ID of 0 is what this method gives to a key for a row it created,
                        // because the row had no ID before the save.
                        if (paintingKeys[I].ID == 0)
                        {
                            // For example, a new name "A" was stored as key (A, 0); after the
                            // save, FindName("A") returns its row and that row's PNT_ID replaces
                            // the 0.
                            Painting_Row rowPnt = paintingTable.FindName(paintingKeys[I].NAM);

                            // If the name is not found, the key keeps ID 0.
                            if (rowPnt != null)
                                paintingKeys[I].SetValue(Convert.ToInt32(rowPnt.PNT_ID));
                        }
                    }
                }
            }

            // Logged on every path that returns true, including an empty import.
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, abc.lch(184134), "", "");

            return true;

            //:Return True
        }

        //===================================================
        #endregion
    }
}
