/*
 * Computes stock-article weights, converts between a unit price and a line amount, and builds a
 * grouping key for articles to create. GetStockArticleWeight uses a density-based profile weight
 * through GetProfileWeight when profile and material are set, and otherwise the product's unitary
 * weight. GetStockArticleAmount and GetStockArticlePrice switch on the same unit-category codes
 * with matching per-code formulas: one multiplies the price by a quantity factor, the other
 * divides the amount by it. The methods hold no shared state and need no call order.
 */
namespace Jalvavel.Logic
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base.Extensions;
    using Jalvavel.Logic.Services.Base;
    using ZalneBex.Base;
    using ZalneBex.Stock;

    public static partial class HelperStock
    {
        public static double GetStockArticleWeight(this IStockArticleDto stockArticle, double length = 0, double width = 0)
        {
            double weightStockArticle = 0;
            // A null article gives weight 0 before any of its members is read.
            if (stockArticle is null)
            {
                return 0;
            }

            var profileStockArt = stockArticle.Profile;
            // Both profile and material must be present with a positive Id; only then is the
            // material density used for the weight.
            if (profileStockArt is object && profileStockArt.Id > 0 && 
                stockArticle.Material is object && stockArticle.Material.Id > 0)
            {
                weightStockArticle = GetProfileWeight(
                    stockArticle.Profile,
                    stockArticle.Material.Density,
                    length.ToDoubleEx(),
                    width.ToDoubleEx());
            }
            else if (stockArticle is object)
            {
                // The fallback needs a positive ProductId and a loaded Product; if either is
                // missing the weight stays 0.
                if (stockArticle.ProductId > 0)
                {
                    if (stockArticle.Product is not null)
                    {
                        weightStockArticle = stockArticle.Product.UnitaryWeight;
                    }
                }
            }
            // Rounds to two decimals, so 12.3456 becomes 12.35.
            return Math.Round(weightStockArticle, 2);
        }

        public static double GetProfileWeight(
            this IProfileDto profile,
            double density,
            double length,
            double width = 0,
            bool exactPlateWeight = false,
            double surface = 0,
            double surfaceInt = 0)
        {
            // The result comes wholly from the category's GetWeight, which gets the profile's own
            // Weight together with density, dimensions and surface values.
            return profile.Category.GetWeight(
                profile.Weight,
                density,
                length,
                width,
                exactPlateWeight,
                surface,
                surfaceInt);
        }

        public static double GetStockArticleAmount(
            double quantity,
            string unitCategory,
            double? unitCoefficient,
            double? price,
            double? length,
            double? width,
            double? totalWeight)
        {
            // Starting at null means a case whose null checks fail, such as EA without a length,
            // ends as 0 after GetValueOrDefault.
            double? amount = null;

            switch (unitCategory)
            {
                case "AMO":
                    amount = price;
                    break;
                case "EA":
                    if (length is object &&
                        unitCoefficient is object)
                    {
                        amount = (length.GetValueOrDefault() / unitCoefficient.GetValueOrDefault()) *
                        price.GetValueOrDefault();
                    }
                    break;
                case "LM":
                    if (length is object &&
                        unitCoefficient is object)
                    {
                        // Example: length 6000, coefficient 1000, quantity 2 and price 10 give
                        // (6000 / 1000) * 2 * 10 = 120.
                        amount = (length.GetValueOrDefault() / unitCoefficient.GetValueOrDefault()) * quantity *
                            price.GetValueOrDefault();
                    }
                    break;
                case "M2":
                    if (length is object &&
                        width is object)
                    {
                        // The coefficient is not checked here; if it is null the lifted division
                        // yields null, so amount stays null and the result is 0.
                        double? m2 = (length.GetValueOrDefault() * width.GetValueOrDefault()) / unitCoefficient;
                        amount = (double?)(price.GetValueOrDefault() * m2 * quantity);
                    }
                    break;
                case "PCE":
                    amount = (double?)(price.GetValueOrDefault() * quantity);
                    break;
                case "PU":
                    if (totalWeight is object &&
                        unitCoefficient is object)
                    {
                        // we suppose here, that the total weigt has already been divided by the number of Pce
                        amount = totalWeight.GetValueOrDefault() / unitCoefficient.GetValueOrDefault() * price.GetValueOrDefault();
                    }
                    break;
                // An unknown or null code passes the price through unchanged, the same as AMO.
                default:
                    amount = price;
                    break;
            }

            // Rounds to five decimals; a null amount gives 0.
            return Math.Round(amount.GetValueOrDefault(), 5);
        }

        public static double GetStockArticlePrice(
            double quantity,
            string unitCategory,
            double? unitCoefficient,
            double? amount,
            double? length,
            double? width,
            double? totalWeight)
        {
            // Starts at null, so a case whose null checks fail returns 0.
            double? price = null;
            switch (unitCategory)
            {
                case "AMO":
                    price = amount;
                    break;
                case "EA":
                    if (length is object &&
                        unitCoefficient is object)
                    {
                        price = (length.GetValueOrDefault() / unitCoefficient.GetValueOrDefault()) * quantity;
                        price = amount / price;
                    }
                    break;
                case "LM":
                    if (length is object &&
                        unitCoefficient is object)
                    {
                        price = (length.GetValueOrDefault() / unitCoefficient.GetValueOrDefault()) * quantity;
                        // Undoes the LM amount: with length 6000, coefficient 1000 and quantity 2,
                        // an amount of 120 gives 120 / (6 * 2) = 10.
                        price = amount.GetValueOrDefault() / price;
                    }
                    break;
                case "M2":
                    if (length is object &&
                        width is object)
                    {
                        double? m2 = (length.GetValueOrDefault() * width.GetValueOrDefault()) / unitCoefficient;
                        // A null coefficient makes m2 null, so price becomes null here and the
                        // result is 0.
                        price = m2 * quantity;
                        price = amount.GetValueOrDefault() / price;
                    }
                    break;
                case "PCE":
                    // PCE divides the amount by quantity, mirroring the PCE amount formula.
                    price = amount.GetValueOrDefault() / quantity;
                    break;
                case "PU":
                    if (totalWeight is object &&
                        unitCoefficient is object)
                    {
                        // we suppose here, that the total weigt has already been divided by the number of Pce
                        price = totalWeight.GetValueOrDefault() / unitCoefficient.GetValueOrDefault();
                        // Example: total weight 50 and coefficient 10 give a divisor of 5, so an
                        // amount of 20 gives a price of 4.
                        price = amount.GetValueOrDefault() / price;
                    }
                    break;
                default:
                    // An unknown or null code returns the amount unchanged, the same as AMO.
                    price = amount;
                    break;
            }

            return Math.Round(price.GetValueOrDefault(), 5);
        }

        internal static string GetKey(this IStockArticleToCreateDto stockArtToCreate)
        {
            // Joins the four ids with slashes; ProfileId 12, MaterialId 3, TreatmentId 0 and
            // ProductId 7 give "12/3/0/7". Articles with equal ids share a key.
            return $"{stockArtToCreate.ProfileId}/{stockArtToCreate.MaterialId}/{stockArtToCreate.TreatmentId}/{stockArtToCreate.ProductId}";
        }
    }
}
