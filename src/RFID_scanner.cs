/*
 * Drives a Bluetooth RFID reader and acts on the tags it reads. Pressing the reader's button reads
 * a tag's id and its stored text. Depending on the form's radio buttons, the scanner then either
 * registers the tag with the discovery service or sends the text as a new discovery service
 * address. The constructor builds the driver and wires its events, Connect toggles the link, and
 * on activation the reader is switched to full data reads before any button press is handled.
 */
using Cathexis.IDBlue;
using System.Collections;
using System;
using System.Windows.Forms;
using RFID_registry_app.DiscoveryService;
using System.Web.Services.Protocols;

namespace RFID_registry_app
{
	class RFID_scanner
	{
		Form1 mother;

		IDBlueNET _driver = null;

		public RFID_scanner(Form1 mother)
		{
			this.mother = mother;
			LoadDrivers();
		}

		public bool LoadDrivers()
		{
			// Sets the Bluetooth connection method; the device to reach is set later, in Connect.
			_driver = new IDBlueNET(IDBlueConnectionMethod.IDBLUE_CONNECTION_BLUETOOTH);

			_driver.OnConnectFailed += new Cathexis.IDBlue.DeviceEvent(_driver_OnConnectFailed);
			_driver.OnDeviceActivated += new Cathexis.IDBlue.DeviceActivated(_driver_OnDeviceActivated);
			_driver.OnDeviceDeactivated += new Cathexis.IDBlue.DeviceDeactivated(_driver_OnDeviceDeactivated);
			_driver.OnAsyncButtonPress += new ButtonPressed(_driver_OnAsyncButtonPress);
			_driver.OnAsyncTagID += new Cathexis.IDBlue.AsyncTagID(_driver_OnAsyncTagID);

			return true;
		}
		public bool Connect()
		{
			// Acts as a toggle: when already connected it disconnects and returns false, so the
			// form's button text goes back to Connect.
			if(_driver.IsConnected)
			{
				_driver.Disconnect();
				return false;
			}
			_driver.Device = "00:A0:96:0B:D5:71";
			// BeginConnection only starts the connection. Success is signalled later through
			// OnDeviceActivated.
			if(_driver.BeginConnection() != ErrorCode.IDBLUE_OK)
			{
				MessageBox.Show("Error: could not initiate connection to device");
				return false;
			}
			return true;
		}
		public void DisconnectAndClose()
		{
			// Errors are swallowed so the form can always finish closing, even when the driver
			// never connected.
			try
			{
				_driver.Disconnect();
				_driver.Dispose();
			}
			catch(Exception)
			{
			}
		}
		public void SetInDataMode()
		{
			_driver.ContinuousScanEnabled = false;
			_driver.SetConnectedMode(ConnectedOpMode.IDBLUE_RDWR_ALL_SECTORS);
		}
		public void SetInIdMode()
		{
			_driver.ContinuousScanEnabled = false;
			_driver.SetConnectedMode(ConnectedOpMode.IDBLUE_SCAN_4_IDS);
		}

		private void _driver_OnConnectFailed()
		{
		}

		private void _driver_OnDeviceActivated()
		{
			_driver.Timestamp = DateTime.Now;
			// Data mode reads all sectors, which is what lets the button handler read blocks
			// rather than only ids.
			SetInDataMode();
		}

		private void _driver_OnDeviceDeactivated()
		{
		}

		private void _driver_OnAsyncButtonPress()
		{
			SelectMediaObject myMediaObject;

			// Commands are bracketed by BeginCommands and EndCommands. Every exit after this point
			// calls EndCommands, passing true on failure.
			_driver.BeginCommands();

			ErrorCode result = _driver.ScanMediaId(out myMediaObject);
			if (result != ErrorCode.IDBLUE_OK)
			{
				_driver.EndCommands(true);
				return;
			}
			ArrayList myStore = new ArrayList();
			ArrayList myInternalStore;

			// Runs twice, with i = 0 and then i = 16, reading blocks 0–15 and then 16–31 of the
			// scanned tag. Any failed read ends the handler without acting on the tag.
			for(int i=0;i<=16;i+=16)
			{
				result = _driver.ReadBlocks(myMediaObject.MediaID, i,16,out myInternalStore);
				if (result != ErrorCode.IDBLUE_OK)
				{
					_driver.EndCommands(true);
					return;
				}
				else
				{
					myStore.AddRange(myInternalStore);
				}
			}
			
			_driver.EndCommands(false);

			// Both runs are read as one text, cut at its first null byte, so whatever blocks after
			// the end of the text still hold is not joined to it.
			string urlStr=Utils.GetStringFromArrayList(myStore);

			// convert mediaId into string rep.
			string uuIdStr = BitConverter.ToString(myMediaObject.MediaID);
			// BitConverter gives hyphenated hex, for example bytes 0x0A and 0x1B become "0A-1B".
			// This loop removes each hyphen, giving "0A1B".
			for(int i=-1; (i=uuIdStr.IndexOf('-')) != -1;)
				uuIdStr = uuIdStr.Remove(i, 1);
			// end convert mediaId into string rep.
			if(mother.registerServiceChoice.Checked)
			{
				// The register choice is checked first. If neither radio button is checked, the
				// scan is dropped.
				DialogResult dr= MessageBox.Show("Add service with tagID: "+uuIdStr+" and url: "+
					urlStr+" to discovery service?", "Add service?", MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if(dr == DialogResult.Yes)
				{
					try
					{
						// A new proxy is created each time and pointed at the address currently in
						// the form's text box.
						PocketDiscoveryImplService service = new PocketDiscoveryImplService();
						service.Url = mother.DiscServiceUrl;
						bool success = service.registerService(uuIdStr, urlStr);
						if(success)
							MessageBox.Show("Added to discoveryservice");
						else
							MessageBox.Show("Error registering service"); 
					}
					catch (SoapException)
					{
						// A SoapException means the service returned a fault. Network and other
						// errors fall through to the general handler below.
						MessageBox.Show("Error registrating service");
					}
					catch (Exception)
					{
						MessageBox.Show("Unknown Exception");
					}
				}
			}
			else if(mother.discoveryServiceChoice.Checked)
			{
				DialogResult dr = MessageBox.Show("Set url: "+urlStr+" as default discovery service address?", "Discovery Service address", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				
				if(dr == DialogResult.Yes)
				{
					try
					{
						PocketDiscoveryImplService service = new PocketDiscoveryImplService();
						service.Url = mother.DiscServiceUrl;
						// The form's address box is not changed here, so later calls still go to
						// the address typed there.
						bool success = service.registerDiscoveryService(urlStr);
						if(success)
							MessageBox.Show("DirectoryService address updated");
						else
							MessageBox.Show("Error updating discoveryService address"); 
					}
					catch (SoapException)
					{
						MessageBox.Show("Error updating discoveryService address. SoapException");
					}
					catch (Exception)
					{
						MessageBox.Show("Unknown Exception");
					}
				}
			}
		}

		private void _driver_OnAsyncTagID()
		{
			string tagid = _driver.AsyncData.TagId;
		}
	}
}
