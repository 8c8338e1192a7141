// Stand-in for the discovery service, an RPC/encoded SOAP service at
// /axis/services/pocketDiscoveryService that PocketDiscoveryImplService calls. It keeps the
// services in memory and prints each call and its answer.
// Start: mono DiscoveryServiceStub.exe [prefix], the prefix by default http://127.0.0.1:8080/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace DiscoveryServiceStub
{
	public class DiscoveryServer
	{
		const string Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
		readonly HttpListener listener = new HttpListener();
		// Each service is kept as the parameters it was registered with, in their order.
		public readonly List<List<KeyValuePair<string, string>>> Services = new List<List<KeyValuePair<string, string>>>();
		public string DiscoveryServiceUrl;

		public DiscoveryServer(string prefix)
		{
			listener.Prefixes.Add(prefix);
		}

		static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
			new DiscoveryServer(prefix).Start();
			Console.WriteLine("Discovery service stand-in listening on " + prefix);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				string body;
				try
				{
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					XmlElement call = request.GetElementsByTagName("Body", Envelope)[0].ChildNodes.OfType<XmlElement>().First();
					var parameters = call.ChildNodes.OfType<XmlElement>().Select(e => new KeyValuePair<string, string>(e.LocalName, e.InnerText)).ToList();
					object result;
					lock (Services)
						result = Answer(call.LocalName, parameters);
					string[] array = result as string[];
					Console.WriteLine(call.LocalName + "(" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + ") -> " +
						(array == null ? result : "[" + string.Join(", ", array) + "]"));
					string value = array != null ? " xsi:type=\"soapenc:Array\" soapenc:arrayType=\"xsd:string[" + array.Length + "]\">" +
						string.Concat(array.Select(v => "<item xsi:type=\"xsd:string\">" + SecurityElement.Escape(v) + "</item>"))
						: result is bool ? " xsi:type=\"xsd:boolean\">" + ((bool)result ? "true" : "false")
						: " xsi:type=\"xsd:string\">" + SecurityElement.Escape((string)result);
					string name = call.LocalName + "Return";
					body = "<ns1:" + call.LocalName + "Response xmlns:ns1=\"" + call.NamespaceURI + "\"><" + name + value + "</" + name + "></ns1:" + call.LocalName + "Response>";
				}
				catch (Exception e)
				{
					Console.WriteLine("Fault: " + e.Message);
					context.Response.StatusCode = 500;
					body = "<soapenv:Fault><faultcode>soapenv:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soapenv:Fault>";
				}
				byte[] answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soapenv:Envelope xmlns:soapenv=\"" + Envelope +
					"\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\">" +
					"<soapenv:Body soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" + body + "</soapenv:Body></soapenv:Envelope>");
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}

		// Answers one call: a bool, a string or a string array.
		object Answer(string operation, List<KeyValuePair<string, string>> parameters)
		{
			string first = parameters.Count > 0 ? parameters[0].Value : null;
			switch (operation)
			{
				case "registerService":
					if (parameters.Any(p => (p.Key == "tagId" || p.Key == "url" || p.Key == "serviceUrl") && p.Value == ""))
						return false;
					Services.Add(parameters);
					return true;
				case "registerDiscoveryService":
					if (first == "")
						return false;
					DiscoveryServiceUrl = first;
					return true;
				case "getService":
					var found = Services.FirstOrDefault(s => s.Any(p => (p.Key == "tagId" || p.Key == "uuId" || p.Key == "name") && p.Value == first));
					return found == null ? "" : Url(found) ?? "";
				case "getInfoAboutService":
					var info = Services.FirstOrDefault(s => Url(s) == first);
					return info == null ? new string[0] : info.Select(p => p.Value).ToArray();
				case "removeService":
					return Services.RemoveAll(s => s.Any(p => p.Key == "tagId" && p.Value == first) || Url(s) == first) > 0;
				default:
					throw new NotSupportedException("No operation " + operation);
			}
		}

		static string Url(List<KeyValuePair<string, string>> service)
		{
			return service.FirstOrDefault(p => p.Key == "url").Value ?? service.FirstOrDefault(p => p.Key == "serviceUrl").Value;
		}
	}
}
