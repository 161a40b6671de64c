using System;
using Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Interop 
{
	//========================================================
	// FORM CLASS :DLGバージョン情報
	//========================================================
	public class AboutBox : Form
	{
		/// <summary>
		/// Stays null unless designer components are added, which is why Dispose checks it first.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label copyrightLabel;
		private System.Windows.Forms.Label googleEarthLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.LinkLabel siteLinkLabel;
		private System.Windows.Forms.Label stradaLabel;
		private System.Windows.Forms.PictureBox logoPictureBox;

		//========================================================
		// Form.Dispose オーバーライド
		//========================================================
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (components != null) components.Dispose(); 
			}
			base.Dispose(disposing);
		}

		//========================================================
		// コントロールの初期化
		//========================================================
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
			this.titleLabel = new System.Windows.Forms.Label();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.googleEarthLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.siteLinkLabel = new System.Windows.Forms.LinkLabel();
			this.stradaLabel = new System.Windows.Forms.Label();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
            // 
            // label1
            // 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.titleLabel.Location = new System.Drawing.Point(12, 9);
			this.titleLabel.Name = "label1";
			this.titleLabel.Size = new System.Drawing.Size(182, 15);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "KML2PMF  Version 1.00";
            // 
            // label2
            // 
			this.copyrightLabel.AutoSize = true;
			this.copyrightLabel.Location = new System.Drawing.Point(72, 40);
			this.copyrightLabel.Name = "label2";
			this.copyrightLabel.Size = new System.Drawing.Size(237, 12);
			this.copyrightLabel.TabIndex = 1;
			this.copyrightLabel.Text = "Copyright(C) 2008- Sample Author";
            // 
            // label3
            // 
			this.googleEarthLabel.AutoSize = true;
			this.googleEarthLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.googleEarthLabel.Location = new System.Drawing.Point(74, 95);
			this.googleEarthLabel.Name = "label3";
			this.googleEarthLabel.Size = new System.Drawing.Size(100, 13);
			this.googleEarthLabel.TabIndex = 2;
			this.googleEarthLabel.Text = "・Google Earth";
            // 
            // button1
            // 
			this.okButton.Location = new System.Drawing.Point(234, 106);
			this.okButton.Name = "button1";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // linkLabel1
            // 
			this.siteLinkLabel.AutoSize = true;
			this.siteLinkLabel.Location = new System.Drawing.Point(72, 58);
			this.siteLinkLabel.Name = "linkLabel1";
			this.siteLinkLabel.Size = new System.Drawing.Size(181, 12);
			this.siteLinkLabel.TabIndex = 4;
			this.siteLinkLabel.TabStop = true;
			this.siteLinkLabel.Text = "http://kml2pmf.example/";
			this.siteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SiteLinkLabel_LinkClicked);
            // 
            // label4
            // 
			this.stradaLabel.AutoSize = true;
			this.stradaLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.stradaLabel.Location = new System.Drawing.Point(74, 111);
			this.stradaLabel.Name = "label4";
			this.stradaLabel.Size = new System.Drawing.Size(128, 13);
			this.stradaLabel.TabIndex = 5;
			this.stradaLabel.Text = "・Panasonic Strada";
            // 
            // pictureBox1
            // 
			this.logoPictureBox.Image = AppResources.LogoImage;
			this.logoPictureBox.Location = new System.Drawing.Point(24, 40);
			this.logoPictureBox.Name = "pictureBox1";
			this.logoPictureBox.Size = new System.Drawing.Size(32, 32);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.logoPictureBox.TabIndex = 6;
			this.logoPictureBox.TabStop = false;
            // 
            // AboutBox
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(341, 143);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.stradaLabel);
			this.Controls.Add(this.siteLinkLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.googleEarthLabel);
			this.Controls.Add(this.copyrightLabel);
			this.Controls.Add(this.titleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.Opacity = 0.9;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "KML2PMFのバージョン情報";
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		//========================================================
		// FORM 初期化
		//========================================================
		public AboutBox()
		{
			// Must run before the form is shown, because it creates every control.
			this.InitializeComponent();
		}

		//========================================================
		// CONTROL : OKクリック
		//========================================================
		private void OkButton_Click(object sender, EventArgs e) 
		{
			Close();
		}

		//========================================================
		// CONTROL : Webサイト開く
		//========================================================
		private void SiteLinkLabel_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e)
		{
			// Marks the link as visited, then passes the address to the shell, which opens it in
			// the default browser.
			siteLinkLabel.LinkVisited = true;
			System.Diagnostics.Process.Start("http://kml2pmf.example/");		
		}
	}
}
