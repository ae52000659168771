/*
 * Wraps one data row of a monitoring record and exposes its columns as untyped object properties,
 * each reading or writing the base Row indexer with a key string from iwe. The getter and setter
 * of one property pass different numbers to iwe. LMM_ID can only be read. SetDefaultValue fills a
 * new row with the current time for both dates and zero for the duration.
 */
using NormeLin;
using static lm;
using Jalvavel.Logic.Objects.Base;


using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace NormeLin.Plm.Feedback.Fabdet_Monitor
{
    [DebuggerDisplay("LMM_ID={this.LMM_ID}, LMF_ID={this.LMF_ID}, LMM_QTY={this.LMM_QTY}, LMM_TYP={this.LMM_TYP}")]
    public partial class Fabdet_Monitor_Row : Row
    {
        /// <summary>
        /// Only a getter is declared, so code can read this column through the wrapper but cannot
        /// assign it.
        /// </summary>
        public object LMM_ID { get { return this[iwe(1637900)]; } }

        public object LMF_ID { get { return this[iwe(1637891)]; } set { this[iwe(1637914)] = value; } }

        public object WS_ID { get { return this[iwe(1637905)]; } set { this[iwe(1637911)] = value; } }

        public object LMM_QTY { get { return this[iwe(1606125)]; } set { this[iwe(1606117)] = value; } }

        public object LMM_TYP { get { return this[iwe(1606141)]; } set { this[iwe(1606133)] = value; } }

        public object LMM_DAT_START { get { return this[iwe(1606093)]; } set { this[iwe(1606107)] = value; } }

        public object LMM_DAT_END { get { return this[iwe(1606064)]; } set { this[iwe(1606016)] = value; } }

        public object LMM_DUR { get { return this[iwe(1606044)]; } set { this[iwe(1606036)] = value; } }

        public Fabdet_Monitor_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Fabdet_Monitor_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {

            // Each assignment reads the clock separately, so start and end need not hold exactly
            // the same value.
            LMM_DAT_END = DateTime.Now;
            
            {


                LMM_DAT_START = DateTime.Now;
                

                LMM_DUR = 0;
                

                
            }
            
        }
    }
}
