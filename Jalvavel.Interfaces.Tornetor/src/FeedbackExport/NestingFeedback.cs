/*
 * Models one nesting record per FeedbackExportNestingElement and renders it as SQL INSERT text for
 * the nesting table. String fields are quote-escaped and numbers are formatted under the invariant
 * culture. FeedbackExportNestingData is a plain list of such records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Jalvavel.Interfaces.Tornetor.FeedbackExport
{
    class FeedbackExportNestingElement
    {
        private string project;
        private string profile;
        private string material;
        private double thickness;
        private double partWeight;
        private string supplier;
        private string heat;
        private string plateNumber;
        private string lot;
        private string certificate;
        private string program;

        public string Project { get => project; set => project = value; }        
        public string Profile { get => profile; set => profile = value; }        
        public string Material { get => material; set => material = value; }        
        public double Thickness { get => thickness; set => thickness = value; }        
        public double PartWeight { get => partWeight; set => partWeight = value; }        
        public string Supplier { get => supplier; set => supplier = value; }        
        public string Heat { get => heat; set => heat = value; }        
        public string PlateNumber { get => plateNumber; set => plateNumber = value; }        
        public string Lot { get => lot; set => lot = value; }        
        public string Certificate { get => certificate; set => certificate = value; }        
        public string Program { get => program; set => program = value; }

        /// <summary>
        /// Empty strings and zeros let an unfilled record still yield a complete statement.
        /// </summary>
        public FeedbackExportNestingElement()
        {
            Project = string.Empty;
            Profile = string.Empty;
            Material = string.Empty;
            Thickness = 0;
            PartWeight = 0;
            Supplier = string.Empty;
            Heat = string.Empty;
            PlateNumber = string.Empty;
            Lot = string.Empty;
            Certificate = string.Empty;            
            Program = string.Empty;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. it's
        /// becomes it''s; null passes through and is formatted as nothing, giving ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public string CreateINSERTStatement()
        {
            // PartWeight fills the coil_weigth column, Thickness is the second value, and
            // Certificate comes before Lot; numeric slots {1} and {4} are unquoted.
            string insert = @"INSERT INTO nesting ([project],[thickness],[profile],[material],[coil_weigth],[supplier],[heat],[certificate],[lot],[plateNumber],[program]) VALUES ('{0}', {1}, '{2}', '{3}', {4}, '{5}', '{6}', '{7}', '{8}', '{9}', '{10}')";
            // Invariant culture keeps a dot decimal separator, so a thickness of 2.5 is written
            // 2.5, never 2,5, which would split into two values.
            return string.Format(CultureInfo.InvariantCulture, insert, Escape(Project), Thickness, Escape(Profile), Escape(Material), PartWeight , Escape(Supplier), Escape(Heat), Escape(Certificate), Escape(Lot), Escape(PlateNumber), Escape(Program) );

        }
    }

    class FeedbackExportNestingData : List<FeedbackExportNestingElement>
    {
        public FeedbackExportNestingData()
        {

        }

        /// <summary>
        /// True when at least one record exists; record contents are not checked.
        /// </summary>
        public bool HasValidData()
        {
            return this.Count > 0;
        }
    }
}
