/*
 * Checks the coordinate and PMF converters directly, without the form. Coordinates go both ways
 * between DMS text and packed values, and between the world and Tokyo datums. Malformed text is
 * rejected with a set message, and a written PMF file reads back the same. Each test builds its
 * own converter, and the PMF test removes its temporary file.
 */
using System;
using System.Collections;
using System.IO;
using App.Interop;
using Xunit;

namespace KML2PMF.Tests
{
	public class ConverterTests
	{
		[Fact]
		public void DmsAndDecimalConversionsPackDegreesMinutesSecondsBothWays()
		{
			CoordinateConverter converter = new CoordinateConverter();

			// Degrees, minutes and seconds become a fraction: 135 + 30/60 + 45/3600 = 135.5125. It
			// is printed with six decimals and three integer digits, so latitude 35°40'12" comes
			// out as 035.670000.
			Hashtable toDecimal = converter.ConvertDmsToDecimal("E135°30'45\" N35°40'12\"");
			Assert.Equal("135.512500", toDecimal["E"]);
			Assert.Equal("035.670000", toDecimal["N"]);

			// The reverse packs ddd.mmss plus two digits of hundredths: 0.5125° is 30.75′, which
			// is 30′45″, giving 135.304500.
			Hashtable toDms = converter.ConvertDecimalToDms("E135.5125 N35.67");
			Assert.Equal("135.304500", toDms["E"]);
			Assert.Equal("035.401200", toDms["N"]);
			Assert.Equal("135°30′45.00E 35°40′12.00N", toDms["PosText"]);

			// One digit after the point is a tenth of a degree.
			Hashtable half = converter.ConvertDecimalToDms("E135.5 N34.5");
			Assert.Equal("135.300000", half["E"]);
			Assert.Equal("034.300000", half["N"]);
		}

		[Fact]
		public void DatumShiftsAreInversesOfEachOther()
		{
			CoordinateConverter converter = new CoordinateConverter();

			// The seconds use a prime mark and a decimal. The Tokyo result packs 139°44′55.02″ and
			// 35°39′19.30″, which is 11.58″ east and 11.66″ south of the input.
			Hashtable tokyo = converter.ConvertWgs84ToTokyo("E139°44′43.44 N35°39′30.96");
			// PosText is fed back in, so the second call parses the converter's own output format.
			Hashtable world = converter.ConvertTokyoToWgs84(tokyo["PosText"].ToString());

			Assert.Equal("139.445502", tokyo["E"]);
			Assert.Equal("035.391930", tokyo["N"]);
			// Both shifts cancel exactly, back to 43.44″ and 30.96″.
			Assert.Equal("139.444344", world["E"]);
			Assert.Equal("035.393096", world["N"]);
		}

		/// <summary>
		/// Each case pairs one input with the exact message it must raise. The inputs are a
		/// repeated letter, a letter with no number, four integer degree digits, a latitude without
		/// a fraction, and text giving only one axis.
		/// </summary>
		[Theory]
		[InlineData("E1N2E3", "解析できない座標文字列です(ep0)。")]
		[InlineData("E135N", "解析できない座標文字列です(ep1)。")]
		[InlineData("E1000.5 N35.1", "解析できない座標文字列です(ep2)。")]
		[InlineData("E135.5 N35", "解析できない座標文字列です(ep3)。")]
		[InlineData("E135.5", "緯度/経度両方のデータが必要です。")]
		[InlineData("N35.5", "緯度/経度両方のデータが必要です。")]
		public void UnparsableCoordinatesAreRejectedWithTheirMessage(string text, string message)
		{
			CoordinateConverter converter = new CoordinateConverter();

			// ThrowsAny accepts any exception type, so only the message text is pinned.
			Assert.Equal(message, Assert.ThrowsAny<Exception>(() => converter.ConvertDmsToDecimal(text)).Message);
		}

		[Fact]
		public void PmfSentinelsForSoundAndDirectionSurviveWritingAndReading()
		{
			PmfConverter pmf = new PmfConverter();
			PmfRecord record = new PmfRecord { Name = "駅", CreateDate = "20260101120000", Latitude = 35.39191, Longitude = 139.44551, Sound = "005A", SoundText = "ご注意ください", Direction = "FF", Mark = "31", Distance = "0000", Memo1 = "", Memo2 = "", Tel = "", Address = "", VoiceWord = "" };
			string path = Path.GetTempFileName();
			try
			{
				pmf.WritePmf(path, new ArrayList { record });
				string[] fields = File.ReadAllLines(path, System.Text.Encoding.GetEncoding(932))[1].Split('\t');
				// In the fixture's rows, Sound FFFF writes #01 at index 10, but 005A writes #00.
				// Index 11 is the name's Shift JIS byte count in hex, 02 for one kanji. Direction
				// FF is written as #00 #00, where a row with direction 03 has #01 #03.
				Assert.Equal(new[] { "#005A", "#00", "#02", "#駅", "#00", "#00", "#31", "#ご注意ください" }, new ArraySegment<string>(fields, 9, 8));

				PmfRecord read = (PmfRecord)pmf.ReadPmf(path)[0];
				Assert.Equal("FF", read.Direction);
				Assert.Equal("ご注意ください", read.SoundText);
				// The longitude round-trips to the exact double.
				Assert.Equal(139.44551, read.Longitude);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
