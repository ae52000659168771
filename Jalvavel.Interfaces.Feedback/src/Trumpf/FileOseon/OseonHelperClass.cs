/*
 * Reads nesting and part-list XML files into FeedbackMainClass and FeedbackPart objects, and
 * splits each nest's processing time over its parts. ReadNesting builds one feedback object per
 * nest element, with its sheet data and part list. LoadAllPartXml loads the part-list documents of
 * a folder, and GetPartData uses GetPartNode to match each part to an entry by order and part
 * number and copy the operator. ComputePartsTime needs the Qty, Pds and ProcessingTime values that
 * ReadNesting sets. GetMaterialCodes resolves profile and material names from a link row's option
 * XML to database ids, and GetInnerText is the shared reader for child elements and attributes in
 * every method.
 */
namespace Jalvavel.Interfaces.Feedback.Trumpf.FileOseon
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Link;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using Jalvavel.Interfaces.Feedback.Trumpf.Oseon;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Xml;

    /// <summary>
    /// ImportProcessTherme fdbNesting-ből származó adat és bizonyos statisztikák számításhoz kapcsolódó static metódus-ok
    /// </summary>
    internal static class OseonHelperClass
    {

        #region GetMaterialCodes

        /// <summary>
        /// Röteg nyersanyag azonosítók kigyüjtése a lap xml-jabol
        /// </summary>
        /// <param name="importId">Link azonosíto</param>
        /// <returns>Nyersanyag azonosítók, ha nem sikerült akkor null</returns>
        public static List<OseonMaterialCode> GetMaterialCodes(int importId)
        {
            // Filled only with entries whose profile and material names both resolve to ids; an
            // empty list is turned into null at the end.
            List<OseonMaterialCode> bradavanRet = new List<OseonMaterialCode>();
            
            // If no link row exists for the id, the parsing is skipped and the method falls
            // through to the empty-list check, so it returns null.
            Link_Row lRow = Link_Factory.GetById(importId).GetFirst();
            if (lRow != null)
            {
                // Any failure while parsing the option XML or loading the lookup tables returns
                // null, the same result as finding no usable entry.
                try
                {
                    XmlDocument docSettings = new XmlDocument();
                    docSettings.LoadXml(lRow.LNK_OPT.ToString());
                    // Without this node the loop never runs and the result is null.
                    XmlNode nodeProfiles = docSettings.DocumentElement.SelectSingleNode(FileOseonConstants.OJ_GAMKOD);
                    if (nodeProfiles != null)
                    {
                        // Both tables are loaded once, before the loop, so each entry is resolved
                        // against the same in-memory snapshot and not with a query per entry.
                        Profile_Table profileT = Profile_Factory.GetAllIdAndName();
                        Material_Table materialT = Material_Factory.GetAll();
                        foreach (XmlNode node in nodeProfiles.ChildNodes)
                        {
                            // Only element children with the expected name count; text, comments
                            // and other elements are ignored.
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                if (node.Name == FileOseonConstants.OJ_MATACIK)
                                {
                                    OseonMaterialCode code = new OseonMaterialCode();
                                    // All three values are read from child elements, not
                                    // attributes, and come back as empty strings when missing.
                                    code.Code = GetInnerText(node, FileOseonConstants.OJ_NYERSANYAG, false);
                                    code.PrfNam = GetInnerText(node, FileOseonConstants.OJ_PROFIL, false);
                                    code.MatNam = GetInnerText(node, FileOseonConstants.OJ_ANYAGNAME, false);
                                    try
                                    {
                                        // An empty profile name drops the entry without a warning,
                                        // while a name that is not found drops it with a warning
                                        // naming it.
                                        if (!string.IsNullOrEmpty(code.PrfNam))
                                        {
                                            // The filter expression is built by putting the
                                            // profile name between a fixed prefix and a closing
                                            // quote; the first matching row supplies the id.
                                            Profile_Row pRow = profileT.SelectFirst(FileOseonConstants.OJ_NEWLINEDEF_TBNAME + code.PrfNam + FileOseonConstants.FICS_QUOTE);
                                            if (pRow != null)
                                            {
                                                code.PrfId = pRow.PRF_ID.ToInt32();
                                            }
                                            else
                                            {
                                                Log.WriteLog(LogEventType.Warning, FileOseonConstants.OJ_NOPRF + code.PrfNam, "", "");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                        // Checked only after the profile resolved, so an entry
                                        // missing both names produces at most the profile warning.
                                        if (!string.IsNullOrEmpty(code.MatNam))
                                        {
                                            Material_Row mRow = materialT.SelectFirst(FileOseonConstants.OJ_NEWLINE_MNAME + code.MatNam + FileOseonConstants.FICS_QUOTE);
                                            if (mRow != null)
                                            {
                                                code.MatId = mRow.MAT_ID.ToInt32();
                                            }
                                            else
                                            {
                                                Log.WriteLog(LogEventType.Warning, FileOseonConstants.OJ_NOMAT + code.MatNam, "", "");
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(ex);
                                        continue;
                                    }

                                    bradavanRet.Add(code);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    return null;
                }
            }

            if (bradavanRet.Count == 0)
            {
                return null;
            }

            return bradavanRet;
        }

        #endregion GetMaterialCodes

        #region Nyesting.xml Operations

        /// <summary>
        /// Teljes 'Nesting_XX.xml'-ben szereplő adatok feldolgozása ImportProcessTherme adatkonténer objektumokba
        /// </summary>
        /// <param name="fName">'Nesting_XX.xml' teljes elérési útja</param>
        /// <param name="fdbData">Feldolgozott adat ImportProcessTherme objektum lista</param>
        /// <returns>Ha nem sikerül akkor false érték</returns>
        public static bool ReadNesting(string fName, List<FeedbackMainClass> fdbData)
        {
            // The count before parsing lets the method report whether this file added at least one
            // nest, even when the list already holds data from earlier files.
            int oldCount = fdbData.Count;

            XmlDocument doc = new XmlDocument();
            // The file is decoded with a configured encoding, not the one the XML declares. Load
            // errors are not caught here and reach the caller.
            using (StreamReader sr = new StreamReader(fName, System.Text.Encoding.GetEncoding(FileOseonConstants.FE_NESTING_ENCODING)))
            {
                doc.Load(sr);
            }

            foreach (XmlNode root in doc.DocumentElement.ChildNodes)
            {
                if (root.NodeType == XmlNodeType.Element)
                {
                    if (root.Name == FileOseonConstants.OJ_NESTINGROOT)
                    {
                        foreach (XmlNode child in root.ChildNodes)
                        {
                            // The try wraps each nest separately, so a missing section or a bad
                            // value skips that nest with a warning and the loop goes on.
                            try
                            {
                                if (child.NodeType == XmlNodeType.Element)
                                {
                                    if (child.Name == FileOseonConstants.OJ_NST)
                                    {
                                        FeedbackMainClass tempAdp = new FeedbackMainClass();
                                        tempAdp.WorkStation = GetInnerText(child, FileOseonConstants.OJ_NUETZ);
                                        tempAdp.JobName = GetInnerText(child, FileOseonConstants.OJ_AUFTRAGNAME);
                                        tempAdp.BatchNo = GetInnerText(child, FileOseonConstants.OJ_TEILBEZ);
                                        // An absent end time gives an empty string, which
                                        // ParseExact rejects with a FormatException, so the nest
                                        // is skipped.
                                        tempAdp.EndDate = DateTime.ParseExact(GetInnerText(child, FileOseonConstants.OJ_ENDZEIT),
                                            FileOseonConstants.OJ_TIMEPATTERN, Thread.CurrentThread.CurrentCulture);
                                        tempAdp.Waste = GetInnerText(child, FileOseonConstants.OJ_VERSCHNITT).ToDouble();
                                        // Scaled by 60 because ComputePartsTime treats
                                        // ProcessingTime as seconds when it adds shares with
                                        // AddSeconds.
                                        tempAdp.ProcessingTime = GetInnerText(child, FileOseonConstants.OJ_BEARBEITUNGSZEIT).ToDouble() * 60.0;
                                        // Upper-cased file name without folder or extension, e.g.
                                        // a path ending in nesting_01.xml gives NESTING_01.
                                        tempAdp.FileName = Path.GetFileNameWithoutExtension(fName).ToUpper();

                                        XmlNode node = child.SelectSingleNode(FileOseonConstants.OJ_TEILEDATEN);
                                        if (node == null)
                                        {
                                            throw new Exception(FileOseonConstants.OJ_ERR_NORAW);
                                        }

                                        // The sheet name comes from an attribute of the section
                                        // node, while the other sheet values are child elements.
                                        tempAdp.SheetName = GetInnerText(node, FileOseonConstants.OJ_PLATZ, true);
                                        tempAdp.RawMaterial = GetInnerText(node, FileOseonConstants.OJ_NYERSANYAGBOLT);
                                        tempAdp.PltWgt = GetInnerText(node, FileOseonConstants.OJ_PLATTE_GEWICHT).ToDouble();

                                        // The sheet dimensions are in a node under the section
                                        // just read, so node is moved one level down here.
                                        node = node.SelectSingleNode(FileOseonConstants.OJ_PLATTE);
                                        if (node == null)
                                        {
                                            throw new Exception(FileOseonConstants.OJ_ERR_NORAWP);
                                        }

                                        tempAdp.PltLen = GetInnerText(node, FileOseonConstants.OJ_LANGE).ToDouble();
                                        tempAdp.PltWdt = GetInnerText(node, FileOseonConstants.OJ_BREITE).ToDouble();
                                        tempAdp.PltTck = GetInnerText(node, FileOseonConstants.OJ_DICKE).ToDouble();

                                        // The part list is required even when the part count below
                                        // is zero; without it the nest is skipped with an error.
                                        node = child.SelectSingleNode(FileOseonConstants.OJ_TEILELISTE);
                                        if (node == null)
                                        {
                                            throw new Exception(FileOseonConstants.OJ_ERR_NOPART);
                                        }

                                        // The part count is read from the nest element itself, not
                                        // by counting list entries. A count of zero or less means
                                        // the nest is never added, and an empty value becomes zero
                                        // by the rule of the ToInt32 extension.
                                        var parts = GetInnerText(child, FileOseonConstants.OJ_ANZAHLTEILE).ToInt32();
                                        if (parts > 0)
                                        {
                                            foreach (XmlNode tst in node.ChildNodes)
                                            {
                                                if (tst.NodeType == XmlNodeType.Element)
                                                {
                                                    if (tst.Name == FileOseonConstants.OJ_TEILE)
                                                    {
                                                        FeedbackPart part = new FeedbackPart();
                                                        // Order, operation and part numbers are attributes;
                                                        // quantities, sizes, area and programming time are
                                                        // child elements.
                                                        part.Qty = GetInnerText(tst, FileOseonConstants.OJ_ANZAHL).ToInt32();
                                                        part.Len = GetInnerText(tst, FileOseonConstants.OJ_LANGENMASS).ToDouble();
                                                        part.Wdt = GetInnerText(tst, FileOseonConstants.OJ_BREITENMASS).ToDouble();
                                                        part.Srf = GetInnerText(tst, FileOseonConstants.OJ_FLAECHE).ToDouble();
                                                        part.OrderNo = GetInnerText(tst, FileOseonConstants.OJ_AUFTRAG, true);
                                                        part.OperationNo = GetInnerText(tst, FileOseonConstants.OJ_ARBEITSGANG, true);
                                                        part.PartNo = GetInnerText(tst, FileOseonConstants.OJ_TEILE_TEXT, true);
                                                        part.Pds = GetInnerText(tst, FileOseonConstants.OJ_PROGRAMZEIT).ToDouble();
                                                        // Invalid parts are dropped quietly, so the nest can
                                                        // end up with fewer parts than its stated count.
                                                        if (part.IsValid())
                                                        {
                                                            tempAdp.Parts.Add(part);
                                                        }
                                                    }
                                                }
                                            }

                                            // The nest is validated after its parts are collected,
                                            // so its rule can take the filtered part list into
                                            // account.
                                            if (tempAdp.IsValid())
                                            {
                                                fdbData.Add(tempAdp);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(LogEventType.Warning, ex.Message);
                            }
                        }
                    }
                }
            }

            // False means no nest from this file was added, whether the file held none or every
            // one was skipped.
            if (fdbData.Count == oldCount)
            {
                return false;
            }

            return true;
        }

        #endregion Nyesting.xml Operations

        #region Partxx.xml Operations

        /// <summary>
        /// Ebben a könyvtárban lévő **_Part_*.xml fájlok xmlDocumentumba olvasása és visszaadása egy listában
        /// </summary>
        /// <param name="path">Könyvtár</param>
        /// <returns>Az xml fájlok listája</returns>
        public static List<XmlDocument> LoadAllPartXml(string path)
        {
            List<XmlDocument> bradavan = new List<XmlDocument>();

            XmlDocument partDoc;
            // Only the given folder is searched, not subfolders.
            var aRet = Directory.GetFiles(path, FileOseonConstants.FE_PARTFILENAMEINDEX, SearchOption.TopDirectoryOnly);
            for (int i = 0; i < aRet.Length; i++)
            {
                partDoc = new XmlDocument();
                string file = aRet[i];
                // The reader is created outside the try, so a file that cannot be opened throws to
                // the caller, while a file that fails to parse is logged and skipped.
                using (StreamReader sr = new StreamReader(file, System.Text.Encoding.GetEncoding(FileOseonConstants.FE_NESTING_ENCODING)))
                {
                    try
                    {
                        partDoc.Load(sr);
                        bradavan.Add(partDoc);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(LogEventType.Warning, ex.Message);
                    }
                }
            }

            return bradavan;
        }

        /// <summary>
        /// Részletes(Rendelésszám, ..) hozzáadása az alap adat objektumokhoz
        /// </summary>
        /// <param name="fdbData"> Alap adat objektumok</param>
        /// <param name="partXml">Alkatrészlista objektumok</param>
        public static void GetPartData(List<FeedbackMainClass> fdbData, List<XmlDocument> partXml)
        {
            // For each part the documents are searched in list order and the first match wins.
            XmlNode partNode = null;
            foreach (var item in fdbData)
            {
                foreach (var nested in item.Parts)
                {
                    foreach (var doc in partXml)
                    {
                        partNode = GetPartNode(nested, doc);
                        if (partNode != null)
                        {
                            break;
                        }
                    }

                    if (partNode != null)
                    {
                        try
                        {
                            // The operator sits two levels below the part entry; if either level
                            // is absent the part keeps the operator it had.
                            partNode = partNode.SelectSingleNode(FileOseonConstants.OJ_SHARED);
                            if (partNode != null)
                            {
                                partNode = partNode.SelectSingleNode(FileOseonConstants.OJ_PROCESSDATA);
                                if (partNode != null)
                                {
                                    nested.Operator = GetInnerText(partNode, FileOseonConstants.OJ_OPERATOR);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(LogEventType.Warning, ex.Message);
                            // On an error the part's detailed data is reset, so no partly filled
                            // values remain.
                            nested.ResetPartData();
                        }
                    }
                }
            }
        }

        #endregion Partxx.xml Operations

        #region Süret-idők számítása alkatrészekhez

        /// <summary>
        /// Alkatrész dara ideje számítása: (adott alkatrész programozási ideje * nyesting feldolgozási ideje) / összes alkatrész programozási ideje. Időadatok hozzáadása az ImportProcessTherme objektumokhoz.
        /// </summary>
        /// <param name="fdbNest">ImportProcessTherme objektumok (Nesting_XX.xml -ből származó adatok)</param>
        public static void ComputePartsTime(FeedbackMainClass fdbNest)
        {
            // Distributes the nest's ProcessingTime across its parts in proportion to Qty * Pds,
            // laying the parts end to end starting at the nest's computed start date. Returns
            // without changes when there are no parts or the processing time is not positive,
            // and also when several parts have no weighting at all.
            if (fdbNest.Parts == null)
            {
                return;
            }

            if (fdbNest.Parts.Count == 0 || fdbNest.ProcessingTime <= 0.0)
            {
                return;
            }

            DateTime initialStart;
            DateTime initialEnd;

            fdbNest.GetStartDateEndDate(out initialStart, out initialEnd);

            // Weighting total for the proportional split. If every part has Pds or Qty of zero
            // this is zero, so there is no share to divide by.
            double allPartsSeconds = fdbNest.Parts.Sum(elm => elm.Qty * elm.Pds);
            // With a single part the loop goes straight to the last-part branch and never divides,
            // so a zero total only stops more than one part.
            if (allPartsSeconds == 0.0 && fdbNest.Parts.Count > 1)
            {
                return;
            }

            // Running start time: each part begins where the one before it ended.
            DateTime var = initialStart;

            foreach (var item in fdbNest.Parts)
            {
                // The last part does not take a proportional share. It runs from the running start
                // to the nest's EndDate, so the chain always ends exactly at EndDate and absorbs
                // rounding and any gap. Example: ProcessingTime 600, part A with Qty 2 and Pds 30
                // (weight 60), last part B with Qty 1 and Pds 120 (weight 120), total 180; A gets
                // 60 * 600 / 180 = 200 s, and if the start lies 600 s before EndDate, B gets the
                // remaining 400 s.
                if (item == fdbNest.Parts.Last())
                {
                    item.StartDate = var;
                    item.EndDate = fdbNest.EndDate;
                    item.PartTime = (fdbNest.EndDate - var).TotalSeconds;
                    continue;
                }

                // Share of this part, rounded to four decimals: its weight Qty * Pds times the
                // nest time, divided by the total weight.
                var sec = Math.Round(item.Pds * item.Qty * fdbNest.ProcessingTime / allPartsSeconds, 4);

                item.StartDate = var;
                item.EndDate = var.AddSeconds(sec);
                item.PartTime = sec;
                var = item.EndDate;
            }

            // ProcessingTime is replaced with the sum of the part times, so it matches the chain
            // from start date to EndDate and not the value read from the file.
            fdbNest.ProcessingTime = fdbNest.Parts.Sum(o => o.PartTime);
        }

        #endregion Süret-idők számítása alkatrészekhez

        #region process

        /// <summary>
        /// Egy alkatrészlistából visszaadja azt a XmlNode-ot, amelyik alkatrészszáma egyezik a paraméterként átadottal.
        /// </summary>
        /// <param name="fdbPart">Összehasonlításhoz használt objektum</param>
        /// <param name="doc">Alkatrészlista</param>
        /// <returns>Amennyiben talál, visszaadja az alkatrészszámnak megfelelő XmlNode-ot.</returns>
        public static XmlNode GetPartNode(FeedbackPart fdbPart, XmlDocument doc)
        {
            // Only second-level elements under a root child of the expected name are checked, and
            // the first matching entry in document order is returned.
            foreach (XmlNode root in doc.DocumentElement.ChildNodes)
            {
                if (root.NodeType == XmlNodeType.Element)
                {
                    if (root.Name == FileOseonConstants.OJ_PARTROOT)
                    {
                        foreach (XmlNode item in root.ChildNodes)
                        {
                            if (item.NodeType == XmlNodeType.Element)
                            {
                                if (item.Name == FileOseonConstants.OJ_PARTXX)
                                {
                                    // The order number is read from an attribute and the part
                                    // number from a child element. A missing value reads as an
                                    // empty string, so it matches a part whose number is also
                                    // empty.
                                    string tstOrderNo = GetInnerText(item, FileOseonConstants.OJ_PARTAUFTRAG, true);
                                    string tstPartNo = GetInnerText(item, FileOseonConstants.OJ_PARTTEILNUM);
                                    // Both numbers must be equal with ordinal, case-sensitive
                                    // string comparison.
                                    if (fdbPart.OrderNo == tstOrderNo)
                                    {
                                        if (fdbPart.PartNo == tstPartNo)
                                        {
                                            return item;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Xml Node belől az XmlAttribute-ok kigyüjtése
        /// </summary>
        /// <param name="mainNode">Szülő xml node</param>
        /// <param name="prp">Xml attribútum neve</param>
        /// <param name="isAttr">Ha igaz, Xml attribútumot keres a rendszer a szülőben, ha hamis akkor gyerekElement-eket próbál keresni</param>
        /// <returns>Ha talált, visszatér az Xml karakterlánccal, amennyiben nem, egy üres karakterlánccal</returns>
        public static string GetInnerText(XmlNode mainNode, string prp, bool isAttr = false)
        {
            XmlNode nd1 = null;

            if (isAttr == false)
            {
                // The name is passed to SelectSingleNode as an XPath expression, so it can also be
                // a relative path; the first match is used.
                nd1 = mainNode.SelectSingleNode(prp);
                if (nd1 != null)
                {
                    // InnerText joins the text of all descendants, not only the direct text.
                    return nd1.InnerText;
                }
            }
            else
            {
                if (mainNode.Attributes[prp] != null)
                {
                    return mainNode.Attributes[prp].Value;
                }
            }

            // Never returns null, so callers can parse or compare the result without a null check,
            // and absent data turns into empty or default values.
            return string.Empty;
        }

        #endregion process

        #region Part mozgatás feldolgozás után

        /// <summary>
        /// True only when the number of files matching the part search pattern in the folder,
        /// without subfolders, equals the given count exactly; any extra or missing file gives
        /// false. This pattern constant is not the one LoadAllPartXml uses.
        /// </summary>
        public static bool CanMovePartFilesAfterProcessing(string path, int numOfSelectedFiles)
        {
            var aRet = Directory.GetFiles(path, FileOseonConstants.FE_PARTSEARCH, SearchOption.TopDirectoryOnly);

            if (aRet.Length == numOfSelectedFiles)
            {
                return true;
            }

            return false;
        }

        #endregion Part mozgatás feldolgozás után
    }
}
