/*
 * Shows a fixed list of six video site names in a small dialog whose one button closes it with OK,
 * on Enter or Escape alike.
 */
using System.Windows.Forms;


namespace FLV_Downloader
{
	/// <summary>
	/// 支持的站点: lists the video sites whose page links the resolving page handles.
	/// </summary>
	public class SupportedSiteForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Filled only by the designer code below.
		/// </summary>
		private System.Windows.Forms.ListBox lstSites;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// 构造函数
		/// </summary>
		public SupportedSiteForm()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstSites = new System.Windows.Forms.ListBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstSites
			// 
			this.lstSites.FormattingEnabled = true;
			this.lstSites.Items.AddRange(new object[] {
			"优酷 youku.com",
			"土豆 tudou.com",
			"酷6 ku6.com",
			"我乐 56.com",
			"新浪视频 video.sina.com.cn",
			"YouTube youtube.com"});
			this.lstSites.Location = new System.Drawing.Point(12, 12);
			this.lstSites.Name = "lstSites";
			this.lstSites.Size = new System.Drawing.Size(200, 100);
			this.lstSites.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(137, 120);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// SupportedSiteForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(224, 155);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lstSites);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SupportedSiteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "支持的站点";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
