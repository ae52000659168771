/*
 * Defines DotNetBar button items that stand for either a workstation row or an employee row.
 * BaseItem adds a type and subtype tag, an Available flag and its own PropertyChanged event, which
 * it raises when Text or Icon change. Each subclass fills its text, icon and tags from its row in
 * the constructor. Each subclass also forces Available to true, so its items are always enabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DevComponents.DotNetBar;
using System.ComponentModel;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Base.Employee;
using NormeLin.Plm.Ws;
using ValvoNia.Base.WorkstationType;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    #region BaseItem

    [DesignTimeVisible(false)]
    class BaseItem : ButtonItem, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// These fields are protected, so the subclass constructors set them directly rather than
        /// through the properties.
        /// </summary>
        protected MessageElementType itemType;
        protected int itemSubType = 0;
        bool bAvailable;
        /// <summary>
        /// This is the backing delegate of the hiding PropertyChanged event, so only its
        /// subscribers are reached by OnPropertyChanged.
        /// </summary>
        PropertyChangedEventHandler iItemPropertyChanged;
        #endregion
        #region Constructor
        public BaseItem()
        {
            ImagePosition = eImagePosition.Left;
            ButtonStyle = eButtonStyle.ImageAndText;
        }
        #endregion

        #region Properties
        public MessageElementType ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }

        public int ItemSubType
        {
            get { return itemSubType; }
            set { itemSubType = value; }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // The event is raised after the base value is stored, so handlers read the new
                // text.
                OnPropertyChanged(Tsl.aicm(7));
            }
        }

        public override System.Drawing.Icon Icon
        {
            get
            {
                return base.Icon;
            }
            set
            {
                base.Icon = value;
                OnPropertyChanged(Tsl.aicm(37));
            }
        }

        /// <summary>
        /// The base class keeps a plain field with no notification. Subclasses override only the
        /// getter.
        /// </summary>
        public virtual bool Available
        {
            get
            {
                return bAvailable;
            }
            set
            {
                bAvailable = value;
            }
        }
        #endregion

        #region Private Event
        public new event PropertyChangedEventHandler PropertyChanged  //use word new to hide other item's event.
		{
			add 
			{
				PropertyChangedEventHandler handler;
				PropertyChangedEventHandler nextHandler = this.iItemPropertyChanged;
				do
				{
					handler = nextHandler;
					// The handler is combined with a snapshot of the delegate. If another thread
					// replaced the delegate in between, CompareExchange returns the newer value
					// and the loop retries with it. The loop stops once the exchange applies to
					// the value it read.
					nextHandler = Interlocked.CompareExchange(ref this.iItemPropertyChanged, (PropertyChangedEventHandler)Delegate.Combine(handler, value), handler);

				}
				while (nextHandler != handler);
			}
			
			remove 
			{
				PropertyChangedEventHandler handler;
				PropertyChangedEventHandler nextHandler = this.iItemPropertyChanged;
				do
				{
					handler = nextHandler;
					// This follows the same retry loop as add. Removing a handler that is not in
					// the list leaves the delegate unchanged.
					nextHandler = Interlocked.CompareExchange(ref this.iItemPropertyChanged, (PropertyChangedEventHandler)Delegate.Remove(handler, value), handler); 
				}
				while (nextHandler != handler);
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// With no subscribers, nothing is raised.
			if (this.iItemPropertyChanged != null)
				this.iItemPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
        #endregion
    }
    #endregion

    #region WorkstationItem
    class WorkstationItem : BaseItem
    {
        #region Field
        Ws_Row iWorkstationRow;
        /// <summary>
        /// This collection is static, so it is loaded once for the class and shared by every
        /// WorkstationItem.
        /// </summary>
        static WorkstationTypeCollection wtCollection = WorkstationTypeCollection.GetAll();
        #endregion
        #region Properties
        /// <summary>
        /// Only the getter is overridden, so the inherited setter still writes the base field, but
        /// reads here always return true.
        /// </summary>
        public override bool Available
        {
            get
            {
                return true;
            }
        }
        public Ws_Row WsRow
        {
            get
            {
                return iWorkstationRow;
            }
        }
        #endregion
        #region Constructors
        public WorkstationItem(Ws_Row theRow)
        {
            WorkstationType wt;
            // A null row leaves the item with no text, icon or tags, and WsRow then returns null.
            if (theRow != null)
            {
                iWorkstationRow = theRow;
                // Setting Text and Icon here raises PropertyChanged, but no handler can be
                // attached while the constructor runs.
                Text = iWorkstationRow.WS_NAM.ToString();
                itemType = MessageElementType.Workstation;
                itemSubType = theRow.WS_TYPint;
                // WS_TYP is converted to WsType, with default(WsType) as the given fallback. If no
                // workstation type matches, the item keeps no icon.
                wt = wtCollection.GetByWsType((WsType)iWorkstationRow.WS_TYP.ToEnumType(typeof(WsType), default(WsType)));
                if (wt != null)
                {
                    Icon = wt.Icon32;
                }
                // Because Available always returns true here, every item built from a row is
                // enabled.
                Enabled = Available;
            }
        }
        #endregion
    }
    #endregion

    #region EmployeeItem
    class EmployeeItem : BaseItem
    {
        #region Field
        Employee_Row iEmployeeRow;
        #endregion
        #region Properties

        public override bool Available
        {
            get
            {
                return true;
            }
        }

        public Employee_Row EmployeeRow
        {
            get
            {
                return iEmployeeRow;
            }
        }
        #endregion
        #region Constructor

        public EmployeeItem(Employee_Row NewRow)
        {
            if (NewRow != null)
            {
                iEmployeeRow = NewRow;
                // The text is built only from the badge number, placed into a format string.
                Text = string.Format(Tsl.aicm(32), iEmployeeRow.EMP_BADGE_NUM);
                Icon = Jalvavel.Forms.Plm.Properties.Resources.Employee;
                itemType = MessageElementType.Employe;
                // Every employee item uses subtype 0, unlike workstation items, which take their
                // row's WS_TYPint.
                itemSubType = 0;
                Enabled = Available;
            }
        }
        #endregion
    }
    #endregion
}
