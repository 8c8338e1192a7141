// Stand-in for the Cathexis IDBlue driver of a Bluetooth RFID reader: no device is reached.
// While a reader is connected, each line on standard input is one press of its button with a tag
// in range, written "<tag ID in hex> <text stored on the tag>"; an empty line is a press with no
// tag in range. Events reach the program on the thread that created the reader.
using System;
using System.Collections;
using System.Text;
using System.Threading;

namespace Cathexis.IDBlue
{
	public delegate void DeviceEvent();
	public delegate void DeviceActivated();
	public delegate void DeviceDeactivated();
	public delegate void ButtonPressed();
	public delegate void AsyncTagID();

	public enum IDBlueConnectionMethod { IDBLUE_CONNECTION_BLUETOOTH }
	public enum ConnectedOpMode { IDBLUE_RDWR_ALL_SECTORS, IDBLUE_SCAN_4_IDS }
	public enum ErrorCode { IDBLUE_OK, IDBLUE_ERR_NO_TAG, IDBLUE_ERR_BAD_ADDRESS }

	public class Block
	{
		public byte[] Data;
		public Block(byte[] data) { Data = data; }
	}

	public class SelectMediaObject
	{
		public byte[] MediaID;
	}

	public class AsyncTagData
	{
		public string TagId;
	}

	public class IDBlueNET : IDisposable
	{
		const int TagBlocks = 64;
		static readonly object gate = new object();
		static Thread input;
		static IDBlueNET pressed; // the connected reader whose button the input lines press

		readonly SynchronizationContext context;
		byte[] tagId;
		byte[] tagData;

		public event DeviceEvent OnConnectFailed;
		public event DeviceActivated OnDeviceActivated;
		public event DeviceDeactivated OnDeviceDeactivated;
		public event ButtonPressed OnAsyncButtonPress;
		public event AsyncTagID OnAsyncTagID;

		public string Device;
		public DateTime Timestamp;
		public bool ContinuousScanEnabled;
		public bool IsConnected { get; private set; }
		public AsyncTagData AsyncData { get; } = new AsyncTagData();

		public IDBlueNET(IDBlueConnectionMethod method)
		{
			context = SynchronizationContext.Current ?? new SynchronizationContext();
		}

		public ErrorCode BeginConnection()
		{
			lock (gate)
			{
				pressed = this;
				if (input == null)
				{
					input = new Thread(ReadInput) { IsBackground = true };
					input.Start();
				}
			}
			IsConnected = true;
			Console.WriteLine("IDBlue stand-in: connected to " + Device);
			context.Post(_ => { if (IsConnected && OnDeviceActivated != null) OnDeviceActivated(); }, null);
			return ErrorCode.IDBLUE_OK;
		}

		public void Disconnect()
		{
			if (!IsConnected)
				return;
			IsConnected = false;
			lock (gate)
				if (pressed == this) pressed = null;
			Console.WriteLine("IDBlue stand-in: disconnected from " + Device);
			if (OnDeviceDeactivated != null) OnDeviceDeactivated();
		}

		public void Dispose()
		{
			Disconnect();
		}

		public void SetConnectedMode(ConnectedOpMode mode)
		{
			Console.WriteLine("IDBlue stand-in: activated, mode " + mode);
		}

		public void BeginCommands()
		{
		}

		public void EndCommands(bool abort)
		{
		}

		public ErrorCode ScanMediaId(out SelectMediaObject media)
		{
			media = null;
			if (tagId == null)
				return ErrorCode.IDBLUE_ERR_NO_TAG;
			media = new SelectMediaObject { MediaID = tagId };
			AsyncData.TagId = BitConverter.ToString(tagId).Replace("-", "");
			return ErrorCode.IDBLUE_OK;
		}

		public ErrorCode ReadBlocks(byte[] mediaId, int first, int count, out ArrayList blocks)
		{
			blocks = null;
			if (tagId == null || mediaId == null || BitConverter.ToString(mediaId) != BitConverter.ToString(tagId))
				return ErrorCode.IDBLUE_ERR_NO_TAG;
			if (first < 0 || count < 0 || first + count > TagBlocks)
				return ErrorCode.IDBLUE_ERR_BAD_ADDRESS;
			blocks = new ArrayList();
			for (int i = first; i < first + count; i++)
			{
				byte[] data = new byte[4];
				Array.Copy(tagData, 4 * i, data, 0, 4);
				blocks.Add(new Block(data));
			}
			return ErrorCode.IDBLUE_OK;
		}

		static void ReadInput()
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				IDBlueNET reader;
				lock (gate)
					reader = pressed;
				string press = line;
				if (reader != null)
					reader.context.Post(_ => reader.Press(press), null);
			}
		}

		// One press of the button; the tag in range, if any, stays until the next press.
		void Press(string line)
		{
			if (!IsConnected)
				return;
			string[] parts = line.Split(new[] { ' ' }, 2);
			string hex = parts[0].Trim();
			tagId = null;
			if (hex.Length > 0)
			{
				tagId = new byte[hex.Length / 2];
				for (int i = 0; i < tagId.Length; i++)
					tagId[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
				tagData = new byte[4 * TagBlocks];
				byte[] text = Encoding.ASCII.GetBytes(parts.Length > 1 ? parts[1] : "");
				Array.Copy(text, tagData, Math.Min(text.Length, tagData.Length));
			}
			if (OnAsyncButtonPress != null) OnAsyncButtonPress();
		}
	}
}
