/*
 * Holds a manual setup outcome as eight independent name strings, NameT1 through NameT8, plus one
 * Cutting value, and is marked serializable. Values arrive either through the full constructor or
 * by setting properties after the empty constructor. Both routes end in the same backing fields,
 * and no step checks or links the values, so any of them may be null or repeated.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    #region ManualSetupResult

    [Serializable]
    public class ManualSetupResult
    {
        #region Member variables

        private string _nameT1;

        private string _nameT2;

        private string _nameT3;

        private string _nameT4;

        private string _nameT5;

        private string _nameT6;

        private string _nameT7;

        private string _nameT8;

        private Cutting _cuttingTechno;

        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Leaves every name and CuttingTechno at null, so readers must expect unset values when an
        /// instance is filled property by property.
        /// </summary>
        public ManualSetupResult() { }

        public ManualSetupResult(string nameT1, string nameT2, string nameT3, string nameT4,
            string nameT5, string nameT6, string nameT7, string nameT8, Cutting cuttingTechno)
        {
            // Assigns through the properties rather than the fields, so any logic later added to a
            // setter also runs here; arguments are stored as given, null included.
            this.NameT1 = nameT1;
            this.NameT2 = nameT2;
            this.NameT3 = nameT3;
            this.NameT4 = nameT4;
            this.NameT5 = nameT5;
            this.NameT6 = nameT6;
            this.NameT7 = nameT7;
            this.NameT8 = nameT8;
            this.CuttingTechno = cuttingTechno;
        }

        #endregion

        #region Propreties
        
        public string NameT1
        {
            get { return _nameT1; }
            set { _nameT1 = value; }
        }

        
        public string NameT2
        {
            get { return _nameT2; }
            set { _nameT2 = value; }
        }

        
        public string NameT3
        {
            get { return _nameT3; }
            set { _nameT3 = value; }
        }

        
        public string NameT4
        {
            get { return _nameT4; }
            set { _nameT4 = value; }
        }

        
        public string NameT5
        {
            get { return _nameT5; }
            set { _nameT5 = value; }
        }

        
        public string NameT6
        {
            get { return _nameT6; }
            set { _nameT6 = value; }
        }

        
        public string NameT7
        {
            get { return _nameT7; }
            set { _nameT7 = value; }
        }

        
        public string NameT8
        {
            get { return _nameT8; }
            set { _nameT8 = value; }
        }

        public Cutting CuttingTechno
        {
            get { return _cuttingTechno; }
            set { _cuttingTechno = value; }
        }

        #endregion


    }
    #endregion
}
