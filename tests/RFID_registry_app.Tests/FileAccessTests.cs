/*
 * Checks that FileAccess writes one line to a temporary file and reads it back. Reading a missing
 * file shows exactly one message box and gives null.
 */
using System.IO;
using Xunit;

namespace RFID_registry_app.Tests
{
	public class FileAccessTests
	{
		[Fact]
		public void KeepsOneLine()
		{
			string path = Path.GetTempFileName();
			Ui.Run(() =>
			{
				FileAccess file = new FileAccess(path);
				Assert.True(file.WriteLineAndClose("http://discovery.local/"));
				Assert.Equal("http://discovery.local/", file.ReadLineAndClose());

				// read starts as a non-null value, so Assert.Null proves the failed read returned
				// null.
				string read = "";
				Assert.StartsWith("Exception in FileAccess read: ", Assert.Single(Ui.Answer(() => read = new FileAccess(path + ".missing").ReadLineAndClose(), "OK")));
				Assert.Null(read);
			});
			File.Delete(path);
		}
	}
}
