/*
 * Exposes five public events (drag over, drag enter, drag start, end of removal of selected rows,
 * and row click) so they can be wired in the designer and from code. Each event has explicit add
 * and remove accessors over a private delegate field. Each accessor runs the same lock-free loop:
 * it builds a new invocation list from the value it read, and publishes it with
 * Interlocked.CompareExchange only if the field still holds that value. Handlers attached
 * concurrently from several threads are therefore never lost. The code here only stores
 * subscriptions; raising the events happens elsewhere in the class.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using ElnoRa.NormeLinGridView;

namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, SOLVEVANReadOnly {
    	/// <summary>
    	/// Category groups the event under this name in the designer's property grid,
    	/// Browsable(true) lists it there, and Description is the help text shown when it is
    	/// selected.
    	/// </summary>
    	[Category("SP_Glisser_deplacer")]
    	[Browsable(true)]
    	[Description("Se produit lorsqu'un objet est déplacé sur les limites d'un contrôle")]
    	public event System.Windows.Forms.DragEventHandler DragOver {
    		// Subscribing retries until no other thread has replaced the field between the read
    		// and the write.
    		add {
    			// Snapshot of the current list; it may be null when there are no subscribers yet.
    			System.Windows.Forms.DragEventHandler dragEventHandler = this.dragOver;
    			for(; ;) {
    				System.Windows.Forms.DragEventHandler dragEventHandler2 = dragEventHandler;
    				// Delegates are immutable, so Combine returns a new list with value appended
    				// and leaves the snapshot untouched; combining with a null snapshot yields
    				// value itself.
    				System.Windows.Forms.DragEventHandler value2 = (System.Windows.Forms.DragEventHandler)System.Delegate.Combine(dragEventHandler2, value);
    				// CompareExchange writes value2 only if the field still equals the snapshot,
    				// and always returns what the field held just before the call. For example, if
    				// the snapshot is A and another thread stores A+C meanwhile, nothing is
    				// written and A+C is returned.
    				dragEventHandler = System.Threading.Interlocked.CompareExchange<System.Windows.Forms.DragEventHandler>(ref this.dragOver, value2, dragEventHandler2);
    				// The same reference back means the write happened; otherwise the loop
    				// rebuilds from the returned list, so in the example it publishes A+C+B and
    				// keeps both handlers.
    				if(object.ReferenceEquals(dragEventHandler, dragEventHandler2))
    					break;
    			}
    		}
    		// Unsubscribing uses the same compare-and-swap retry so that a concurrent add or
    		// remove is not overwritten.
    		remove {
    			System.Windows.Forms.DragEventHandler dragEventHandler2 = this.dragOver;
    			for(; ;) {
    				System.Windows.Forms.DragEventHandler dragEventHandler3 = dragEventHandler2;
    				// Remove drops the last occurrence of value's invocation list; if value is not
    				// subscribed or is null, the same list comes back, and removing the only
    				// handler yields null.
    				System.Windows.Forms.DragEventHandler value2 = (System.Windows.Forms.DragEventHandler)System.Delegate.Remove(dragEventHandler3, value);
    				dragEventHandler2 = System.Threading.Interlocked.CompareExchange<System.Windows.Forms.DragEventHandler>(ref this.dragOver, value2, dragEventHandler3);
    				// A retry reapplies the removal to whatever list another thread has just
    				// stored.
    				if(object.ReferenceEquals(dragEventHandler2, dragEventHandler3))
    					break;
    			}
    		}
    	}
    	/// <summary>
    	/// Listed in the same designer category as DragOver; the subscription logic below is
    	/// identical to it.
    	/// </summary>
    	[Category("SP_Glisser_deplacer")]
    	[Browsable(true)]
    	[Description("Se produit lorsqu'un objet est déplacé dans les limites d'un contrôle")]
    	public event System.Windows.Forms.DragEventHandler DragEnter {
    		// Same retry loop as DragOver, applied to the drag-enter field.
    		add {
    			System.Windows.Forms.DragEventHandler dragEventHandler = this.dragEnter;
    			for(; ;) {
    				System.Windows.Forms.DragEventHandler dragEventHandler2 = dragEventHandler;
    				System.Windows.Forms.DragEventHandler value2 = (System.Windows.Forms.DragEventHandler)System.Delegate.Combine(dragEventHandler2, value);
    				dragEventHandler = System.Threading.Interlocked.CompareExchange<System.Windows.Forms.DragEventHandler>(ref this.dragEnter, value2, dragEventHandler2);
    				if(object.ReferenceEquals(dragEventHandler, dragEventHandler2))
    					break;
    			}
    		}
    		// Mirrors the DragOver remove accessor; an unknown handler leaves the list unchanged.
    		remove {
    			System.Windows.Forms.DragEventHandler dragEventHandler2 = this.dragEnter;
    			for(; ;) {
    				System.Windows.Forms.DragEventHandler dragEventHandler3 = dragEventHandler2;
    				System.Windows.Forms.DragEventHandler value2 = (System.Windows.Forms.DragEventHandler)System.Delegate.Remove(dragEventHandler3, value);
    				dragEventHandler2 = System.Threading.Interlocked.CompareExchange<System.Windows.Forms.DragEventHandler>(ref this.dragEnter, value2, dragEventHandler3);
    				if(object.ReferenceEquals(dragEventHandler2, dragEventHandler3))
    					break;
    			}
    		}
    	}
    	/// <summary>
    	/// Uses the custom DataGridViewDragStartEventHandler delegate type, so the cast after
    	/// Combine and Remove targets that type.
    	/// </summary>
    	[Category("SP_Glisser_deplacer")]
    	[Browsable(true)]
    	[Description("Se produit lorsqu'on veut débuter un dragdrop")]
    	public event DataGridViewDragStartEventHandler DataGridViewDragStart {
    		// Compare-and-swap subscription as in DragOver; a failed exchange returns the newer
    		// list for the next attempt.
    		add {
    			DataGridViewDragStartEventHandler dataGridViewDragStartEventHandler = this.dataGridViewDragStart;
    			for(; ;) {
    				DataGridViewDragStartEventHandler dataGridViewDragStartEventHandler2 = dataGridViewDragStartEventHandler;
    				DataGridViewDragStartEventHandler value2 = (DataGridViewDragStartEventHandler)System.Delegate.Combine(dataGridViewDragStartEventHandler2, value);
    				dataGridViewDragStartEventHandler = System.Threading.Interlocked.CompareExchange<DataGridViewDragStartEventHandler>(ref this.dataGridViewDragStart, value2, dataGridViewDragStartEventHandler2);
    				if(object.ReferenceEquals(dataGridViewDragStartEventHandler, dataGridViewDragStartEventHandler2))
    					break;
    			}
    		}
    		// Removal retries the same way; unsubscribing twice is harmless because the second
    		// Remove finds nothing to drop.
    		remove {
    			DataGridViewDragStartEventHandler dataGridViewDragStartEventHandler2 = this.dataGridViewDragStart;
    			for(; ;) {
    				DataGridViewDragStartEventHandler dataGridViewDragStartEventHandler3 = dataGridViewDragStartEventHandler2;
    				DataGridViewDragStartEventHandler value2 = (DataGridViewDragStartEventHandler)System.Delegate.Remove(dataGridViewDragStartEventHandler3, value);
    				dataGridViewDragStartEventHandler2 = System.Threading.Interlocked.CompareExchange<DataGridViewDragStartEventHandler>(ref this.dataGridViewDragStart, value2, dataGridViewDragStartEventHandler3);
    				if(object.ReferenceEquals(dataGridViewDragStartEventHandler2, dataGridViewDragStartEventHandler3))
    					break;
    			}
    		}
    	}
    	/// <summary>
    	/// Grouped under a separate designer category from the drag events.
    	/// </summary>
    	[Category("SelbeRel")]
    	[Browsable(true)]
    	[Description("Evenement déclenché en fin de suppression des Rows selectionnes")]
    	public event NormeLinGridViewEndRemovedEventHandler EndRowsRemoved {
    		// Same lock-free add loop, typed to NormeLinGridViewEndRemovedEventHandler.
    		add {
    			NormeLinGridViewEndRemovedEventHandler normeLinGridViewEndRemovedEventHandler = this.endRowsRemoved;
    			for(; ;) {
    				NormeLinGridViewEndRemovedEventHandler normeLinGridViewEndRemovedEventHandler2 = normeLinGridViewEndRemovedEventHandler;
    				NormeLinGridViewEndRemovedEventHandler value2 = (NormeLinGridViewEndRemovedEventHandler)System.Delegate.Combine(normeLinGridViewEndRemovedEventHandler2, value);
    				normeLinGridViewEndRemovedEventHandler = System.Threading.Interlocked.CompareExchange<NormeLinGridViewEndRemovedEventHandler>(ref this.endRowsRemoved, value2, normeLinGridViewEndRemovedEventHandler2);
    				if(object.ReferenceEquals(normeLinGridViewEndRemovedEventHandler, normeLinGridViewEndRemovedEventHandler2))
    					break;
    			}
    		}
    		// Same lock-free remove loop; the field becomes null once the last handler is removed.
    		remove {
    			NormeLinGridViewEndRemovedEventHandler normeLinGridViewEndRemovedEventHandler2 = this.endRowsRemoved;
    			for(; ;) {
    				NormeLinGridViewEndRemovedEventHandler normeLinGridViewEndRemovedEventHandler3 = normeLinGridViewEndRemovedEventHandler2;
    				NormeLinGridViewEndRemovedEventHandler value2 = (NormeLinGridViewEndRemovedEventHandler)System.Delegate.Remove(normeLinGridViewEndRemovedEventHandler3, value);
    				normeLinGridViewEndRemovedEventHandler2 = System.Threading.Interlocked.CompareExchange<NormeLinGridViewEndRemovedEventHandler>(ref this.endRowsRemoved, value2, normeLinGridViewEndRemovedEventHandler3);
    				if(object.ReferenceEquals(normeLinGridViewEndRemovedEventHandler2, normeLinGridViewEndRemovedEventHandler3))
    					break;
    			}
    		}
    	}
    	/// <summary>
    	/// Shares the designer category of EndRowsRemoved.
    	/// </summary>
    	[Category("SelbeRel")]
    	[Browsable(true)]
    	[Description("Evenement déclenché lorsqu'on clic sur un row")]
    	public event NormeLinGridViewClicEventHandler DataGridViewClic {
    		// Subscription via the same read, combine and CompareExchange cycle, retried on
    		// contention.
    		add {
    			NormeLinGridViewClicEventHandler normeLinGridViewClicEventHandler = this.dataGridViewClic;
    			for(; ;) {
    				NormeLinGridViewClicEventHandler normeLinGridViewClicEventHandler2 = normeLinGridViewClicEventHandler;
    				NormeLinGridViewClicEventHandler value2 = (NormeLinGridViewClicEventHandler)System.Delegate.Combine(normeLinGridViewClicEventHandler2, value);
    				normeLinGridViewClicEventHandler = System.Threading.Interlocked.CompareExchange<NormeLinGridViewClicEventHandler>(ref this.dataGridViewClic, value2, normeLinGridViewClicEventHandler2);
    				if(object.ReferenceEquals(normeLinGridViewClicEventHandler, normeLinGridViewClicEventHandler2))
    					break;
    			}
    		}
    		// Unsubscription via the same cycle; it stops only after its own exchange has
    		// succeeded.
    		remove {
    			NormeLinGridViewClicEventHandler normeLinGridViewClicEventHandler2 = this.dataGridViewClic;
    			for(; ;) {
    				NormeLinGridViewClicEventHandler normeLinGridViewClicEventHandler3 = normeLinGridViewClicEventHandler2;
    				NormeLinGridViewClicEventHandler value2 = (NormeLinGridViewClicEventHandler)System.Delegate.Remove(normeLinGridViewClicEventHandler3, value);
    				normeLinGridViewClicEventHandler2 = System.Threading.Interlocked.CompareExchange<NormeLinGridViewClicEventHandler>(ref this.dataGridViewClic, value2, normeLinGridViewClicEventHandler3);
    				if(object.ReferenceEquals(normeLinGridViewClicEventHandler2, normeLinGridViewClicEventHandler3))
    					break;
    			}
    		}
    	}
    }
}
