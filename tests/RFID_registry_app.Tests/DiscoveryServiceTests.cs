/*
 * Runs every operation of the PocketDiscoveryImplService client against the in-memory
 * DiscoveryServer, both as blocking calls and as Begin/End pairs, and checks the answers the
 * server computes from what was registered before. StartService is also used by TagTests to give
 * each form a fresh server.
 */
using System.Net;
using System.Net.Sockets;
using DiscoveryServiceStub;
using RFID_registry_app.DiscoveryService;
using Xunit;

namespace RFID_registry_app.Tests
{
	public class DiscoveryServiceTests
	{
		// Starts the stand-in service on a free loopback port and returns the address of its endpoint.
		public static string StartService(out DiscoveryServer server)
		{
			// Port 0 lets the system pick a free port. The probe is stopped right after its port
			// is read, so the HttpListener can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = new DiscoveryServer("http://127.0.0.1:" + port + "/");
			server.Start();
			// The listener prefix is the server root, so it accepts this path too. Only the client
			// uses the full endpoint address.
			return "http://127.0.0.1:" + port + "/axis/services/pocketDiscoveryService";
		}

		[Fact]
		public void EveryOperationGivesItsResult()
		{
			DiscoveryServer server;
			PocketDiscoveryImplService service = new PocketDiscoveryImplService { Url = StartService(out server) };
			try
			{
				Assert.True(service.registerService("04E1", "http://printer.local/ipp"));
				Assert.True(service.EndregisterService2(service.BeginregisterService2("05AA", "http://scanner.local/", null, null)));
				Assert.True(service.registerService("http://alone.local/"));
				Assert.True(service.EndregisterService1(service.BeginregisterService1("http://alone2.local/", null, null)));
				Assert.True(service.registerService("06BB", "uu-1", "lamp", "light", "http", "http://lamp.local/desc", "http://lamp.local/", "me"));
				Assert.True(service.EndregisterService(service.BeginregisterService("07CC", "uu-2", "fan", "air", "http", "d", "http://fan.local/", "you", null, null)));
				// The server answers false when a tagId, url or serviceUrl parameter is empty. The
				// empty second argument therefore fails, and nothing is stored.
				Assert.False(service.registerService("08DD", ""));

				Assert.Equal("http://printer.local/ipp", service.getService("04E1"));
				// getService matches a tagId, uuId or name value. Here "lamp" matches the name of
				// the eight-parameter registration, and the call returns that registration's url.
				Assert.Equal("http://lamp.local/", service.EndgetService(service.BegingetService("lamp", null, null)));
				// An unknown key gives an empty string, not null.
				Assert.Equal("", service.getService("none"));

				// The registration is found by its url, and its values come back in the order they
				// were registered.
				Assert.Equal(new[] { "06BB", "uu-1", "lamp", "light", "http", "http://lamp.local/desc", "http://lamp.local/", "me" }, service.getInfoAboutService("http://lamp.local/"));
				Assert.Equal(new[] { "05AA", "http://scanner.local/" }, service.EndgetInfoAboutService(service.BegingetInfoAboutService("http://scanner.local/", null, null)));
				Assert.Empty(service.getInfoAboutService("http://none/"));

				Assert.True(service.removeService("04E1"));
				// The first removal already deleted the only match, so this one removes nothing
				// and answers false.
				Assert.False(service.EndremoveService(service.BeginremoveService("04E1", null, null)));
				Assert.Equal("", service.getService("04E1"));

				Assert.True(service.registerDiscoveryService("http://other/"));
				Assert.True(service.EndregisterDiscoveryService(service.BeginregisterDiscoveryService("http://next/", null, null)));
				// Each registration replaces the stored address, so only the last one is kept.
				Assert.Equal("http://next/", server.DiscoveryServiceUrl);
				Assert.False(service.registerDiscoveryService(""));
			}
			finally
			{
				// Closing the listener makes the serving thread's GetContext throw, which ends
				// that thread.
				server.Stop();
			}
		}
	}
}
