using Xunit;

namespace RFID_registry_app.Tests
{
	public class ReaderTests
	{
		[Fact]
		public void ConnectTogglesTheReader()
		{
			Ui.Run(() =>
			{
				using (Form1 form = new Form1())
				{
					form.Show();
					Assert.Equal("Connect", Ui.ButtonText(form));
					Ui.Click(form);
					Assert.Equal("Disconnect", Ui.ButtonText(form));
					Assert.True(Ui.Reader(form).IsConnected);
					Assert.Equal("00:A0:96:0B:D5:71", Ui.Reader(form).Device);
					Assert.NotEqual(default(System.DateTime), Ui.Reader(form).Timestamp); // activated
					Ui.Click(form);
					Assert.Equal("Connect", Ui.ButtonText(form));
					Assert.False(Ui.Reader(form).IsConnected);
					form.Close();
				}
			});
		}

		[Fact]
		public void ClosingReleasesTheReader()
		{
			Ui.Run(() =>
			{
				Form1 connected = new Form1();
				connected.Show();
				Ui.Click(connected);
				// An empty list from Answer means no message box appeared while the form closed.
				Assert.Empty(Ui.Answer(connected.Close));
				Assert.True(connected.IsDisposed);
				Assert.False(Ui.Reader(connected).IsConnected);

				Form1 never = new Form1();
				never.Show();
				Assert.Empty(Ui.Answer(never.Close));
				Assert.True(never.IsDisposed);
			});
		}
	}
}
