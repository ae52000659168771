/*
 * Moves report filter criteria between FilterCriteria objects and the control's tree of checkable
 * nodes, text editors, date pickers, radio buttons and a status combo box, and releases mt on
 * disposal. LoadCriteria writes one criterion into the controls and SaveCriteria reads the
 * controls back into it. Both find the criterion's tree node through GetNode, keyed by its
 * FilterDataType, and then branch on the criterion's runtime subtype. GetDataType maps a node back
 * to its data type by comparing references.
 */
using System;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Filter;

namespace Jalvavel.Edition {
	public partial class ReportFilterControl : SpUserControl {
		/// <summary>
		/// mt is disposed only on the managed path (disposing true); base.Dispose runs in both
		/// cases.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (mt != null)
					mt.Dispose();
			}
			base.Dispose(disposing);
		}
		private void LoadCriteria(FilterCriteria e) {
			FilterPeriodType t=default;
			var node=GetNode(e.Type);
			node.Checked= e.Check;
			// The node's check state is restored first; an unchecked criterion stops here, except
			// a string criterion, whose text is still copied into its editor.
			if (!node.Checked && !((e) is FilterStringCriteria)) return;
			if ((e) is FilterIdListCriteria) {
				// A child node ends up checked only if its Id is in Values, so children missing
				// from the list are unchecked rather than left as they were.
				foreach(FilterElementNode i in node.Nodes) i.Checked=((FilterIdListCriteria)e).Values.Contains(i.Id);} else if ((e) is FilterStringCriteria) {
				switch (e.Type) {
					case FilterDataType.RegistryNumber: pe.Text=((FilterStringCriteria)e).Text; break;
					case FilterDataType.Title: pl.Text=((FilterStringCriteria)e).Text; break;
					case FilterDataType.Description: pi.Text=((FilterStringCriteria)e).Text; break;
					// Only RegistryNumber, Title and Description have text editors; any other type
					// reaching this switch throws.
					default: throw new ArgumentNullException();
				}
			} else if ((e) is FilterPeriodCriteria) {
				var f=(FilterPeriodCriteria)e;
				nv.Checked=f.UseStartDate;
				if (nv.Checked) nz.Value=f.StartDate;
				nx.Checked=f.UseEndDate;
				if (nx.Checked) oa.Value=f.EndDate;
				// All four date controls are disabled first; only the default branch, which
				// selects pb, re-enables them, so dates stay editable only for a period that is
				// not one of the six presets.
				oa.Enabled=nx.Enabled=nz.Enabled=nv.Enabled=false;
				switch (t=f.PeriodType) {
					case FilterPeriodType.Week: ov.Checked=true; break;
					case FilterPeriodType.Month: ow.Checked=true; break;
					case FilterPeriodType.Quarter: ox.Checked=true; break;
					case FilterPeriodType.Year: oy.Checked=true; break;
					case FilterPeriodType.LastWeek: oz.Checked=true; break;
					case FilterPeriodType.LastMonth: pa.Checked=true; break;
					default:
						pb.Checked=true;
						nv.Enabled=true;
						nz.Enabled=true;
						nx.Enabled=true;
						oa.Enabled=true;
						break;
				}
				UpdatePredefinedPeriodControl();
			} else if ((e) is FilterDrawingStatusCriteria) {
				var c=((FilterDrawingStatusCriteria)e).Status;
				// A null Status gives a null list, and an empty one fails the count check, so pm's
				// selection is left untouched in both cases.
				var s=(c==null? null:c.ToList());
				if (s!=null && s.Count>0) {
					// The list is rebuilt before searching. The first item whose tag array shares
					// any status with s wins: a saved {A} matches an item tagged {A, B}. px's
					// expander is then made visible.
					CreateDrawingStatusList();
					if (pm.Items.Count>0) foreach (DevComponents.DotNetBar.ComboBoxItem m in pm.Items) {
							if (m==null || !(m.Tag is DrawingStatus[])) continue;
							if (((DrawingStatus[])m.Tag).ToList().Intersect(s).Any()) {
								px.ExpandVisibility=DevComponents.AdvTree.eNodeExpandVisibility.Visible;
								pm.SelectedItem=m;
								break;
							}
						}
				}
			}
		}
		private void SaveCriteria(FilterCriteria e) {
			var node=GetNode(e.Type);
			e.Check=node.Checked;
			if ((e) is FilterIdListCriteria) {
				((FilterIdListCriteria)e).Values.Clear();
				if (e.Check) {
					foreach (FilterElementNode i in node.Nodes) {
						if (i.Checked) ((FilterIdListCriteria)e).Values.Add(i.Id);
					}
				}
			} else if ((e) is FilterStringCriteria) {
				switch (e.Type) {
					case FilterDataType.RegistryNumber: ((FilterStringCriteria)e).Text=pe.Text; break;
					case FilterDataType.Title: ((FilterStringCriteria)e).Text=pl.Text; break;
					case FilterDataType.Description: ((FilterStringCriteria)e).Text=pi.Text; break;
					default: throw new ArgumentNullException();
				}
			} else if ((e) is FilterPeriodCriteria) {
				// Period and drawing status are written only when checked; otherwise the criterion
				// keeps its earlier values.
				if (e.Check) {
					var f=(FilterPeriodCriteria)e;
					// PeriodType is reset to 0 and then replaced by the first checked preset in
					// the order ov, ow, ox, oy, oz, pa. If none is checked it stays 0. A date is
					// copied only when its checkbox is ticked.
					f.PeriodType=0;
					f.UseStartDate=nv.Checked;
					if (nv.Checked) f.StartDate=nz.Value;
					f.UseEndDate=nx.Checked;
					if (nx.Checked) f.EndDate=oa.Value;
					if (ov.Checked) f.PeriodType=FilterPeriodType.Week;
					else if (ow.Checked) f.PeriodType=FilterPeriodType.Month;
					else if (ox.Checked) f.PeriodType=FilterPeriodType.Quarter;
					else if (oy.Checked) f.PeriodType=FilterPeriodType.Year;
					else if (oz.Checked) f.PeriodType=FilterPeriodType.LastWeek;
					else if (pa.Checked) f.PeriodType=FilterPeriodType.LastMonth;
				}
			} else if ((e) is FilterDrawingStatusCriteria) {
				if (e.Check) {
					var f=(FilterDrawingStatusCriteria)e;
					// Status is replaced only when the selected item carries a DrawingStatus[]
					// tag; otherwise the previous Status stays.
					if (pm.SelectedItem is DevComponents.DotNetBar.ComboBoxItem i && i.Tag is DrawingStatus[]) {
						f.Status=(DrawingStatus[])i.Tag;
					}
				}
			}
		}
		/// <summary>
		/// Each data type maps to one fixed tree node, and any other type throws. Volume and State
		/// also write their type into the node's Tag each time they are fetched.
		/// </summary>
		private DevComponents.AdvTree.Node GetNode(FilterDataType e) {
			switch (e) {
				case FilterDataType.PersonAdding: return ol;
				case FilterDataType.PersonItem: return ne;
				case FilterDataType.Project: return nf;
				case FilterDataType.Product: return nd;
				case FilterDataType.StageWork: return ni;
				case FilterDataType.DrawingOrder: return mz;
				case FilterDataType.Project_DrawingOrder: return nc;
				case FilterDataType.Document: return ng;
				case FilterDataType.Order: return na;
				case FilterDataType.OrderPosition: return nh;
				case FilterDataType.Delivery_OrderPosition: return nu;
				case FilterDataType.Delivery: return og;
				case FilterDataType.SupplierPosition: return oe;
				case FilterDataType.SystemTable: return oi;
				case FilterDataType.Supplier: return oj;
				case FilterDataType.StockMaterial: return oo;
				case FilterDataType.MeasureName: return oq;
				case FilterDataType.Nomenclature: return ot;
				case FilterDataType.GroupNomenclature: return pc;
				case FilterDataType.RegistryNumber: return pf;
				case FilterDataType.Title: return pj;
				case FilterDataType.Description: return po;
				case FilterDataType.CheckStatus: return px;
				case FilterDataType.ProductStructure: return py;
				case FilterDataType.InnerLink: return pz;
				case FilterDataType.Volume: qe.Tag=FilterDataType.Volume; return qe;
				case FilterDataType.State: qb.Tag=FilterDataType.State; return qb;
				case FilterDataType.Drawing: return qc;
				default: throw new ArgumentNullException();
			}
		}
		/// <summary>
		/// Nodes are matched by reference. qe and qb are not compared here, and an unmatched node
		/// yields (FilterDataType)(-1).
		/// </summary>
		private FilterDataType GetDataType(DevComponents.AdvTree.Node e) {
			if (e==ne) return FilterDataType.PersonItem;
			if (e==nf) return FilterDataType.Project;
			if (e==nd) return FilterDataType.Product;
			if (e==ni) return FilterDataType.StageWork;
			if (e==mz) return FilterDataType.DrawingOrder;
			if (e==nc) return FilterDataType.Project_DrawingOrder;
			if (e==ng) return FilterDataType.Document;
			if (e==na) return FilterDataType.Order;
			if (e==nh) return FilterDataType.OrderPosition;
			if (e==og) return FilterDataType.Delivery;
			if (e==oe) return FilterDataType.SupplierPosition;
			if (e==nu) return FilterDataType.Delivery_OrderPosition;
			if (e==oi) return FilterDataType.SystemTable;
			if (e==oj) return FilterDataType.Supplier;
			if (e==ol) return FilterDataType.PersonAdding;
			if (e==oo) return FilterDataType.StockMaterial;
			if (e==oq) return FilterDataType.MeasureName;
			if (e==ot) return FilterDataType.Nomenclature;
			if (e==pc) return FilterDataType.GroupNomenclature;
			if (e==pf) return FilterDataType.RegistryNumber;
			if (e==pj) return FilterDataType.Title;
			if (e==po) return FilterDataType.Description;
			if (e==px) return FilterDataType.CheckStatus;
			if (e==py) return FilterDataType.ProductStructure;
			if (e==pz) return FilterDataType.InnerLink;
			if (e==qc) return FilterDataType.Drawing;
			return (FilterDataType)(-1);
		}
	}
}
