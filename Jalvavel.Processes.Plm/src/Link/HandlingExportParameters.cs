/*
 * Carries the parameters for exporting processing work: a selection id, a mef id and name, lists
 * of nesting, bar and ws ids, lot order and total, a cnw code, a modality, a bar length and a bar
 * cst value. The full constructor fills every scalar and wraps its single nesting and bar ids in
 * one-element lists. The minimal constructor sets only the mef id, the mef name and an optional
 * nesting list. Anything a constructor does not set keeps its sentinel default (-1, NaN or an
 * empty string), or stays null for the lists.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Link
{
    /// <summary>
    /// Oggetto usato per gestire i parametri per esportare le lavorazioni
    /// </summary>
    public class HandlingExportParameters : ILinkExportParameters
    {

        //Selection Id
        private int selectionId = -1;
        /// <summary>
        /// No constructor sets this, so it stays -1 until a caller assigns it.
        /// </summary>
        public int SelectionId
        {
            get
            {
                return selectionId;
            }
            set
            {
                selectionId = value;
            }
        }
        
        /// <summary>
        /// Id dell'mef
        /// </summary>
        private int mefId = -1;

        private List<int> nestingIdList;
        /// <summary>
        /// This can be null: the minimal constructor's nestingIdList parameter defaults to null and
        /// is stored as given.
        /// </summary>
        public List<int> NestingIdList
        {
            get
            {
                return nestingIdList;
            }
            set
            {
                nestingIdList = value;
            }
        }

        private List<int> barIdList;
        /// <summary>
        /// This is null after the minimal constructor, because only the full constructor creates
        /// it.
        /// </summary>
        public List<int> BarIdList
        {
            get
            {
                return barIdList;
            }
            set
            {
                barIdList = value;
            }
        }
        
        private List<int> wsIdList;
        /// <summary>
        /// No constructor creates this list, so readers must expect null until it is assigned.
        /// </summary>
        public List<int> WsIdList
        {
            get
            {
                return wsIdList;
            }
            set
            {
                wsIdList = value;
            }
        }

        public int MefId
        {
            get
            {
                return mefId;
            }
            set
            {
                mefId = value;
            }
        }

        private string mefName = "";
        public string MefName
        {
            get
            {
                return mefName;
            }
            set
            {
                mefName = value;
            }
        }

        private int lotOrd = -1;
        public int LotOrd
        {
            get
            {
                return lotOrd;
            }
            set
            {
                lotOrd = value;
            }
        }

        private int lotTot = -1;
        public int LotTot
        {
            get
            {
                return lotTot;
            }
            set
            {
                lotTot = value;
            }
        }

        private int cnwCode = -1;

        public int CnwCode
        {
            get
            {
                return cnwCode;
            }
            set
            {
                cnwCode = value;
            }
        }

        private int modality = -1;
        public int Modality
        {
            get
            {
                return modality;
            }
            set
            {
                modality = value;
            }
        }

        /// <summary>
        /// NaN marks an unset length; any == comparison with NaN is false, so test with
        /// double.IsNaN.
        /// </summary>
        private double barLen = double.NaN;
        public double BarLen
        {
            get
            {
                return barLen;
            }
            set
            {
                barLen = value;
            }
        }

        /// <summary>
        /// The default is empty, but the full constructor stores whatever it receives, including
        /// null.
        /// </summary>
        private string barCst = String.Empty;
        public string BarCst
        {
            get
            {
                return barCst;
            }
            set
            {
                barCst = value;
            }
        }


        //costruttore completo
        public HandlingExportParameters(
            int mefId, 
            string mefName,             
            int nestingId, 
            int barId,
            int lotOrd, 
            int lotTot,
            int cnwCode, 
            int modality,
            double barLen, 
            string barCst
            )
        {
            // Every scalar argument is copied as given, with no range checks; SelectionId and
            // WsIdList keep their defaults.
            this.mefId = mefId;
            this.mefName = mefName;
            this.lotOrd = lotOrd;
            this.lotTot = lotTot;
            this.cnwCode = cnwCode;
            this.modality = modality;
            this.barLen = barLen;
            this.barCst = barCst;

            //inserisco nesting e bar in lista
            this.NestingIdList = new List<int> { nestingId };
            // Like the nesting id, the bar id becomes a one-element list, so a caller passing -1
            // gets a list holding -1, not an empty list.
            this.BarIdList = new List<int> { barId };

            return;
        }


        //costruttore minimale
        public HandlingExportParameters(
                int mefId, 
                string mefName,
                List<int> nestingIdList = null)
        {
            // Only the mef fields and the nesting list are set here. LotOrd, LotTot, CnwCode and
            // Modality stay -1, BarLen stays NaN and BarCst stays empty. The caller's list
            // reference is stored, so later changes to it are visible here.
            this.mefId = mefId;
            this.mefName = mefName;

            //inserisco lista nesting
            this.NestingIdList = nestingIdList;

            return;
        }
    }
}
