/*
 * Converts between lists of PmfRecord and tab-separated navigation point files in Shift_JIS (code
 * page 932). WritePmf writes a header line and then one 27-field line per record, with each field
 * led by '#'. ReadPlacemarks reads those same field positions back, turning the eight-digit
 * coordinates into degrees and the icon flag into the "FF" sentinel. Both methods share this field
 * layout, so changing an index in one means changing it in the other.
 */
using System;
using System.IO;
using System.Text;

namespace App.Interop 
{
	// PMF ファイルの1レコード
	struct PmfRecord
	{
		public string Name;
		public string Detail;
		public string Id;
		public double Latitude;
		public double Longitude;
		public string Category;
		public string Description;
		public string Icon;
		public string Style;
		public string Extra;
		public string Range;
		public string Tilt;
		public string Heading;
		public string Fill;
	}

	//========================================================
	// PMFファイルの読み込みと出力を行う
	//========================================================
	class PmfConverter
	{
		//========================================================
		// PMF ファイルをコレクションに読み込む
		//========================================================
		public System.Collections.ArrayList ReadPlacemarks(string path)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			using (StreamReader reader = new StreamReader(path, Encoding.GetEncoding(932)))
			{
				// Peek returns a negative value at the end of the stream, which ends the loop.
				while (0 <= reader.Peek())
				{
					string line = reader.ReadLine();
					string[] token = line.Split(new Char[] { '\t' });
					// Lines without a tab, such as the header line that WritePmf writes, are skipped.
					if (1 < token.Length)
					{
						for (int i = 0; i < token.Length; i++)
						{
							// Removes the '#' that WritePmf puts in front of every field.
							token[i] = token[i].Trim().Substring(1);
						}
						PmfRecord item;
						item.Name = token[12];
						item.Detail = token[20];
						item.Id = token[0];
						// Coordinates are stored as eight digits with an implied point after the
						// third, so "03512345" becomes "035.12345", which is 35.12345.
						item.Latitude = double.Parse(token[3].Insert(3, "."));
						item.Longitude = double.Parse(token[4].Insert(3, "."));
						item.Category = token[9];
						item.Description = token[16];
						// A flag of "00" in field 13 means no icon. It is mapped to the sentinel "FF",
						// which WritePmf turns back into flag "#00" and icon "00".
						item.Icon = (token[13] == "00") ? "FF" : token[14];
						item.Style = token[15];
						item.Extra = token[23];
						item.Range = token[17];
						item.Tilt = token[18];
						item.Heading = token[19];
						item.Fill = token[21];
						list.Add(item);
					}
				}
			}
			return list;
		}

		//========================================================
		// PMF ファイルを出力する
		//========================================================
		public void WritePmf(string path, System.Collections.ArrayList list)
		{
			using (StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(932)))
			{
				writer.WriteLine("登録ポイント");
				for (int i = 0; i < list.Count; i++)
				{
					PmfRecord item = (PmfRecord)list[i];
					// Category "FFFF" blanks the description and sets the category flag to "#01"; any
					// other category keeps its description and gets "#00".
					string description = (item.Category == "FFFF") ? "" : item.Description;
					string categoryFlag = (item.Category == "FFFF") ? "#01" : "#00";
					string icon = (item.Icon == "FF") ? "00" : item.Icon;
					string iconFlag = (item.Icon == "FF") ? "#00" : "#01";
					// Field 11 holds the name length in Shift_JIS bytes as two hex digits; for
					// example, a two-kanji name is 4 bytes and is written as "04".
					int nameLength = this.GetSjisByteCount(item.Name);
					StringBuilder buffer = new StringBuilder();
					NativeFormat.swprintf(buffer, "%9.5f", item.Latitude);
					// For 35.12345, "%9.5f" gives " 35.12345"; removing the point and parsing gives
					// 3512345, and "%08d" pads it to "03512345", the form that ReadPlacemarks splits
					// after three digits.
					NativeFormat.swprintf(buffer, "%08d", int.Parse(buffer.ToString().Replace(".", "")));
					string latitudeText = buffer.ToString();
					NativeFormat.swprintf(buffer, "%9.5f", item.Longitude);
					NativeFormat.swprintf(buffer, "%08d", int.Parse(buffer.ToString().Replace(".", "")));
					string longitudeText = buffer.ToString();
					// The field order matches the indices that ReadPlacemarks reads: 0 id, 3 latitude,
					// 4 longitude, 9 category, 10 category flag, 12 name, 13 icon flag, 14 icon, 16
					// description, 20 detail, 23 extra. Fields 1, 2, 5 to 8, 22 and 24 to 26 are fixed
					// values.
					string line = "#" + item.Id + "\t#00\t#00\t#" + latitudeText + "\t#" + longitudeText + "\t#0800\t#0800\t#0800\t#0800\t#" + item.Category + "\t" + categoryFlag + "\t#" + nameLength.ToString("X2") + "\t#" + item.Name + "\t" + iconFlag + "\t#" + icon + "\t#" + item.Style + "\t#" + description + "\t#" + item.Range + "\t#" + item.Tilt + "\t#" + item.Heading + "\t#" + item.Detail + "\t#" + item.Fill + "\t#03\t#" + item.Extra + "\t#12\t#FFFF\t#00";
					writer.WriteLine(line);
				}
			}
		}

		//========================================================
		// 文字列のバイト数を計算
		//========================================================
		public int GetSjisByteCount(string text)
		{
			Encoding encoding = Encoding.GetEncoding(932); 
			return encoding.GetByteCount(text);
		}

		//========================================================
		// 半角カタカナ文字列を全角カタカナ文字列に変更する
		//========================================================
		private string ToFullWidthKatakana(string text)
		{
			// The four tables are index-aligned. A half-width character's position picks its plain
			// form from fullWidth, and picks its voiced or semi-voiced form wherever that table's
			// entry is not an ideographic space.
			string halfWidth = "ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜｦﾝｧｨｩｪｫｬｭｮｯ､｡ｰ｢｣ﾞﾟ";
			string fullWidth = "アイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヲンァィゥェォャュョッ、。ー「」゛゜";
			string voiced = "\u3000\u3000ヴ\u3000\u3000ガギグゲゴザジズゼゾダヂヅデド\u3000\u3000\u3000\u3000\u3000バビブベボ\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
			string semiVoiced = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000パピプペポ\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
			if (text == null) { return null; }
			if (text.Length == 0) { return ""; }
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char char2 = text[i];
				int start_pos = halfWidth.IndexOf(char2);
				// Characters that are not in halfWidth are not appended to the result.
				if (-1 < start_pos)
				{
					int j = 0;
					if (i < text.Length - 1)
					{
						// For "ｶﾞ", ｶ is at index 5 and voiced[5] is ガ, so ガ is appended and i++
						// skips the ﾞ. A ﾞ after a kana that has no voiced form is handled on its
						// own and becomes ゛.
						if (text[i + 1] == '\xff9e' && voiced[start_pos] != '\u3000') { j = 1; }
						else
						{
							if (text[i + 1] == '\xff9f' && semiVoiced[start_pos] != '\u3000') { j = 2; }
						}
					}
					switch (j)
					{
						case 0: 
							result.Append(fullWidth[start_pos]);
							break;
						case 1: 
							result.Append(voiced[start_pos]); 
							i++; 
							break;
						case 2:
							result.Append(semiVoiced[start_pos]); 
							i++; 
							break;
					}
				}
			}
			return result.ToString();
		}
	}
}
