/*
 * Supplies a base user control holding three icon image lists loaded from the control's embedded
 * resources, plus three SuperGrid edit controls with preset settings. Two fix the date-time editor
 * to a time or a short date format. The third shows images from an image list and size mode given
 * by the caller.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.Production;
using ValvoNia.UI;

namespace ElnoRa.Data.Alridex.PartStatus
{
    public class PartLogBase : SpUserControl
    {
        #region Fields

        /// <summary>
        /// Owns the image lists so Dispose releases them with the control.
        /// </summary>
        private IContainer components;
        internal ImageList ilPartLogTriggerIcons;
        internal ImageList ilPartLogTriggerReasonIcons;
        internal ImageList ilPartLogChangeType;

        #endregion Fields

        #region Default members

        public PartLogBase()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) this.components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Default members

        #region Methods

        private void InitializeComponent()
        {
            ComponentResourceManager resources;
            this.components = new Container();
            resources = new ComponentResourceManager(typeof(PartLogBase));
            this.ilPartLogTriggerIcons = new ImageList(this.components);
            this.ilPartLogTriggerReasonIcons = new ImageList(this.components);
            this.ilPartLogChangeType = new ImageList(this.components);
            this.SuspendLayout();
            //
            // ilPartEventTriggerIcons
            //
            this.ilPartLogTriggerIcons.ImageStream = (ImageListStreamer)(resources.GetObject("ilPartEventTriggerIcons.ImageStream"));
            this.ilPartLogTriggerIcons.TransparentColor = Color.Transparent;
            this.ilPartLogTriggerIcons.Images.SetKeyName(0, "");
            this.ilPartLogTriggerIcons.Images.SetKeyName(1, "arrow_right.bmp");
            this.ilPartLogTriggerIcons.Images.SetKeyName(2, "arrow_up.bmp");
            this.ilPartLogTriggerIcons.Images.SetKeyName(3, "arrow_down.bmp");
            //
            // ilPartEventTriggerReasonIcons
            //
            this.ilPartLogTriggerReasonIcons.ImageStream = (ImageListStreamer)(resources.GetObject("ilPartEventTriggerReasonIcons.ImageStream"));
            this.ilPartLogTriggerReasonIcons.TransparentColor = Color.Transparent;
            this.ilPartLogTriggerReasonIcons.Images.SetKeyName(0, "");
            this.ilPartLogTriggerReasonIcons.Images.SetKeyName(1, "tag_blue.png");
            this.ilPartLogTriggerReasonIcons.Images.SetKeyName(2, "flag_red.png");
            this.ilPartLogTriggerReasonIcons.Images.SetKeyName(3, "lock.png");
            this.ilPartLogTriggerReasonIcons.Images.SetKeyName(4, "timer.bmp");
            //
            // ilPartStatusLogChangeType
            //
            this.ilPartLogChangeType.ImageStream = (ImageListStreamer)(resources.GetObject("ilPartStatusLogChangeType.ImageStream"));
            this.ilPartLogChangeType.TransparentColor = Color.Transparent;
            this.ilPartLogChangeType.Images.SetKeyName(0, "");
            this.ilPartLogChangeType.Images.SetKeyName(1, "tag_blue.png");
            this.ilPartLogChangeType.Images.SetKeyName(2, "flag_red.png");
            this.ilPartLogChangeType.Images.SetKeyName(3, "lock.png");
            this.ilPartLogChangeType.Images.SetKeyName(4, "timer.bmp");
            //
            // PartLogBase
            //
            this.Name = "PartLogBase";
            this.Size = new Size(250, 144);
            this.ResumeLayout(false);
        }

        #endregion Methods
    }

    internal class LongTimeEditControl : DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl
    {
        #region Constructors

        public LongTimeEditControl()
        {
            // Customize the format it uses:
            this.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
        }
        #endregion Constructors
    }

    internal class ShortDateEditControl : DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl
    {
        #region Constructors

        public ShortDateEditControl()
        {
            // Customize the format it uses:
            this.Format = DevComponents.Editors.eDateTimePickerFormat.ShortDate;
        }
        #endregion Constructors
    }

    internal class ConfigurableImageEditControl : DevComponents.DotNetBar.SuperGrid.GridImageEditControl
    {
        /// <summary>
        /// The image list is shared by reference with the caller.
        /// </summary>
        public ConfigurableImageEditControl( ImageList imageList, DevComponents.DotNetBar.SuperGrid.ImageSizeMode sizeMode )
        {
            this.ImageList = imageList;
            this.ImageSizeMode = sizeMode;
        }
    }
}
