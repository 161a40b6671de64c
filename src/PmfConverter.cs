/*
 * Converts between lists of PmfRecord and tab-separated navigation point files in Shift_JIS (code
 * page 932). WritePmf writes a header line and then one 27-field line per record, with each field
 * led by '#'. ReadPmf reads those same field positions back, turning the eight-digit coordinates
 * into degrees and the direction flag into the "FF" sentinel. Both methods share this field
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
		public string Tel;
		public string CreateDate;
		public double Latitude;
		public double Longitude;
		public string Sound;
		public string SoundText;
		public string Direction;
		public string Mark;
		public string VoiceWord;
		public string Distance;
		public string Memo1;
		public string Memo2;
		public string Address;
	}

	//========================================================
	// PMFファイルの読み込みと出力を行う
	//========================================================
	class PmfConverter
	{
		//========================================================
		// PMF ファイルをコレクションに読み込む
		//========================================================
		public System.Collections.ArrayList ReadPmf(string path)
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
						item.Tel = token[20];
						item.CreateDate = token[0];
						// Coordinates are stored as eight digits with an implied point after the
						// third, so "03512345" becomes "035.12345", which is 35.12345.
						item.Latitude = double.Parse(token[3].Insert(3, "."));
						item.Longitude = double.Parse(token[4].Insert(3, "."));
						item.Sound = token[9];
						item.SoundText = token[16];
						// A flag of "00" in field 13 means no direction. It is mapped to the sentinel
						// "FF", which WritePmf turns back into flag "#00" and direction "00".
						item.Direction = (token[13] == "00") ? "FF" : token[14];
						item.Mark = token[15];
						item.VoiceWord = token[23];
						item.Distance = token[17];
						item.Memo1 = token[18];
						item.Memo2 = token[19];
						item.Address = token[21];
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
					// Sound "FFFF" blanks the sound text and sets the sound flag to "#01"; any other
					// sound keeps its text and gets "#00".
					string soundText = (item.Sound == "FFFF") ? "" : item.SoundText;
					string soundFlag = (item.Sound == "FFFF") ? "#01" : "#00";
					string direction = (item.Direction == "FF") ? "00" : item.Direction;
					string directionFlag = (item.Direction == "FF") ? "#00" : "#01";
					// Field 11 holds the name length in Shift_JIS bytes as two hex digits; for
					// example, a two-kanji name is 4 bytes and is written as "04".
					int nameLength = this.GetSjisByteCount(item.Name);
					StringBuilder buffer = new StringBuilder();
					NativeFormat.swprintf(buffer, "%9.5f", item.Latitude);
					// For 35.12345, "%9.5f" gives " 35.12345"; removing the point and parsing gives
					// 3512345, and "%08d" pads it to "03512345", the form that ReadPmf splits
					// after three digits.
					NativeFormat.swprintf(buffer, "%08d", int.Parse(buffer.ToString().Replace(".", "")));
					string latitudeText = buffer.ToString();
					NativeFormat.swprintf(buffer, "%9.5f", item.Longitude);
					NativeFormat.swprintf(buffer, "%08d", int.Parse(buffer.ToString().Replace(".", "")));
					string longitudeText = buffer.ToString();
					// The field order matches the indices that ReadPmf reads: 0 registration date, 3
					// latitude, 4 longitude, 9 sound, 10 sound flag, 12 name, 13 direction flag, 14
					// direction, 15 mark, 16 sound text, 17 distance, 18 memo 1, 19 memo 2, 20 tel, 21
					// address, 23 voice word. Fields 1, 2, 5 to 8, 22 and 24 to 26 are fixed values.
					string line = "#" + item.CreateDate + "\t#00\t#00\t#" + latitudeText + "\t#" + longitudeText + "\t#0800\t#0800\t#0800\t#0800\t#" + item.Sound + "\t" + soundFlag + "\t#" + nameLength.ToString("X2") + "\t#" + item.Name + "\t" + directionFlag + "\t#" + direction + "\t#" + item.Mark + "\t#" + soundText + "\t#" + item.Distance + "\t#" + item.Memo1 + "\t#" + item.Memo2 + "\t#" + item.Tel + "\t#" + item.Address + "\t#03\t#" + item.VoiceWord + "\t#12\t#FFFF\t#00";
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
				char character = text[i];
				int start_pos = halfWidth.IndexOf(character);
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
