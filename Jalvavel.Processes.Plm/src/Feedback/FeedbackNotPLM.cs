/*
 * Stages production feedback for work done outside the normal flow, as rows in a set of production
 * tables registered on one SP_Database. The constructor reuses the first fabjob with status 100 or
 * stages a new one, then registers seven tables with insert orders and column dependencies.
 * CreateProcessing must run before CreateFabdetMonitoring, because the latter reads the processing
 * row that CreateProcessing stores in mdr_ProcessingProdRow. Each later CreateFabdetMonitoring
 * call attaches one more detail line to the most recent processing.
 */
using System;

using System.Linq;



using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Production;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Feedback.Fabdet_Monitor;

using Jalvavel.Logic;

using ValvoNia.Base.Extensions;

using ValvoNia.Cn;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base;




namespace Jalvavel.Processes.Plm.Feedback
{
	public class FeedbackNotPLM

	{



		#region COnstructeur et attributs


		Fabjob_Table mp_FabjobProdTable;
		/// <summary>
		/// Job that every new detail and processing row points to through MEF_ID; set once in
		/// FabjobRecup.
		/// </summary>
		Fabjob_Row mdr_FabjobProdRow;
		Fabdet_Table mp_fabdetProdTable;
		Processing_Table mp_ProcessingProdTable;
		Processing_Fabdet_Table mp_ProcessingFabdetProdTable;
		Production_Entity_Table mp_prdEntProdTable;
		/// <summary>
		/// Latest processing from CreateProcessing; it stays null until that first call, so
		/// CreateFabdetMonitoring would fail on it before then.
		/// </summary>
		Processing_Row mdr_ProcessingProdRow;
		Processing_Monitor_Table mp_prcMonitorProdTable;
		Fabdet_Monitor_Table mp_fabdetMonitorProdTable;
		SP_Database mdtb;




		///<summary>
		/// Constructeur
		/// </summary>
		/// 
		/// <param name="database"> Base de données </param>
		/// <param name="cpyid"> Identifiant de la company </param>
		/// 
		public FeedbackNotPLM(SP_Database database, int cpyid)
		{

			mdtb=database;
			
			// Recherche, ou crée une Fabjob
			FabjobRecup(cpyid);

			
		}

		#endregion





		#region Methodes public





		public void CreateProcessing(FeedbackFbkCsl_Row feedbackFbkCslRow, int nbPart)
		{

			// Création de l'entite production
			Production_Entity_Row prdEntRow=new Production_Entity_Row(mp_prdEntProdTable.GetTable());
			prdEntRow.PDE_TYP=100;
			// Keeps the feedback id on the entity, and PCM_DUR and FFC_ID below carry the same
			// feedback into the monitor row.
			prdEntRow.PDE_KEY_1=feedbackFbkCslRow.FFC_ID;
			prdEntRow.PDE_NB_PART_UNI=nbPart;
			mp_prdEntProdTable.NewRow(prdEntRow);


			// Création Processing -- ProcessingProdTable
			mdr_ProcessingProdRow=new Processing_Row(mp_ProcessingProdTable.GetTable());
			mdr_ProcessingProdRow.MEF_ID=mdr_FabjobProdRow.MEF_ID;
			mdr_ProcessingProdRow.WS_ID=feedbackFbkCslRow.WS_ID;
			// PDE_ID is read only after the entity row was added; the PDE_ID dependency set in
			// FabjobRecup links this column to the entity table.
			mdr_ProcessingProdRow.PDE_ID=prdEntRow.PDE_ID;
			mdr_ProcessingProdRow.PCS_QTY=1;
			mp_ProcessingProdTable.NewRow(mdr_ProcessingProdRow);


			// Création Processing_Moniteur 
			Processing_Monitor_Row PCMrow=new Processing_Monitor_Row(mp_prcMonitorProdTable.GetTable());
			// Reading PCS_ID after NewRow on the processing table mirrors the PDE_ID step above,
			// and the monitor table's PCS_ID dependency ties it back.
			PCMrow.PCS_ID=mdr_ProcessingProdRow.PCS_ID;
			PCMrow.PCF_ORD=0;
			PCMrow.PCM_DAT_END=feedbackFbkCslRow.FFC_DAT_FIN;
			PCMrow.WS_ID=feedbackFbkCslRow.WS_ID;
			PCMrow.PCM_DUR=feedbackFbkCslRow.FFC_RMT1;
			PCMrow.FFC_ID=feedbackFbkCslRow.FFC_ID;
			mp_prcMonitorProdTable.NewRow(PCMrow);


		}





		public void CreateFabdetMonitoring(Fabdet_Monitor_Row fabdetMonitorRow, DateTime startDate, 
			DateTime endDate, double time)
		{
			// A NaN or infinite duration is stored as 0, so LMM_DUR only gets finite numbers.
			if (double.IsNaN(time) || double.IsInfinity(time)) 
				time=0;


			Fabdet_Row fabdetRow=new Fabdet_Row(mp_fabdetProdTable.GetTable());
			int pcfOrd; 
			Processing_Fabdet_Row processFabdetRow;
			Fabdet_Monitor_Row fabdMonRow;





			// Création d'un Fabdet -1 
			fabdetRow.ASS_ID=fabdetMonitorRow["FBR_ASMCOD"];
			fabdetRow.PCE_ID=fabdetMonitorRow["FBR_PIECECOD"];
			fabdetRow.DWG_ID=fabdetMonitorRow["FBR_DRWCOD"];
			fabdetRow.LMF_QTY=1;

			fabdetRow.MEF_ID=mdr_FabjobProdRow.MEF_ID;
			mp_fabdetProdTable.NewRow(fabdetRow);



			// The order is the count of links already on the current processing: the first detail
			// gets 0, the second 1, and after two calls the third gets 2.
			pcfOrd=mp_ProcessingFabdetProdTable.Select(Processing_Fabdet_Cols.PCS_ID+"="+mdr_ProcessingProdRow.PCS_ID).Count();


			// Création Processing_fabdet --> mp_ProcessingFabdetProdTable
			processFabdetRow=new Processing_Fabdet_Row(mp_ProcessingFabdetProdTable.GetTable());
			processFabdetRow.LMF_ID=fabdetRow.LMF_ID;
			processFabdetRow.PCF_ORD=pcfOrd;
			processFabdetRow.PCF_QTY=1;
			processFabdetRow.PCS_ID=mdr_ProcessingProdRow.PCS_ID;
			mp_ProcessingFabdetProdTable.NewRow(processFabdetRow);


			// Création Fabdet_monitor --> mp_fabdetMonitorProdTable 
			fabdMonRow=new Fabdet_Monitor_Row(mp_fabdetMonitorProdTable.GetTable());
			fabdMonRow.LMF_ID=fabdetRow.LMF_ID;
			// The workstation comes from the processing row, not from the given monitor row.
			fabdMonRow.WS_ID=mdr_ProcessingProdRow.WS_ID.ToInt32(0);
			fabdMonRow.LMM_DAT_START=startDate;
			fabdMonRow.LMM_DAT_END=endDate;
			fabdMonRow.LMM_DUR=time;
			fabdMonRow.LMM_TYP=0;
			fabdMonRow.LMM_QTY=1;
			mp_fabdetMonitorProdTable.NewRow(fabdMonRow);


		}

		#endregion





		#region Methodes private





		///<summary>
		/// Recherche ou crée une Fabjob
		/// </summary>
		/// 
		/// <param name="cpyid"> Identifiant de la company </param>
		/// 
		void FabjobRecup(int cpyid)
		{
			// When several jobs have status 100, only the first is reused.
			mp_FabjobProdTable=Fabjob_Factory.GetByStatus(100);


			if(mp_FabjobProdTable.Count!=0)
			{
				mdr_FabjobProdRow=mp_FabjobProdTable[0];
			}else
			{

				// Création du Fabjob
				mdr_FabjobProdRow=new Fabjob_Row(mp_FabjobProdTable.GetTable());
				// A new job gets an empty name and status 100, the same status the lookup above
				// filters on.
				mdr_FabjobProdRow.MEF_NAM="";
				mdr_FabjobProdRow.MEF_STA=100;
				mdr_FabjobProdRow.CPY_ID=cpyid;
				mp_FabjobProdTable.NewRow(mdr_FabjobProdRow);


			}

			// The numbers passed to Insert give the write order: job first, then details,
			// entities, processing, links and monitors, so parents exist before children reference
			// them.
			mdtb.Insert(mp_FabjobProdTable,0); 


			// Création des tables de base, insertion et dependances
			mp_fabdetProdTable=Fabdet_Factory.GetById(-1);
			mdtb.Insert(mp_fabdetProdTable,1);
			// Detail rows take their MEF_ID from the job table through this dependency.
			mdtb.AddDependency(mp_fabdetProdTable,new string[]{ValvoNia.Base.DbColumnsConst.MEF_ID},mp_FabjobProdTable,new string[]{ValvoNia.Base.DbColumnsConst.MEF_ID},"");

			mp_prdEntProdTable=Production_Entity_Factory.GetEmpty();
			mdtb.Insert(mp_prdEntProdTable,2);

			mp_ProcessingProdTable=Processing_Factory.GetByPcsId(-1);
			mdtb.Insert(mp_ProcessingProdTable,3);
			mdtb.AddDependency(mp_ProcessingProdTable,new string[]{ValvoNia.Base.DbColumnsConst.MEF_ID},mp_FabjobProdTable,new string[]{ValvoNia.Base.DbColumnsConst.MEF_ID},"");
			// Processing rows depend on both the job (MEF_ID) and the production entity (PDE_ID).
			mdtb.AddDependency(mp_ProcessingProdTable,new string[]{Processing_Cols.PDE_ID},mp_prdEntProdTable,new string[]{Processing_Cols.PDE_ID},"");

			mp_ProcessingFabdetProdTable=Processing_Fabdet_Factory.GetEmpty();
			mdtb.Insert(mp_ProcessingFabdetProdTable,4);
			mdtb.AddDependency(mp_ProcessingFabdetProdTable,new string[]{Processing_Cols.PCS_ID},mp_ProcessingProdTable,new string[]{Processing_Cols.PCS_ID},"");
			// Link rows depend on processing through PCS_ID and on details through LMF_ID, whose
			// column name is taken from Fabdet_Monitor_Table.
			mdtb.AddDependency(mp_ProcessingFabdetProdTable,new string[]{Fabdet_Monitor_Table.LMF_ID},mp_fabdetProdTable,new string[]{Fabdet_Monitor_Table.LMF_ID},"");

			mp_prcMonitorProdTable=Processing_Monitor_Factory.GetEmpty();
			mdtb.Insert(mp_prcMonitorProdTable,5);
			mdtb.AddDependency(mp_prcMonitorProdTable,new string[]{Processing_Cols.PCS_ID},mp_ProcessingProdTable,new string[]{Processing_Cols.PCS_ID},"");

			mp_fabdetMonitorProdTable=Fabdet_Monitor_Factory.GetEmpty();
			mdtb.Insert(mp_fabdetMonitorProdTable,6);
			// Detail monitor rows depend only on the detail table, through LMF_ID.
			mdtb.AddDependency(mp_fabdetMonitorProdTable,new string[]{Fabdet_Monitor_Table.LMF_ID},mp_fabdetProdTable,new string[]{Fabdet_Monitor_Table.LMF_ID},"");

			
		}




		#endregion



	}
}
