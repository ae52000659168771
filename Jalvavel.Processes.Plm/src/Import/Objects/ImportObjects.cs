/*
 * Holds two kinds of import record. Conversion pairs a project name and a drawing name with their
 * equivalents and a contract name, and reports which columns may be edited and which values are in
 * error through its interfaces. Customer_Import collects a customer's name, description and
 * address, either from CCam header entries or from a customer description, and then copies them
 * into customer, address and country rows with SetInRow. Neither class keeps state shared with the
 * other.
 */
using ValvoNia.Base.Data;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Address;
using NormeLin.Base.Country;
using NormeLin.Base.Customer;
using System;
using System.ComponentModel;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Import.Objects
{
        /// <summary>
        /// Maps a project and a drawing to equivalent names. Only the three *_EQUI columns are
        /// editable, and their setters store upper-case text, with null stored as the empty string.
        /// </summary>
        [DebuggerDisplay("Project={this.COM_NAM} => {this.COM_EQUI}, Drawing={this.DWG_NAM} => {this.DWG_EQUI} (Contract={this.CNT_EQUI})")]
    public class Conversion : IReadOnlyPropertyObject, IMandatoryPropertyObject, IDataErrorInfo
    {
        public string COM_NAM
        {
            get
            {
                return this.comName;
            }
            set
            {
                // A null value throws here, because ToString is called on it.
                this.comName = value.ToString();
            }
        }

        public string DWG_NAM
        {
            get
            {
                return this.dwgName;
            }
            set
            {
                this.dwgName = value.ToString();
            }
        }

        public string CNT_EQUI
        {
            get
            {
                return this.contractName;
            }
            set
            {
                if (value != null)
                {
                    // For example, "ab-12" is stored as "AB-12".
                    this.contractName = value.ToUpper();
                    return;
                }
                this.contractName = string.Empty;
            }
        }

        public string COM_EQUI
        {
            get
            {
                return this.comEqui;
            }
            set
            {
                if (value != null)
                {
                    this.comEqui = value.ToUpper();
                    return;
                }
                this.comEqui = string.Empty;
            }
        }

        public string DWG_EQUI
        {
            get
            {
                return this.dwgEqui;
            }
            set
            {
                if (value != null)
                {
                    this.dwgEqui = value.ToUpper();
                    return;
                }
                this.dwgEqui = string.Empty;
            }
        }

        /// <summary>
        /// Equivalents start equal to the names, and the contract name is the project name joined
        /// to CurrentCompany.ID by a dot. For example, "P1" and an ID "X" give "P1.X". Fields are
        /// assigned directly, so the setters' upper-casing and null handling do not apply here.
        /// </summary>
        public Conversion(string sAffaire, string sPlan)
        {
            string affaire = sAffaire;
            this.comEqui = (affaire);
            this.comName = (affaire);
            this.dwgEqui = (sPlan);
            this.dwgName = (sPlan);
            this.contractName = this.comName + "." + CurrentCompany.ID;
        }

        /// <summary>
        /// Like the two-argument constructor, except that the contract name is taken as given, with
        /// no upper-casing.
        /// </summary>
        public Conversion(string sAffaire, string sPlan, string sContract)
        {
            string affaire = sAffaire;
            this.comEqui = affaire;
            this.comName = affaire;
            this.dwgEqui = sPlan;
            this.dwgName = sPlan;
            this.contractName = sContract;
        }

        /// <summary>
        /// Two conversions are equal when their project and drawing names match after trimming, so
        /// " P1" equals "P1". The equivalents and the contract are ignored. The argument must be a
        /// Conversion, or the cast throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            Conversion conversion = (Conversion)obj;
            return this.COM_NAM.ToString().Trim() == conversion.COM_NAM.ToString().Trim() && this.DWG_NAM.ToString().Trim() == conversion.DWG_NAM.ToString().Trim();
        }

        /// <summary>
        /// ToString is not overridden here, so it returns the type name and every Conversion gets
        /// the same hash. Equality is then decided by Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string columnName)
        {
            // Returns false only for COM_EQUI, DWG_EQUI and CNT_EQUI. COM_NAM, DWG_NAM and any
            // other column name give true, so they are read-only.
            return columnName == "COM_NAM" || columnName == "DWG_NAM" || !(columnName == "COM_EQUI" || columnName == "DWG_EQUI" || columnName == "CNT_EQUI");
        }

        /// <summary>
        /// Every column is reported as mandatory, whatever its name.
        /// </summary>
        public bool IsMandatoryField(string columnName)
        {
            return true;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return true;
        }

        string IDataErrorInfo.Error
        {
            get
            {
                // The contract equivalent counts only when Param.Contract is true, while both
                // other equivalents always count. Only the exact empty string is an error, so a
                // value of spaces passes.
                if ((Param.Contract && this.CNT_EQUI == string.Empty) || this.COM_EQUI == string.Empty || this.DWG_EQUI == string.Empty)
                {
                    return Conversion_Error;
                }
                return null;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Applies the same rules as Error, but to one column at a time. Columns other than
                // the three equivalents never get an error.
                bool flag = false;
                if (!(columnName == "CNT_EQUI"))
                {
                    if (!(columnName == "COM_EQUI"))
                    {
                        if (columnName == "DWG_EQUI")
                        {
                            flag = (this.DWG_EQUI == string.Empty);
                        }
                    }
                    else
                    {
                        flag = (this.COM_EQUI == string.Empty);
                    }
                }
                else
                {
                    flag = (Param.Contract && this.CNT_EQUI == string.Empty);
                }
                if (flag)
                {
                    return Conversion_Error;
                }
                return null;
            }
        }

        private string comName;
        private string dwgName;
        private string contractName;
        private string comEqui;
        private string dwgEqui;

        /// <summary>
        /// Returned by both error checks as the same text for every failing column.
        /// </summary>
        private static string Conversion_Error = "Conversion_Error";

    }
    /// <summary>
    /// Customer data gathered for import. The name is fixed at construction and the other fields
    /// are set only through SetWithCam or SetWithCam3D.
    /// </summary>
    public class Customer_Import : IEquatable<Jalvavel.Processes.Plm.Import.Objects.Customer_Import>
    {
        public string CLI_NAM
        {
            get
            {
                return cliNam;
            }
            private set
            {
                cliNam = value;
            }
        }
        public string CLI_AD1
        {
            get
            {
                return cliAd1;
            }
            private set
            {
                cliAd1 = value;
            }
        }
        public string CLI_AD2
        {
            get
            {
                return cliAd2;
            }
            private set
            {
                cliAd2 = value;
            }
        }
        public string CLI_DES
        {
            get
            {
                return cliDes;
            }
            private set
            {
                cliDes = value;
            }
        }
        public string CLI_CIT
        {
            get
            {
                return cliCit;
            }
            private set
            {
                cliCit = value;
            }
        }
        public string CLI_ZIP
        {
            get
            {
                return cliZip;
            }
            private set
            {
                cliZip = value;
            }
        }
        public string CLI_TEL
        {
            get
            {
                return cliTel;
            }
            private set
            {
                cliTel = value;
            }
        }
        public string CLI_FAX
        {
            get
            {
                return cliFax;
            }
            private set
            {
                cliFax = value;
            }
        }
        public string CLI_EML
        {
            get
            {
                return cliEml;
            }
            private set
            {
                cliEml = value;
            }
        }
        public string CLI_CNT
        {
            get
            {
                return cliCnt;
            }
            private set
            {
                cliCnt = value;
            }
        }
        public string CLI_CTY
        {
            get
            {
                return cliCty;
            }
            private set
            {
                cliCty = value;
            }
        }

        /// <summary>
        /// Only the name is set here. Every other field keeps its empty-string default until a
        /// SetWith method runs.
        /// </summary>
        public Customer_Import(string cliNam)
        {
            this.cliNam = cliNam;
        }

        public bool AddressIsEmpty()
        {
            // Checks the nine address, contact and country fields. The name and description are
            // not checked, so a fresh object or one filled only by SetWithCam3D returns true.
            return string.IsNullOrEmpty(this.CLI_AD1) && string.IsNullOrEmpty(this.CLI_AD2) && string.IsNullOrEmpty(this.CLI_CIT) && string.IsNullOrEmpty(this.CLI_ZIP) && string.IsNullOrEmpty(this.CLI_CTY) && string.IsNullOrEmpty(this.CLI_TEL) && string.IsNullOrEmpty(this.CLI_FAX) && string.IsNullOrEmpty(this.CLI_CNT) && string.IsNullOrEmpty(this.CLI_EML);
        }

        public void SetWithCam(ValvoNia.Cad.Cam.CCam cam)
        {
            // Each field comes from a named header entry of the CCam. Note that CLI_AD2 reads
            // "ADRESSE" while CLI_AD1 reads "ADRESSE CLIENT". The country is the only read made
            // without a numeric second argument.
            this.CLI_DES = cam.ReadHead("LIGNE CLENTLIGNE FOURHEURE/JOUR", 31);
            this.CLI_AD2 = cam.ReadHead("ADRESSE", 31);
            this.CLI_AD1 = cam.ReadHead("ADRESSE CLIENT", 31);
            this.CLI_CIT = cam.ReadHead("VILLE", 31);
            this.CLI_ZIP = cam.ReadHead("CP", 15);
            this.CLI_TEL = cam.ReadHead("TELEPHONE", 31);
            this.CLI_FAX = cam.ReadHead("FAX", 31);
            this.CLI_EML = cam.ReadHead("EMAIL", 63);
            this.CLI_CNT = cam.ReadHead("CONTACT", 31);
            this.CLI_CTY = cam.ReadHead("PAYS");
        }

        public void SetWithCam3D(Customer customer)
        {
            // Only the description is set, and every other field keeps its current value. The
            // result comes from FormatStringName with 64 and true.
            this.CLI_DES = customer.Description.FormatStringName(64, true);
        }

        /// <summary>
        /// The customer row is required and always receives the name and description. The address
        /// and country rows are written only when passed, so a caller may update the customer row
        /// alone.
        /// </summary>
        public void SetInRow(Customer_Row customerRow, Address_Row addressRow = null, Country_Row countryRow = null)
        {
            customerRow.CLI_NAM = this.CLI_NAM;
            customerRow.CLI_DES = this.CLI_DES;
            if (addressRow != null)
            {
                addressRow.ADR_AD1 = this.CLI_AD1;
                addressRow.ADR_TEL = this.CLI_TEL;
                addressRow.ADR_AD2 = this.CLI_AD2;
                addressRow.ADR_CIT = this.CLI_CIT;
                addressRow.ADR_EML = this.CLI_EML;
                addressRow.ADR_ZIP = this.CLI_ZIP;
                addressRow.ADR_FAX = this.CLI_FAX;
                addressRow.ADR_CNT = this.CLI_CNT;
            }
            if (countryRow != null)
            {
                // The country field is written as the country row's name.
                countryRow.CTY_NAM = this.CLI_CTY;
            }
        }

        public bool Equals(Jalvavel.Processes.Plm.Import.Objects.Customer_Import customerImport)
        {
            // Equality uses the name alone, with an exact, case-sensitive compare. A null argument
            // throws.
            return this.CLI_NAM == customerImport.CLI_NAM;
        }

        public override int GetHashCode()
        {
            // As in Conversion, ToString is the type name, so every instance gets the same hash.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Every field starts as the empty string, so the getters return "" rather than null for
        /// fields never set. The name is the one field that the constructor can set to null.
        /// </summary>
        private string cliNam = string.Empty;
        private string cliAd1 = string.Empty;
        private string cliAd2 = string.Empty;
        private string cliDes = string.Empty;
        private string cliCit = string.Empty;
        private string cliZip = string.Empty;
        private string cliTel = string.Empty;
        private string cliFax = string.Empty;
        private string cliEml = string.Empty;
        private string cliCnt = string.Empty;
        private string cliCty = string.Empty;
    }
}
