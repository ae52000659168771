using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.GardaVan
{
	public partial class Options
	{
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.GardaVan.Options));
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.gGardaVan = new System.Windows.Forms.GroupBox();
            this.connectionTestFile = new System.Windows.Forms.Button();
            this.connectionTest = new System.Windows.Forms.Button();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lTitle = new System.Windows.Forms.Label();
            this.eTitle = new System.Windows.Forms.TextBox();
            this.lDriver = new System.Windows.Forms.Label();
            this.eServer = new System.Windows.Forms.TextBox();
            this.lServer = new System.Windows.Forms.Label();
            this.lPassword = new System.Windows.Forms.Label();
            this.ePassword = new System.Windows.Forms.TextBox();
            this.eDriver = new System.Windows.Forms.ComboBox();
            this.eCaption = new System.Windows.Forms.TextBox();
            this.ePath = new System.Windows.Forms.TextBox();
            this.gFile = new System.Windows.Forms.GroupBox();
            this.cbAddGardaVan = new System.Windows.Forms.CheckBox();
            this.eTypCon = new System.Windows.Forms.ComboBox();
            this.lLng = new System.Windows.Forms.Label();
            this.eDatabase = new System.Windows.Forms.TextBox();
            this.lDatabase = new System.Windows.Forms.Label();
            this.lPath = new System.Windows.Forms.Label();
            this.browseDatabase = new System.Windows.Forms.Button();
            this.browsePath = new System.Windows.Forms.Button();
            this.lTypCon = new System.Windows.Forms.Label();
            this.cbOption = new System.Windows.Forms.CheckBox();
            this.lDataMail = new System.Windows.Forms.Label();
            this.eDataMail = new System.Windows.Forms.TextBox();
            this.gGardaVan.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.gFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancel
            // 
            this.cancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(252, 312);
            this.cancel.Name = "Cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 3;
            this.cancel.Text = "&Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // ok
            // 
            this.ok.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ok.Location = new System.Drawing.Point(105, 312);
            this.ok.Name = "OK";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 2;
            this.ok.Text = "&OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // gGardaVan
            // 
            this.gGardaVan.Controls.Add(this.lDataMail);
            this.gGardaVan.Controls.Add(this.connectionTestFile);
            this.gGardaVan.Controls.Add(this.connectionTest);
            this.gGardaVan.Controls.Add(this.tableLayout);
            this.gGardaVan.Controls.Add(this.eDataMail);
            this.gGardaVan.Location = new System.Drawing.Point(12, 171);
            this.gGardaVan.Name = "gGardaVan";
            this.gGardaVan.Size = new System.Drawing.Size(405, 135);
            this.gGardaVan.TabIndex = 1;
            this.gGardaVan.TabStop = false;
            this.gGardaVan.Text = "Generali";
            // 
            // connectionTestFile
            // 
            this.connectionTestFile.Location = new System.Drawing.Point(324, 72);
            this.connectionTestFile.Name = "connectionTestFile";
            this.connectionTestFile.Size = new System.Drawing.Size(75, 23);
            this.connectionTestFile.TabIndex = 3;
            this.connectionTestFile.Text = "Verifica";
            this.connectionTestFile.UseVisualStyleBackColor = true;
            this.connectionTestFile.Click += new System.EventHandler(this.connectionTestFile_Click);
            // 
            // connectionTest
            // 
            this.connectionTest.Location = new System.Drawing.Point(324, 105);
            this.connectionTest.Name = "connectionTest";
            this.connectionTest.Size = new System.Drawing.Size(75, 23);
            this.connectionTest.TabIndex = 4;
            this.connectionTest.Text = "Verifica";
            this.connectionTest.UseVisualStyleBackColor = true;
            this.connectionTest.Click += new System.EventHandler(this.connectionTest_Click);
            // 
            // tableLayout
            // 
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.7561F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.2439F));
            this.tableLayout.Controls.Add(this.lTitle, 0, 0);
            this.tableLayout.Controls.Add(this.eTitle, 1, 0);
            this.tableLayout.Controls.Add(this.lDriver, 0, 3);
            this.tableLayout.Controls.Add(this.eServer, 1, 1);
            this.tableLayout.Controls.Add(this.lServer, 0, 1);
            this.tableLayout.Controls.Add(this.lPassword, 0, 2);
            this.tableLayout.Controls.Add(this.ePassword, 1, 2);
            this.tableLayout.Controls.Add(this.eDriver, 1, 3);
            this.tableLayout.Location = new System.Drawing.Point(3, 16);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 4;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayout.Size = new System.Drawing.Size(306, 116);
            this.tableLayout.TabIndex = 0;
            // 
            // lTitle
            // 
            this.lTitle.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lTitle.AutoSize = true;
            this.lTitle.Location = new System.Drawing.Point(65, 8);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(38, 13);
            this.lTitle.TabIndex = 0;
            this.lTitle.Text = "Utente:";
            // 
            // eTitle
            // 
            this.eTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.eTitle.Location = new System.Drawing.Point(109, 4);
            this.eTitle.Name = "eTitle";
            this.eTitle.Size = new System.Drawing.Size(194, 20);
            this.eTitle.TabIndex = 1;
            // 
            // lDriver
            // 
            this.lDriver.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lDriver.AutoSize = true;
            this.lDriver.Location = new System.Drawing.Point(50, 95);
            this.lDriver.Name = "lDriver";
            this.lDriver.Size = new System.Drawing.Size(53, 13);
            this.lDriver.TabIndex = 6;
            this.lDriver.Text = "Database driver";
            // 
            // eServer
            // 
            this.eServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.eServer.Location = new System.Drawing.Point(109, 33);
            this.eServer.Name = "eServer";
            this.eServer.Size = new System.Drawing.Size(194, 20);
            this.eServer.TabIndex = 3;
            // 
            // lServer
            // 
            this.lServer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lServer.AutoSize = true;
            this.lServer.Location = new System.Drawing.Point(74, 37);
            this.lServer.Name = "lServer";
            this.lServer.Size = new System.Drawing.Size(29, 13);
            this.lServer.TabIndex = 2;
            this.lServer.Text = "Percorso";
            // 
            // lPassword
            // 
            this.lPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lPassword.AutoSize = true;
            this.lPassword.Location = new System.Drawing.Point(50, 66);
            this.lPassword.Name = "lPassword";
            this.lPassword.Size = new System.Drawing.Size(53, 13);
            this.lPassword.TabIndex = 4;
            this.lPassword.Text = "Abl.";
            // 
            // ePassword
            // 
            this.ePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ePassword.Location = new System.Drawing.Point(109, 62);
            this.ePassword.Name = "ePassword";
            this.ePassword.Size = new System.Drawing.Size(194, 20);
            this.ePassword.TabIndex = 5;
            this.ePassword.UseSystemPasswordChar = true;
            // 
            // eDriver
            // 
            this.eDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.eDriver.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.eDriver.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.eDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eDriver.FormattingEnabled = true;
            this.eDriver.Location = new System.Drawing.Point(109, 91);
            this.eDriver.Name = "eDriver";
            this.eDriver.Size = new System.Drawing.Size(194, 21);
            this.eDriver.TabIndex = 7;
            this.eDriver.DropDown += new System.EventHandler(this.eDriver_onDrop);
            // 
            // eCaption
            // 
            this.eCaption.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.eCaption.Location = new System.Drawing.Point(103, 19);
            this.eCaption.Name = "eCaption";
            this.eCaption.Size = new System.Drawing.Size(100, 20);
            this.eCaption.TabIndex = 1;
            // 
            // ePath
            // 
            this.ePath.Location = new System.Drawing.Point(103, 45);
            this.ePath.Name = "ePath";
            this.ePath.Size = new System.Drawing.Size(212, 20);
            this.ePath.TabIndex = 3;
            // 
            // gFile
            // 
            this.gFile.Controls.Add(this.cbOption);
            this.gFile.Controls.Add(this.cbAddGardaVan);
            this.gFile.Controls.Add(this.eTypCon);
            this.gFile.Controls.Add(this.lLng);
            this.gFile.Controls.Add(this.eDatabase);
            this.gFile.Controls.Add(this.lDatabase);
            this.gFile.Controls.Add(this.lPath);
            this.gFile.Controls.Add(this.browseDatabase);
            this.gFile.Controls.Add(this.browsePath);
            this.gFile.Controls.Add(this.lTypCon);
            this.gFile.Controls.Add(this.ePath);
            this.gFile.Controls.Add(this.eCaption);
            this.gFile.Location = new System.Drawing.Point(12, 12);
            this.gFile.Name = "gFile";
            this.gFile.Size = new System.Drawing.Size(405, 153);
            this.gFile.TabIndex = 0;
            this.gFile.TabStop = false;
            this.gFile.Text = "Options";
            // 
            // cbAddGardaVan
            // 
            this.cbAddGardaVan.AutoSize = true;
            this.cbAddGardaVan.Location = new System.Drawing.Point(103, 124);
            this.cbAddGardaVan.Name = "cbAddGardaVan";
            this.cbAddGardaVan.Size = new System.Drawing.Size(106, 17);
            this.cbAddGardaVan.TabIndex = 10;
            this.cbAddGardaVan.Text = "Lancia CN ad avvio utente";
            this.cbAddGardaVan.UseVisualStyleBackColor = true;
            // 
            // eTypCon
            // 
            this.eTypCon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eTypCon.FormattingEnabled = true;
            this.eTypCon.Items.AddRange(new object[] {
            "Lingua 1",
            "Lingua 2",
            "Lingua 3"});
            this.eTypCon.Location = new System.Drawing.Point(103, 97);
            this.eTypCon.Name = "eTypCon";
            this.eTypCon.Size = new System.Drawing.Size(121, 21);
            this.eTypCon.TabIndex = 9;
            // 
            // lLng
            // 
            this.lLng.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lLng.AutoSize = true;
            this.lLng.Location = new System.Drawing.Point(67, 100);
            this.lLng.Name = "lLng";
            this.lLng.Size = new System.Drawing.Size(33, 13);
            this.lLng.TabIndex = 8;
            this.lLng.Text = "Lingua";
            // 
            // eDatabase
            // 
            this.eDatabase.Location = new System.Drawing.Point(103, 71);
            this.eDatabase.Name = "eDatabase";
            this.eDatabase.Size = new System.Drawing.Size(212, 20);
            this.eDatabase.TabIndex = 6;
            // 
            // lDatabase
            // 
            this.lDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lDatabase.AutoSize = true;
            this.lDatabase.Location = new System.Drawing.Point(25, 74);
            this.lDatabase.Name = "lDatabase";
            this.lDatabase.Size = new System.Drawing.Size(75, 13);
            this.lDatabase.TabIndex = 5;
            this.lDatabase.Text = "File:";
            // 
            // lPath
            // 
            this.lPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lPath.AutoSize = true;
            this.lPath.Location = new System.Drawing.Point(35, 48);
            this.lPath.Name = "lPath";
            this.lPath.Size = new System.Drawing.Size(65, 13);
            this.lPath.TabIndex = 2;
            this.lPath.Text = "Database";
            // 
            // browseDatabase
            // 
            this.browseDatabase.Location = new System.Drawing.Point(321, 72);
            this.browseDatabase.Name = "browseDatabase";
            this.browseDatabase.Size = new System.Drawing.Size(75, 23);
            this.browseDatabase.TabIndex = 7;
            this.browseDatabase.Text = "Sfoglia";
            this.browseDatabase.UseVisualStyleBackColor = true;
            this.browseDatabase.Click += new System.EventHandler(this.browseDatabase_Click);
            // 
            // browsePath
            // 
            this.browsePath.Location = new System.Drawing.Point(321, 43);
            this.browsePath.Name = "browsePath";
            this.browsePath.Size = new System.Drawing.Size(75, 23);
            this.browsePath.TabIndex = 4;
            this.browsePath.Text = "Sfoglia";
            this.browsePath.UseVisualStyleBackColor = true;
            this.browsePath.Click += new System.EventHandler(this.browsePath_Click);
            // 
            // lTypCon
            // 
            this.lTypCon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lTypCon.AutoSize = true;
            this.lTypCon.Location = new System.Drawing.Point(52, 22);
            this.lTypCon.Name = "lTypCon";
            this.lTypCon.Size = new System.Drawing.Size(48, 13);
            this.lTypCon.TabIndex = 0;
            this.lTypCon.Text = "Tipo di utente";
            // 
            // cbOption
            // 
            this.cbOption.AutoSize = true;
            this.cbOption.Location = new System.Drawing.Point(281, 124);
            this.cbOption.Name = "cbOption";
            this.cbOption.Size = new System.Drawing.Size(108, 17);
            this.cbOption.TabIndex = 11;
            this.cbOption.Text = "Opzione";
            this.cbOption.UseVisualStyleBackColor = true;
            // 
            // lDataMail
            // 
            this.lDataMail.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lDataMail.AutoSize = true;
            this.lDataMail.Location = new System.Drawing.Point(318, 24);
            this.lDataMail.Name = "lDataMail";
            this.lDataMail.Size = new System.Drawing.Size(51, 13);
            this.lDataMail.TabIndex = 1;
            this.lDataMail.Text = "Posizion";
            // 
            // eDataMail
            // 
            this.eDataMail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.eDataMail.Location = new System.Drawing.Point(375, 21);
            this.eDataMail.Name = "eDataMail";
            this.eDataMail.Size = new System.Drawing.Size(21, 20);
            this.eDataMail.TabIndex = 2;
            this.eDataMail.Text = "";
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(429, 346);
            this.Controls.Add(this.gFile);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.gGardaVan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(445, 385);
            this.MinimumSize = new System.Drawing.Size(445, 385);
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurazione FirebirdSql.Data.CN";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Options_FormClosing);
            this.Load += new System.EventHandler(this.Options_Load);
            this.gGardaVan.ResumeLayout(false);
            this.gGardaVan.PerformLayout();
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.gFile.ResumeLayout(false);
            this.gFile.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
