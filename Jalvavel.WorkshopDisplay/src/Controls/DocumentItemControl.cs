/*
 * Displays one document item as a zoomed picture. The constructor copies the item's path and
 * comment and tries to load the file as an image. It hands that image to the picture box and
 * derives Title from the file name. The control keeps the loaded image and releases it in Dispose.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;

namespace Jalvavel.WorkshopDisplay.Controls
{
	public class DocumentItemControl : UserControl
	{
		#region Proprietes
		public string FilePath { get { return this.filePath; } }
		public string Title { get { return this.title; } }
		public string Comment { get { return this.comment; } }
		#endregion


		#region Optimisation GDI+
		/// <summary>
		/// Kept in a field so Dispose can release it; null when the file could not be loaded as an
		/// image.
		/// </summary>
		private Image image;
		#endregion

		#region Champs
		private string filePath = string.Empty;
		private string title = string.Empty;
		private string comment = string.Empty;
		#endregion

		#region Constructeurs
		public DocumentItemControl()
		{
			this.InitializeComponent();
		}

		public DocumentItemControl(DocumentDisplayItem docItem)
		{
			this.InitializeComponent();

			this.filePath = docItem.FilePath;
			this.comment = docItem.Comment;

			try
			{
				// Any load failure, such as a missing or non-image file, is swallowed, leaving
				// image null and the picture box without an image.
				this.image = Image.FromFile(filePath, true);
			}
			catch
			{
			}

			// attribution de l'image liée au fichier
			this.pbImageDoc.Image = this.image;

			// configuration du titre du document
			this.SetTitle();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			// The image is released whether disposing is true or false.
			if (this.image != null)
				this.image.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Title is the file name up to its first dot, e.g. "plan.v2.pdf" gives "plan"; a name
		/// without a dot is used whole, and a blank path leaves Title empty.
		/// </summary>
		private void SetTitle()
		{
			if (!string.IsNullOrWhiteSpace(this.filePath))
			{
				string fileName = Path.GetFileName(this.filePath);
				int indexName = fileName.IndexOf(".");

				this.title = indexName < 0 ? fileName : fileName.Substring(0, indexName);
			}
		}

		#region Designer
		private void InitializeComponent()
		{
			this.pbImageDoc = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pbImageDoc)).BeginInit();
			this.SuspendLayout();
			// 
			// pbImageDoc
			// 
			this.pbImageDoc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbImageDoc.Location = new System.Drawing.Point(0, 0);
			this.pbImageDoc.Name = "pbImageDoc";
			this.pbImageDoc.Size = new System.Drawing.Size(378, 236);
			this.pbImageDoc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbImageDoc.TabIndex = 1;
			this.pbImageDoc.TabStop = false;
			// 
			// DocumentItemControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pbImageDoc);
			this.Name = "DocumentItemControl";
			this.Size = new System.Drawing.Size(378, 236);
			((System.ComponentModel.ISupportInitialize)(this.pbImageDoc)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.PictureBox pbImageDoc;
		#endregion
	}
}
