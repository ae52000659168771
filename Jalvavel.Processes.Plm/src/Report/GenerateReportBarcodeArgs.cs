/*
 * Carries the inputs for a barcode report run: a session guid, a key field name with its key as a
 * string and as an object, a ManageGuid flag, extra parameters and a LabelResultList. Each
 * property just reads or writes its own backing field, with no checks or defaults.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Plm;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportBarcodeArgs
    {
        private string sessionGuid;
        private string keyFieldName;
        private string key;
        private object objKey;
        private bool _manageGuid;
        private string _extraParams;
        private LabelResultList labelResults;


        public string SessionGuid
        { 
            get => sessionGuid;
            set => sessionGuid = value;
        }


        public string KeyFieldName
        { 
            get => keyFieldName;
            set => keyFieldName = value;
        }

 
        /// <summary>
        /// Key and ObjKey are separate fields, and setting one leaves the other unchanged.
        /// </summary>
        public string Key
        { 
            get => key;
            set => key = value;
        }

        public object ObjKey
        {
            get => objKey;
            set => objKey = value;
        }
        
        public bool ManageGuid
        {
            get => _manageGuid;
            set => _manageGuid = value;
        }

        public string ExtraParams
        {
            get => _extraParams;
            set => _extraParams = value;
        }

        /// <summary>
        /// The label list is held by reference as given, and no copy is made.
        /// </summary>
        public LabelResultList LabelResults
        {
            get => labelResults;
            set => labelResults = value;
        }
    }
}
