/*
 * Tests SettingDialog's OK handling from inside its Shown event, because ShowDialog blocks until
 * the dialog closes.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FLV_Downloader.Tests
{
	public class SettingDialogTests
	{
		[Fact]
		public void OkStaysOpenOnAnEmptyBoxAndAnswersOkWithAFolder()
		{
			using (SettingDialog dialog = new SettingDialog())
			{
				bool stayedOpen = false;
				string error = null;
				dialog.Shown += delegate
				{
					try
					{
						Control box = dialog.Controls["txtSavePath"];
						Button ok = (Button)dialog.Controls["btnOK"];
						ok.PerformClick();
						stayedOpen = dialog.Visible && dialog.DialogResult == DialogResult.None;
						// errorProvider is declared on DialogBase, so the field is looked up on
						// that type and read for the save-path box.
						error = ((ErrorProvider)typeof(DialogBase).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).GetError(box);

						box.Text = "/tmp/videos";
						ok.PerformClick();
					}
					finally
					{
						// Runs even when a step throws, so ShowDialog always returns instead of
						// blocking the test.
						dialog.Close();
					}
				};

				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				Assert.True(stayedOpen);
				Assert.Equal("请选择保存位置", error);
				Assert.Equal("/tmp/videos", dialog.SavePath);
			}
		}
	}
}
