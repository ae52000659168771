/*
 * Recomputes the weight of every stock movement from its stock article and compares it with the
 * stored STM_WGT. All five tables are loaded up front and looked up by primary key for each
 * movement. The weight comes either from the article's profile and material or from its product's
 * unit weight, and is then multiplied by the movement quantity. Mismatches are counted in every
 * mode but written only in update mode, and they are saved in one batch through an SP_Database
 * that holds the movement table.
 */
namespace Jalvavel.Processes.Plm.DataChecker.Stock
{
    using ValvoNia.Base.Enums;
    using NormeLin.Base.StockMovement;
    using Base;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using System;
    using NormeLin.Base.StockArticle;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Material;
    using NormeLin.Base.Product;
    using ValvoNia.Base.Collections;

    [ApplicationProcessDescriptionAttribute("Stock", "Poids mouvement stock", true)]
    public class StockMovementWeightChecker : DataCheckerProcess
    {
        public override string Name
        {
            get { return "StockMovementWeightChecker"; }
        }

        public override string Text
        {
            get { return "Vérification poids mouvement stock"; }
        }

        private string ProcessedAndTotal
        {
            get { return string.Format("articles {0}/{1}. ", NbProcessed, NbTotal); }
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute attribute = ApplicationProcessTools.GetDescription(GetType());

            OnStarted(string.Format("Started vérification du poids à partir du mouvement stock (Category = '{0}', Type = '{1}')",
                Traduction.TradWord(attribute.Category),
                Traduction.TradWord(attribute.DisplayName)));

            try
            {
                OnInitializing(Traduction.TradWord("Vérification du poids à partir du mouvement stock."));
                StockMovement_Table stockMovementTable = StockMovement_Factory.GetAll();
                StockArticle_Table stockArticleTable = StockArticle_Factory.GetAll();
                Profile_Table profileTable = Profile_Factory.GetAll();
                Material_Table materialTable = Material_Factory.GetAll();
                Product_Table productTable = Product_Factory.GetAll();

                // The database object exists only in update mode, and it is what saves the
                // corrected weights at the end.
                SP_Database database = null;
                if (Mode == DataCheckerMode.Update)
                {
                    database = new SP_Database();
                    database.Add(stockMovementTable);
                }

                NbTotal = stockMovementTable.Count;
                NbProcessed = 0;

                // I - Boucle contrôle / correction articles
                double NbChanged = 0;

                foreach (StockMovement_Row stockMovement in stockMovementTable)
                {
                    // The weight stays 0 when the article, its profile or material, or its product
                    // is missing, so such movements get a new weight of 0.
                    double weight = 0;

                    StockArticle_Row stockArticle = stockArticleTable.FindPrimaryKey(stockMovement.STA_ID);
                    if (stockArticle != null)
                    {
                        Profile_Row profile = null;
                        Material_Row material = null;

                        // A non-zero profile id takes precedence; the product id is only read when
                        // the profile id is 0.
                        if (stockArticle.PRF_ID.ToDouble() != 0)
                        {
                            profile = profileTable.FindPrimaryKey(stockArticle.PRF_ID);
                            material = materialTable.FindPrimaryKey(stockArticle.MAT_ID);

                            if (profile != null && material != null)
                            {
                                // The profile category chooses the weight formula, which uses the
                                // profile weight, the material density and the movement's own
                                // length and width.
                                weight = profile.PRF_CAT.ToEnumType<Profile_Category>().GetWeight(profile.PRF_PDS.ToDouble(),
                                    material.MAT_DENS.ToDouble(), stockMovement.STM_LEN.ToDouble(), stockMovement.STM_WDT.ToDouble());
                            }
                        }
                        else if (stockArticle.PRD_ID.ToDouble() != 0)
                        {
                            var product = productTable.FindPrimaryKey(stockArticle.PRD_ID);
                            if (product != null)
                            {
                                weight = product.PRD_UNI_WEIGHT.ToDouble();
                            }
                        }
                    }

                    // For example, a unit weight of 2.5 and a quantity of 3 give 7.5; the result
                    // is rounded to five decimals before it is compared.
                    double newWeight = Math.Round(weight * stockMovement.STM_QTY.ToDouble(), 5);

                    // A null stored weight never equals the new value, so movements without a
                    // weight are always counted as changed, even when the new weight is 0.
                    if (!(stockMovement.STM_WGT.ToDoubleNullable() == newWeight))
                    {
                        if (Mode == DataCheckerMode.Update)
                        {
                            stockMovement.STM_WGT = newWeight;
                        }

                        NbChanged += 1;
                    }

                    NbProcessed += 1;
                    OnProgressChanged(-1, ProcessedAndTotal);

                    // Cancel is checked after each movement; returning here skips the save below,
                    // so no corrected weight is written to the database.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Information, string.Format("{0} : Arret du processus par l'utilisateur !", this.Text));
                        OnCancelled("");
                        return;
                    }
                }

                if (database != null) { database.Save(); }

                // Any mode other than Control is reported as updated, and only the control message
                // adds the total.
                OnWorking("Fin vérifications de poids. " + NbChanged.ToString() + " articles / mouvements stock corrigés" +
                    (Mode != DataCheckerMode.Control ? Traduction.TradWord(", mise à jour effectuée.") :
                    Traduction.TradWord(", cependant pour mettre à jour les données, utilisez le mode Mise à jour. Total") + " : " + NbTotal.ToString()));

                OnCompleted(Traduction.TradWord("Complete"));
            }
            catch (Exception e)
            {
                OnLog(e, string.Concat("Process '", this.Name, "' - Error on Run() : "));
                this.OnAborted(e);
            }
        }
    }
}
