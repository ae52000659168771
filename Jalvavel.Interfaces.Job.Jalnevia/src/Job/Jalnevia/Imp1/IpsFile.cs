using Jalvavel.Interfaces.Job.Jalnevia.Imp1.Entity;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1
{
    /// <summary>
    /// Permet de lire un fichier d'interface IPS
    /// </summary>
    public class IpsFile
    {
        private string fileName;
        private StreamReader streamReader;
        private List<EntityStock> stockCollection;

        /// <summary>
        /// Tag qui représente une tole
        /// </summary>
        public const string TagStock = "DORREVIK:";
        
        /// <summary>
        /// Tag qui représente une pièce
        /// </summary>
        public const string TagPart = "PCE:";

        /// <summary>
        /// Représente la collection de stock
        /// </summary>
        public List<EntityStock> StockCollection
        {
            get { return this.stockCollection; }
        }

        /// <summary>
        /// Constructeur par défaut, initalise la collection de stock
        /// </summary>
        public IpsFile()
        {
            this.stockCollection = new List<EntityStock>();
        }

        /// <summary>
        /// Représente un fichier IPS à importer
        /// </summary>
        /// <param name="fileName">Chemin complet du fichier IPS</param>
        public IpsFile(string fileName) : this()
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Ouvre le fichier
        /// </summary>
        public void OpenFile()
        {
            // Calling OpenFile twice keeps the first reader; fileName must be set by the path
            // constructor, since the default one leaves it null.
            if (this.streamReader == null)
            {
                this.streamReader = new StreamReader(fileName);
            }
        }

        /// <summary>
        /// Ferme le fichier si valide.
        /// </summary>
        public void CloseFile()
        {
            if (this.streamReader != null)
            {
                // Dispose after Close repeats the same release; the field is then cleared so
                // OpenFile can create a new reader.
                this.streamReader.Close();
                this.streamReader.Dispose();
                this.streamReader = null;
            }
        }

        /// <summary>
        /// Lit le fichier et alimente le reste... ^_^
        /// </summary>
        public void ReadFile()
        {
            this.OpenFile();
            // The using block disposes the reader on exit or exception, but the field keeps the
            // disposed instance, so CloseFile must run before leaving to clear it; otherwise
            // OpenFile would later see a non-null field and skip reopening.
            using (this.streamReader)
            {
                string str = null;
                EntityStock curStock = null;

                while ((str = this.streamReader.ReadLine()) != null)
                {
                    // Lines are trimmed before the tag test, so leading spaces before "DORREVIK:" or
                    // "PCE:" are accepted; any other line, including blank ones, is skipped.
                    string trimmed = str.Trim();
                    if (trimmed.StartsWith(IpsFile.TagStock))
                    {
                        // Each sheet line starts a new current sheet, and every following part
                        // line attaches to it until the next sheet line.
                        curStock = new EntityStock();
                        curStock.Read(trimmed.Substring(IpsFile.TagStock.Length));
                        this.stockCollection.Add(curStock);
                    }
                    else if (trimmed.StartsWith(IpsFile.TagPart))
                    {
                        EntityPiece piece = new EntityPiece();
                        piece.Read(trimmed.Substring(IpsFile.TagPart.Length));
                        // Part lines that come before the first sheet line are parsed and then
                        // dropped.
                        if (curStock != null)
                        {
                            curStock.AddPiece(piece);
                        }
                    }
                }

                // Closing here sets the field back to null, so ReadFile can be called again; each
                // call appends to StockCollection rather than replacing it.
                this.CloseFile();
            }
        }
    }
}
