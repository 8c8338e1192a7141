/*
 * Stores or loads one line of text in a single file, which by default sits at the root of the
 * filesystem. Failures are shown in a message box instead of being thrown.
 */
using System;

namespace RFID_registry_app
{
	class FileAccess
	{
		private string filepath;
		public FileAccess()
		{
			filepath = @"\discoveryServiceUrl.txt";
		}
		public FileAccess(string filepath)
		{
			this.filepath = filepath;
		}

		/// <summary>
		/// StreamWriter opens the file for overwriting, so each call replaces the whole file with
		/// txt followed by a newline.
		/// </summary>
		public bool WriteLineAndClose(string txt)
		{
			try
			{
				System.IO.StreamWriter writer= new System.IO.StreamWriter(filepath);
				writer.WriteLine(txt);
				writer.Close();
                return true;
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show("Exception in FileAccess write: "+e.Message);
                return false;
			}
		}

		/// <summary>
		/// Returns only the first line. Null comes back both for an empty file and after a failed
		/// read, so a caller cannot tell the two cases apart.
		/// </summary>
		public String ReadLineAndClose()
		{
			try
			{
				System.IO.StreamReader reader = new System.IO.StreamReader(filepath);
				string readData = reader.ReadLine();
				reader.Close();
				return readData;
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show("Exception in FileAccess read: "+e.Message);
				return null;
			}
		}
	}
}
