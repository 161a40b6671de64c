/*
 * Converts coordinate text between the Tokyo and world datums and between degree notations. Each
 * public Convert method calls ParseCoordinates to turn text into number strings keyed "E" and "N",
 * requires both keys, converts the two values, and then runs each result through SplitDms to build
 * the packed "E" and "N" strings and the display string "PosText". The datum methods pass through
 * geocentric x, y, z: GeodeticToCartesian on one ellipsoid, a fixed three-axis shift, then
 * CartesianToGeodetic on the other. All intermediate results travel in Hashtables keyed by short
 * strings.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace App.Interop
{
	// ========================================================
	// 測地 変換クラス
	// ========================================================
	class CoordinateConverter
	{
		//========================================================
		//日本測地系を世界測地系に変換する
		//	入力		E と N を含む座標文字列 (例 E135°30'45" N35°40'12")
		//				E -> 経度, N -> 緯度
		//				数字以外の文字は区切りとして扱う
		//	出力		ハッシュ
		//				"E", "N" = 度分秒を連結した文字列
		//				"PosText" = 表示用の座標文字列
		//========================================================
		public System.Collections.Hashtable ConvertTokyoToWgs84(string text)
		{
			System.Collections.Hashtable position = this.ParseCoordinates(text, true);
			// Count is 2 only when both an E and an N value were parsed, because with strict set
			// ParseCoordinates never fills in a missing one.
			if (position.Count != 2)
			{
				throw new System.Exception("緯度/経度両方のデータが必要です。");
			}
			// These are the ellipsoid constants of the Tokyo datum (Bessel) and of the world
			// datum. The squared eccentricity 2f − f² is the form that GeodeticToCartesian and
			// CartesianToGeodetic expect.
			double tokyoRadius = 6377397.155;
			double tokyoFlattening = 0.0033427731799399794;
			double tokyoEccentricitySquared = (2.0 * tokyoFlattening) - (tokyoFlattening * tokyoFlattening);
			double wgsRadius = 6378137.0;
			double wgsFlattening = 0.0033528106710763545;
			double wgsEccentricitySquared = (2.0 * wgsFlattening) - (wgsFlattening * wgsFlattening);
			// A fixed translation in metres is applied to the geocentric coordinates;
			// ConvertWgs84ToTokyo uses the same three values with opposite signs.
			double shiftX = -148.0;
			double shiftY = 507.0;
			double shiftZ = 681.0;
			System.Collections.Hashtable result;
			// The packed E and N strings are turned into decimal degrees and passed as longitude and
			// latitude, with a fixed ellipsoidal height of 600 metres.
			result = this.GeodeticToCartesian(this.DmsToDecimal(double.Parse(position["E"].ToString())), this.DmsToDecimal(double.Parse(position["N"].ToString())), 600.0, tokyoRadius, tokyoEccentricitySquared);
			// The shifted point is turned back into longitude "LO" and latitude "LI" on the target
			// ellipsoid; the height "HI" is ignored. Both are packed again as degree.minutesseconds.
			result = this.CartesianToGeodetic(double.Parse(result["x"].ToString()) + shiftX, double.Parse(result["y"].ToString()) + shiftY, double.Parse(result["z"].ToString()) + shiftZ, wgsRadius, wgsEccentricitySquared);
			double longitude = this.DecimalToDms(double.Parse(result["LO"].ToString()));
			double latitude = this.DecimalToDms(double.Parse(result["LI"].ToString()));
			System.Collections.Hashtable converted = new System.Collections.Hashtable();
			converted.Add("E", this.FormatPacked(longitude));
			converted.Add("N", this.FormatPacked(latitude));
			converted.Add("PosText", this.FormatPosition(longitude, latitude));
			return converted;
		}

		//========================================================
		//世界測地系を日本測地系に変換する
		//	入力と出力の書式は日本測地系から世界測地系への変換と同じ
		//========================================================
		public System.Collections.Hashtable ConvertWgs84ToTokyo(string text)
		{
			System.Collections.Hashtable position = this.ParseCoordinates(text, true);
			if (position.Count != 2)
			{
				throw new System.Exception("緯度/経度両方のデータが必要です。");
			}
			// Follows the same steps as ConvertTokyoToWgs84, with the ellipsoids swapped and the
			// shift negated.
			double wgsRadius = 6378137.0;
			double wgsFlattening = 0.0033528106710763545;
			double wgsEccentricitySquared = (2.0 * wgsFlattening) - (wgsFlattening * wgsFlattening);
			double tokyoRadius = 6377397.155;
			double tokyoFlattening = 0.0033427731799399794;
			double tokyoEccentricitySquared = (2.0 * tokyoFlattening) - (tokyoFlattening * tokyoFlattening);
			double shiftX = 148.0;
			double shiftY = -507.0;
			double shiftZ = -681.0;
			System.Collections.Hashtable result;
			result = this.GeodeticToCartesian(this.DmsToDecimal(double.Parse(position["E"].ToString())), this.DmsToDecimal(double.Parse(position["N"].ToString())), 600.0, wgsRadius, wgsEccentricitySquared);
			result = this.CartesianToGeodetic(double.Parse(result["x"].ToString()) + shiftX, double.Parse(result["y"].ToString()) + shiftY, double.Parse(result["z"].ToString()) + shiftZ, tokyoRadius, tokyoEccentricitySquared);
			double longitude = this.DecimalToDms(double.Parse(result["LO"].ToString()));
			double latitude = this.DecimalToDms(double.Parse(result["LI"].ToString()));
			System.Collections.Hashtable converted = new System.Collections.Hashtable();
			converted.Add("E", this.FormatPacked(longitude));
			converted.Add("N", this.FormatPacked(latitude));
			converted.Add("PosText", this.FormatPosition(longitude, latitude));
			return converted;
		}

		//========================================================
		//経緯度座標系から地心座標系(x,y,z)に変換する
		//========================================================
		public System.Collections.Hashtable GeodeticToCartesian(double longitude, double latitude, double height, double radius, double eccentricitySquared)
		{
			// Uses an 11-digit value of pi instead of Math.PI. CartesianToGeodetic uses the same
			// value, so the degree-to-radian conversions in both directions match.
			double pi = 3.14159265359;
			double radian = pi / 180.0;
			latitude *= radian;
			longitude *= radian;
			double sinLatitude = System.Math.Sin(latitude);
			double cosLatitude = System.Math.Cos(latitude);
			// This is the prime-vertical radius of curvature, N = a / √(1 − e² sin²φ).
			double normal = radius / System.Math.Sqrt(1.0 - eccentricitySquared * sinLatitude * sinLatitude);
			double x = (normal + height) * cosLatitude * System.Math.Cos(longitude);
			double y = (normal + height) * cosLatitude * System.Math.Sin(longitude);
			// z uses N(1 − e²), so a point on the equator (φ = 0) gets z = 0.
			double z = ((normal * (1.0 - eccentricitySquared)) + height) * sinLatitude;
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			result.Add("x", x);
			result.Add("y", y);
			result.Add("z", z);
			return result;
		}

		//========================================================
		//地心座標系から経緯度座標系に変換する
		//========================================================
		public System.Collections.Hashtable CartesianToGeodetic(double x, double y, double z, double radius, double eccentricitySquared)
		{
			// √(1 − e²) is the ratio b/a of the polar radius to the equatorial radius.
			double axisRatio = System.Math.Sqrt(1.0 - eccentricitySquared);
			double distance = System.Math.Sqrt((x * x) + (y * y));
			// theta is an auxiliary latitude estimate that lets the latitude be found in one
			// closed-form step, without iteration.
			double theta = System.Math.Atan2(z, distance * axisRatio);
			double sinTheta = System.Math.Sin(theta);
			double cosTheta = System.Math.Cos(theta);
			// The sin³ and cos³ terms correct the estimate for the ellipsoid's flattening;
			// e²·a/(b/a) equals the second-eccentricity term e′²·b.
			double latitude = System.Math.Atan2(z + eccentricitySquared * radius / axisRatio * sinTheta * sinTheta * sinTheta, distance - eccentricitySquared * radius * cosTheta * cosTheta * cosTheta);
			// Atan2 keeps the longitude in the correct quadrant, giving −180 to 180 degrees after
			// conversion.
			double longitude = System.Math.Atan2(y, x);
			double sinLatitude = System.Math.Sin(latitude);
			double normal = radius / System.Math.Sqrt(1.0 - eccentricitySquared * sinLatitude * sinLatitude);
			// The height above the ellipsoid is derived from the distance to the polar axis along
			// the local normal.
			double height = (distance / System.Math.Cos(latitude)) - normal;
			double pi = 3.14159265359;
			double radian = pi / 180.0;
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			result.Add("LO", longitude / radian);
			result.Add("LI", latitude / radian);
			result.Add("HI", height);
			return result;
		}

		//========================================================
		//度分秒(DMS)表記の座標を十進法度の座標に変換する
		//	入力と出力の書式は日本測地系から世界測地系への変換と同じ
		//========================================================
		public System.Collections.Hashtable ConvertDmsToDecimal(string text)
		{
			System.Collections.Hashtable position = this.ParseCoordinates(text, true);
			if (position.Count != 2)
			{
				throw new System.Exception("緯度/経度両方のデータが必要です。");
			}
            // E and N are read as packed degree.minutesseconds values; for example, "135.3045" is
            // 135°30′45″, which gives 135 + 30/60 + 45/3600 = 135.5125.
            double longitude = this.DmsToDecimal(double.Parse(position["E"].ToString()));
            double latitude = this.DmsToDecimal(double.Parse(position["N"].ToString()));
			System.Collections.Hashtable converted = new System.Collections.Hashtable();
			converted.Add("E", this.FormatPacked(longitude));
			converted.Add("N", this.FormatPacked(latitude));
			converted.Add("PosText", this.FormatPosition(longitude, latitude));
			return converted;
		}

		//========================================================
		//十進法度の座標を度分秒(DMS)表記の座標に変換する
		//	入力と出力の書式は日本測地系から世界測地系への変換と同じ
		//========================================================
		public System.Collections.Hashtable ConvertDecimalToDms(string text)
		{
			System.Collections.Hashtable position = this.ParseCoordinates(text, true);
			if (position.Count != 2)
			{
				throw new System.Exception("緯度/経度両方のデータが必要です。");
			}
            // This is the inverse step: 135.5125 becomes the packed value 135.3045.
            double longitude = this.DecimalToDms(double.Parse(position["E"].ToString()));
            double latitude = this.DecimalToDms(double.Parse(position["N"].ToString()));
			System.Collections.Hashtable converted = new System.Collections.Hashtable();
			converted.Add("E", this.FormatPacked(longitude));
			converted.Add("N", this.FormatPacked(latitude));
			converted.Add("PosText", this.FormatPosition(longitude, latitude));
			return converted;
		}

		//========================================================
		//入力座標を解析する
		//	入力		座標文字列
		//				E -> 経度, N -> 緯度
		//				数字以外の文字は区切りとして扱う
		//				strict	false : 欠けている E/N を null で補う
		//	出力		ハッシュ
		//				"E", "N" = 度.分秒 の文字列
		//========================================================
		private System.Collections.Hashtable ParseCoordinates(string text, bool strict)
		{
			// Spaces are removed rather than treated as separators, so "E135 30 45" becomes
			// "E1353045" and fails the 999 check with ep2. Separators must be other characters,
			// such as ° or '.
			text = text.Replace(" ","");
			text = text.Trim();
			text = text.ToUpper();
			string[] values;
			// values holds the text between the letters N and E, and keys holds the letters
			// themselves in the same order. For E135°30'45"N35°40'12" these are ["135°30'45"",
			// "35°40'12""] and ["E", "N"].
			values = this.SplitByPattern("([NE])", text);
			string[] keys;
			keys = this.SplitByPattern("([^NE])", text);
			// More than two letters, as in "E1E2N3", gives ep0. A letter with no number after it,
			// as in "E135N", leaves fewer values than keys and gives ep1.
			if (keys.Length < 1 || 2 < keys.Length)
			{
				throw new System.Exception("解析できない座標文字列です(ep0)。");
			}
			else if (keys.Length != values.Length)
			{
				throw new System.Exception("解析できない座標文字列です(ep1)。");
			}
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			for (int i = 0; i < keys.Length; i++)
			{
				string number = "";
				// A single digit after a point is a fraction, so "135.5" is read as "135.50" and not
				// padded to "135.05" below.
				values[i] = Regex.Replace(values[i], @"\.([0-9])(?![0-9])", ".${1}0");
				// Digits and minus signs are kept and every other character splits, so 135°30'45"
				// gives ["135", "30", "45"].
				string[] parts = this.SplitByPattern("([^0-9NE-])", values[i]);
				for (int j = 0; j < parts.Length; j++)
				{
					if (!parts[j].Equals(""))
					{
						if (number.Equals(""))
						{
							// The first number is the degrees and must lie between −999 and 999.
							// It gets a trailing point, and each later number is appended with at
							// least two digits, so 135, 30 and 45 build "135.3045", and a single
							// digit such as 5 becomes "05".
							if (999 < int.Parse(parts[j]) || int.Parse(parts[j]) < -999)
							{
								throw new System.Exception("解析できない座標文字列です(ep2)。");
							}
							number = number + parts[j] + ".";
						}
						else if (parts[j].Length < 2)
						{
							StringBuilder padded = new StringBuilder();
							NativeFormat.swprintf(padded, "%02d", int.Parse(parts[j]));
							number = number + padded;
						}
						else
						{
							number = number + parts[j];
						}
					}
				}
				// Degrees alone, such as "E135", leave the string ending in the point and are
				// rejected with ep3. Decimal input still works because the point acts as a
				// separator: "135.5125" yields ["135", "5125"] and is rebuilt as "135.5125".
				if (number.Substring(number.Length-1, 1) == ".")
				{
					throw new System.Exception("解析できない座標文字列です(ep3)。");
				}
				// A repeated letter, as in "E1.1E2.2", makes Hashtable.Add throw for the duplicate
				// key.
				result.Add(keys[i], number);
			}
			// With strict false, a missing E or N is added with a null value. Every caller in this
			// class passes true.
			if (!strict)
			{
				if (!result.ContainsKey("E"))
				{
					result.Add("E", null);
				}
				if (!result.ContainsKey("N"))
				{
					result.Add("N", null);
				}
			}
			return result;
		}

		//========================================================
		//正規表現に当てはまった部分で区切った配列を返す
		//========================================================
		private string[] SplitByPattern(string pattern, string text)
		{
			// Each match of the pattern becomes a separator string for String.Split, and empty
			// pieces are dropped. The result therefore holds only the text between matches; the
			// capture group in the pattern does not change this.
			Regex regex = new Regex(pattern);
			MatchCollection matches = regex.Matches(text);
			int count = 0;
			string[] separators = new string[matches.Count];
			foreach (Match match in matches)
			{
				string value = match.ToString().Trim();
				if (!value.Equals(""))
				{
					separators[count++] = value;
				}
			}
			string[] parts;
			parts = text.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = parts[i].Trim();
			}
			return parts;
		}

		//========================================================
		//分度秒(DMS)座標から十進法度(Decimal Degrees)座標に変換する
		//	出力形式		123.456789
		//========================================================
		private double DmsToDecimal(double value)
		{
			System.Collections.Hashtable dms = this.SplitDms(value);
			return System.Math.Round(double.Parse(dms["d"].ToString()) + double.Parse(dms["m"].ToString()) / 60.0 + double.Parse(dms["su"].ToString()) / 3600.0, 6);
		}

		//========================================================
		//十進法度(Decimal Degrees)座標を分度秒(DMS)座標に変換する
		//	出力形式		度.分秒 (123.453012)
		//========================================================
		private double DecimalToDms(double value)
		{
			// For 135.5125: degrees are 135, minutes are floor(0.5125 × 60) = 30, seconds are
			// floor(0.0125 × 3600) = 45 and hundredths are 0. These pack as 135 + 0.30 + 0.0045 =
			// 135.3045.
			double degrees = System.Math.Floor(value);
			double minutes = System.Math.Floor((value - degrees) * 60.0);
			double seconds = System.Math.Floor(((value - degrees) - (minutes / 60.0)) * 3600.0);
			// Multiplying by 360000 gives the leftover in hundredths of a second, which lands in
			// the fifth and sixth decimals of the packed value.
			double fraction = System.Math.Round((((value - degrees) - (minutes / 60.0)) - (seconds / 3600.0)) * 360000.0);
			return System.Math.Round(degrees + (minutes / 100.0) + (seconds / 10000.0) + (fraction / 1000000.0), 6);
		}

		//========================================================
		//表示用書式(DMS)
		//	出力形式		123°45′30.12
		//========================================================
		private string FormatDms(double value)
		{
			System.Collections.Hashtable dms = this.SplitDms(value);
			// For example, 135.3045 is displayed as "135°30′45.00"; FormatPosition then adds E and
			// N after the two parts.
			return dms["d"].ToString() + "°" + dms["m"].ToString() + "′" + dms["su"].ToString();
		}

		//========================================================
		//表示用座標(DMS)
		//========================================================
		private string FormatPosition(double longitude, double latitude)
		{
			return this.FormatDms(longitude) + "E " + this.FormatDms(latitude) + "N";
		}

		//========================================================
		//分度秒(DMS)座標に変換する
		//	出力形式		d=度, m=分, s=秒, u=秒以下, su=秒(文字列), fl=連結文字列
		//========================================================
		private System.Collections.Hashtable SplitDms(double value)
		{
			// Reads value as packed DDD.MMSSss. For 35.4012 it gives d 35, m 40, s 12 and
			// hundredths 0, so su is "12.00" and fl is "035.401200". The three-digit degree field
			// gives latitudes and longitudes the same width.
			// The value is first rounded to whole millionths, so that floating-point error cannot
			// pull a floor one below: 135.3045 gives 30 minutes and 45 seconds, not 44 seconds with
			// 100 hundredths.
			double millionths = System.Math.Round(value * 1000000.0);
			double degrees = System.Math.Floor(millionths / 1000000.0);
			double minutes = System.Math.Floor(millionths / 10000.0) % 100.0;
			double seconds = System.Math.Floor(millionths / 100.0) % 100.0;
			double fraction = millionths % 100.0;
			StringBuilder buffer = new StringBuilder();
			NativeFormat.swprintf(buffer, "%02d.%02d", (int)seconds, (int)fraction);
			string secondsText = buffer.ToString();
			NativeFormat.swprintf(buffer, "%03d.%02d%s", (int)degrees, (int)minutes, secondsText.Replace(".", ""));
			string packed = buffer.ToString();
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			result.Add("d", degrees);
			result.Add("m", minutes);
			result.Add("s", seconds);
			result.Add("u", fraction);
			result.Add("su", secondsText);
			result.Add("fl", packed);
			return result;
		}

		//========================================================
		//度分秒を連結した文字列を返す
		//========================================================
		private string FormatPacked(double value)
		{
			System.Collections.Hashtable dms = this.SplitDms(value);
			return dms["fl"].ToString();
		}
	}
}
