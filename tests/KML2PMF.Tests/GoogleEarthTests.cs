using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace KML2PMF.Tests
{
	public class GoogleEarthTests
	{
		/// <summary>What the EARTHLib stand-in writes to standard output while the action runs.</summary>
		private static string StandInOutput(Action action)
		{
			TextWriter previous = Console.Out;
			StringWriter output = new StringWriter();
			// Console output is redirected only during the action and is restored in finally, even
			// if the action throws.
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(previous);
			}
			return output.ToString();
		}

		private static void DoubleClickRowHeader(FormDriver driver, int row)
		{
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0);
			// Column index -1 addresses the row header, which is the cell the handler's event
			// reports.
			driver.Call("dataGridViewPMF_RowHeaderMouseDoubleClick", driver.Grid, new DataGridViewCellMouseEventArgs(-1, row, 0, 0, mouse));
		}

		[Fact]
		public void StartMenuStartsGoogleEarth()
		{
			using (FormDriver driver = new FormDriver())
			{
				string output = StandInOutput(() => driver.Click("googleEarth起動EToolStripMenuItem"));

				Assert.Equal("EARTHLib stand-in: Google Earth started" + Environment.NewLine, output);
			}
		}

		[Fact]
		public void DoubleClickingAPlacemarkPointsTheCameraAtItsKmlCoordinates()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Drop(driver.File("places.kml", FileJobTests.Kml));
				// The list's double-click handler is given a focused item to act on.
				driver.List.FocusedItem = driver.List.Items[1];

				string output = StandInOutput(() => driver.Call("listViewKML_DoubleClick", driver.List, EventArgs.Empty));

				// EndsWith lets earlier lines, such as a start message, come before the camera
				// line.
				Assert.EndsWith("SetCamera latitude=34.6873 longitude=135.5259 range=800 tilt=0 azimuth=0 speed=0.4" + Environment.NewLine, output);
			}
		}

		[Fact]
		public void DoubleClickingARowHeaderTurnsTokyoDmsBackIntoWorldDecimalDegrees()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Drop(driver.File("places.kml", FileJobTests.Kml));
				driver.List.Items[0].Selected = true;
				driver.Click("選択されたKMLをPMFに移行CToolStripMenuItem");

				string output = StandInOutput(() => DoubleClickRowHeader(driver, 0));

				// The row holds Tokyo packed values, and the double-click turns them back into
				// exactly the KML's 35.6586 and 139.7454.
				Assert.EndsWith("SetCamera latitude=35.6586 longitude=139.7454 range=800 tilt=0 azimuth=0 speed=0.4" + Environment.NewLine, output);
			}
		}

		[Fact]
		public void ARowWhoseCoordinatesCannotBeParsedShowsTheMessageAndCallsNoCamera()
		{
			using (FormDriver driver = new FormDriver())
			{
				driver.Grid.Rows.Add();
				// The latitude cell gets "35", a value with no decimal part.
				driver.Grid.Rows[0].Cells[12].Value = "35";
				bool boxShown = false;

				string output = StandInOutput(() => boxShown = FormDriver.Answer(DialogResult.OK, () => DoubleClickRowHeader(driver, 0)));

				Assert.True(boxShown);
				// Once the message box is shown, no camera call follows.
				Assert.DoesNotContain("SetCamera", output);
			}
		}
	}
}
