/*
 * Holds the state of a WinForms user control built on DotNetBar widgets: the controls for a
 * document tree, a detail panel for the selected document and a loading progress panel, plus
 * private fields for selection, a background worker with its status flags, and the entity that
 * owns the listed documents. The five events declared below use hand-written add and remove
 * accessors. Each event is backed by a private delegate field, and its accessors update that field
 * with a lock-free compare-and-swap loop, so handlers can be attached or detached from any thread
 * without a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia;
using ValvoNia.UI;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Documents;

namespace ElnoRa.Data.Documents
{
	/// <summary>
	/// Contrôle d'affichage d'une liste de documents personnalisé
	/// </summary>
	public partial class DocumentListControl : SpUserControl
	{
		#region Fields

		private ElementStyle _selectionStyle;

		/// <summary>
		/// Plain bool flags start false, so until assigned the control treats no item as selected
		/// and no change as automatic.
		/// </summary>
		private bool _itemSelected;
		private bool _changeAuto = false;

		/// <summary>
		/// Being const, this text is fixed and shared by every instance of the control.
		/// </summary>
		private const string editFileText = "edit";

		// pour thread lancement des actions
		private BackgroundWorker _backgroundWorker;
		/// <summary>
		/// Each of these four flags starts false, the default for a bool field, and each is a
		/// separate field, so any combination of them can be true at the same time.
		/// </summary>
		private bool _backgroundWorkerBusy, _backgroundWorkerUploading, _backgroundWorkerAndMeDownloading, _backgroundWorkerAndMeSaving;
		internal DevComponents.DotNetBar.ExpandablePanel epnlDetails;
		private Panel panel3;
		private ButtonX btnRemoveAttachedDocument;
		internal ButtonX btnDocSuppr;
		internal LabelX lblRevDatm;
		internal LabelX lblRedDatc;
		internal SPTextBox tbRevDatFic;
		internal ButtonItem btnEditFile;
		internal ImageList ilLckType;
		private GroupPanel groupWarningFS;
		internal LabelX lblWarningFS;
		internal ButtonX btnWarningFS;
		internal DevComponents.DotNetBar.Controls.WarningBox warningBox;
		private PanelEx panelExStatusProgress;
		private ProgressBarX progressLoading;
		private LabelX lblTextLoading;
		private LabelX lbLibelleLoading;

		/// <summary>
		/// Backing storage for the events. A null field means no handler is attached. Delegates are
		/// immutable, so the accessors never modify the list in place: they build a new combined
		/// delegate and swap it into the field.
		/// </summary>
		DocumentListControl.BeforeStartWorkEventHandler BeforeStartWorkEvent;
		DocumentListControl.WorkCompletedEventHandler WorkCompletedEvent;
		ListChangedEventHandler DocumentListChangedEvent;
		DocumentListControl.DocumentListsEventHandler LoadingDocumentsRequiredEvent;
		DocumentListControl.DocumentListsEventHandler SavingDocumentsRequiredEvent;
		DocumentListControl.UploadDocumentEventHandler UploadDocumentRequiredEvent;
		DocumentListControl.DownloadDocumentEventHandler DownloadDocumentRequiredEvent;
		/// <summary>
		/// Until assigned, this enum field holds the member whose underlying value is zero.
		/// </summary>
		DocumentOrigins _originEntityType;
		/// <summary>
		/// Nullable, so a missing entity id can be told apart from any real id, including 0.
		/// </summary>
		int? _originEntityId;
		/// <summary>
		/// Nullable for the same reason: absence stays distinct from any revision number, including
		/// 0.
		/// </summary>
		int? _selectedDocumentHeaderRevision;
		string _selectedFileName;
		string _echFiles;
		string _filterParams;
		/// <summary>
		/// Conteneur
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		/// <summary>
		/// Public, so code outside the control can reach this binding source and the data bound
		/// through it.
		/// </summary>
		public BindingSource bsDocumentList;
		/// <summary>
		/// Zone d'affichage de l'arborescence des documents
		/// </summary>
		private SpTreeView spTreeView;
		private DevComponents.AdvTree.Node node1;
		private SPTextBox tbDocName;
		private LabelX labelX2;
		private ButtonX btnDuplic;
		private SPTextBox tbDocFileName;
		private PictureBox pbIcon;
		private ButtonX bnRevision;
		private SPTextBox tbDocType;
		private ButtonX bnUpload;
		private ButtonX tbPaths;
		private LabelX labelX1;
		private LabelX lblPaths;
		private LabelX lblDocName;
		private SPTextBox tbDocComment;
		private GroupPanel groupPanelSelectedDoc;
		private Panel pnDetail;
		private GroupPanel groupPanelDocList;
		private OpenFileDialog ofdUpload;
		private ImageList treeImageList;
		private ButtonX btDownload;
		private ButtonX btnDisplayDocuments;
		private ButtonItem btnHowOfAllHeaders;
		private SaveFileDialog sfdDownload;
		private PictureBox groupPanelDetailsDocs;
		private ElementStyle warningStyle;
		/// <summary>
		/// Browsable(true) with a Category makes the event appear in the designer's event list,
		/// grouped under that category, so handlers can be wired without code.
		/// </summary>
		[Browsable(true), Category("Fabrikam"), Description("Evénement de signalement du début du process (load / save / upload / download).")]
		public event BeforeStartWorkEventHandler BeforeStartWork
		{
			// Lock-free subscribe: read the current list, build a new one with value appended, and
			// publish it only if the field has not changed meanwhile. For example, this thread
			// reads A; another thread stores B; CompareExchange sees B, not A, so it leaves B in
			// place and returns B. Because B differs from the snapshot A, the loop runs again and
			// builds B plus value. This way no concurrent subscription is lost.
			add
			{
				DocumentListControl.BeforeStartWorkEventHandler beforeStartWorkEventHandler = this.BeforeStartWorkEvent;
				DocumentListControl.BeforeStartWorkEventHandler beforeStartWorkEventHandler2;
				do
				{
					beforeStartWorkEventHandler2 = beforeStartWorkEventHandler;
					// Combine returns value itself when the current list is null, and returns the
					// current list unchanged when value is null.
					DocumentListControl.BeforeStartWorkEventHandler value2 = (DocumentListControl.BeforeStartWorkEventHandler)global::System.Delegate.Combine(beforeStartWorkEventHandler2, value);
					// CompareExchange writes value2 only if the field still equals the snapshot,
					// and it always returns what the field held just before the call. The loop
					// condition compares that result with the snapshot.
					beforeStartWorkEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.BeforeStartWorkEventHandler>(ref this.BeforeStartWorkEvent, value2, beforeStartWorkEventHandler2);
				}
				while (beforeStartWorkEventHandler != beforeStartWorkEventHandler2);
			}
			// Same retry loop as add, but it builds the list without value. If value is not
			// subscribed, Delegate.Remove returns the list unchanged. Removing the only handler
			// leaves the field null.
			remove
			{
				DocumentListControl.BeforeStartWorkEventHandler beforeStartWorkEventHandler = this.BeforeStartWorkEvent;
				DocumentListControl.BeforeStartWorkEventHandler beforeStartWorkEventHandler2;
				do
				{
					beforeStartWorkEventHandler2 = beforeStartWorkEventHandler;
					// Remove takes out the last occurrence of value's invocation list. A handler
					// that was attached twice therefore stays subscribed once after a single
					// removal.
					DocumentListControl.BeforeStartWorkEventHandler value2 = (DocumentListControl.BeforeStartWorkEventHandler)global::System.Delegate.Remove(beforeStartWorkEventHandler2, value);
					beforeStartWorkEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.BeforeStartWorkEventHandler>(ref this.BeforeStartWorkEvent, value2, beforeStartWorkEventHandler2);
				}
				while (beforeStartWorkEventHandler != beforeStartWorkEventHandler2);
			}
		}

		[Browsable(true), Category("Fabrikam"), Description("Evénement de signalement de fin du process (load / save / upload / download).")]
		public event WorkCompletedEventHandler WorkCompleted
		{
			// Same compare-and-swap subscribe as BeforeStartWork, applied to WorkCompletedEvent. A
			// failed exchange retries with the newer list.
			add
			{
				DocumentListControl.WorkCompletedEventHandler workCompletedEventHandler = this.WorkCompletedEvent;
				DocumentListControl.WorkCompletedEventHandler workCompletedEventHandler2;
				do
				{
					workCompletedEventHandler2 = workCompletedEventHandler;
					DocumentListControl.WorkCompletedEventHandler value2 = (DocumentListControl.WorkCompletedEventHandler)global::System.Delegate.Combine(workCompletedEventHandler2, value);
					workCompletedEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.WorkCompletedEventHandler>(ref this.WorkCompletedEvent, value2, workCompletedEventHandler2);
				}
				while (workCompletedEventHandler != workCompletedEventHandler2);
			}
			// Unsubscribing a handler that was never attached changes nothing and does not throw.
			remove
			{
				DocumentListControl.WorkCompletedEventHandler workCompletedEventHandler = this.WorkCompletedEvent;
				DocumentListControl.WorkCompletedEventHandler workCompletedEventHandler2;
				do
				{
					workCompletedEventHandler2 = workCompletedEventHandler;
					DocumentListControl.WorkCompletedEventHandler value2 = (DocumentListControl.WorkCompletedEventHandler)global::System.Delegate.Remove(workCompletedEventHandler2, value);
					workCompletedEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.WorkCompletedEventHandler>(ref this.WorkCompletedEvent, value2, workCompletedEventHandler2);
				}
				while (workCompletedEventHandler != workCompletedEventHandler2);
			}
		}

		/// <summary>
		/// Uses the framework ListChangedEventHandler type rather than a nested delegate, so any
		/// handler written for BindingSource or IBindingList list changes can attach here.
		/// </summary>
		[Browsable(true), Category("Fabrikam"), Description("Evénement de signalement de changement de la liste des documents.")]
		public event ListChangedEventHandler DocumentListChanged
		{
			add
			{
				// Snapshot taken before the loop. Each retry reuses the value CompareExchange
				// returned instead of reading the field again.
				ListChangedEventHandler listChangedEventHandler = this.DocumentListChangedEvent;
				ListChangedEventHandler listChangedEventHandler2;
				do
				{
					listChangedEventHandler2 = listChangedEventHandler;
					ListChangedEventHandler value2 = (ListChangedEventHandler)global::System.Delegate.Combine(listChangedEventHandler2, value);
					listChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref this.DocumentListChangedEvent, value2, listChangedEventHandler2);
				}
				while (listChangedEventHandler != listChangedEventHandler2);
			}
			remove
			{
				// If another thread subscribes while this removal is in progress, the exchange
				// fails and the removal is recomputed from the list that includes the new handler.
				ListChangedEventHandler listChangedEventHandler = this.DocumentListChangedEvent;
				ListChangedEventHandler listChangedEventHandler2;
				do
				{
					listChangedEventHandler2 = listChangedEventHandler;
					ListChangedEventHandler value2 = (ListChangedEventHandler)global::System.Delegate.Remove(listChangedEventHandler2, value);
					listChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref this.DocumentListChangedEvent, value2, listChangedEventHandler2);
				}
				while (listChangedEventHandler != listChangedEventHandler2);
			}
		}

		/// <summary>
		/// LoadingDocumentsRequired and SavingDocumentsRequired share the DocumentListsEventHandler
		/// type, but each has its own backing field. Attaching to one never attaches to the other.
		/// </summary>
		[Browsable(true), Category("Fabrikam"), Description("Evénement de demande de chargement des documents.")]
		public event DocumentListControl.DocumentListsEventHandler LoadingDocumentsRequired
		{
			add
			{
				// Reads LoadingDocumentsRequiredEvent, not the saving field. The ref argument to
				// CompareExchange below must name the same field.
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler = this.LoadingDocumentsRequiredEvent;
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler2;
				do
				{
					documentListsEventHandler2 = documentListsEventHandler;
					DocumentListControl.DocumentListsEventHandler value2 = (DocumentListControl.DocumentListsEventHandler)global::System.Delegate.Combine(documentListsEventHandler2, value);
					documentListsEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.DocumentListsEventHandler>(ref this.LoadingDocumentsRequiredEvent, value2, documentListsEventHandler2);
				}
				while (documentListsEventHandler != documentListsEventHandler2);
			}
			remove
			{
				// Same removal loop, on the loading list only.
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler = this.LoadingDocumentsRequiredEvent;
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler2;
				do
				{
					documentListsEventHandler2 = documentListsEventHandler;
					DocumentListControl.DocumentListsEventHandler value2 = (DocumentListControl.DocumentListsEventHandler)global::System.Delegate.Remove(documentListsEventHandler2, value);
					documentListsEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.DocumentListsEventHandler>(ref this.LoadingDocumentsRequiredEvent, value2, documentListsEventHandler2);
				}
				while (documentListsEventHandler != documentListsEventHandler2);
			}
		}

		[Browsable(true), Category("Fabrikam"), Description("Evénement de demande de sauvegarde des documents.")]
		public event DocumentListControl.DocumentListsEventHandler SavingDocumentsRequired
		{
			add
			{
				// Targets SavingDocumentsRequiredEvent. Copying this block for another event
				// requires changing the field in both the snapshot read and the CompareExchange
				// ref, or handlers land on the wrong list.
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler = this.SavingDocumentsRequiredEvent;
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler2;
				do
				{
					documentListsEventHandler2 = documentListsEventHandler;
					DocumentListControl.DocumentListsEventHandler value2 = (DocumentListControl.DocumentListsEventHandler)global::System.Delegate.Combine(documentListsEventHandler2, value);
					documentListsEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.DocumentListsEventHandler>(ref this.SavingDocumentsRequiredEvent, value2, documentListsEventHandler2);
				}
				while (documentListsEventHandler != documentListsEventHandler2);
			}
			// Removal from the saving list. If the field is null, Remove returns null and the
			// exchange stores null again, so the call has no effect.
			remove
			{
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler = this.SavingDocumentsRequiredEvent;
				DocumentListControl.DocumentListsEventHandler documentListsEventHandler2;
				do
				{
					documentListsEventHandler2 = documentListsEventHandler;
					DocumentListControl.DocumentListsEventHandler value2 = (DocumentListControl.DocumentListsEventHandler)global::System.Delegate.Remove(documentListsEventHandler2, value);
					documentListsEventHandler = global::System.Threading.Interlocked.CompareExchange<DocumentListControl.DocumentListsEventHandler>(ref this.SavingDocumentsRequiredEvent, value2, documentListsEventHandler2);
				}
				while (documentListsEventHandler != documentListsEventHandler2);
			}
		}


		#endregion
	}
}
