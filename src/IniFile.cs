/*
 * Wraps the Win32 private-profile functions so callers can read, write and delete values, keys and
 * sections of one INI file, whose path is fixed when the object is built. Each method calls the
 * kernel function directly, so nothing is cached between calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace App.Interop
{
	// ========================================================
	// INIファイル操作クラス
	// ========================================================
	public class IniFile
	{
		private string filePath;

		[DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
		static extern uint WritePrivateProfileString(string section, string key, string value, string fileName);

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
		static extern uint GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder buffer, uint size, string fileName);

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt")]
		static extern int GetPrivateProfileInt(string section, string key, int defaultValue, string fileName);

		/// <summary>
		/// The ANSI entry point is bound here so the byte buffer holds code-page text, which
		/// ReadKeys and ReadSections decode with Encoding.Default.
		/// </summary>
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
		static extern uint GetPrivateProfileStringByByteArray(string section, string key, string defaultValue, byte[] buffer, uint size, string fileName);

		public IniFile(string path)
		{
			this.filePath = path;
		}

		public void WriteValue(string section, string key, string value)
		{
			WritePrivateProfileString(section, key, value, this.filePath);
		}

		public string ReadString(string section, string key)
		{
			StringBuilder value = new StringBuilder(1024);
			// A missing key yields an empty string, and longer values are cut to fit the
			// 1024-character buffer.
			GetPrivateProfileString(section, key, null, value, (uint)value.Capacity, this.filePath);
			return value.ToString();
		}

		public string ReadInt(string section, string key)
		{
			int value = GetPrivateProfileInt(section, key, 0, this.filePath);
			return Convert.ToString(value);
		}

		public string[] ReadKeys(string section)
		{
			byte[] buffer = new byte[1024];
			// With a null key the API fills the buffer with every key name, each followed by a
			// null character, and the text is split on that character. A missing section copies
			// the empty default, so no name is returned.
			uint length = GetPrivateProfileStringByByteArray(section, null, "", buffer, (uint)buffer.Length, this.filePath);
			return Encoding.Default.GetString(buffer, 0, (int)length).Split(new char[] { '\x0' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public string[] ReadSections()
		{
			byte[] buffer = new byte[1024];
			// With a null section the API lists section names instead, in the same null-separated
			// form; a missing or empty file gives no name.
			uint length = GetPrivateProfileStringByByteArray(null, null, "default", buffer, (uint)buffer.Length, this.filePath);
			return Encoding.Default.GetString(buffer, 0, (int)length).Split(new char[] { '\x0' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public void DeleteKey(string section, string key)
		{
			// A null value makes the API remove the key.
			WritePrivateProfileString(section, key, null, this.filePath);
		}

		public void DeleteSection(string section)
		{
			// A null key makes the API remove the whole section with its keys.
			WritePrivateProfileString(section, null, null, this.filePath);
		}
	}
}
