/*
 * Shows a borderless splash window whose picture box is sized to a bitmap from the assembly's
 * embedded resources, with a version label drawn over it. The constructor runs the designer setup
 * and then replaces the image and label text. Clicking the form, picture or label closes it, and
 * the closing handler releases the bitmap the constructor created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace WordProcTool.Forms {
    /// <summary>
    /// Splash screen dialog.
    /// </summary>
    public class FormVersion : Form {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox_Version;
        private Label label_Version;

        /// <summary>
        /// Creates a new instance of FormVersion class.
        /// </summary>
        public FormVersion() {
            this.InitializeComponent();

            // remove flicker
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Any failure in this block is swallowed. If the resource cannot be loaded, the
            // picture box keeps its designer size of 423 by 423 and the label keeps its designer
            // text, but the label has already been moved by then.
            try {
                // put the version label on the version PictureBox
                this.pictureBox_Version.Controls.Add(this.label_Version);

                // get version picture
                Assembly assembly = this.GetType().Assembly;
                Stream stream = assembly.GetManifestResourceStream("WordProcTool.WordProcToolSplash.bmp"); 
                Bitmap bitmap = new Bitmap(stream);

                // adjust the PictureBox size to the image size
                this.pictureBox_Version.Size = new Size(bitmap.Size.Width, bitmap.Size.Height);
                this.pictureBox_Version.Image = bitmap;

                // show version string
                this.label_Version.Text = "Version RC3.2";
            } catch {
            }
        }

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // InitializeComponent never assigns components, so the null check is what keeps this
            // call from failing.
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pictureBox_Version = new PictureBox();
            this.label_Version = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Version)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Version
            // 
            this.pictureBox_Version.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox_Version.Location = new Point(0, 0);
            this.pictureBox_Version.Name = "pictureBox_Version";
            this.pictureBox_Version.Size = new Size(423, 423);
            this.pictureBox_Version.TabIndex = 0;
            this.pictureBox_Version.TabStop = false;
            this.pictureBox_Version.Click += new EventHandler(this.pictureBox_Version_Click);
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.BackColor = Color.Transparent;
            this.label_Version.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label_Version.Location = new Point(306, 343);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new Size(57, 13);
            this.label_Version.TabIndex = 1;
            this.label_Version.Text = "バージョン";
            this.label_Version.Click += new EventHandler(this.label_Version_Click);
            // 
            // FormVersion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(435, 435);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.pictureBox_Version);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVersion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Click += new EventHandler(this.FormVersion_Click);
            this.FormClosing += new FormClosingEventHandler(this.FormVersion_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Version)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Closes when clicked.
        /// </summary>
        private void FormVersion_Click(object sender, EventArgs e) {
            // The form, picture box and label each have a handler wired in InitializeComponent, so
            // a click on any visible part closes the window.
            this.Close();
        }

        /// <summary>
        /// Closes when the OK button was clicked.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Closes when the PictureBox was clicked.
        /// </summary>
        private void pictureBox_Version_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Closes when the label was clicked.
        /// </summary>
        private void label_Version_Click(object sender, EventArgs e) {
            this.Close();
        }
        
        /// <summary>
        /// Disposes resources.
        /// </summary>
        private void FormVersion_FormClosing(object sender, FormClosingEventArgs e) {
            // This form owns the bitmap made in the constructor. Clearing the reference after
            // disposing it keeps the picture box from painting a disposed image. Image is null
            // here when loading failed.
            if (this.pictureBox_Version.Image != null) {
                this.pictureBox_Version.Image.Dispose();
                this.pictureBox_Version.Image = null;
            }
        }
    }
}
