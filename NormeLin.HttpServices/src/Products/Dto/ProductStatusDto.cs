/*
 * Defines whether a product goes to production or to stock, with each value labelled by a
 * Description attribute.
 */
using GarteVia.Core.SqlData.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Products.Dto;

public enum ProductStatusDto
{
    [Description("Production")]
    Production,
    [Description("Stock")]
    Stock
}
