/*
 * A Windows Forms window that displays one bitmap in an 800 by 450 picture box filling its client
 * area. setImage hands the bitmap to the picture box, and Dispose frees designer components before
 * disposing the base form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Versioning;
using System.Windows.Forms;


namespace DotNetExamples.ExSelectionThumbnail
{
    [SupportedOSPlatform("windows")]
    public class ExSelectionThumbnailViewForm : Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.IContainer components = null;

        public ExSelectionThumbnailViewForm()
        {
            InitializeComponent();
        }

        public void setImage(Bitmap img)
        {
            this.pictureBox1.Image = img;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(800, 450);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ExSelectionThumbnailViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ExSelectionThumbnailViewForm";
            this.Text = "ExSelectionThumbnail";
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
