/*
 * Edits a set of image entries, each holding one bitmap per language, inside a dialog, and reads
 * or writes them as JSON through SpInfoHelper. The JSON can come from a file the user picks, a
 * fixed file in the info folder, or a distribution server. Load builds one LanguageButton per
 * language under the add-language menu. Picking an image fills the language panel, and picking a
 * language image fills the picture box and link field. Publishing uploads the JSON, then raises a
 * version counter stored on the same server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ElnoRa;
using ElnoRa.SpInfo;
using ValvoNia.Single;

namespace Jalvavel.Forms;

public sealed class FormEditSpInfoImageManager : FormBaseDialogManager<FormEditSpInfoImage>
{
    /// <summary>
    /// Menu sub-item that records which language its click should add an image for;
    /// AddLanguageImage_Click reads Language to key the new entry.
    /// </summary>
    public class LanguageButton : ButtonItem
    {
        public Langue Language => _language;

        /// <summary>
        /// The initializer value is always replaced, since the only constructor assigns the field.
        /// </summary>
        Langue _language = Langue.FRANCAIS;
    
        public LanguageButton(Langue language)
        {
            _language = language;
        }
    }

    /// <summary>
    /// Filled in Load and passed to each new LanguageImageItem and to GetFromFile in Open_Click; it
    /// is null until Load runs.
    /// </summary>
    LanguageCollection? _languageCollection;
    /// <summary>
    /// Current selections; null means nothing is selected, and the setters compare against these to
    /// skip redundant UI resets.
    /// </summary>
    ImageItem? _imageItem;
    LanguageImageItem? _languageImageItem;
    /// <summary>
    /// Shared by the Open and Save dialogs so both offer the info folder as a shortcut.
    /// </summary>
    readonly FileDialogCustomPlace _fileDialogCustomPlaces;

    public FormEditSpInfoImageManager()
    {
        _fileDialogCustomPlaces = new FileDialogCustomPlace(Variables.InfoFolder);

        // Nothing is selected yet, so these start disabled; the two selection setters turn them on
        // once an image or language image is current.
        Form.btnAddLanguageImage.Enabled = false;
        Form.btnDeleteLanguageImage.Enabled = false;
        Form.btnDeleteImage.Enabled = false;
        Form.tbLink.Enabled = false;
        Form.pnlImageEditor.Enabled = false;
    }

    protected override void HandleEvents()
    {
        base.HandleEvents();

        // Every handler attached here is detached in UnhandleEvents; the per-language sub-buttons
        // are wired in Load instead.
        Form.btnAddImage.Click += AddImage_Click;
        Form.ipImage.ItemClick += ImageItems_ItemClick;
        Form.ipLanguageImage.ItemClick += ImageLanguageItems_ItemClick;
        Form.btnDeleteLanguageImage.Click += DeleteLanguageImage_Click;
        Form.btnDeleteImage.Click += DeleteImage_Click;
        Form.btnOpen.Click += Open_Click;
        Form.btnSave.Click += Save_Click;
        Form.btnOpenFromFtp.Click += OpenFromFtp_Click;
        Form.btnSaveToFtp.Click += SaveToFtp_Click;
        Form.btnOpenFromBase.Click += OpenFromBase_Click;
        Form.btnSaveToBase.Click += SaveToBase_Click;
        Form.btnClose.Click += Close_Click;
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();

        Form.btnAddImage.Click -= AddImage_Click;
        Form.ipImage.ItemClick -= ImageItems_ItemClick;
        Form.ipLanguageImage.ItemClick -= ImageLanguageItems_ItemClick;
        Form.btnDeleteLanguageImage.Click -= DeleteLanguageImage_Click;
        Form.btnDeleteImage.Click -= DeleteImage_Click;
        Form.btnOpen.Click -= Open_Click;
        Form.btnSave.Click -= Save_Click;
        Form.btnOpenFromFtp.Click -= OpenFromFtp_Click;
        Form.btnSaveToFtp.Click -= SaveToFtp_Click;
        Form.btnOpenFromBase.Click -= OpenFromBase_Click;
        Form.btnSaveToBase.Click -= SaveToBase_Click;
        Form.btnClose.Click -= Close_Click;
    }

    void SetEnableLanguageImagesButton(bool value)
    {
        // A null literal cannot convert to the non-nullable enum, so this binds to the Langue?
        // overload and affects every language button.
        SetEnableLanguageImagesButton(value, null);
    }

    void SetEnableLanguageImagesButton(bool value, Langue language)
    {
        // The cast is required: without it overload resolution picks this same method again and
        // the call recurses forever.
        SetEnableLanguageImagesButton(value, (Langue?)language);
    }

    /// <summary>
    /// With a null language the value goes to every LanguageButton; otherwise only the button for
    /// that language changes. Sub-items that are not LanguageButton are left alone.
    /// </summary>
    void SetEnableLanguageImagesButton(bool value, Langue? language)
    {
        foreach (ButtonItem buttonItem in Form.btnAddLanguageImage.SubItems)
        {
            if (buttonItem is LanguageButton languageButton
                && (language == null
                || languageButton.Language == language))
                buttonItem.Enabled = value;
        }
    }

    /// <summary>
    /// Does nothing when the same item is passed again. Otherwise it rebinds the editor, rebuilds
    /// the language panel from the item's Languages dictionary and enables the matching buttons.
    /// </summary>
    void SetCurrentImageItem(ImageItem? imageItem)
    {
        if (_imageItem != imageItem)
        {
            _imageItem = imageItem;

            if (_imageItem != null)
            {
                Form.bsImageItem.DataSource = _imageItem;
                Form.pnlImageEditor.Enabled = true;
            }
            else
            {
                // Binding to the type keeps the field bindings defined while showing no data.
                Form.bsImageItem.DataSource = typeof(ImageItem);
                Form.pnlImageEditor.Enabled = false;
            }

            // The old item's language entries are removed and its selection cleared before the new
            // item's entries are added.
            Form.ipLanguageImage.Items.Clear();

            SetCurrentLanguageImageItem(null);

            Dictionary<Langue, LanguageImageItem>? languageImageItems = null;

            if (_imageItem != null)
                languageImageItems = _imageItem.Languages;

            Form.btnDeleteLanguageImage.Enabled = false;

            if(languageImageItems != null)
            {
                // All language menu entries are enabled first, then each language already present
                // is disabled, so an image holds at most one bitmap per language. For example, an
                // item with two languages leaves exactly those two entries greyed.
                SetEnableLanguageImagesButton(true);

                foreach (var keyValue in languageImageItems)
                {
                    Form.ipLanguageImage.Items.Add(keyValue.Value);

                    // Clears any check mark left from an earlier selection of this item.
                    keyValue.Value.Checked = false;

                    SetEnableLanguageImagesButton(false, keyValue.Key);
                }

                Form.btnAddLanguageImage.Enabled = true;

                Form.btnDeleteImage.Enabled = true;

                if (Form.ipLanguageImage.Items.Count > 0)
                {
                    // The click goes through ImageLanguageItems_ItemClick, which checks the first
                    // entry and makes it the current language image.
                    Form.ipLanguageImage.Items[0].RaiseClick();
                }
            }
            else
            {
                SetEnableLanguageImagesButton(false);
                Form.btnAddLanguageImage.Enabled = false;
                Form.btnDeleteImage.Enabled = false;
            }

            Form.ipLanguageImage.Refresh();
        }
    }

    /// <summary>
    /// Same guard as SetCurrentImageItem. A non-null item enables delete and link editing and shows
    /// its bitmap; null clears the picture and disables both.
    /// </summary>
    void SetCurrentLanguageImageItem(LanguageImageItem? languageImageItem)
    {
        if (_languageImageItem != languageImageItem)
        {
            _languageImageItem = languageImageItem;

            if (_languageImageItem != null)
            {
                Form.btnDeleteLanguageImage.Enabled = true;
                Form.tbLink.Enabled = true;
                Form.bsLanguageImageItem.DataSource = _languageImageItem;
                Form.pbImage.Image = _languageImageItem.Bitmap;
            }
            else
            {
                Form.btnDeleteLanguageImage.Enabled = false;
                Form.pbImage.Image = null;
                Form.bsLanguageImageItem.DataSource = typeof(LanguageImageItem);

                Form.tbLink.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Dictionary.Add throws if the language is already present. The disabled menu entries for
    /// existing languages keep that case from being reachable through the UI.
    /// </summary>
    void AddLanguageImage(Langue language, Image image)
    {
        if(_imageItem != null)
        {
            Dictionary<Langue, LanguageImageItem>? languageImageItems = null;

            if (_imageItem != null)
                languageImageItems = _imageItem.Languages;

            if (languageImageItems != null)
            {
                var languageImageItem = new LanguageImageItem(_imageItem, language, image, _languageCollection);

                Form.ipLanguageImage.Items.Add(languageImageItem);

                SetEnableLanguageImagesButton(false, language);

                languageImageItems.Add(language, languageImageItem);

                Form.ipLanguageImage.Refresh();
            }
        }
    }

    void AddImage()
    {
        // Each new image gets a fresh Guid. It is added to the panel but not selected.
        var item = new ImageItem(Guid.NewGuid());

        AddImage(item);
    }

    void AddImage(ImageItem imageItem)
    {
        Form.ipImage.Items.Add(imageItem);

        Form.ipImage.Refresh();
    }

    #region CLICK


    /// <summary>
    /// Radio-style selection: only the clicked entry stays checked and becomes current. If the
    /// sender is not in the panel, every entry unchecks and the selection becomes null.
    /// </summary>
    void ImageItems_ItemClick(object sender, EventArgs e)
    {
        ImageItem? imageItem = null;

        foreach (ButtonItem buttonItem in Form.ipImage.Items)
        {
            if (buttonItem is ImageItem item)
            {
                buttonItem.Checked = buttonItem == sender;

                if (buttonItem.Checked)
                    imageItem = (ImageItem)buttonItem;
            }
        }

        SetCurrentImageItem(imageItem);
    }

    void ImageLanguageItems_ItemClick(object sender, EventArgs e)
    {
        LanguageImageItem? languageImageItem = null;

        foreach (ButtonItem buttonItem in Form.ipLanguageImage.Items)
        {
            if (buttonItem is LanguageImageItem item)
            {
                buttonItem.Checked = buttonItem == sender;

                if (buttonItem.Checked)
                    languageImageItem = (LanguageImageItem)buttonItem;
            }
        }

        SetCurrentLanguageImageItem(languageImageItem);
    }

    /// <summary>
    /// Only LanguageButton senders act. The bitmap is loaded straight from the chosen file, and a
    /// load failure is not caught here.
    /// </summary>
    void AddLanguageImage_Click(object sender, EventArgs e)
    {
        if(sender is LanguageButton languageButton)
        {
            var openFileDialog = new OpenFileDialog()
            {
                Filter = "Image (*.*)|*.*"
            };

            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var image = new Bitmap(openFileDialog.FileName);

                    AddLanguageImage(languageButton.Language, image);
                }
            }
            finally
            {
                openFileDialog?.Dispose();
            }
        }
    }

    /// <summary>
    /// The key is found by matching the current value by reference. After removal, that language's
    /// menu entry is enabled again so it can be re-added.
    /// </summary>
    void DeleteLanguageImage_Click(object sender, EventArgs e)
    {
        if (_imageItem != null && _languageImageItem != null)
        {
            Langue? key = null;

            foreach (var item in _imageItem.Languages)
            {
                if (item.Value == _languageImageItem)
                    key = item.Key;
            }

            if (key != null)
            {
                _imageItem.Languages.Remove(key.Value);

                Form.ipLanguageImage.Items.Remove(_languageImageItem);

                Form.ipLanguageImage.Refresh();

                SetEnableLanguageImagesButton(true, key.Value);

                SetCurrentLanguageImageItem(null);
            }
        }
    }

    void AddImage_Click(object sender, EventArgs e)
    {
        AddImage();
    }

    /// <summary>
    /// Removes only the panel entry. The language selection is cleared before the image selection
    /// so the editor and picture box are emptied.
    /// </summary>
    void DeleteImage_Click(object sender, EventArgs e)
    {
        if (_imageItem != null)
        {
            Form.ipImage.Items.Remove(_imageItem);

            Form.ipImage.Refresh();

            SetCurrentLanguageImageItem(null);
            SetCurrentImageItem(null);
        }            
    }

    void Save_Click(object sender, EventArgs e)
    {
        using (var dialog = new SaveFileDialog())
        {
            try
            {
                dialog.AddExtension = true;
                dialog.Filter = $@"{"JSON"} (*.json)|*.json";
                dialog.CustomPlaces.Add(_fileDialogCustomPlaces);
                // Suggests the same info-folder file that OpenFromBase_Click and SaveToBase_Click
                // use.
                dialog.FileName = Path.Combine(Variables.InfoFolder, "sample.json");

                if (dialog.ShowDialog() == DialogResult.OK)
                    SaveToFile(dialog.FileName);
            }
            finally
            {
                dialog?.Dispose();
            }
        }
    }

    /// <summary>
    /// Panel order becomes array order in the saved file; non-ImageItem entries are skipped.
    /// </summary>
    void SaveToFile(string file)
    {
        var items = new List<ImageItem>();

        foreach (ButtonItem buttonItem in Form.ipImage.Items)
        {
            if(buttonItem is ImageItem imageItem)
                items.Add(imageItem);
        }

        SpInfoHelper.SetInFile(items.ToArray(), file);
    }

    /// <summary>
    /// Writes the JSON to a temporary file and uploads it in 1 KB chunks. It then reads the current
    /// version over HTTPS, increments it and uploads the new value. A first line of "7" becomes 8,
    /// and an empty or non-numeric line becomes 0 and then 1. Errors are shown in a message box,
    /// and the temporary file is deleted in every case.
    /// </summary>
    void SaveToFtp_Click(object sender, EventArgs e)
    {
        FtpWebResponse? ftpWebResponse = null;
        Stream? requestStream = null;
        FileStream? fileStream = null;
        string file = Path.Combine(Path.GetTempPath(), $"SAMPLE_{Guid.NewGuid()}.xml");

        SaveToFile(file);

        ICredentials? credentialCache = Tools.GetFtpCredentials(CredentialKind.Product);
        var ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri($"ftp://ftp.distribution.example/APPLICATIONS/{Variables.SP_APP_ID}_SAMPLE.json"));

        ftpWebRequest.UsePassive = true;
        ftpWebRequest.Method = Tools.ftpUpLoad;
        ftpWebRequest.Credentials = credentialCache;

        fileStream = File.Open(file, FileMode.Open);

        try
        {
            requestStream = ftpWebRequest.GetRequestStream();

            byte[] buffer = new byte[1024];
            int count = -1;

            // count starts at -1 so the first pass runs; the loop ends when Read returns 0 at end
            // of stream.
            for (var i = 0; count != 0; i++)
            {
                count = fileStream.Read(buffer, 0, 1024);

                if (count > 0)
                    requestStream.Write(buffer, 0, count);
            }

            fileStream.Close();
            requestStream.Close();

            // Requesting the response completes the upload after the request stream is closed.
            ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();

            var webClient = new WebClient();

            // Proxy credentials are set only when the user option asks for a proxy; otherwise the
            // default proxy settings stay.
            if(webClient.Proxy != null)
            {
                if (Variables.LocalSettings.GlobalOptions.UseProxy)
                    webClient.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);
            }

            int version;

            using (var stream = new MemoryStream(webClient.DownloadData($"https://www.distribution.example/APPLICATIONS/{Variables.SP_APP_ID}_SAMPLE_VERSION.txt")))
            {
                using var reader = new StreamReader(stream);

                if (!int.TryParse(reader.ReadLine(), out version))
                    version = 0;
            }

            version++;

            var webRequest = (FtpWebRequest)WebRequest.Create(new Uri($"ftp://ftp.distribution.example/APPLICATIONS/{Variables.SP_APP_ID}_SAMPLE_VERSION.txt"));
            webRequest.UsePassive = true;
            webRequest.Method = Tools.ftpUpLoad;
            webRequest.Credentials = credentialCache;

            // The writer is closed before GetResponse so the new version text is fully sent.
            var writer = webRequest.GetRequestStream();
            var sw = new StreamWriter(writer);
            sw.WriteLine(version.ToString());
            sw.Close();
            writer.Close();

            ((FtpWebResponse)webRequest.GetResponse()).Close();

            ElnoRa.MessageBox.Show(version.ToString(), Traduction.TradWord("Version de l'échantillon"), SP_Message_Image.Info, MessageBoxButtons.OK);
        }
        catch (Exception ex)
        {
            ElnoRa.MessageBox.Show(ex);
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
                fileStream.Dispose();
                fileStream = null;
            }

            if (requestStream != null)
            {
                requestStream.Close();
                requestStream.Dispose();
                requestStream = null;
            }

            if (ftpWebResponse != null)
            {
                ftpWebResponse.Close();
                ftpWebResponse = null;
            }

            File.Delete(file);
        }
    }

    /// <summary>
    /// Downloads the published JSON to a temporary file, parses it and deletes the file even if
    /// parsing throws. It then replaces the panel contents and shows the published version.
    /// Exceptions here are not caught, and null is passed as the language collection, unlike
    /// Open_Click.
    /// </summary>
    void OpenFromFtp_Click(object sender, EventArgs e)
    {
        ImageItem[] items;

        var webClient = new WebClient();

        if (webClient.Proxy != null)
        {
            if (Variables.LocalSettings.GlobalOptions.UseProxy)
                webClient.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);
        }

        string file = Path.Combine(Path.GetTempPath(), $"{Variables.SP_APP_ID}_{Guid.NewGuid()}.json");

        try
        {
            webClient.DownloadFile($"https://www.distribution.example/APPLICATIONS/{Variables.SP_APP_ID}_SAMPLE.json", file);

            items = SpInfoHelper.GetFromFile(file, null);
        }
        finally
        {
            File.Delete(file);
        }

        SetItems(items);

        int version;

        using (var stream = new MemoryStream(webClient.DownloadData($"https://www.distribution.example/APPLICATIONS/{Variables.SP_APP_ID}_SAMPLE_VERSION.txt")))
        {
            using var reader = new StreamReader(stream);

            if (!int.TryParse(reader.ReadLine(), out version))
                version = 0;
        }

        ElnoRa.MessageBox.Show(version.ToString(), Traduction.TradWord("Version de l'échantillon"), SP_Message_Image.Info, MessageBoxButtons.OK);
    }

    /// <summary>
    /// If the info-folder file does not exist, nothing changes; read errors are shown rather than
    /// thrown.
    /// </summary>
    void OpenFromBase_Click(object sender, EventArgs e)
    {
        ImageItem[]? items = null;

        try
        {
            string file = Path.Combine(Variables.InfoFolder, "sample.json");

            if (File.Exists(file))
            {
                items = SpInfoHelper.GetFromFile(file, null);

                SetItems(items);
            }
        }
        catch(Exception ex)
        {
            ElnoRa.MessageBox.Show(ex);
        }
    }

    void SaveToBase_Click(object sender, EventArgs e)
    {
        try
        {
            string file = Path.Combine(Variables.InfoFolder, "sample.json");

            SaveToFile(file);
        }
        catch (Exception ex)
        {
            ElnoRa.MessageBox.Show(ex);
        }
    }

    /// <summary>
    /// Clears both selections before emptying the panels, so the editor and bindings let go of the
    /// old items. The new items are appended in array order with none selected.
    /// </summary>
    void SetItems(ImageItem[] items)
    {
        SetCurrentLanguageImageItem(null);
        SetCurrentImageItem(null);

        Form.ipImage.Items.Clear();
        Form.ipLanguageImage.Items.Clear();

        Form.ipImage.Refresh();
        Form.ipLanguageImage.Refresh();

        foreach (ImageItem item in items)
            AddImage(item);
    }

    void Open_Click(object sender, EventArgs e)
    {
        ImageItem[] items;

        var openFileDialog = new OpenFileDialog()
        {
            Filter = "JSON (*.json)|*.json"
        };

        try
        {
            openFileDialog.CustomPlaces.Add(_fileDialogCustomPlaces);

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                items = SpInfoHelper.GetFromFile(openFileDialog.FileName, _languageCollection);

                SetItems(items);
            }
        }
        finally
        {
            openFileDialog?.Dispose();
        }
    }

    void Close_Click(object sender, EventArgs e)
    {
        // Setting DialogResult on a modal form closes it with OK.
        if(Form.btnClose.Enabled)
        {
            Form.DialogResult = DialogResult.OK;
        }
    }
    #endregion

    /// <summary>
    /// Debug mode offers every language; otherwise only visible ones. The sub-buttons are cleared
    /// and rebuilt on each call, and each click goes to AddLanguageImage_Click. base.Load runs
    /// after the menu is built.
    /// </summary>
    public override void Load()
    {
        LanguageButton languageButton;

        if (Variables.IsModeDebug)
            _languageCollection = LanguageCollection.GetAll();
        else
            _languageCollection = LanguageCollection.GetAllVisible();

        Form.btnAddLanguageImage.SubItems.Clear();

        foreach (Language language in _languageCollection)
        {
            languageButton = new LanguageButton((Langue)language.Value)
            {
                Text = language.Text,
                Icon = language.Icons[IconSize.Size_16x16],
            };

            languageButton.Click += AddLanguageImage_Click;

            Form.btnAddLanguageImage.SubItems.Add(languageButton);
        }

        base.Load();
    }

    protected override void Trad()
    {
        // The title is translated before the base class translates the rest.
        Form.Text = Traduction.TradWord(Form.Text);

        base.Trad();
    }
}
