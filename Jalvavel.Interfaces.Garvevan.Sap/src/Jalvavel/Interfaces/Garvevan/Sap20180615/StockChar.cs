namespace Jalvavel.Interfaces.Garvevan.Sap20180615 {
    using System.Data.Services.Common;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [EntitySet("StockCharSet")]
    [DataServiceKey(new string[] {
            "Werks",
            "Matnr",
            "Chart",
            "SymbolId"})]
    public class StockChar : INotifyPropertyChanged {
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Werks;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Matnr;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Chart;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _SymbolId;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Dimen;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Atfor;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Atnam;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Atbez;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Atwrt;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private double _Atflv;
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static StockChar CreateStockChar(string werks, string matnr, string chart, string symbolId, string dimen, string atfor, string atnam, string atbez, string atwrt, double atflv) {
            return new StockChar() {
                    Werks = werks, 
                    Matnr = matnr, 
                    Chart = chart, 
                    SymbolId = symbolId, 
                    Dimen = dimen, 
                    Atfor = atfor, 
                    Atnam = atnam, 
                    Atbez = atbez, 
                    Atwrt = atwrt, 
                    Atflv = atflv};
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Werks {
            get {
                return this._Werks;
            }
            set {
                this._Werks = value;
                this.OnPropertyChanged(fk.aoi(33461));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Matnr {
            get {
                return this._Matnr;
            }
            set {
                this._Matnr = value;
                this.OnPropertyChanged(fk.aoi(33481));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Chart {
            get {
                return this._Chart;
            }
            set {
                this._Chart = value;
                this.OnPropertyChanged(fk.aoi(33475));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string SymbolId {
            get {
                return this._SymbolId;
            }
            set {
                this._SymbolId = value;
                this.OnPropertyChanged(fk.aoi(33501));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Dimen {
            get {
                return this._Dimen;
            }
            set {
                this._Dimen = value;
                this.OnPropertyChanged(fk.aoi(33492));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Atfor {
            get {
                return this._Atfor;
            }
            set {
                this._Atfor = value;
                this.OnPropertyChanged(fk.aoi(33518));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Atnam {
            get {
                return this._Atnam;
            }
            set {
                this._Atnam = value;
                this.OnPropertyChanged(fk.aoi(33278));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Atbez {
            get {
                return this._Atbez;
            }
            set {
                this._Atbez = value;
                this.OnPropertyChanged(fk.aoi(33039));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Atwrt {
            get {
                return this._Atwrt;
            }
            set {
                this._Atwrt = value;
                this.OnPropertyChanged(fk.aoi(33033));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public double Atflv {
            get {
                return this._Atflv;
            }
            set {
                this._Atflv = value;
                this.OnPropertyChanged(fk.aoi(33027));
            }
        }
        
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
}
