/*
 * Opens the main window and checks its built layout. The checks cover the three top menus, three
 * list columns and thirteen grid columns, four of them combo boxes, plus the first status text.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KML2PMF.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensWithMenusListGridAndStatusText()
		{
			using (FormDriver driver = new FormDriver())
			{
				Assert.True(driver.Form.Visible);
				MenuStrip menu = driver.Get<MenuStrip>("menuStrip1");
				Assert.Equal(new[] { "ファイル(&F)", "編集(&E)", "ヘルプ(&H)" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
				Assert.Equal(3, driver.List.Columns.Count);
				Assert.Equal(13, driver.Grid.Columns.Count);
				Assert.Equal(4, driver.Grid.Columns.OfType<DataGridViewComboBoxColumn>().Count());
				Assert.Equal("KML/PMFファイルをドラッグ＆ドロップして下さい。", driver.Label("toolStripStatusLabel_Info"));
			}
		}
	}
}
