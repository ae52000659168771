/*
 * Top-level XML object whose Piece elements sit directly under the root with no wrapper. The root
 * name defaults to Root, and FileHelper overrides it when deserializing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Interfaces.Fenlenix.Job;
using System.IO;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable, XmlRoot]
    public class Root
    {
        private List<Piece> pieces = new List<Piece>();

        [XmlElement("Piece")]
        public List<Piece> Pieces
        {
            get { return this.pieces; }
            set { this.pieces = value; }
        }
    }
}
