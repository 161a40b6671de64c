/*
 * Checks the ini file of window placement, the about box, exit confirmation, and IniFile reading a
 * missing file.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Interop;
using Xunit;

namespace KML2PMF.Tests
{
	public class WindowTests
	{
		[Fact]
		public void ClosingWritesThePlacementAndTheNextStartRestoresIt()
		{
			using (FormDriver driver = new FormDriver())
			{
				// With no ini the window opens where the designer put it.
				Assert.Equal(Point.Empty, driver.Form.Location);
				driver.Form.Location = new Point(50, 40);
				driver.Get<SplitContainer>("splitContainer1").SplitterDistance = 120;
				Rectangle bounds = driver.Form.Bounds;
				// Closing with OK writes KML2PMF.ini into the driver's folder, which is the
				// current directory.
				FormDriver.Answer(DialogResult.OK, driver.Form.Close);

				string ini = File.ReadAllText(Path.Combine(driver.Folder, "KML2PMF.ini"));
				// The section header and keys are written one per line, ending in \n, with the
				// form's size as sx and sy.
				Assert.Equal(string.Format("[WindowInfo]\nset=1\npx=50\npy=40\nsx={0}\nsy={1}\nsplit=120\n", bounds.Width, bounds.Height), ini);

				// Reusing the same folder lets the second start read the ini just written.
				using (FormDriver again = new FormDriver(driver.Folder))
				{
					Assert.Equal(bounds, again.Form.Bounds);
					// Under Mono the status bar grows when the constructor sets its text, after the
					// splitter is placed, and the split container shrinks its panels in proportion
					// (120 becomes 114); the designer's splitter would be near 194.
					Assert.InRange(again.Get<SplitContainer>("splitContainer1").SplitterDistance, 110, 120);
				}
			}
		}

		[Fact]
		public void AboutBoxShowsTitleLogoAndIconAndOkClosesIt()
		{
			using (FormDriver driver = new FormDriver())
			{
				string title = null;
				Image logo = null;
				Icon icon = null;
				// The handler reads the about box while it is open, then clicks button1 to close
				// it.
				bool opened = FormDriver.OnModal(about =>
				{
					title = about.Controls["label1"].Text;
					logo = ((PictureBox)about.Controls["pictureBox1"]).Image;
					icon = about.Icon;
					((Button)about.Controls["button1"]).PerformClick();
				}, () => driver.Click("バージョン情報AToolStripMenuItem"));

				Assert.True(opened);
				Assert.Equal("KML2PMF  Version 1.00", title);
				Assert.Equal(new Size(32, 32), logo.Size);
				Assert.NotNull(icon);
			}
		}

		[Fact]
		public void ExitWithUnsavedRowsAsksAndClosesOnlyOnOkWritingTheIni()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Grid.Rows.Add();

				// Cancel keeps the window open and writes no ini; only an OK exit saves the
				// placement.
				Assert.True(FormDriver.Answer(DialogResult.Cancel, () => driver.Click("終了XToolStripMenuItem")));
				Assert.True(driver.Form.Visible);
				Assert.False(File.Exists(Path.Combine(driver.Folder, "KML2PMF.ini")));

				Assert.True(FormDriver.Answer(DialogResult.OK, () => driver.Click("終了XToolStripMenuItem")));
				Assert.False(driver.Form.Visible);
				Assert.True(File.Exists(Path.Combine(driver.Folder, "KML2PMF.ini")));
			}
		}

		[Fact]
		public void IniListsAreEmptyForAMissingFileOrSection()
		{
			// The random name points at a file that does not exist.
			IniFile ini = new IniFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

			Assert.Empty(ini.ReadSections());
			Assert.Empty(ini.ReadKeys("WindowInfo"));
		}
	}
}
