using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.Services;
using System.Data.Services.Client;
using System.Data.Services.Common;

namespace Jalvavel.Interfaces.Garvevan.Sap20180615
{
    /// <summary>
    /// The entity type Odp.
    /// </summary>
    /// <KeyProperties>The key properties of Odp are: Aufnr </KeyProperties>
    [EntitySet("OdpSet")]
    [DataServiceKey("Aufnr")]
    public class Odp : INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new Odp object.
        /// </summary>
        /// <param name="aufnr">Initial value of Aufnr.</param>
        /// <param name="kwmeng">Initial value of Kwmeng.</param>
        /// <param name="vrkme">Initial value of Vrkme.</param>
        /// <param name="werks">Initial value of Werks.</param>
        /// <param name="auart">Initial value of Auart.</param>
        /// <param name="plnbez">Initial value of Plnbez.</param>
        /// <param name="zzNestingId">Initial value of ZzNestingId.</param>
        /// <param name="zzEsfMarca">Initial value of ZzEsfMarca.</param>
        /// <param name="zzEsfPos">Initial value of ZzEsfPos.</param>
        /// <param name="zzScrapWt">Initial value of ZzScrapWt.</param>
        /// <param name="zzScrapWtUm">Initial value of ZzScrapWtUm.</param>
        /// <param name="zzRisLungUm">Initial value of ZzRisLungUm.</param>
        /// <param name="zzRisLung1">Initial value of ZzRisLung1.</param>
        /// <param name="zzRisLung2">Initial value of ZzRisLung2.</param>
        /// <param name="zzRisLung3">Initial value of ZzRisLung3.</param>
        /// <param name="zzRisLarg1">Initial value of ZzRisLarg1.</param>
        /// <param name="zzRisLarg2">Initial value of ZzRisLarg2.</param>
        /// <param name="zzRisLarg3">Initial value of ZzRisLarg3.</param>
        /// <param name="zzRisDiam1">Initial value of ZzRisDiam1.</param>
        /// <param name="zzRisDiam2">Initial value of ZzRisDiam2.</param>
        /// <param name="zzRisDiam3">Initial value of ZzRisDiam3.</param>
        /// <param name="zzOdpModel">Initial value of ZzOdpModel.</param>
        /// <param name="gltrp">Initial value of Gltrp.</param>
        /// <param name="gstrp">Initial value of Gstrp.</param>
        /// <param name="kdauf">Initial value of Kdauf.</param>
        /// <param name="kdpos">Initial value of Kdpos.</param>
        /// <param name="gamng">Initial value of Gamng.</param>
        /// <param name="gmein">Initial value of Gmein.</param>
        /// <param name="sttxt">Initial value of Sttxt.</param>
        /// <param name="aprio">Initial value of Aprio.</param>
        /// <param name="kunnr">Initial value of Kunnr.</param>
        /// <param name="name1">Initial value of Name1.</param>
        /// <param name="ernam">Initial value of Ernam.</param>
        /// <param name="audat">Initial value of Audat.</param>
        /// <param name="atrkz">Initial value of Atrkz.</param>
        /// <param name="changedTimestamp">Initial value of ChangedTimestamp.</param>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Odp CreateOdp(global::System.String aufnr, global::System.Decimal kwmeng, global::System.String vrkme, global::System.String werks, global::System.String auart, global::System.String plnbez, global::System.String zzNestingId, global::System.String zzEsfMarca, global::System.String zzEsfPos, global::System.Decimal zzScrapWt, global::System.String zzScrapWtUm, global::System.String zzRisLungUm, global::System.Decimal zzRisLung1, global::System.Decimal zzRisLung2, global::System.Decimal zzRisLung3, global::System.Decimal zzRisLarg1, global::System.Decimal zzRisLarg2, global::System.Decimal zzRisLarg3, global::System.Decimal zzRisDiam1, global::System.Decimal zzRisDiam2, global::System.Decimal zzRisDiam3, global::System.String zzOdpModel, global::System.String gltrp, global::System.String gstrp, global::System.String kdauf, global::System.String kdpos, global::System.Decimal gamng, global::System.String gmein, global::System.String sttxt, global::System.String aprio, global::System.String kunnr, global::System.String name1, global::System.String ernam, global::System.String audat, global::System.String atrkz, global::System.String changedTimestamp)
        {
            Odp odp = new Odp();
            odp.Aufnr = aufnr;
            odp.Kwmeng = kwmeng;
            odp.Vrkme = vrkme;
            odp.Werks = werks;
            odp.Auart = auart;
            odp.Plnbez = plnbez;
            odp.ZzNestingId = zzNestingId;
            odp.ZzEsfMarca = zzEsfMarca;
            odp.ZzEsfPos = zzEsfPos;
            odp.ZzScrapWt = zzScrapWt;
            odp.ZzScrapWtUm = zzScrapWtUm;
            odp.ZzRisLungUm = zzRisLungUm;
            odp.ZzRisLung1 = zzRisLung1;
            odp.ZzRisLung2 = zzRisLung2;
            odp.ZzRisLung3 = zzRisLung3;
            odp.ZzRisLarg1 = zzRisLarg1;
            odp.ZzRisLarg2 = zzRisLarg2;
            odp.ZzRisLarg3 = zzRisLarg3;
            odp.ZzRisDiam1 = zzRisDiam1;
            odp.ZzRisDiam2 = zzRisDiam2;
            odp.ZzRisDiam3 = zzRisDiam3;
            odp.ZzOdpModel = zzOdpModel;
            odp.Gltrp = gltrp;
            odp.Gstrp = gstrp;
            odp.Kdauf = kdauf;
            odp.Kdpos = kdpos;
            odp.Gamng = gamng;
            odp.Gmein = gmein;
            odp.Sttxt = sttxt;
            odp.Aprio = aprio;
            odp.Kunnr = kunnr;
            odp.Name1 = name1;
            odp.Ernam = ernam;
            odp.Audat = audat;
            odp.Atrkz = atrkz;
            odp.ChangedTimestamp = changedTimestamp;
            return odp;
        }
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Aufnr in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Aufnr
        {
            get
            {
                return this._Aufnr;
            }
            set
            {
                this._Aufnr = value;
                this.OnPropertyChanged("Aufnr");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Aufnr;
    
        /// <summary>
        /// There are no comments for Kwmeng in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal Kwmeng
        {
            get
            {
                return this._Kwmeng;
            }
            set
            {
                this._Kwmeng = value;
                this.OnPropertyChanged("Kwmeng");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _Kwmeng;
    
        /// <summary>
        /// There are no comments for Vrkme in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Vrkme
        {
            get
            {
                return this._Vrkme;
            }
            set
            {
                this._Vrkme = value;
                this.OnPropertyChanged("Vrkme");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Vrkme;
    
        /// <summary>
        /// There are no comments for Werks in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Werks
        {
            get
            {
                return this._Werks;
            }
            set
            {
                this._Werks = value;
                this.OnPropertyChanged("Werks");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Werks;
    
        /// <summary>
        /// There are no comments for Auart in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Auart
        {
            get
            {
                return this._Auart;
            }
            set
            {
                this._Auart = value;
                this.OnPropertyChanged("Auart");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Auart;
    
        /// <summary>
        /// There are no comments for Plnbez in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Plnbez
        {
            get
            {
                return this._Plnbez;
            }
            set
            {
                this._Plnbez = value;
                this.OnPropertyChanged("Plnbez");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Plnbez;
    
        /// <summary>
        /// There are no comments for ZzNestingId in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ZzNestingId
        {
            get
            {
                return this._ZzNestingId;
            }
            set
            {
                this._ZzNestingId = value;
                this.OnPropertyChanged("ZzNestingId");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ZzNestingId;
    
        /// <summary>
        /// There are no comments for ZzEsfMarca in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ZzEsfMarca
        {
            get
            {
                return this._ZzEsfMarca;
            }
            set
            {
                this._ZzEsfMarca = value;
                this.OnPropertyChanged("ZzEsfMarca");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ZzEsfMarca;
    
        /// <summary>
        /// There are no comments for ZzEsfPos in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ZzEsfPos
        {
            get
            {
                return this._ZzEsfPos;
            }
            set
            {
                this._ZzEsfPos = value;
                this.OnPropertyChanged("ZzEsfPos");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ZzEsfPos;
    
        /// <summary>
        /// There are no comments for ZzScrapWt in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzScrapWt
        {
            get
            {
                return this._ZzScrapWt;
            }
            set
            {
                this._ZzScrapWt = value;
                this.OnPropertyChanged("ZzScrapWt");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzScrapWt;
    
        /// <summary>
        /// There are no comments for ZzScrapWtUm in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ZzScrapWtUm
        {
            get
            {
                return this._ZzScrapWtUm;
            }
            set
            {
                this._ZzScrapWtUm = value;
                this.OnPropertyChanged("ZzScrapWtUm");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ZzScrapWtUm;
    
        /// <summary>
        /// There are no comments for ZzRisLungUm in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ZzRisLungUm
        {
            get
            {
                return this._ZzRisLungUm;
            }
            set
            {
                this._ZzRisLungUm = value;
                this.OnPropertyChanged("ZzRisLungUm");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ZzRisLungUm;
    
        /// <summary>
        /// There are no comments for ZzRisLung1 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisLung1
        {
            get
            {
                return this._ZzRisLung1;
            }
            set
            {
                this._ZzRisLung1 = value;
                this.OnPropertyChanged("ZzRisLung1");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisLung1;
    
        /// <summary>
        /// There are no comments for ZzRisLung2 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisLung2
        {
            get
            {
                return this._ZzRisLung2;
            }
            set
            {
                this._ZzRisLung2 = value;
                this.OnPropertyChanged("ZzRisLung2");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisLung2;
    
        /// <summary>
        /// There are no comments for ZzRisLung3 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisLung3
        {
            get
            {
                return this._ZzRisLung3;
            }
            set
            {
                this._ZzRisLung3 = value;
                this.OnPropertyChanged("ZzRisLung3");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisLung3;
    
        /// <summary>
        /// There are no comments for ZzRisLarg1 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisLarg1
        {
            get
            {
                return this._ZzRisLarg1;
            }
            set
            {
                this._ZzRisLarg1 = value;
                this.OnPropertyChanged("ZzRisLarg1");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisLarg1;
    
        /// <summary>
        /// There are no comments for ZzRisLarg2 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisLarg2
        {
            get
            {
                return this._ZzRisLarg2;
            }
            set
            {
                this._ZzRisLarg2 = value;
                this.OnPropertyChanged("ZzRisLarg2");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisLarg2;
    
        /// <summary>
        /// There are no comments for ZzRisLarg3 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisLarg3
        {
            get
            {
                return this._ZzRisLarg3;
            }
            set
            {
                this._ZzRisLarg3 = value;
                this.OnPropertyChanged("ZzRisLarg3");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisLarg3;
    
        /// <summary>
        /// There are no comments for ZzRisDiam1 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisDiam1
        {
            get
            {
                return this._ZzRisDiam1;
            }
            set
            {
                this._ZzRisDiam1 = value;
                this.OnPropertyChanged("ZzRisDiam1");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisDiam1;
    
        /// <summary>
        /// There are no comments for ZzRisDiam2 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisDiam2
        {
            get
            {
                return this._ZzRisDiam2;
            }
            set
            {
                this._ZzRisDiam2 = value;
                this.OnPropertyChanged("ZzRisDiam2");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisDiam2;
    
        /// <summary>
        /// There are no comments for ZzRisDiam3 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal ZzRisDiam3
        {
            get
            {
                return this._ZzRisDiam3;
            }
            set
            {
                this._ZzRisDiam3 = value;
                this.OnPropertyChanged("ZzRisDiam3");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _ZzRisDiam3;
    
        /// <summary>
        /// There are no comments for ZzOdpModel in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ZzOdpModel
        {
            get
            {
                return this._ZzOdpModel;
            }
            set
            {
                this._ZzOdpModel = value;
                this.OnPropertyChanged("ZzOdpModel");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ZzOdpModel;
    
        /// <summary>
        /// There are no comments for Gltrp in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Gltrp
        {
            get
            {
                return this._Gltrp;
            }
            set
            {
                this._Gltrp = value;
                this.OnPropertyChanged("Gltrp");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Gltrp;
    
        /// <summary>
        /// There are no comments for Gstrp in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Gstrp
        {
            get
            {
                return this._Gstrp;
            }
            set
            {
                this._Gstrp = value;
                this.OnPropertyChanged("Gstrp");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Gstrp;
    
        /// <summary>
        /// There are no comments for Kdauf in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Kdauf
        {
            get
            {
                return this._Kdauf;
            }
            set
            {
                this._Kdauf = value;
                this.OnPropertyChanged("Kdauf");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Kdauf;
    
        /// <summary>
        /// There are no comments for Kdpos in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Kdpos
        {
            get
            {
                return this._Kdpos;
            }
            set
            {
                this._Kdpos = value;
                this.OnPropertyChanged("Kdpos");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Kdpos;
    
        /// <summary>
        /// There are no comments for Gamng in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.Decimal Gamng
        {
            get
            {
                return this._Gamng;
            }
            set
            {
                this._Gamng = value;
                this.OnPropertyChanged("Gamng");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.Decimal _Gamng;
    
        /// <summary>
        /// There are no comments for Gmein in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Gmein
        {
            get
            {
                return this._Gmein;
            }
            set
            {
                this._Gmein = value;
                this.OnPropertyChanged("Gmein");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Gmein;
    
        /// <summary>
        /// There are no comments for Sttxt in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Sttxt
        {
            get
            {
                return this._Sttxt;
            }
            set
            {
                this._Sttxt = value;
                this.OnPropertyChanged("Sttxt");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Sttxt;
    
        /// <summary>
        /// There are no comments for Aprio in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Aprio
        {
            get
            {
                return this._Aprio;
            }
            set
            {
                this._Aprio = value;
                this.OnPropertyChanged("Aprio");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Aprio;
    
        /// <summary>
        /// There are no comments for Kunnr in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Kunnr
        {
            get
            {
                return this._Kunnr;
            }
            set
            {
                this._Kunnr = value;
                this.OnPropertyChanged("Kunnr");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Kunnr;
    
        /// <summary>
        /// There are no comments for Name1 in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Name1
        {
            get
            {
                return this._Name1;
            }
            set
            {
                this._Name1 = value;
                this.OnPropertyChanged("Name1");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Name1;
    
        /// <summary>
        /// There are no comments for Ernam in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Ernam
        {
            get
            {
                return this._Ernam;
            }
            set
            {
                this._Ernam = value;
                this.OnPropertyChanged("Ernam");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Ernam;
    
        /// <summary>
        /// There are no comments for Audat in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Audat
        {
            get
            {
                return this._Audat;
            }
            set
            {
                this._Audat = value;
                this.OnPropertyChanged("Audat");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Audat;
    
        /// <summary>
        /// There are no comments for Atrkz in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String Atrkz
        {
            get
            {
                return this._Atrkz;
            }
            set
            {
                this._Atrkz = value;
                this.OnPropertyChanged("Atrkz");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _Atrkz;
    
        /// <summary>
        /// There are no comments for ChangedTimestamp in the schema.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public global::System.String ChangedTimestamp
        {
            get
            {
                return this._ChangedTimestamp;
            }
            set
            {
                this._ChangedTimestamp = value;
                this.OnPropertyChanged("ChangedTimestamp");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private global::System.String _ChangedTimestamp;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<Com> OdpToComNav
        {
            get
            {
                return this._OdpToComNav;
            }
            set
            {
                this._OdpToComNav = value;
                this.OnPropertyChanged("OdpToComNav");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<Com> _OdpToComNav = new DataServiceCollection<Com>(null, TrackingMode.None);
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<Char> OdpToCharNav
        {
            get
            {
                return this._OdpToCharNav;
            }
            set
            {
                this._OdpToCharNav = value;
                this.OnPropertyChanged("OdpToCharNav");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<Char> _OdpToCharNav = new DataServiceCollection<Char>(null, TrackingMode.None);
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<Ope> OdpToOpeNav
        {
            get
            {
                return this._OdpToOpeNav;
            }
            set
            {
                this._OdpToOpeNav = value;
                this.OnPropertyChanged("OdpToOpeNav");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<Ope> _OdpToOpeNav = new DataServiceCollection<Ope>(null, TrackingMode.None);
    
        /// <summary>
        /// No documentation available.
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public DataServiceCollection<OpeCnf> OdpToOpeCnfNav
        {
            get
            {
                return this._OdpToOpeCnfNav;
            }
            set
            {
                this._OdpToOpeCnfNav = value;
                this.OnPropertyChanged("OdpToOpeCnfNav");
            }
        }
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private DataServiceCollection<OpeCnf> _OdpToOpeCnfNav = new DataServiceCollection<OpeCnf>(null, TrackingMode.None);

        #endregion
        /// <summary>
        /// This event is raised when the value of the property is changed
        /// </summary>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// The value of the property is changed
        /// </summary>
        /// <param name="property">property name</param>
        [GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(String property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

}
