// The shop-drawing (2D) options panel of the dimensioning options dialog (in no part: the dialog's field shopDrawingOptions,
// its type named here after the 169 options it edits, chosen), written from the dialog's manager FormDimensioningOptionManager:
// the per-category face grid (its columns and rows are the manager's) with the six buttons that tick a whole face column
// (web, back web, bottom and top flanges, left, right), the dimensioning gap box bound to the options' DimensioningGap, and the
// 169 ShopDrawingOptions it shows, whose changes it raises as PropertyChanged, as 169's 3D panel DimensioningOptions does.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics.Options;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Dimensioning
{
    public class ShopDrawingOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        private ShopDrawingOptions shopDrawingOptions;
        private readonly BindingSource bsShopDrawingOptions = new BindingSource();
        internal ButtonX buttonAme;
        internal ButtonX buttonAmeArriere;
        internal ButtonX buttonAileInf;
        internal ButtonX buttonAileSuperieure;
        internal ButtonX buttonGauche;
        internal ButtonX buttonDroite;
        internal SP_DataGridViewX sP_DataGridView;
        internal TexteBoxMesure txtBoxDimensioningGap;

        public event PropertyChangedEventHandler PropertyChanged;

        public ShopDrawingOptionsControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            buttonAme = new ButtonX { Name = "buttonAme", Text = "Ame" };
            buttonAmeArriere = new ButtonX { Name = "buttonAmeArriere", Text = "Ame arriere" };
            buttonAileInf = new ButtonX { Name = "buttonAileInf", Text = "Aile inferieure" };
            buttonAileSuperieure = new ButtonX { Name = "buttonAileSuperieure", Text = "Aile superieure" };
            buttonGauche = new ButtonX { Name = "buttonGauche", Text = "Gauche" };
            buttonDroite = new ButtonX { Name = "buttonDroite", Text = "Droite" };
            buttons.Controls.AddRange(new Control[] { buttonAme, buttonAmeArriere, buttonAileInf, buttonAileSuperieure, buttonGauche, buttonDroite });
            txtBoxDimensioningGap = new TexteBoxMesure { Name = "txtBoxDimensioningGap", Dock = DockStyle.Bottom };
            txtBoxDimensioningGap.DataBindings.Add(new Binding("SP_Val", bsShopDrawingOptions, nameof(ShopDrawingOptions.DimensioningGap), true, DataSourceUpdateMode.OnPropertyChanged));
            sP_DataGridView = new SP_DataGridViewX { Name = "sP_DataGridView", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            Controls.Add(sP_DataGridView);
            Controls.Add(txtBoxDimensioningGap);
            Controls.Add(buttons);
            Name = "ShopDrawingOptionsControl";
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ShopDrawingOptions ShopDrawingOptionsValue
        {
            get { return shopDrawingOptions; }
            set
            {
                if (ReferenceEquals(shopDrawingOptions, value))
                    return;
                if (shopDrawingOptions != null)
                    shopDrawingOptions.PropertyChanged -= OnOptionsPropertyChanged;
                shopDrawingOptions = value;
                bsShopDrawingOptions.DataSource = (object)shopDrawingOptions ?? typeof(ShopDrawingOptions);
                if (shopDrawingOptions != null)
                    shopDrawingOptions.PropertyChanged += OnOptionsPropertyChanged;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShopDrawingOptionsValue)));
            }
        }

        private void OnOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShopDrawingOptionsValue)));
        }
    }
}
