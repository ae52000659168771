/*
 * Carries what identifies a document for deletion: its number and revision, the company, an origin
 * kind and up to five origin keys. Of those keys, two are nullable ints and three are strings. All
 * properties map directly to private fields, and some of those fields have different names.
 */
using System.Diagnostics;

using ZalneBex.Enums.Documents;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("DocumentNumber={this.DocumentNumber}, CompanyId={this.CompanyId}, OriginName={this.OriginName}, OriginId1={this.OriginId1}, OriginId2={this.OriginId2}, OriginId3={this.OriginId3}, OriginId4={this.OriginId4}, OriginId5={this.OriginId5}")]
    public class DeleteDocumentInfo : IDeleteDocumentInfo
    {
        /// <summary>
        /// Document number and revision start at -1, not 0. A value that was never set therefore
        /// stays -1 and can be told apart from a real 0.
        /// </summary>
        private int fDocumentNumber = -1;
        /// <summary>
        /// This field backs RevisionNumber, not a property called DocId.
        /// </summary>
        private int fDocId = -1;
        private int fCompanyId;
        private DocumentOrigins fOrigin;
        /// <summary>
        /// Fields fOriginId1 to fOriginId5 back the properties OriginKey1 to OriginKey5. Keys 1 and
        /// 2 may be null, and keys 3 to 5 are strings that may also be null.
        /// </summary>
        private int? fOriginId1;
        private int? fOriginId2;
        private string fOriginId3;
        private string fOriginId4;
        private string fOriginId5;
        
       
        public int DocumentNumber
        {
            get { return fDocumentNumber; }
            set { fDocumentNumber = value; }
        }

        public int CompanyId
        {
            get { return fCompanyId; }
            set { fCompanyId = value; }
        }
        
        public DocumentOrigins Origin
        {
            get { return fOrigin; }
            set { fOrigin = value; }
        }

        public int? OriginKey1
        {
            get { return fOriginId1; }
            set { fOriginId1 = value; }
        }

        public int? OriginKey2
        {
            get { return fOriginId2; }
            set { fOriginId2 = value; }
        }

        public string OriginKey3
        {
            get { return fOriginId3; }
            set { fOriginId3 = value; }
        }

        public string OriginKey4
        {
            get { return fOriginId4; }
            set { fOriginId4 = value; }
        }

        public string OriginKey5
        {
            get { return fOriginId5; }
            set { fOriginId5 = value; }
        }

        /// <summary>
        /// Reads and writes fDocId, which starts at -1.
        /// </summary>
        public int RevisionNumber
        {
            get { return fDocId; }
            set { fDocId = value; }
        }

    }
}
