/*
 * Shows a small always-on-top tile that turns web links dropped on it into download tasks. A
 * hidden WebBrowser loads the page named by the defaultUrl app setting, and once that page
 * finishes loading, the tile turns green and starts accepting drops. A dropped http link is
 * written into the page's videoPageURI field and the page's fetchButton is clicked. A 200 ms timer
 * then polls the page's result element for a link text. Each new link text goes to the Thunder
 * agent together with the saved download folder, which lives in data\settings.xml and is changed
 * through the settings dialog.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using THUNDERAGENTLib;


namespace FLV_Downloader
{
    public  class MainForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;

        private WebBrowser ie;
        private ContextMenuStrip popMenu;
        private ToolStripMenuItem btnQuit;
        private Timer timer;
        private ToolStripMenuItem btnLog;
        private ToolStripMenuItem btnSetting;
        /// <summary>
        /// Set to true only by ie_DocumentCompleted and never reset; it decides whether drags are
        /// accepted and which colours OnPaint uses.
        /// </summary>
        private bool onlined;
        private Agent thunder;
        private ToolStripMenuItem btnTask;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem btnSuportSites;

        /// <summary>
        /// Status text drawn on the tile by OnPaint; each change is followed by Invalidate so the
        /// new text gets painted.
        /// </summary>
        private string tipText;

        #region 拖动窗口
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 0x0002;
        private const int WM_SYSCOMMAND = 0x0112;


        [DllImportAttribute("user32.dll")]
        private static extern bool ReleaseCapture();
        [DllImportAttribute("user32.dll")]
        private static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion 

        /// <summary>
        /// timer_Tick compares against this so that a result still showing on the page is not
        /// queued again on every tick.
        /// </summary>
        private string lastFileName;//上次处理的文件名

        //设定数据
        private Setting setting ;

		#region windows窗体设计器生成的代码


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ie = new System.Windows.Forms.WebBrowser();
            this.popMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLog = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSuportSites = new System.Windows.Forms.ToolStripMenuItem();
            this.btnQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.popMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ie
            // 
            this.ie.Location = new System.Drawing.Point(0, 0);
            this.ie.MinimumSize = new System.Drawing.Size(20, 20);
            this.ie.Name = "ie";
            this.ie.Size = new System.Drawing.Size(20, 20);
            this.ie.TabIndex = 0;
            this.ie.Visible = false;
            this.ie.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.ie_DocumentCompleted);
            // 
            // popMenu
            // 
            this.popMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSetting,
            this.btnLog,
            this.btnTask,
            this.toolStripSeparator1,
            this.btnSuportSites,
            this.btnQuit});
            this.popMenu.Name = "popMenu";
            this.popMenu.Size = new System.Drawing.Size(153, 142);
            // 
            // btnSetting
            // 
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(152, 22);
            this.btnSetting.Text = "设置(&T)";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnLog
            // 
            this.btnLog.Enabled = false;
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(134, 22);
            this.btnLog.Text = "日志(&V)";
            // 
            // btnTask
            // 
            this.btnTask.Enabled = false;
            this.btnTask.Name = "btnTask";
            this.btnTask.Size = new System.Drawing.Size(134, 22);
            this.btnTask.Text = "任务列表...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(131, 6);
            // 
            // btnSuportSites
            // 
            this.btnSuportSites.Name = "btnSuportSites";
            this.btnSuportSites.Size = new System.Drawing.Size(134, 22);
            this.btnSuportSites.Text = "支持的站点";
            this.btnSuportSites.Click += new System.EventHandler(this.btnSuportSites_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(134, 22);
            this.btnQuit.Text = "退出(&Q)";
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(28, 22);
            this.ContextMenuStrip = this.popMenu;
            this.ControlBox = false;
            this.Controls.Add(this.ie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.TopMost = true;
            this.popMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


		public  MainForm()
		{
			InitializeComponent();
            onlined = false;
            tipText = "等待就绪";
			thunder = new AgentClass();
            ie.Navigate(ConfigurationManager.AppSettings.Get("defaultUrl"));

            // If loading yields null or a setting with an empty Path, the folder falls back to
            // c:\Video.
            setting = SerializerHelper<Setting>.LoadFromXml("data\\settings.xml");
            if (setting == null || string.IsNullOrEmpty(setting.Path))
            {
                setting = new Setting(@"c:\Video");
            }
		}

        protected override void  OnMouseDown(MouseEventArgs e)
        {
            ReleaseCapture();
            // Releasing the mouse capture and sending SC_MOVE plus HTCAPTION hands the press to
            // Windows as a window move, so the tile can be dragged from any point inside it.
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color fromColor, toColor;

            Graphics graphics = e.Graphics;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            // Text that does not fit the tiny tile is cut off with an ellipsis.
            sf.Trimming = StringTrimming.EllipsisCharacter;

            // Green shades mean the page has loaded; grey shades mean it is still loading.
            if (onlined)
            {
                fromColor = Color.Green;
                toColor = Color.GreenYellow;
            }
            else
            {
                fromColor = Color.WhiteSmoke;
                toColor = Color.Gray;
            }

            Brush brush = new LinearGradientBrush(this.ClientRectangle,
                fromColor, toColor, LinearGradientMode.ForwardDiagonal);
            graphics.FillRectangle(brush, this.ClientRectangle);

            Font font = new Font("宋体", 9F);
            graphics.DrawString(tipText, font, Brushes.Blue, this.ClientRectangle, sf);
            font.Dispose();
            brush.Dispose();
            sf.Dispose();

            base.OnPaint(e);
        }

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
            object link = drgevent.Data.GetData(DataFormats.StringFormat);
            if (link == null)
            {
                tipText = "无效链接";
                this.Invalidate();
                return;
            }

            if (ie.Document == null)
            {
                tipText = "未就绪";
                this.Invalidate();
                return;
            }

            String sLink = link.ToString();

            if (!sLink.ToLower().StartsWith("http"))
            {
                tipText = "无效链接";
                this.Invalidate();
                return;
            }

            String[] parts = sLink.Split(string.Empty.ToCharArray());
            if (parts.Length == 0)
            {
                tipText = "无效链接";
                this.Invalidate();
                return;
            }

            HtmlElement urlInput = GetUrlHtmlElement();
            if (urlInput == null)
            {
                tipText = "输入异常";
                this.Invalidate();
                return;
            }

            HtmlElement submit = GetSubmitHtmlElement();
            if (submit == null)
            {
                tipText = "输入异常";
                this.Invalidate();
                return;
            }

            // Fills the page's URL field and fires the button's onClick handler; the answer is
            // picked up later by timer_Tick, not here.
            urlInput.SetAttribute("Value", parts[0]);
            submit.InvokeMember("onClick");
            tipText = "处理中";
            this.Invalidate();
            base.OnDragDrop(drgevent);
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
            // Before the page has loaded, the effect stays None, so no drop is delivered and
            // OnDragDrop does not run.
            if (!onlined)
            {
                return;
            }

			drgevent.Effect = DragDropEffects.Link;

			base.OnDragEnter(drgevent);
		}

		protected override void OnLoad(EventArgs e)
		{
            // Replaces the 28x22 client size set by the designer.
            this.Size = new Size(60, 60);
			base.OnLoad(e);
		}

		private void ie_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
            onlined = true;
            tipText = "已就绪";
            this.Invalidate(); 
            
		}

		/// <summary>
		/// 获取FLV URL
		/// </summary>
		/// <returns></returns>
        private string GetFileName()
        {
            HtmlElement result = GetResultHtmlElement();

            if (result == null)
            {
                return null;
            }
            HtmlElementCollection anchors = result.GetElementsByTagName("A");
            if (anchors.Count == 0)
            {
                return null;
            }

            // Only the first anchor inside the result element counts; its trimmed text is taken as
            // the video URL.
            return anchors[0].InnerText.Trim();
        }

        private HtmlElement GetResultHtmlElement()
        {
            return ie.Document.GetElementById("result");
        }

        private HtmlElement GetSubmitHtmlElement()
        {
            return ie.Document.GetElementById("fetchButton");
        }
        private HtmlElement GetUrlHtmlElement()
        {
            return ie.Document.GetElementById("videoPageURI");
        }


        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        //计时测试
        private void timer_Tick(object sender, EventArgs e)
        {
            if (ie.Document == null)
            {
                return;
            }

            string fileName = GetFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // The same URL as last time is skipped, so a new task starts only when the page shows
            // a different link.
            if (fileName == lastFileName)
            {
                return;
            }

            tipText = "完成";
            this.Invalidate(); 
            // Update paints the finish text at once, before the Thunder calls run on the UI
            // thread.
            this.Update();

            lastFileName = fileName;

            thunder.AddTask(fileName, Path.GetFileName(fileName), setting.Path, "", "", -1, -1, -1);
            thunder.CommitTasks();

            tipText = "已就绪";
            this.Invalidate(); 
        }

        private void btnSuportSites_Click(object sender, EventArgs e)
        {
            SupportedSiteForm form = new SupportedSiteForm();
            form.ShowDialog(this);
            form.Dispose();
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            SettingDialog form = new SettingDialog();
            DialogResult result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // The setting is replaced and written to disk only when the dialog closes with OK;
                // a cancel keeps the current folder.
                setting = new Setting(form.SavePath);
                SerializerHelper<Setting>.SaveAsXml(setting, "data\\settings.xml");
            }
            form.Dispose();

        }


    }
}
