/*
 * Drives MainForm through a subclass that exposes its protected drop and mouse handlers and reads
 * its private fields by reflection. The constructor moves the process into a fresh temporary
 * folder, so a settings file written by one test never reaches another. Dispose moves back and
 * deletes the folder. The tests cover the start state, the saved folder, drop tips, a press and
 * quit.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one display and MainForm reads the working folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FLV_Downloader.Tests
{
	/// <summary>
	/// The widget's jobs through MainForm as Program starts it, each in a new working folder, below
	/// which MainForm keeps data\settings.xml.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// Captured before the constructor changes the working folder, so Dispose can restore it.
		/// </summary>
		private readonly string startFolder = Environment.CurrentDirectory;
		private readonly string workFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

		public MainFormTests()
		{
			Environment.CurrentDirectory = workFolder;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = startFolder;
			// The recursive delete also removes anything MainForm or a test wrote there, such as
			// data\settings.xml.
			Directory.Delete(workFolder, true);
		}

		/// <summary>
		/// MainForm with its protected handlers opened to the tests.
		/// </summary>
		private class Widget : MainForm
		{
			public void Drop(IDataObject data)
			{
				OnDragDrop(new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.None));
			}

			public void Press()
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
			}

			public object Field(string name)
			{
				// The lookup goes through typeof(MainForm), because reflection on the subclass's
				// type does not return its base class's private fields.
				return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
			}

			public string SavePath
			{
				get { return ((Setting)Field("setting")).Path; }
			}
		}

		[Fact]
		public void StartShowsTheWaitingWidgetSavingToCVideo()
		{
			using (Widget widget = new Widget())
			{
				widget.Show();
				Assert.Equal(new System.Drawing.Size(60, 60), widget.Size);
				Assert.True(widget.TopMost);
				Assert.Equal("等待就绪", widget.Field("tipText"));
				Assert.Equal(@"c:\Video", widget.SavePath);
			}
		}

		[Fact]
		public void NextStartUsesTheSavedFolderUnlessItIsEmpty()
		{
			SerializerHelper<Setting>.SaveAsXml(new Setting("/tmp/videos"), "data\\settings.xml");
			using (Widget widget = new Widget())
			{
				Assert.Equal("/tmp/videos", widget.SavePath);
			}

			// An empty saved path is not used as is: the widget falls back to the default folder.
			SerializerHelper<Setting>.SaveAsXml(new Setting(""), "data\\settings.xml");
			using (Widget widget = new Widget())
			{
				Assert.Equal(@"c:\Video", widget.SavePath);
			}
		}

		[Fact]
		public void DropWithoutTextIsInvalidAndALinkBeforeThePageLoadsIsNotReady()
		{
			using (Widget widget = new Widget())
			{
				// An empty DataObject holds no string format, so the drop carries no link text at
				// all.
				widget.Drop(new DataObject());
				Assert.Equal("无效链接", widget.Field("tipText"));

				// The page has not loaded in this test, so even a well-formed link is refused as
				// not ready.
				widget.Drop(new DataObject(DataFormats.StringFormat, "http://localhost/video.html"));
				Assert.Equal("未就绪", widget.Field("tipText"));
			}
		}

		[Fact]
		public void PressOnTheBodyLeavesTheWidgetRunning()
		{
			using (Widget widget = new Widget())
			{
				widget.Show();
				widget.Press();
				Assert.True(widget.Visible);
			}
		}

		[Fact]
		public void QuitClosesTheWidget()
		{
			// No using block here: closing the shown widget disposes it, and the assertion checks
			// exactly that.
			Widget widget = new Widget();
			widget.Show();
			((ToolStripMenuItem)widget.Field("btnQuit")).PerformClick();
			Assert.True(widget.IsDisposed);
		}
	}
}
