using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Minonix.ExportTracking;
using Jalvavel.Interfaces.Minonix.ProAlphaImport;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using CarriageExport = Jalvavel.Interfaces.Minonix.ExportCarriage.Export;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Minonix holds two feedback exports (carriage slips, nesting tracking) and the ProAlpha order
    // import. Building any of them stops at the licence manager (VelviLor.Manager, over the missing native Sentinel
    // library); past it, the exports read the carriages and nestings from the database and the import reads the
    // ERP's order table over the PLM connection (and each order it builds reads its defaults through the hidden strings).
    // These tests load the DLL and run the import's order-line reader.
    public class MinonixTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Minonix";

        [Fact]
        public void The_loader_tells_the_two_feedback_exports_apart_by_their_link_identifier_and_lists_the_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(CarriageExport).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 0)).TypeObject.FullName);
            Assert.Equal(typeof(ExportTracking).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 1)).TypeObject.FullName);
            Assert.Equal(typeof(ProAlphaImport).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void An_order_text_line_gives_a_stock_line_in_mm_and_one_of_1000_mm_or_less_is_dropped()
        {
            // The order's own constructor reads its default action type and date format through the hidden strings
            // (ResourceStrings, which fail here), so the order is made without it, with its empty list of lines.
            var order = (OrderMaterialEnquiry)FormatterServices.GetUninitializedObject(typeof(OrderMaterialEnquiry));
            order.Items = new List<OrderMaterialEnquiryData>();

            AddLine(order, "2 long mm 120 mm 3000");
            AddLine(order, "4 long mm 120 mm 800");

            OrderMaterialEnquiryData line = Assert.Single(order.Items);
            Assert.Equal(1, line.OrderLine);
            Assert.Equal("HEA200", line.ProductItem.Profile);
            Assert.Equal("S235", line.ProductItem.Material);
            Assert.Equal(2, line.ProductItem.Quantity);
            Assert.Equal(3000, line.ProductItem.Length.Value);
            Assert.Equal(UOM.mm, line.ProductItem.Length.UOM);
            Assert.Equal(120, line.ProductItem.Width.Value);
        }

        [Fact]
        public void An_order_text_line_with_L_equals_reads_the_length_after_the_sign()
        {
            var order = (OrderMaterialEnquiry)FormatterServices.GetUninitializedObject(typeof(OrderMaterialEnquiry));
            order.Items = new List<OrderMaterialEnquiryData>();

            AddLine(order, "3 Lgth L = 2500");

            OrderMaterialEnquiryData line = Assert.Single(order.Items);
            Assert.Equal(3, line.ProductItem.Quantity);
            Assert.Equal(2500, line.ProductItem.Length.Value);
        }

        // AddLine is the import's private reader of one free-text order line (profile, grade, width, requirement, length).
        private static void AddLine(OrderMaterialEnquiry order, string text)
        {
            Type type = typeof(ProAlphaImport).Assembly.GetType("Jalvavel.Interfaces.Minonix.ProAlphaImport.ProAlphaImportObject");
            object reader = Activator.CreateInstance(type, true);
            type.GetMethod("AddLine", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reader, new object[] { order, text, "HEA200", "S235", 0.0, 0, 0.0 });
        }
    }
}
