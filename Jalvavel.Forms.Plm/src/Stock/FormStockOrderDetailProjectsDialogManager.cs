/*
 * Lets the user split an order line's quantity across projects in an editable grid and returns the
 * accepted rows through the shared stock order detail context. The constructor fills the ordered
 * and delivered boxes, sets up the grid and binds it to view models built from clones of the
 * line's projects that are not marked deleted. A running projects total is refreshed on every list
 * change. OK checks the rows, keeps those with a positive quantity and compares their sum with the
 * quantity still to deliver before storing them in the context.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
  using Nesting;
  using ViewModels;
  using ElnoRa;
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;

  public sealed class FormStockOrderDetailProjectsDialogManager:FormBaseDialogManager<FormStockOrderDetailProjectsDialog>
  {
    /// <summary>
    /// Shared with the caller; a successful OK writes the accepted rows into it.
    /// </summary>
    private Contexts.StockOrderDetailContext context;
    private OrderDetailProjectViewModelList orderDetailProjects;

    internal FormStockOrderDetailProjectsDialogManager(Contexts.StockOrderDetailContext stockOrderDetailContext)
    {
      context=stockOrderDetailContext;
      Form.tbxOrderedQuantity.Text=stockOrderDetailContext.OrderDetail.Quantity.ToString();
      Form.tbxDeliveredQuantity.Text=stockOrderDetailContext.OrderDetail.DeliveredQuantity.ToString();

      this.InitializeGrid();

      if(orderDetailProjects!=null)
        orderDetailProjects.ListChanged-=this.OnOrderDetailProjectsListChanged;

      var odpDtoList=new List<OrderDetailProjectDto>();
      // Projects flagged as deleted in production are left out, so they are neither shown nor
      // returned.
      foreach(var odp in context.OrderDetail.OrderDetailProjects)
        if(odp.ProductionChange!=OrderDetailProjectProductionChange.Deleted)
          odpDtoList.Add((OrderDetailProjectDto)odp.Clone());

      orderDetailProjects=OrderDetailProjectViewModelList.ToViewModelObjectList(odpDtoList,false);

      if(orderDetailProjects!=null)
        orderDetailProjects.ListChanged+=this.OnOrderDetailProjectsListChanged;

      Form.dgvDetailProjects.DataSource=orderDetailProjects;

      this.UpdateProjectsQuantity();
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();

      Form.btnOk.Click+=this.OnOkClick;
      Form.btnCancel.Click+=this.OnCancelClick;
    }
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();

      Form.btnCancel.Click-=this.OnCancelClick;
      Form.btnOk.Click-=this.OnOkClick;
    }

    private void OnOrderDetailProjectsListChanged(object sender,ListChangedEventArgs e) =>
      this.UpdateProjectsQuantity();

    /// <summary>
    /// With no list the total box gets null text rather than zero.
    /// </summary>
    private void UpdateProjectsQuantity() =>
      this.Form.tbxProjectsQuantity.Text=this.orderDetailProjects?.Sum(odp => odp.Quantity).ToString();

    private void InitializeGrid()
    {
      BuildStockColumns.StockArticleOrderDetailProjects(Form.dgvDetailProjects,context.StockLevelManagement);

      Form.dgvDetailProjects.CanEditGrid=false;
      Form.dgvDetailProjects.Function.bDelete=true;
      Form.dgvDetailProjects.EditGrid=true;
      Form.dgvDetailProjects.CanEditGrid=true;
      Form.dgvDetailProjects.EnableButtonSupprInBar=true;
      Form.dgvDetailProjects.Function.bModification=true;
    }

    private void OnOkClick(object sender,EventArgs e)
    {
      Form.dgvDetailProjects.Validate();

      if(orderDetailProjects!=null)
      {
        var quantifyTotal=0.0;
        var validList=new OrderDetailProjectViewModelList(true);

        foreach(var odpvm in orderDetailProjects)
        {
          // The first row with an error stops the save with a message, and nothing is written to
          // the context.
          if(odpvm.HasError)
          {
            MessageBox.Show(Traduction.TradWord(011001),this.Form.TitleText,SP_Message_Image.Error,System.Windows.Forms.MessageBoxButtons.OK);
            return;
          }

          // Rows with zero or negative quantity are dropped silently rather than rejected.
          if(odpvm.Quantity>0)
          {
            quantifyTotal+=odpvm.Quantity;
            validList.Add(odpvm);
          }
        }

        // The total may not exceed what is left to deliver: with 10 ordered and 4 delivered, a
        // total of 6 is accepted and 6.5 is refused.
        if(quantifyTotal>this.context.OrderDetail.Quantity-this.context.OrderDetail.DeliveredQuantity)
        {
          MessageBox.Show(Traduction.TradWord(007614),this.Form.TitleText,SP_Message_Image.Error,System.Windows.Forms.MessageBoxButtons.OK);
          return;
        }

        // Only this path stores the list and sets an OK result.
        this.context.OrderDetailProjectViewModelList=validList;
        Form.DialogResult=System.Windows.Forms.DialogResult.OK;
        this.Close();
      }
    }

    private void OnCancelClick(object sender,EventArgs e)
    {
      // Cancel closes without writing anything to the context.
      Form.DialogResult=System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }
  }
}
