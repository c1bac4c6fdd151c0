/*
 * Lets the user set the video download folder, either by typing it or by choosing it in a folder
 * browser, and exposes the result as SavePath. MainForm reads SavePath after the dialog closes
 * with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace FLV_Downloader
{
	/// <summary>
	/// Summary description for SettingDialog.
	/// </summary>
	public class SettingDialog : DialogBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSavePath;
		private System.Windows.Forms.Button btnSavePath;

		/// <summary>
		/// 构造函数
		/// </summary>
		public SettingDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Cancelling the folder browser leaves whatever text is already in the box unchanged.
		/// </summary>
		private void btnSavePath_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog= new FolderBrowserDialog();
			dialog.Description = "选择下载位置";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				txtSavePath.Text = dialog.SelectedPath;
			}
			dialog.Dispose();

		}
		#region properties
		public string  SavePath
		{
			// Returns the raw text box contents, so a typed path is returned as it stands, with no
			// check that the folder exists.
			get {  return txtSavePath.Text; }
		}
		#endregion

		#region override
		/// <summary>
		/// Only emptiness is rejected, and the message is attached to the text box through the
		/// inherited errorProvider; any non-empty text passes.
		/// </summary>
		protected override bool IsValidate()
		{
			if (string.IsNullOrEmpty(txtSavePath.Text))
			{
				this.errorProvider.SetError(txtSavePath, "请选择保存位置");
				return false;
			}

			return true;
		}
		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtSavePath = new System.Windows.Forms.TextBox();
			this.btnSavePath = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "设置视频保存位置";
			// 
			// txtSavePath
			// 
			this.txtSavePath.Location = new System.Drawing.Point(39, 32);
			this.txtSavePath.Name = "txtSavePath";
			this.txtSavePath.Size = new System.Drawing.Size(164, 21);
			this.txtSavePath.TabIndex = 3;
			// 
			// btnSavePath
			// 
			this.btnSavePath.Location = new System.Drawing.Point(209, 30);
			this.btnSavePath.Name = "btnSavePath";
			this.btnSavePath.Size = new System.Drawing.Size(75, 23);
			this.btnSavePath.TabIndex = 4;
			this.btnSavePath.Text = "选择...";
			this.btnSavePath.UseVisualStyleBackColor = true;
			this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
			// 
			// SettingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(289, 104);
			this.Controls.Add(this.btnSavePath);
			this.Controls.Add(this.txtSavePath);
			this.Controls.Add(this.label1);
			this.Name = "SettingDialog";
			this.Text = "下载设置";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.txtSavePath, 0);
			this.Controls.SetChildIndex(this.btnSavePath, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
