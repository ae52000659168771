/*
 * BaseItem is a DotNetBar button item for a messaging target that carries a type, subtype, id and
 * conversation id. Setting Text or Icon raises PropertyChanged. RoutingKey is built from the type
 * and the text. SetActive draws a connect or disconnect badge onto the item's Image, so Image must
 * already be set when it is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Properties;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    [DesignTimeVisible(false)]
    internal class BaseItem : ButtonItem, INotifyPropertyChanged
    {
        #region Props

        protected MessageTypeEx itemType;
        public MessageTypeEx ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }

        protected int itemSubType;
        public int ItemSubType
        {
            get { return itemSubType; }
            set { itemSubType = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                OnPropertyChanged("Text");
            }
        }

        public override Icon Icon
        {
            get
            {
                return base.Icon;
            }
            set
            {
                base.Icon = value;
                OnPropertyChanged("Icon");
            }
        }
        public virtual bool Available { get; set; }

        #endregion

        #region ReadOnly Props

        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private readonly int plmId;

        public int PlmId
        {
            get { return plmId; }
        }

        public string RoutingKey
        {
            get
            {
                // For example, ItemType Employee and Text "Bob" give "client.Employee.BOB", so two
                // items with the same type and text differing only in case share a key.
                return $"client.{ItemType.ToString()}.{Text.ToUpper()}";
            }
        }


        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Set once in the constructor and read-only afterwards.
        /// </summary>
        public int ConversationId { get; private set; }

        public BaseItem(int id, string name,int conversationId)
        {

            ConversationId = conversationId;
            ImagePosition = eImagePosition.Left;
            plmId = id;
            // Goes through the Text override, so OnPropertyChanged runs here, before any handler
            // can have subscribed.
            Text = name;
            ButtonStyle = eButtonStyle.ImageAndText;

        }


        public virtual void SetActive(bool isActive)
        {
            // Items whose ItemType still has the enum's default value get no badge or tooltip.
            if (this.ItemType == default(MessageTypeEx)) return;

            Bitmap iconToApply = isActive
              ? ResourceMessagerie.connect_small
              : ResourceMessagerie.disconnect_small;

            Tooltip = isActive ? Traduction.TradWord("Arrêter l'écoute") : Traduction.TradWord("Démarrer l'écoute");

            // The colour is read from pixel (1,1) of the badge bitmap before it is drawn.
            Color transparency = iconToApply.GetPixel(1, 1);

            // prepare the image to draw over
            System.Drawing.Graphics ctx = System.Drawing.Graphics.FromImage(Image);

            // The badge takes a square covering about half the image in its bottom-right corner.
            // For a 16x16 image, g is max(9,9)=9, so it is drawn at (7,7) with size 9x9.
            int g = Math.Max((Image.Width + 2) / 2, (Image.Height + 2) / 2);

            //we draw the image
            ctx.DrawImage((Bitmap)iconToApply, new RectangleF(Image.Width - g  , Image.Height - g, g, g));

            //we make the transparent pixel of the refresh transparent
            iconToApply.MakeTransparent(transparency);
           
        }
       
    }
}
