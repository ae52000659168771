/*
 * Holds the settings for a SollaVio import. Several flags are forwarded to a DstvOptions instance
 * built in the constructor, while others are kept in local fields. A workstation code table maps
 * codes to workstation names, and a built-in default is used when none is configured. ImportState
 * carries a fabjob name, a nesting scope and a nesting row.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Taken from Param.Unite when the object is created. Unit uses new, so it hides the base
        /// member, and code holding a base-type reference does not see this value.
        /// </summary>
        ValvoNia.Base.Enums.Unite unit = Param.Unite;
        /// <summary>
        /// This import type never deletes imported files, whatever the base settings say.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;
        public bool Scribing
        {
            // The dstvOptions-backed properties depend on the instance the constructor creates, so
            // they fail if dstvOptions is later set to null.
            get { return dstvOptions.Scribing; }
            set { dstvOptions.Scribing = value; }
        }
        public bool Scribing_ko
        {
            get { return dstvOptions.ScribingKo; }
            set { dstvOptions.ScribingKo = value; }
        }

        public new ValvoNia.Base.Enums.Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        WsCodesList wsCodesList;
        public WsCodesList WsCodesList
        {
            get { return wsCodesList; }
            set { wsCodesList = value; }
        }


        public bool TopFlangeClockwiseRadius
        {
            get { return dstvOptions.TopFlangeClockwiseRadius; }
            set { dstvOptions.TopFlangeClockwiseRadius = value; }
        }

        public SortableBindingList<ValvoNia.Cad.Dstv.PrefixCategoryLink> PrefixCategoryLinkList
        {
            get { return dstvOptions.PrefixCategoryLinkList; }
            set { dstvOptions.PrefixCategoryLinkList = value; }
        }

        bool useLotInsteadOfMainMark;
        public bool UseLotInsteadOfMainMark {
            get { return useLotInsteadOfMainMark; }
            set { useLotInsteadOfMainMark = value; }
        }
        bool keepImportedStock;
        public bool KeepImportedStock
        {
            get { return keepImportedStock; }
            set { keepImportedStock = value; }
        }

        internal ValvoNia.Cad.Dstv.DstvOptions dstvOptions;
        public ImportOptions() : base()
        {
            dstvOptions = new ValvoNia.Cad.Dstv.DstvOptions();
        }
        /// <summary>
        /// A missing or empty table is replaced with the defaults and stored, so later reads of
        /// WsCodesList return that same list.
        /// </summary>
        public WsCodesList GetWsCodesList()
        {
            if (wsCodesList == null || wsCodesList.Count == 0)
                wsCodesList = WsCodesList.GetDefault();
            return wsCodesList;
        }       
    }

    public class WsCodes
    {
        [XmlAttribute("WsName")]
        public string WsName { get; set; }

        [XmlArray("Codes")]
        [XmlArrayItem("Code")]
        public List<string> Codes { get; set; }
        public WsCodes() : base()
        {
            Codes = new List<string>(); ;
        }

        public override string ToString()
        {
            // For example, WsName "B7RH" with codes 2, 32 and 82 gives "B7RH (2, 32, 82)".
            return $"{WsName} ({string.Join(", ",Codes)})";
        }
    }

    public class WsCodesList : List<WsCodes>
    {
        public static WsCodesList GetDefault()
        {
            return new WsCodesList()
            {
                new WsCodes(){ WsName = "B7RH", Codes = new() { "2", "32", "82" }  },
                new WsCodes(){ WsName = "B6RH", Codes = new() { "3", "7", "33", "53" }  },
                new WsCodes(){ WsName = "B7LH", Codes = new() { "31", "16", "37" }  },
                new WsCodes(){ WsName = "B6LH", Codes = new() { "12", "13", "15", "17", "22" }  },

            };
        }
        public string GetWsName(string code)
        {
            // Returns the name of the first entry whose codes contain an exact string match, or
            // null if none does. With the defaults, "33" gives "B6RH" and "4" gives null.
            var match = Find((d) => d.Codes.Contains(code));
            if (match != null)
            {
                return match.WsName;
            }
            return null;
        }
    }





    internal class ImportState
    {
        public string FabjobName { get; set; }
        public int NestingScope { get; set; }
        public NormeLin.Plm.Nesting.Nesting_Row NestingRow { get; set; }
    }



}
