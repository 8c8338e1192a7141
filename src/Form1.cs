/*
 * Main window of the app. It holds the discovery service address box, two radio buttons that
 * choose what a tag scan does, and a button that connects or disconnects the RFID reader through
 * RFID_scanner. RFID_scanner reads these controls whenever a tag is scanned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RFID_registry_app
{
	public class Form1 : System.Windows.Forms.Form
	{
		private RFID_scanner rfid;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.TextBox dsUrl;
		private Label label1;
		public RadioButton discoveryServiceChoice;
		public RadioButton registerServiceChoice;
		private System.ComponentModel.IContainer components = null;

		public Form1()
		{
			InitializeComponent();
			// The scanner is created after InitializeComponent because it reads the controls that
			// method builds.
			rfid = new RFID_scanner(this);
		}

		private void connectButton_Click(object sender, EventArgs e)
		{
			// Connect returns false both after a disconnect and when starting a connection fails.
			// It returns true only once a connection attempt has begun.
			if(rfid.Connect())
				connectButton.Text = "Disconnect";
			else
				connectButton.Text = "Connect";
		}

		public string DiscServiceUrl
		{
			get{return dsUrl.Text;}
			set{dsUrl.Text = value;}
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			rfid.DisconnectAndClose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.connectButton = new System.Windows.Forms.Button();
            this.dsUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.discoveryServiceChoice = new System.Windows.Forms.RadioButton();
            this.registerServiceChoice = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(84, 192);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(72, 22);
            this.connectButton.TabIndex = 0;
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // dsUrl
            // 
            this.dsUrl.Location = new System.Drawing.Point(3, 38);
            this.dsUrl.Name = "dsUrl";
            this.dsUrl.Size = new System.Drawing.Size(234, 21);
            this.dsUrl.TabIndex = 1;
            this.dsUrl.Text = "http://127.0.0.1:8080/axis/services/pocketDiscoveryService";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 20);
            this.label1.Text = "Discovery Service url:";
            // 
            // discoveryServiceChoice
            // 
            this.discoveryServiceChoice.Checked = true;
            this.discoveryServiceChoice.Location = new System.Drawing.Point(3, 91);
            this.discoveryServiceChoice.Name = "discoveryServiceChoice";
            this.discoveryServiceChoice.Size = new System.Drawing.Size(234, 20);
            this.discoveryServiceChoice.TabIndex = 2;
            this.discoveryServiceChoice.Text = "Update external Discovery Service url";
            // 
            // registerServiceChoice
            // 
            this.registerServiceChoice.Location = new System.Drawing.Point(3, 117);
            this.registerServiceChoice.Name = "registerServiceChoice";
            this.registerServiceChoice.Size = new System.Drawing.Size(120, 20);
            this.registerServiceChoice.TabIndex = 3;
            this.registerServiceChoice.TabStop = false;
            this.registerServiceChoice.Text = "Register Service";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.registerServiceChoice);
            this.Controls.Add(this.discoveryServiceChoice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dsUrl);
            this.Controls.Add(this.connectButton);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "RFID registry app";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.ResumeLayout(false);

		}
	}
}
