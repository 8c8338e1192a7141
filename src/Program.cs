/*
 * Runs Form1 as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace RFID_registry_app
{
	static class Program
	{
		[MTAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
