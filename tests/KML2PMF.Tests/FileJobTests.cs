/*
 * Drives the main window through FormDriver, as a user's drops, key presses and menu clicks would.
 * It covers the KML list, moving placemarks into the grid, PMF open and save, the save checks, the
 * change marker and the confirmation boxes. The Kml and Pmf fixtures are shared with
 * GoogleEarthTests. When Answer is wrapped in Assert.True, the test also proves that a box opened.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace KML2PMF.Tests
{
	public class FileJobTests
	{
		/// <summary>
		/// The three placemarks are one at top level, one nested in a Folder, and one with only a
		/// Point and no LookAt. The last is listed with empty coordinates and is never moved into
		/// the grid.
		/// </summary>
		public const string Kml = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<kml xmlns=""http://earth.google.com/kml/2.2""><Document>
<Placemark><name>東京タワー</name><LookAt><longitude>139.7454</longitude><latitude>35.6586</latitude></LookAt></Placemark>
<Folder><Placemark><name>大阪城</name><LookAt><longitude>135.5259</longitude><latitude>34.6873</latitude></LookAt></Placemark></Folder>
<Placemark><name>座標なし</name><Point><coordinates>139.7,35.6,0</coordinates></Point></Placemark>
</Document></kml>";

		// Two points as WritePmf lays them out, the last row of the grid first.
		public static readonly string Pmf = string.Join(Environment.NewLine, "登録ポイント",
			"#20260101120001\t#00\t#00\t#03441123\t#13531345\t#0800\t#0800\t#0800\t#0800\t#FFFF\t#01\t#06\t#大阪城\t#01\t#03\t#05\t#\t#0100\t#メモ\t#\t#0612345678\t#大阪\t#03\t#ｵｵｻｶ\t#12\t#FFFF\t#00",
			"#20260101120000\t#00\t#00\t#03539191\t#13944551\t#0800\t#0800\t#0800\t#0800\t#FFFF\t#01\t#0A\t#東京タワー\t#00\t#00\t#31\t#\t#0000\t#\t#\t#\t#\t#03\t#\t#12\t#FFFF\t#00", "");

		public static string[] Row(DataGridViewRow row)
		{
			// Convert.ToString turns null cells into "", so every row compares as plain text.
			return row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value)).ToArray();
		}

		public static string[][] Rows(FormDriver driver)
		{
			// The placeholder row the grid keeps for typing is skipped.
			return driver.Grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(Row).ToArray();
		}

		private static string WritePmf(FormDriver driver, string text)
		{
			string path = Path.Combine(driver.Folder, "points.pmf");
			// The file is written as Shift JIS, as the program saves it, unlike FormDriver.File,
			// which is used for the UTF-8 KML.
			File.WriteAllText(path, text, Encoding.GetEncoding(932));
			return path;
		}

		/// <summary>
		/// Drops a PMF file on the window. Under Mono, creating the grid's window fires RowsRemoved, so
		/// the change marker is already set and opening asks first; the question is answered OK.
		/// </summary>
		private static void OpenPmf(FormDriver driver, string path)
		{
			FormDriver.Answer(DialogResult.OK, () => driver.Drop(path));
		}

		private static void MoveAllKml(FormDriver driver)
		{
			driver.Drop(driver.File("places.kml", Kml));
			// Ctrl+A sent to the list's KeyDown handler selects every placemark before the move.
			driver.Call("listViewKML_KeyDown", driver.List, new KeyEventArgs(Keys.Control | Keys.A));
			Assert.True(FormDriver.Answer(DialogResult.OK, () => driver.Click("選択されたKMLをPMFに移行CToolStripMenuItem")));
		}

		[Fact]
		public void OpeningKmlListsEveryPlacemarkWithItsCoordinates()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Drop(driver.File("places.kml", Kml));

				string[][] items = driver.List.Items.Cast<ListViewItem>()
					.Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).ToArray();
				Assert.Equal(new[]
				{
					new[] { "東京タワー", "139.7454", "35.6586" },
					new[] { "大阪城", "135.5259", "34.6873" },
					new[] { "座標なし", "", "" },
				}, items);
				Assert.Equal("places.kml", driver.Label("toolStripStatusLabel_KMLPath"));
			}
		}

		[Fact]
		public void MovingSelectedKmlAddsTokyoDatumRowsWithDefaultsAndReportsPlacemarksWithoutCoordinates()
		{
			using (FormDriver driver = new FormDriver())
			{
				// The yyyyMMddHHmmss stamps are fixed-width digits, so ordinal comparison orders
				// them as times. Before and after then bracket the new row's date.
				string before = DateTime.Now.ToString("yyyyMMddHHmmss");
				MoveAllKml(driver);
				string after = DateTime.Now.ToString("yyyyMMddHHmmss");

				string[][] rows = Rows(driver);
				Assert.Equal(2, rows.Length);
				// A moved placemark gets mark 31, sound FFFF, distance 0000 and direction FF.
				Assert.Equal(new[] { "東京タワー", "", "31", "FFFF", "0000", "FF", "", "", "", "" }, rows[0].Take(10));
				Assert.InRange(string.CompareOrdinal(rows[0][10], before), 0, int.MaxValue);
				Assert.InRange(string.CompareOrdinal(rows[0][10], after), int.MinValue, 0);
				// KML 139.7454 is 139°44′43.44″ in the world datum. Shifted to Tokyo it becomes
				// 139°44′55.02″, stored packed as about 139.4455.
				Assert.Equal(139.4455, double.Parse(rows[0][11], CultureInfo.InvariantCulture), 4);
				Assert.Equal(35.3919, double.Parse(rows[0][12], CultureInfo.InvariantCulture), 4);
				Assert.Equal("大阪城", rows[1][0]);
				// The move marks the grid as changed.
				Assert.Equal("更新", driver.Label("toolStripStatusLabelPMF_UPD"));
			}
		}

		[Fact]
		public void DraggingAListItemOntoTheGridMovesTheSelection()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Drop(driver.File("places.kml", Kml));
				driver.List.Items[1].Selected = true;
				DataObject data = new DataObject(driver.List.Items[1]);
				// Only the item the list has selected moves, so one row results.
				driver.Call("dataGridViewPMF_DragDrop", driver.Grid, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

				Assert.Equal(new[] { "大阪城" }, Rows(driver).Select(row => row[0]));
			}
		}

		[Fact]
		public void OpeningPmfFillsTheGridInSavedOrderAndClearsTheChangeMarker()
		{
			using (FormDriver driver = new FormDriver())
			{
				OpenPmf(driver, WritePmf(driver, Pmf));

				// The file's last record becomes row 0. The packed #13944551 appears as 139.44551,
				// and the date column holds the stored stamp.
				Assert.Equal(new[]
				{
					new[] { "東京タワー", "", "31", "FFFF", "0000", "FF", "", "", "", "", "20260101120000", "139.44551", "35.39191" },
					new[] { "大阪城", "ｵｵｻｶ", "05", "FFFF", "0100", "03", "メモ", "", "0612345678", "大阪", "20260101120001", "135.31345", "34.41123" },
				}, Rows(driver));
				Assert.Equal("points.pmf", driver.Label("toolStripStatusLabel_PMFPath"));
				// Opening a file clears the change marker.
				Assert.Equal("", driver.Label("toolStripStatusLabelPMF_UPD"));
			}
		}

		[Fact]
		public void SavingWritesShiftJisLinesFromTheLastRowAndOpeningGivesTheSameGrid()
		{
			using (FormDriver driver = new FormDriver())
			{
				string path = WritePmf(driver, Pmf);
				OpenPmf(driver, path);
				driver.Grid.Rows[0].Cells[0].Value = "東京駅";
				Assert.Equal("更新", driver.Label("toolStripStatusLabelPMF_UPD"));
				string[][] edited = Rows(driver);

				driver.Click("pFMを保存SToolStripMenuItem");

				Assert.Equal("", driver.Label("toolStripStatusLabelPMF_UPD"));
				// The save rewrites the file exactly, except for the edited name and its byte
				// count. 東京駅 is six Shift JIS bytes, so #0A becomes #06.
				Assert.Equal(Pmf.Replace("#0A\t#東京タワー", "#06\t#東京駅"), File.ReadAllText(path, Encoding.GetEncoding(932)));
				OpenPmf(driver, path);
				Assert.Equal(edited, Rows(driver));
			}
		}

		/// <summary>
		/// Each case puts one value into row 1 and expects a box, with the file untouched and the
		/// marker still set. The values are empty or long names, hiragana or long half-width kana
		/// readings, long memos, a hyphenated phone number, a long address and empty coordinates.
		/// </summary>
		[Theory]
		[InlineData(0, "")]
		[InlineData(0, "とても長い名称のポイントです１２")]
		[InlineData(1, "おおさか")]
		[InlineData(1, "ｵｵｻｶｼﾞｮｳｺｳｴﾝﾐﾅﾐｸﾞﾁｴｷﾏｴ")]
		[InlineData(6, "メモの文字数が多すぎますね")]
		[InlineData(7, "メモの文字数が多すぎますね")]
		[InlineData(8, "06-1234-567890")]
		[InlineData(9, "大阪府大阪市中央区大阪城一番地の一")]
		[InlineData(11, "")]
		[InlineData(12, "")]
		public void SaveChecksStopTheSaveWithTheirMessage(int column, string value)
		{
			using (FormDriver driver = new FormDriver())
			{
				string path = WritePmf(driver, Pmf);
				OpenPmf(driver, path);
				driver.Grid.Rows[1].Cells[column].Value = value;

				Assert.True(FormDriver.Answer(DialogResult.OK, () => driver.Click("pFMを保存SToolStripMenuItem")));

				Assert.Equal(Pmf, File.ReadAllText(path, Encoding.GetEncoding(932)));
				Assert.Equal("更新", driver.Label("toolStripStatusLabelPMF_UPD"));
			}
		}

		[Fact]
		public void AFileThatIsNeitherKmlNorPmfGetsTheErrorBoxAndChangesNothing()
		{
			using (FormDriver driver = new FormDriver())
			{
				OpenPmf(driver, WritePmf(driver, Pmf));
				string other = driver.File("notes.txt", "text");

				// The box is answered, and the grid, the PMF path and the KML label keep their
				// values.
				Assert.True(FormDriver.Answer(DialogResult.OK, () => driver.Drop(other)));

				Assert.Equal(2, Rows(driver).Length);
				Assert.Equal("points.pmf", driver.Label("toolStripStatusLabel_PMFPath"));
				Assert.Equal("none", driver.Label("toolStripStatusLabel_KMLPath"));
			}
		}

		[Fact]
		public void CancellingTheOpenDialogAfterDiscardingKeepsTheChangesMarked()
		{
			using (FormDriver driver = new FormDriver())
			{
				OpenPmf(driver, WritePmf(driver, Pmf));
				// Removing a row sets the change marker.
				driver.Grid.Rows.RemoveAt(1);

				// Two modal windows open: the discard question, answered OK, then the file dialog,
				// cancelled.
				Assert.Equal(2, FormDriver.AnswerEach(() => driver.Click("開くOToolStripMenuItem"), DialogResult.OK, DialogResult.Cancel));

				Assert.Equal("更新", driver.Label("toolStripStatusLabelPMF_UPD"));
				// New still asks first, which shows the marker survived the cancelled open.
				Assert.True(FormDriver.Answer(DialogResult.Cancel, () => driver.Click("新規作成NToolStripMenuItem")));
				Assert.Single(Rows(driver));
			}
		}

		[Fact]
		public void ARowAddedByHandGetsItsDefaults()
		{
			using (FormDriver driver = new FormDriver())
			{
				string before = DateTime.Now.ToString("yyyyMMddHHmmss");
				// A row added in code gets the same defaults as a moved placemark, with
				// coordinates 000.00000.
				driver.Grid.Rows.Add();

				string[] row = Row(driver.Grid.Rows[0]);
				Assert.Equal(new[] { "", "", "31", "FFFF", "0000", "FF", "", "", "", "" }, row.Take(10));
				Assert.InRange(string.CompareOrdinal(row[10], before), 0, int.MaxValue);
				Assert.Equal(new[] { "000.00000", "000.00000" }, row.Skip(11));
			}
		}

		[Fact]
		public void NewPmfAsksWhenChangedKeepsAllOnCancelAndEmptiesTheGridOnOk()
		{
			using (FormDriver driver = new FormDriver())
			{
				OpenPmf(driver, WritePmf(driver, Pmf));
				driver.Grid.Rows.RemoveAt(1);

				// Cancel leaves the row, the path and the marker as they were. The OK below
				// empties the grid and resets both labels.
				Assert.True(FormDriver.Answer(DialogResult.Cancel, () => driver.Click("新規作成NToolStripMenuItem")));
				Assert.Single(Rows(driver));
				Assert.Equal("points.pmf", driver.Label("toolStripStatusLabel_PMFPath"));
				Assert.Equal("更新", driver.Label("toolStripStatusLabelPMF_UPD"));

				Assert.True(FormDriver.Answer(DialogResult.OK, () => driver.Click("新規作成NToolStripMenuItem")));
				Assert.Empty(Rows(driver));
				Assert.Equal("none", driver.Label("toolStripStatusLabel_PMFPath"));
				Assert.Equal("", driver.Label("toolStripStatusLabelPMF_UPD"));
			}
		}

		[Fact]
		public void RenumberingGivesEachRowOneSecondMoreThanTheRowAbove()
		{
			using (FormDriver driver = new FormDriver())
			{
				OpenPmf(driver, WritePmf(driver, Pmf));

				// Renumbering asks first. The dates start near the current time and step one
				// second per row.
				Assert.True(FormDriver.Answer(DialogResult.OK, () => driver.Click("表示順でPMFの登録日時を作成ToolStripMenuItem")));

				DateTime[] dates = Rows(driver).Select(row => DateTime.ParseExact(row[10], "yyyyMMddHHmmss", CultureInfo.InvariantCulture)).ToArray();
				Assert.Equal(TimeSpan.FromSeconds(1), dates[1] - dates[0]);
				Assert.InRange(DateTime.Now - dates[0], TimeSpan.Zero, TimeSpan.FromSeconds(10));
			}
		}
	}
}
