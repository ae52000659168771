using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// class qui gère l'envoi de données vers un cam
    /// </summary>
    public partial class CamBuilder
    {
        private DataTable GetSP_DataTable()
        {
            string request = "SELECT [ITMID] AS ITM_ID, [ITMTOOEXPMAS] AS ITM_TOOL_EXPORT_MASTER FROM dbo.ITEMMAS";

            DbCommand cmd = null;
            SP_DataTable result = new SP_DataTable();
            cmd = ConnexionManager.PlmMain.GetCommand(request);
            // A 300-second timeout, because the query reads every row of ITEMMAS with no filter.
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref result, false, false);

            return result;
        }

        /// <summary>
        /// Table prepDegreeTable
        /// </summary>
        private NormeLin.Base.EnumTable.Enum_Table GetPrepDegreeTable()
        {
            // Loaded once on first use and cached in enumTable; later calls return the same table
            // without going back to the database.
            if (enumTable == null) enumTable = NormeLin.Base.EnumTable.Enum_Factory.GetPrepDegreeEnum();
            return enumTable;
        }

        /// <summary>
        /// Table profile_Table
        /// </summary>
        private NormeLin.Base.Profile.Profile_Table GetProfileTable()
        {
            // Loaded once on first use and cached in profileTable.
            if (profileTable == null) profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();
            return profileTable;
        }

        /// <summary>
        /// Table wsparam_Table
        /// </summary>
        private WSPARAM.WSPARAM_Table GetWsparamTable()
        {
            // Loaded once on first use and cached in wsparamTable.
            if (wsparamTable == null) wsparamTable = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetWithWPLNAM();
            return wsparamTable;
        }

        /// <summary>
        /// Fonction surchargée pour retourner la requète utilisée afin de pouvoir grouper les wl pour un meme part
        /// </summary>
        /// <returns></returns>
        protected virtual string GetQueryToGroupDetail()
        {
            // The trailing 1=1 lets a condition starting with AND be appended without checking
            // whether a WHERE already exists.
            return @"select WSP_ID AS PARTID, WGP_UID AS DWGID from dbo.WORKSTPL where 1=1";
        }

        /// <summary>
        /// Méthode pour grouper les Part simple (sans sousElt) pour réduire le temps de transfert des données
        /// </summary>
        /// <param name="dt">la table des données des partA usiné</param>
        /// <returns></returns>
        private DataTable MergeWlDetail(DataTable dt)
        {
            // Work on a copy so the caller's table is never changed; when no grouping condition is
            // supplied the copy is returned unmerged.
            var dtReturn = dt.Copy();
            if (GetConditionPartFiels() == string.Empty) return dtReturn;

            var request = this.GetQueryToGroupDetail();
            // The placeholder WHERE clause of GetConditionPart is swapped for
            // GetConditionPartFiels; if the text does not match exactly, the condition is appended
            // as it stands and the grouping query is not narrowed.
            request += this.GetConditionPart().Replace(@" WHERE <MN_TABLE>.MNP_PIECENO IN (SELECT unnest(StringToArray(:bar, ',')::int[]))", this.GetConditionPartFiels());

            DbDataAdapter adapter = null;
            SP_DataTable spTable = ConnexionManager.PlmMain.GetSP(ref adapter, request);

            //on a qu'un dwg par part et dans cette requete on a un part
            var dicPartWnlQty = new HashSet<string>();
            var dicPartSousEltQty = new HashSet<string>();
            foreach (SP_DataRow dr in spTable.Rows)
            {
                //si la pièce est dans un sous elt marqué usiné, on a pas à l'envoyer au sql
                if (dr["SPP_ID"].ToString() == string.Empty)
                {
                    //si elle n'est pas dans un sous elt fabriqué, on peut l'envoyer à l'usinage simplifié
                    if (dr["ASP_ID"].ToString() == string.Empty)
                        dicPartWnlQty.Add(dr["ITM_ID"].ToString());//pour éviter les doublons
                }

                // Parts with no MSP_ID and no WGP_UID are merged per sub-element in the second
                // pass; a part can qualify for both passes.
                if (dr["MSP_ID"].ToString() == string.Empty)
                {
                    if (dr["WGP_UID"].ToString() == string.Empty)
                        dicPartSousEltQty.Add(dr["ITM_ID"].ToString());//pour éviter les doublons
                }
            }

            // One GroupDetailObject per (part, drawing) pair holds the running quantity; the first
            // row of a pair is kept and every later row of the same pair is queued for removal.
            var listModifDataPart = new List<GroupDetailObject>();//avec fusion DwgID
            var rowsToDelete = new List<SP_DataRow>();
            foreach (var partId in dicPartWnlQty)
            {
                // Every row of the part is scanned, so a part with several drawings gives one
                // entry per drawing.
                foreach (SP_DataRow dr in dtReturn.Rows)
                {
                    if (dr["ITM_ID"].ToString() == partId)
                    {
                        //rq: un Part peux avoir plusieurs dwg, on gère les fusions de Wl par Dwg dans cette List GroupDetailObject
                        var isPartFusionned = false;
                        foreach (var dsObject in listModifDataPart)
                        {
                            if (dsObject.PartId == partId && dsObject.DwgId == dr["WGP_UID"].ToString())
                            {
                                isPartFusionned = true;
                                // Quantities add up across merged rows: three rows of the same
                                // part and drawing with WGP_QTY 2, 3 and 5 leave one row with
                                // WGP_QTY 10.
                                dsObject.Qty += dr["WGP_QTY"].ToInt32();
                                // Rows are only queued here because removing them from
                                // dtReturn.Rows inside the foreach would change the collection
                                // while it is being enumerated.
                                rowsToDelete.Add(dr);
                                break;
                            }
                        }

                        if (isPartFusionned == false)
                            listModifDataPart.Add(new GroupDetailObject
                            {
                                PartId = partId,
                                DwgId = dr["WGP_UID"].ToString(),
                                Qty = dr["WGP_QTY"].ToInt32()
                            });


                    }
                }
            }

            //supprimer les doublons groupé
            foreach (var dr in rowsToDelete)
                dtReturn.Rows.Remove(dr);

            //update les wgp_qty
            foreach (var dsObject in listModifDataPart)
            {
                // The kept row gets the summed quantity, and its per-line fields are cleared
                // because they described only one of the merged lines.
                foreach (SP_DataRow dr in dtReturn.Rows)
                {
                    if (dr["ITM_ID"].ToString() == dsObject.PartId)
                    {
                        if (dr["WGP_UID"].ToString() == dsObject.DwgId)
                        {
                            dr["WGP_QTY"] = dsObject.Qty;
                            // ASP_ID is cleared here, so rows merged by drawing end up with an
                            // empty sub-element id before the second pass reads ASP_ID.
                            dr["ASP_ID"] = DBNull.Value;
                            dr["QTYTOWORK"] = DBNull.Value;
                            dr["LMFID"] = DBNull.Value;
                            dr["CTEID"] = DBNull.Value;
                            dr["DWG_UID"] = DBNull.Value;
                            dr["WSP_ID"] = DBNull.Value;
                            dr["MNP_PIECENO"] = DBNull.Value;
                            dr["WPL_NAMENAME"] = DBNull.Value;
                            dr["WPL_UID"] = DBNull.Value;
                            dr["SPP_ID"] = DBNull.Value;
                        }
                    }
                }
            }

            //sousEltGrouped
            listModifDataPart = new List<GroupDetailObject>();//avec fusion AssId
            // The second pass works on the table the first pass has already reduced, merging by
            // (part, ASP_ID) instead of by drawing.
            rowsToDelete = new List<SP_DataRow>();
            foreach (var partId in dicPartSousEltQty)
            {
                foreach (SP_DataRow dr in dtReturn.Rows)
                {
                    // Rows with an empty ASP_ID for the same part also group together, because
                    // ToString of DBNull gives the empty string.
                    if (dr["ITM_ID"].ToString() == partId)
                    {
                        //rq: un Part peux avoir plusieurs sous elt, on gère les fusions de Wl par sous elt dans cette List GroupDetailObject
                        var isPartFusionned = false;
                        foreach (var dsObject in listModifDataPart)
                        {
                            if (dsObject.PartId == partId && dsObject.AssId == dr["ASP_ID"].ToString())
                            {
                                isPartFusionned = true;
                                // Same summing as the first pass: WGP_QTY 4 and 6 on two rows of
                                // the same part and sub-element become one row with 10.
                                dsObject.Qty += dr["WGP_QTY"].ToInt32();
                                rowsToDelete.Add(dr);
                                break;
                            }
                        }

                        if (isPartFusionned == false)
                            listModifDataPart.Add(new GroupDetailObject
                            {
                                PartId = partId,
                                AssId = dr["ASP_ID"].ToString(),
                                Qty = dr["WGP_QTY"].ToInt32()
                            });


                    }
                }
            }

            //supprimer les doublons groupé
            foreach (var dr in rowsToDelete)
                dtReturn.Rows.Remove(dr);

            //update les wgp_qty
            foreach (var dsObject in listModifDataPart)
            {
                foreach (SP_DataRow dr in dtReturn.Rows)
                {
                    if (dr["ITM_ID"].ToString() == dsObject.PartId)
                    {
                        if (dr["ASP_ID"].ToString() == dsObject.AssId)
                        {
                            // The drawing-level and line-level fields are cleared, since the
                            // merged row now stands for the whole sub-element rather than one
                            // drawing line.
                            dr["WGP_QTY"] = dsObject.Qty;
                            dr["WGP_UID"] = DBNull.Value;
                            dr["WSP_ID"] = DBNull.Value;
                            dr["MNP_PIECENO"] = DBNull.Value;
                            dr["WPL_NAMENAME"] = DBNull.Value;
                            dr["DH"] = DBNull.Value;
                            dr["HND"] = DBNull.Value;
                            dr["DETPI"] = DBNull.Value;
                            dr["PPR"] = DBNull.Value;
                            dr["QTYTOWORK"] = DBNull.Value;
                            dr["LMFID"] = DBNull.Value;
                        }
                    }
                }
            }

            return dtReturn;
        }

        /// <summary>
        /// Écrit dans un fichier temp la valeur du champ NEF demandé
        /// </summary>
        /// <param name="nesdetFile_Table">Table des paramètres du fichier NESTDET</param>
        /// <param name="type">Type du champ NEF_FIELD</param>
        /// <param name="typeNumber">Numéro du champ NEF_FIELD s'il y a plusieurs types identiques</param>
        /// <param name="nefLocalContent">Type du fichier NESTDET</param>
        /// <param name="filename">chemin du fichier temp pour remplir le champ</param>
        /// <returns>indique si le fichier a été écrit</returns>
        private bool ValueFile(
            NormeLin.Plm.NestdetFile.NestdetFile_Table nesdetFile_Table,
            int type,
            int typeNumber,
            NestdetFileType nefLocalContent,
            string filename)
        {
            // Finds the parameter row by file type, field and occurrence number; the enum is cast
            // to byte so the filter compares numbers.
            var dr = nesdetFile_Table.Select(string.Format(@"NEF_TYPE={0:D} AND NEF_FIELD={1:D} AND NEF_NUMBER={2:D}", (byte)nefLocalContent, type, typeNumber)).FirstOrDefault();
            // With no matching parameter row nothing is deleted or written, and the existing temp
            // file is left in place.
            if (dr == null) return false;
            // An old file is deleted first so that a null NEF_VALUE cannot leave stale content
            // behind; a failed delete is logged, and the write below is still attempted.
            if (File.Exists(filename))
                try
                {
                    File.Delete(filename);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }

            // A null value leaves no file and returns false; a write error is logged rather than
            // thrown and also returns false.
            if (dr.NEF_VALUE != null)
            {
                try
                {
                    File.WriteAllText(filename, dr.NEF_VALUE.ToString());
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Fonction surchargée pour Charger la table des infosHandling qui correspond à l'ws cad
        /// </summary>
        /// <returns>la datatable des infosHandling</returns>
        protected virtual DataTable GetInfosHandling()
        {
            // Returns null unless overridden, so callers have to handle a missing table.
            return null;
        }

        /// <summary>
        /// Fonction surchargée pour remplacer GetQueryNestSheet et le GetQueryFabDet
        /// </summary>
        /// <returns>la requette finale</returns>
        protected virtual string RequestNestdetFabdet()
        {
            // Returns null unless overridden; a non-null value replaces the separate nest-sheet
            // and fabdet queries.
            return null;
        }

        /// <summary>
        /// param de control interne à surcharger pour control si on crée le job. Permet 
        /// de savoir si on garde l'ancien process cpc (coude généré par camDeverrou 
        /// ou de gérer le job et donc le requestConsLg à la place
        /// </summary>
        /// <param name="dtWs">table pour pouvoir controler avec les ligne générés dans le fichier cam</param>
        /// <returns>indique si on doit gérer les fichier job</returns>
        protected virtual bool NeedExportJob(DataTable dtWs)
        {
            // Returns true unless overridden, so job files are handled by default.
            return true;
        }

        /// <summary>
        /// retourne la variable à utiliser dans le fichier cam pour la quantité
        /// </summary>
        /// <param name="partQtyFromSelectTable">si le cam est geré pour le partComposant</param>
        /// <returns>la variable au bonne format pour cam</returns>
        protected virtual string GetQuantityPart(bool partQtyFromSelectTable)
        {
            // Each <X> token is a placeholder in the cam quantity line, and every plain field has
            // a matching _G field for the grouped file.
            var sQty = "";

            // The GUID fields WPL_UID and WPL_UID_G take the place of NUM and NUM_G when GUID
            // handling is on; pre-assembly adds the S2, S3, S4 and NES fields in both cases.
            if (Param.GestionGuid)
            {
                if (preassemblage)
                    sQty = @"|S2=<S2>|S3=<S3>|S4=<S4>|NES=<NES>|WPL_UID=<WPL_UID>|I=<I>|AI=<AI>|S4_G=<S4_G>|NES_G=<NES_G>|WPL_UID_G=<WPL_UID_G>|I_G=<I_G>|AI_G=<AI_G>";
                else
                    sQty = @"|WPL_UID=<WPL_UID>|I=<I>|AI=<AI>|WPL_UID_G=<WPL_UID_G>|I_G=<I_G>|AI_G=<AI_G>";
            }
            else
            {
                if (preassemblage)
                    sQty = @"|S2=<S2>|S3=<S3>|S4=<S4>|NES=<NES>|NUM=<NUM>|I=<I>|AI=<AI>|S4_G=<S4_G>|NES_G=<NES_G>|NUM_G=<NUM_G>|I_G=<I_G>|AI_G=<AI_G>";
                else
                    sQty = @"|NUM=<NUM>|I=<I>|AI=<AI>|NUM_G=<NUM_G>|I_G=<I_G>|AI_G=<AI_G>";
            }

            return sQty;
        }

        /// <summary>
        /// variable des Quantitée qui vient en debug après les premières ligne du fichiers du cam
        /// </summary>
        /// <returns>la variable lié à la quantitée</returns>
        protected virtual string GetQuantityAssembly()
        {
            var sb = new StringBuilder();

            // Without phases the whole debug line is written on one line; with phases it is split
            // across several AppendLine calls, each ending in a line break.
            if (Param.bPhase == false)
            {
                if (Param.GestionGuid)
                    sb.AppendLine(@"DEBUG ===> |AWPLUID=<AWPLUID>|A=<A>|SA=<SA>|AST=<AST>|");
                else
                    sb.AppendLine(@"DEBUG ===> |ANUM=<ANUM>|A=<A>|SA=<SA>|AST=<AST>|");
            }
            else
            {
                // The AWPLUID field is added only when GUID handling is on.
                sb.AppendLine(@"DEBUG ===> |ASP1=<ASP1>|Gng=<Gng>");
                if (Param.GestionGuid)
                    sb.AppendLine(@"|AWPLUID=<AWPLUID>");
                sb.AppendLine(@"|E=<E>");
                sb.AppendLine(@"|CS=<CS>");
                sb.AppendLine(@"|H=<H>");
                sb.AppendLine(@"|IM=<IM>");
                sb.AppendLine(@"|STA=<STA>|");
            }

            return sb.ToString();
        }

        /// <summary>
        /// variable des Quantitée dessin qui vient en debug après les premières ligne du fichiers du cam
        /// </summary>
        /// <returns>la variable lié à la quantitée dessin</returns>
        protected virtual string GetQuantityDrawing()
        {
            var sb = new StringBuilder();

            // Without phases the drawing is identified by DWGUID or by NO; with phases NO is
            // always written, and DWGUID is added when GUID handling is on.
            if (Param.bPhase == false)
            {
                if (Param.GestionGuid)
                    sb.AppendLine(@"DEBUG ===> |DWGUID=<DWGUID>|PI=<PI>|PC=<PC>|IS=<IS>|");
                else
                    sb.AppendLine(@"DEBUG ===> |NO=<NO>|PI=<PI>|PC=<PC>|IS=<IS>|");
            }
            else
            {
                sb.AppendLine(@"DEBUG ===> |NO=<NO>");
                if (Param.GestionGuid)
                    sb.AppendLine(@"|DWGUID=<DWGUID>");
                sb.AppendLine(@"|PI=<PI>|PC=<PC>");
                sb.AppendLine(@"|EPA=<EPA>|LGT=<LGT>|LG=<LG>|WE=<WE>|WI=<WI>|P=<P>");
                sb.AppendLine(@"|CH=<CH>|CW=<CW>|CL=<CL>|CWW=<CWW>|CLL=<CLL>");
                // The W= field is finished by the next line, which starts with <W>, so the value
                // is preceded by a line break.
                sb.AppendLine(@"|LGTm=<LGTm>|Lgm=<Lgm>|WEm=<WEm>|WIm=<WIm>|CLOSPA=<CLOSPA>|CLOSPI=<CLOSPI>|SIZWBUYOFF=<SIZWBUYOFF>|WBTYP=<WBTYP>|WSDEN=<WSDEN>|W=");
                sb.AppendLine(@"<W>|MATNAME=<MATNAME>|MATCL2=<MATCL2>|MATCL3=<MATCL3>|ALLOWGOUP=<ALLOWGOUP>|TWP_SELECTEDMATERIAL=<TWP_SELECTEDMATERIAL>|NO_P=<NO_P>|TWP_IDBOSS=<TWP_IDBOSS>|BossColor=<BossColor>|IS=<IS>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Retourne la requête pour DataExport des Part/SubElement (Workstpl)
        /// </summary>
        /// <returns>la requête</returns>
        protected virtual string GetDataExportPart()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne un complément de requète pour le DataExport supWS
        /// </summary>
        /// <returns>le résultat de la requète</returns>
        protected virtual string GetAddInfoSupWs()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition de la requete pour les Part/SubElement (Workstpl)
        /// </summary>
        /// <returns>la where condition de la requête</returns>
        protected virtual string GetConditionPart()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition de la requete pour les Part/SubElement (Workstpl) si on remplace le distinct par les champs
        /// </summary>
        /// <returns>la where condition de la requête</returns>
        protected virtual string GetConditionPartFiels()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition de la requete pour les barres/Fabdets
        /// </summary>
        /// <returns>la where condition de la requête</returns>
        protected virtual string GetConditionBarre()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la fabdet la requete pour les Part/SubElement (Workstpl)
        /// </summary>
        /// <returns>la fabdet de la requête</returns>
        protected virtual string GetCteSrc()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la variable du distinct si le distinct ne prend pas la totalité des champs de la requête
        /// </summary>
        /// <returns>la variable du distinct</returns>
        protected virtual string DeclareBarExportOK()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne le distinct de la requete pour DataExport de Part/SubElement (Workstpl)
        /// </summary>
        /// <returns>le distinct de la requête</returns>
        protected virtual string GetBarExportOK()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition supplémentaire à la requete pour les Part/SubElement (Workstpl)
        /// </summary>
        /// <returns>la where condition supplémentaire de la requête</returns>
        protected virtual string GetConditionSousBarreTooling()
        {
            return string.Empty;
        }

        /// <summary>
        /// fonction pour resortir les infos des union car dans les requetes, il y a le union
        /// </summary>
        /// <returns>row du ws</returns>
        protected virtual string GetRequestDistinctPart()
        {
            return null;
        }

        /// <summary>
        /// Retourne le nesting de la requête à surcharger pour les barres et les tooling
        /// </summary>
        /// <returns>le nesting à utiliser</returns>
        protected virtual string GetNestingBarre()
        {
            // With BRKFABDET above zero the nesting file comes from NESTDET_FABDET rows of type 3
            // for the item's fabdet reference; otherwise the bar's own BOS_FILENEST is used.
            return string.Concat(@"CASE WHEN SP1.BRKFABDET>0 THEN (SELECT NES.NEF_FILECONTENT FROM ITEMMAS AS PRT2 LEFT OUTER JOIN NESTDET_FABDET AS NES ON NES.NEF_TYPE=3 AND NES.NEF_FABDET=PRT2.ITM_PDFABDETREF WHERE PRT2.ITM_ID=PRT1.ITM_ID)" + Environment.NewLine, @"ELSE SP1.BOS_FILENEST END", Environment.NewLine);
        }

        /// <summary>
        /// Retourne la where condition supplémentaire à la requete pour la Table MachineFile
        /// </summary>
        /// <returns>la where condition supplémentaire de la requête</returns>
        protected virtual string GetConditionMef()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne l'Id de la table du machinefile surchargée
        /// </summary>
        /// <returns>la variable unique de la valeur id de la table</returns>
        protected virtual string GetMefIdTable()
        {
            return null;
        }

        /// <summary>
        /// Retourne la where condition supplémentaire à la requete pour la Table MachineFile && NestdetFile table sauf si c'est pour le fabdet
        /// </summary>
        /// <returns>la where condition supplémentaire de la requête</returns>
        protected virtual string GetConditionMefFabdet()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition supplémentaire à la requete pour la Table MachineFile && NestdetFile table  si c'est pour le nesting
        /// </summary>
        /// <returns>la where condition supplémentaire de la requête</returns>
        protected virtual string GetConditionMefNesting()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition supplémentaire à la requete pour les Part/SubElement (Workstpl) pour Tooling
        /// </summary>
        /// <param name="disableNestDetFilter">si true, on enleve la condition de nestdet car on est sur le export WL qui va donner la variable RX à la station qui gere le tooling</param>
        /// <returns>la where condition supplémentaire de la requête</returns>
        protected virtual string GetConditionWsTooling(bool disableNestDetFilter)
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la function PE surchargée pour récupérer certains champs
        /// </summary>
        /// <returns>la function</returns>
        protected virtual string GetFunctionPE()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retourne la where condition supplémentaire à la requete pour lliste des wks pour les Part/SubElement (Workstpl)
        /// </summary>
        /// <param name="disableNestDetFilter">si true, on enleve la condition de nestdet car on est sur le export WL qui va donner la variable RX à la station qui gere le tooling</param>
        /// <returns>la where condition supplémentaire de la requête</returns>
        protected virtual string GetConditionWsToolingForWs(bool disableNestDetFilter)
        {
            return string.Empty;
        }

        /// <summary>
        /// fonction carcterisant si cnc est OK
        /// </summary>
        /// <param name="wayQuantity">le wayquantity à tester</param>
        /// <returns>indique si la qté est valide</returns>
        protected virtual bool CncWayQuantityOK(Production.WayQuantity wayQuantity)
        {
            return true;
        }

        /// <summary>
        /// fonction carcterisant si la part peut etre gérée par cnc
        /// </summary>
        /// <param name="cnc">la collection de cnc</param>
        /// <returns>indique si le cnc peut etre géré</returns>
        protected virtual bool CncValid(CamCncCollec cnc)
        {
            return true;
        }

        /// <summary>
        /// surcharge pour tester apres l'appel du des cnc s'il faut prendre cet lmf ou pas
        /// </summary>
        /// <param name="cnc">les stations de cnc</param>
        /// <returns>indique si l'ensemble des données est valide au vu des stations cnc</returns>
        protected virtual bool AllWorkstationSet(CamCncCollec cnc)
        {
            return true;
        }

        /// <summary>
        /// fonction chapeau à surcharger et à appeler pour remettre à jour la totalité des nb de stations de sortie de la Part concernée. ds and preAssemblage ont également leur requetes params
        /// </summary>
        /// <param name="dsCnc">dataset des cnc par part</param>
        /// <param name="lmfId">le lmf en cours de traitement</param>
        protected virtual void SetWorkstationCount(CncDataSet dsCnc, int lmfId)
        {
            // en surcharge
        }

        /// <summary>
        /// retourne la validité du controle que l'élément ne soit pas dans la liste des cnc
        /// </summary>
        /// <param name="wsId">l'identifiant de la liste pour le check</param>
        /// <returns>indique la validité du check de la Part dans la cnc</returns>
        protected virtual bool IsWorkstationList(int wsId)
        {// on cherche à savoir si la pièce en cours a déjà été usinée dans un cnc ou si elle ne doit être usinée que dans un cnc
            return true;
        }

        /// <summary>
        /// retourner si le fabdet correspond à une liste et donc la ligne du fabdet ne doit etre gérée que dans son ws
        /// </summary>
        /// <param name="lmfId">l'id du fabdet</param>
        /// <returns>bool si le fabdet donné est valide en vu des cnc gérés</returns>
        protected virtual bool IsFabdetOK(int lmfId)
        {
            return true;
        }

        /// <summary>
        /// retourner si la Part pourral etre colonne d'un sous-ensemble/ensemble CAD raccord 
        /// </summary>
        /// <param name="partWs">la DataTable des wl de la Part concernée</param>
        /// <param name="PartRow">la ligne de la part concernée</param>
        /// <param name="fieldName">le nom du champ à aller chercher dans la Part</param>
        /// <returns>la variable demandée</returns>
        protected virtual object GetPartRowField(DataTable partWs, DataRow PartRow, string fieldName)
        {
            // By default the field is read directly from the part row, and partWs is ignored.
            return PartRow[fieldName];
        }

        /// <summary>
        /// retourne si on est dans le cas d'un sous-traitant/externalisation = un sous-traitant sera considéré comme une barre de dessin
        /// </summary>
        /// <param name="partWs">la DataTable des wl de la Part concernée</param>
        /// <returns>boolean si on est la cas d'un sous-traitant</returns>
        protected virtual bool IsSousTraitant(DataTable partWs)
        {
            // en surcharge
            return false;
        }

        /// <summary>
        /// Retourne la table du dernier NestPost afin de recréer à postériori les fichiers
        /// </summary>
        /// <returns>la table des données du nestdet</returns>
        protected virtual NestdetFile_Table GetNestdetFileTable()
        {
            // Returns null unless overridden, so there is no stored nesting data to rewrite files
            // from.
            return null;
        }

        /// <summary>
        /// Retourne le chemin d'export du fichier cam relié au grouped ou non dans la table temporaire d'enregistrement
        /// </summary>
        /// <returns>le chemin dans la table</returns>
        public string GetSelectedCamPath()
        {
            // In push mode each builder writes to its own file named with camGuid, so parallel exports
            // do not share the default temp cam file.
            if (useGuidName)
                return Path.Combine(Variables.TempDirectory, string.Format(@"PUSH_FILE_{0}.CAM", camGuid));
            else
                return GetCamPath();
        }

        /// <summary>
        /// Retourne le chemin d'export du fichier cam
        /// </summary>
        /// <returns>le chemin brut</returns>
        public static string GetCamPath()
        {
            return Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
        }

        /// <summary>
        /// Retourne le chemin de sauvegarde du fichier cam
        /// </summary>
        /// <returns>le chemin de sauvegarde</returns>
        public static string GetSaveCamPath()
        {
            // The save path is built by plain string concatenation, so TempDirectory must not end
            // with a separator or the result gets a doubled backslash.
            return string.Concat(Variables.TempDirectory, @"\PL4\CAM\CAM_UP.", @"CAM".Trim());
        }

        /// <summary>
        /// Retourne le chemin d'export du fichier cam Grouped
        /// </summary>
        /// <returns>le chemin brut</returns>
        public string GetGroupedCamPath()
        {
            // Push mode uses the same camGuid-based name as GetSelectedCamPath but with the .GC
            // extension for the grouped file.
            if (useGuidName)
                return Path.Combine(Variables.TempDirectory, string.Format(@"PUSH_FILE_{0}.GC", camGuid));
            else
                return Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileNameGrouped);
        }

        /// <summary>
        /// Retourne le chemin de sauvegarde du fichier Grouped Cam
        /// </summary>
        /// <returns>le chemin de sauvegarde</returns>
        public static string GetSaveGroupedCamPath()
        {
            // Same concatenation rule as GetSaveCamPath; the grouped save file sits beside CAM_UP
            // in the same folder.
            return string.Concat(Variables.TempDirectory, @"\PL4\CAM\CAMGROUP.", @"GC".Trim());
        }

        /// <summary>
        /// Class contenant les infos utiles à la gestion du cam de drilling
        /// </summary>
        private partial class kk
        {
            /// <summary>
            /// Gets a value indicating whether drilling
            /// </summary>
            public bool Drilling { get; private set; }

            /// <summary>
            /// Gets a value indicating whether marking
            /// </summary>
            public bool Marking { get; private set; }

            /// <summary>
            /// Gets a value indicating whether scribing
            /// </summary>
            public bool Scribing { get; private set; }
        }
    }
}
