using System.Linq;
using DiscoveryServiceStub;
using Xunit;

namespace RFID_registry_app.Tests
{
	public class TagTests
	{
		/// <summary>
		/// A tag line is the hex tag ID, a space, then the text stored on the tag.
		/// </summary>
		const string Tag = "04E1A2B3C4D5E6F7 http://printer.local/ipp";
		const string Question = "Add service with tagID: 04E1A2B3C4D5E6F7 and url: http://printer.local/ipp to discovery service?";

		static void WithConnectedForm(System.Action<Form1, DiscoveryServer> test)
		{
			DiscoveryServer server;
			string url = DiscoveryServiceTests.StartService(out server);
			try
			{
				Ui.Run(() =>
				{
					using (Form1 form = new Form1())
					{
						form.Show();
						// The address is set before connecting, so every press in the test reaches
						// this server.
						form.DiscServiceUrl = url;
						Ui.Click(form);
						test(form, server);
						form.Close();
					}
				});
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void RegistersTheServiceOnTheTag()
		{
			WithConnectedForm((form, server) =>
			{
				form.registerServiceChoice.Checked = true;
				// The text ends in blocks 0-15; blocks 16-31 still hold older text.
				Assert.Equal(new[] { Question }, Ui.Press(Tag.PadRight(17 + 64, '\0') + "http://old.local/stale", "No"));
				Assert.Equal(new[] { Question, "Added to discoveryservice" }, Ui.Press(Tag, "Yes", "OK"));
				// Only the press answered Yes registered anything, so exactly one service is
				// stored, with the tag ID and the url in that order.
				Assert.Equal(new[] { "04E1A2B3C4D5E6F7", "http://printer.local/ipp" }, server.Services.Single().Select(p => p.Value));
			});
		}

		[Fact]
		public void SetsTheDiscoveryServiceAddressOnTheTag()
		{
			WithConnectedForm((form, server) =>
			{
				Assert.Equal(new[] { "Set url: http://discovery.local/axis as default discovery service address?", "DirectoryService address updated" },
					Ui.Press("0A0B0C0D http://discovery.local/axis", "Yes", "OK"));
				Assert.Equal("http://discovery.local/axis", server.DiscoveryServiceUrl);
			});
		}

		[Fact]
		public void ErrorsAreReported()
		{
			WithConnectedForm((form, server) =>
			{
				form.registerServiceChoice.Checked = true;
				Ui.Press("");
				Assert.Equal(new[] { Question }, Ui.Press(Tag, "No"));
				Assert.Empty(server.Services);
				// The tag text is empty, so the server refuses the registration. Index 1 is the
				// dialog that follows the confirmation question.
				Assert.Equal("Error registering service", Ui.Press("04E1A2B3C4D5E6F7 ", "Yes", "OK")[1]);

				form.discoveryServiceChoice.Checked = true;
				Assert.Equal("Error updating discoveryService address", Ui.Press("04E1A2B3C4D5E6F7 ", "Yes", "OK")[1]);
				// The empty address is refused, so the server's address stays null.
				Assert.Null(server.DiscoveryServiceUrl);

				server.Stop();
				// With the listener closed, the call to the service fails, and the form reports it
				// as an unknown exception.
				Assert.Equal("Unknown Exception", Ui.Press(Tag, "Yes", "OK")[1]);
			});
		}
	}
}
