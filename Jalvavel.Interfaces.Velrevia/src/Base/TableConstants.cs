/*
 * String constants for the interface: two table names, a barcode prefix, a default site, and a
 * one-space default flag that the feedback row writes into columns a caller leaves unset.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Data.Common;
using NormeLin.Base.Profile;
using NormeLin;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Interfaces.Velrevia.Data;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    internal static class TableConstants
    {
        public const string StockTable = "F41021";
        public const string FeedbackTable = "F564112";
        public const string BarcodePrefix = "MB";
        public static readonly string DefaultFlag = ' '.ToString();
        public const string DefaultSite = "BMC";
    }
}
