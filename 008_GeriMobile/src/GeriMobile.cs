/*
 * Startup and coordination form for a mobile table-ordering client. The constructor initialises
 * AppCore, validates settings, wires ComCore events and opens the socket. From there a handshake
 * runs through ProcessComResponse: a socket-connect reply sends a connection request, the connect
 * reply requests lists, the lists reply shows login, and the presetup reply preloads the forms and
 * shows the table map. ComCore callbacks are marshalled onto the form with Invoke. If the
 * connection fails before lists and company info are loaded, PerformOfflineStartup rebuilds the
 * same state from files saved by earlier online sessions. Shared state lives in AppCore static
 * members plus _ordersForm and _mapForm, while the main timer sends queued RequestManager entries
 * one per tick.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.ClientApp;
using Garverio.Mobile.Net;
using Garverio.Mobile.Device;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Definitions;
using System.IO;

namespace GeriMobile
{
	/// <summary>
	/// Main form of the client, derived from BaseForm; the constructor runs the whole startup
	/// synchronously before the form is first shown.
	/// </summary>
	public class GeriMobile : Garverio.Mobile.ClientApp.BaseForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Container passed to every ImagePanel and ImageButton created in InitializeComponent, so
		/// disposing it in Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlInfo;
		private System.Windows.Forms.Label lblProgDesc;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private Garverio.Mobile.UserInterface.ImagePanel ipnlInfo;
		private Garverio.Mobile.UserInterface.ImageButton btnEsci;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox5;
		private Garverio.Mobile.UserInterface.ImagePanel ipnlVersion;
		private Garverio.Mobile.UserInterface.ImagePanel imagePanel1;
		private System.Windows.Forms.Label lblInfo;
		/// <summary>
		/// Placed at the same location and size as btnEsci, with the same text and the same
		/// btnQuit_Click handler.
		/// </summary>
		private Garverio.Mobile.UserInterface.ImageButton imageButton1;

		/// <summary>
		/// Disposes the designer container only on explicit disposal (disposing true), then lets
		/// BaseForm release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor. 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeriMobile));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.lblProgDesc = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.ipnlVersion = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
			this.btnEsci = new Garverio.Mobile.UserInterface.ImageButton(this.components);
			this.ipnlInfo = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
			this.imagePanel1 = new Garverio.Mobile.UserInterface.ImagePanel(this.components);
			this.lblInfo = new System.Windows.Forms.Label();
			this.imageButton1 = new Garverio.Mobile.UserInterface.ImageButton(this.components);
			this.pnlInfo.SuspendLayout();
			this.ipnlInfo.SuspendLayout();
			this.imagePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(638, 455);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pnlInfo
			// 
			this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlInfo.BackColor = System.Drawing.Color.Black;
			this.pnlInfo.Controls.Add(this.lblProgDesc);
			this.pnlInfo.Location = new System.Drawing.Point(82, 25);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(534, 52);
			// 
			// lblProgDesc
			// 
			this.lblProgDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblProgDesc.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblProgDesc.ForeColor = System.Drawing.Color.White;
			this.lblProgDesc.Location = new System.Drawing.Point(23, 16);
			this.lblProgDesc.Name = "lblProgDesc";
			this.lblProgDesc.Size = new System.Drawing.Size(498, 20);
			this.lblProgDesc.Text = "LaserMobile";
			this.lblProgDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(24, 25);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(52, 52);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(16, 16);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(608, 70);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(214, 237);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(210, 70);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(223, 246);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(125, 51);
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// ipnlVersion
			// 
			this.ipnlVersion.Alignment = System.Drawing.StringAlignment.Center;
			this.ipnlVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.ipnlVersion.BackColor = System.Drawing.Color.Black;
			this.ipnlVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlVersion.BackgroundImage")));
			this.ipnlVersion.LineAlignment = System.Drawing.StringAlignment.Near;
			this.ipnlVersion.Location = new System.Drawing.Point(352, 246);
			this.ipnlVersion.Name = "ipnlVersion";
			this.ipnlVersion.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.ipnlVersion.PanelForeColor = System.Drawing.Color.White;
			this.ipnlVersion.PanelText = "";
			this.ipnlVersion.Size = new System.Drawing.Size(63, 51);
			// 
			// btnEsci
			// 
			this.btnEsci.Alignment = System.Drawing.StringAlignment.Center;
			this.btnEsci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEsci.BackColor = System.Drawing.Color.Black;
			this.btnEsci.BackgroundColor = System.Drawing.Color.Black;
			this.btnEsci.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEsci.BackgroundImage")));
			this.btnEsci.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnEsci.BackgroundImageDown")));
			this.btnEsci.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Background;
			this.btnEsci.BorderColor = System.Drawing.Color.Black;
			this.btnEsci.BorderWidth = 1;
			this.btnEsci.ForeColor = System.Drawing.Color.White;
			this.btnEsci.ForegroundColor = System.Drawing.Color.White;
			this.btnEsci.Glyph = ((System.Drawing.Image)(resources.GetObject("btnEsci.Glyph")));
			this.btnEsci.LineAlignment = System.Drawing.StringAlignment.Center;
			this.btnEsci.Location = new System.Drawing.Point(536, 184);
			this.btnEsci.Name = "btnEsci";
			this.btnEsci.Size = new System.Drawing.Size(88, 50);
			this.btnEsci.TabIndex = 17;
			this.btnEsci.Text = "Esci";
			this.btnEsci.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// ipnlInfo
			// 
			this.ipnlInfo.Alignment = System.Drawing.StringAlignment.Center;
			this.ipnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ipnlInfo.BackColor = System.Drawing.Color.Black;
			this.ipnlInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipnlInfo.BackgroundImage")));
			this.ipnlInfo.Controls.Add(this.imagePanel1);
			this.ipnlInfo.LineAlignment = System.Drawing.StringAlignment.Near;
			this.ipnlInfo.Location = new System.Drawing.Point(16, 92);
			this.ipnlInfo.Name = "ipnlInfo";
			this.ipnlInfo.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.ipnlInfo.PanelForeColor = System.Drawing.Color.White;
			this.ipnlInfo.PanelText = "";
			this.ipnlInfo.Size = new System.Drawing.Size(608, 86);
			// 
			// imagePanel1
			// 
			this.imagePanel1.Alignment = System.Drawing.StringAlignment.Center;
			this.imagePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imagePanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imagePanel1.BackgroundImage")));
			this.imagePanel1.Controls.Add(this.lblInfo);
			this.imagePanel1.LineAlignment = System.Drawing.StringAlignment.Near;
			this.imagePanel1.Location = new System.Drawing.Point(8, 36);
			this.imagePanel1.Name = "imagePanel1";
			this.imagePanel1.PanelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.imagePanel1.PanelForeColor = System.Drawing.Color.White;
			this.imagePanel1.PanelText = "";
			this.imagePanel1.Size = new System.Drawing.Size(592, 26);
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.BackColor = System.Drawing.Color.Black;
			this.lblInfo.ForeColor = System.Drawing.Color.Lime;
			this.lblInfo.Location = new System.Drawing.Point(4, 4);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(584, 17);
			this.lblInfo.Text = "-";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// imageButton1
			// 
			this.imageButton1.Alignment = System.Drawing.StringAlignment.Center;
			this.imageButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageButton1.BackColor = System.Drawing.Color.Black;
			this.imageButton1.BackgroundColor = System.Drawing.Color.Black;
			this.imageButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageButton1.BackgroundImage")));
			this.imageButton1.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("imageButton1.BackgroundImageDown")));
			this.imageButton1.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Background;
			this.imageButton1.BorderColor = System.Drawing.Color.Black;
			this.imageButton1.BorderWidth = 1;
			this.imageButton1.ForeColor = System.Drawing.Color.White;
			this.imageButton1.ForegroundColor = System.Drawing.Color.White;
			this.imageButton1.Glyph = ((System.Drawing.Image)(resources.GetObject("imageButton1.Glyph")));
			this.imageButton1.LineAlignment = System.Drawing.StringAlignment.Center;
			this.imageButton1.Location = new System.Drawing.Point(536, 184);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.Size = new System.Drawing.Size(88, 50);
			this.imageButton1.TabIndex = 17;
			this.imageButton1.Text = "Esci";
			this.imageButton1.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// GeriMobile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.ipnlVersion);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.imageButton1);
			this.Controls.Add(this.btnEsci);
			this.Controls.Add(this.ipnlInfo);
			this.Controls.Add(this.pnlInfo);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox1);
			this.Name = "GeriMobile";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GeriMobileForm_Closing);
			this.pnlInfo.ResumeLayout(false);
			this.ipnlInfo.ResumeLayout(false);
			this.imagePanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Private fields
		/// <summary>
		/// Message of the most recently logged exception, used by LogException to skip an identical
		/// message repeated back to back.
		/// </summary>
		private string _lastError;
		/// <summary>
		/// Orders entry form, created by PreloadForms; it stays null until the presetup reply or
		/// the offline startup reaches that step.
		/// </summary>
		private OrdersForm _ordersForm;
		/// <summary>
		/// Table map form, also created by PreloadForms; many handlers test it for null because
		/// ComCore events can arrive before it exists.
		/// </summary>
		private MapForm _mapForm;
		#endregion

		#region Constructor
		public GeriMobile()
		{
			// Controls must exist before InitializeApplication, because UpdateInfo writes to
			// lblInfo on its first call.
			InitializeComponent();

			InitializeApplication();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Runs startup up to the socket connect; each fatal check calls StartTerminateEvent and
		/// returns at once, so later handlers and monitors are never wired in that case.
		/// </summary>
		private void InitializeApplication()
		{
			_lastError = "";
			UpdateInfo("Avvio in corso...");

			AppCore.StartupApplication();
			AppCore.PrepareForm(this);

			if (!AppCore.CheckSettingsFile())
			{
				MessageBox.Show("File delle impostazioni non trovato o non correttamente impostato. Avviare MobileConfig.");
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
				return;
			}
			// Logging is on only when the "Log" setting is exactly 1; a missing setting falls back
			// to 0 and leaves it off.
			AppCore.Log.Active = AppCore.Settings.GetValue("Log", (int)0) == 1;

			// Only the ptMMLite and ptMM client types may continue; any other configured type ends
			// the application.
			if (AppCore.ProgramClientType != ProgramClientType.ptMMLite && AppCore.ProgramClientType != ProgramClientType.ptMM)
			{
				MessageBox.Show("File di configurazione non impostato correttamente. L'applicazione verrà terminata.");
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
				return;
			}

			this.lblProgDesc.Text = AppCore.GetProgramDesc();
			this.ipnlVersion.Text = AppCore.GetProgramVersion();

			#region Messages server event handlers
			// These handlers are attached before ConnectSocket is called, so events raised once
			// the socket connects already reach this form.
			AppCore.ComCore.OnResponseReceived += new ComCore.ResponseReceivedEvent(OnResponseReceived);
			AppCore.ComCore.OnDataRead         += new ComCore.DataReadEvent(OnDataRead);
			AppCore.ComCore.OnError            += new ComCore.ErrorEvent(OnError);
			AppCore.ComCore.OnSocketConnected  += new ComCore.SocketConnectedEvent(OnSocketConnected);
			AppCore.ComCore.OnSocketDisconnected += new ComCore.SocketDisconnectedEvent(OnSocketDisconnected);
			AppCore.ComCore.OnSendRequest      += new ComCore.SendRequestEvent(OnSendRequest);
			#endregion

			// The tick handler only starts working once the timer is enabled, which
			// ProcessSetupResponse and PerformOfflineStartup do at their end.
			AppCore.MainTimer.Tick += new EventHandler(tmrMain_Tick);

			#region Network and battery monitor startup
			// A failure while creating any of the monitors or the connection manager is fatal,
			// unlike a failed socket connect below.
			try
			{
				AppCore.NetworkMonitor = new NetworkMonitor(AppCore.GetUseEthernet(), AppCore.GetDefaultSSID(), AppCore.GetCheckIntervalDefault());
				AppCore.NetworkMonitor.Prepare();
				AppCore.BatteryMonitor = new BatteryMonitor();
				AppCore.ConnectionManager = new ConnectionManager();
			}
			catch(Exception e)
			{
				LogException(e);
				MessageBox.Show("Errore durante l'inizializzazione dei moduli del programma (" + e.Message + "). L'applicazione verrà terminata.");
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
				return;
			}
			#endregion

			#region Socket connection
			// A connect exception is only logged; the offline path is entered from ProcessComError
			// when ComCore reports ceConnectionFailed.
			try
			{
				AppCore.ComCore.ConnectSocket();
			}
			catch(Exception e)
			{
				LogException(e);
			}
			#endregion

			#region Optional messages server event handlers
			// The listener handlers are attached only when the messages server is enabled in
			// configuration.
			if (AppCore.UseMessagesServer())
			{
				AppCore.ComListener.OnDataReceived += new MessagesServer.DataReceivedEvent(OnListenerDataReceived);
				AppCore.ComListener.OnError += new MessagesServer.ErrorEvent(OnListenerError);
			}
			#endregion
		}

		/// <summary>
		/// Greys out the map while a real request (anything but rtNone) is pending;
		/// ProcessComResponse or ProcessComError turns it back on. The lock on ComCore serialises
		/// sends coming from the timer and from user actions.
		/// </summary>
		private void SendRequest(BaseRequest baseRequest)
		{
			if (baseRequest.ReqType != RequestType.rtNone && _mapForm != null)
				_mapForm.EnableObjects(false);

			lock(AppCore.ComCore)
				AppCore.ComCore.SendRequestObject(baseRequest);
		}

		/// <summary>
		/// Writes an exception message to the log unless it matches the previous one. For example,
		/// messages A, A, B, A produce three entries: A, B, A.
		/// </summary>
		private void LogException(Exception e)
		{
			string errorMessage = e.Message;
			if (errorMessage != _lastError)
				AppCore.Log.Add(e.Message);

			_lastError = errorMessage;
		}
		#endregion

		#region Communication event handlers
		/// <summary>
		/// Invoke blocks the raising thread until ProcessComResponse has finished on the form's
		/// thread; an exception thrown by Invoke itself is logged rather than passed back to
		/// ComCore.
		/// </summary>
		private void OnResponseReceived(object sender, string data)
		{
			try
			{
				this.Invoke(new ThreadStart(delegate()
				{
					ProcessComResponse(data);
				}));
			}
			catch(Exception e)
			{
				LogException(e);
			}
		}

		private void OnDataRead(object sender, int bytesRead)
		{
		}

		/// <summary>
		/// This handler calls its processor directly, without Invoke, so the message box appears on
		/// whichever thread raises the listener event.
		/// </summary>
		private void OnListenerDataReceived(object sender, string data)
		{
			try
			{
				ProcessListenerDataReceived(sender, data);
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		/// <summary>
		/// The three fields start as "?" and are passed by ref to ReadComponents; any field it
		/// leaves unset shows as "?" in the message box.
		/// </summary>
		private void ProcessListenerDataReceived(object sender, string data)
		{
			MessageParser parser = new MessageParser(data);

			string senderName = "?";
			string time = "?";
			string text = "?";
			
			parser.ReadComponents(ref senderName, ref time, ref text);
			MessageBox.Show("[" + time + "] Nuovo messaggio da " + senderName + ":\r\n\"" + text + "\"");
		}

		private void OnListenerError(object sender, string data)
		{
			try
			{
				ProcessListenerError(data);
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		/// <summary>
		/// Listener errors are only logged; no message is shown to the user.
		/// </summary>
		private void ProcessListenerError(string data)
		{
			AppCore.Log.Add("Error receiving message: " + data);
		}

		private void OnSocketConnected(object sender)
		{
		}

		/// <summary>
		/// Disconnection only updates the status line; reconnecting is left to the other AppCore
		/// components.
		/// </summary>
		private void OnSocketDisconnected(object sender)
		{
			try
			{
				this.Invoke(new ThreadStart(delegate()
				{
					ProcessSocketDisconnected();
				}));
			}
			catch(Exception e)
			{
				LogException(e);
			}
		}

		private void OnSendRequest(BaseRequest baseRequest)
		{
			try
			{
				this.Invoke(new ThreadStart(delegate()
				{
					ProcessSendRequest(baseRequest);
				}));
			} 
			catch(Exception e)
			{
				LogException(e);
			}
		}

		/// <summary>
		/// Stores each outgoing request's serial so a later session can resume numbering from it;
		/// serial 0 is never stored.
		/// </summary>
		private void ProcessSendRequest(BaseRequest baseRequest)
		{
			if (baseRequest.Serial != 0)
				AppCore.SaveLastSNR(baseRequest.Serial);
		}

		private void OnError(object sender, CommunicationError comError, string data)
		{
			try
			{
				this.Invoke(new ThreadStart(delegate()
				{
					ProcessComError(comError, data);
				}));
			}
			catch(Exception e)
			{
				LogException(e);
			}
		}

		/// <summary>
		/// Any communication error switches the client to offline mode. The offline startup runs
		/// only for ceConnectionFailed, and only while lists or company info are still missing, so
		/// a failure after a completed startup just re-enables the map because no reply will come.
		/// </summary>
		private void ProcessComError(CommunicationError comError, string error)
		{
			AppCore.ClientAppMode = ClientMode.cmOffline;
			if (comError == CommunicationError.ceConnectionFailed)
				if (AppCore.GMDataSet == null || AppCore.CompanyInfo == null)
					this.PerformOfflineStartup();

			if (this._mapForm != null)
				this._mapForm.EnableObjects(true);

		}
		#endregion

		#region Setup functions
		/// <summary>
		/// Creates both working forms and subscribes to their user requests; ShowTablesMap and
		/// every handler that uses _ordersForm need this to have run.
		/// </summary>
		private void PreloadForms()
		{
			UpdateInfo("Caricamento interfaccia ordini...");
			_ordersForm		= new OrdersForm();
			_ordersForm.OnUserRequest		+= new OrdersForm.UserRequestEvent(this.OnOrdersUserRequest);

			UpdateInfo("Caricamento interfaccia mappa...");
			_mapForm		= new MapForm();
			_mapForm.OnUserRequest			+= new Garverio.Mobile.ClientApp.MapForm.UserRequestEvent(this.OnMapUserRequest);
		}

		/// <summary>
		/// Offline startup needs a saved serial greater than zero plus both the lists file and the
		/// setup file; missing any of them, or the user pressing Cancel, ends the application.
		/// </summary>
		private void PerformOfflineStartup()
		{
			UpdateInfo("Avvio modalità offline...");

			int lastSavedSNR = 0;
			if (File.Exists(AppCore.GetLastSNRFilePath()))
				lastSavedSNR = AppCore.GetLastSavedSNR();

			if (lastSavedSNR > 0)
			{
				// Numbering restarts from the saved serial and this terminal's id, and the value
				// returned by GetNext is saved straight away.
				SerialNumber.Initialize(lastSavedSNR, AppCore.TerminalId);
				AppCore.SaveLastSNR(SerialNumber.GetNext());
			}
			else
			{
				MessageBox.Show("Si sono verificati dei problemi durante la ricezione dei dati necessari all'avvio del programma e non sono presenti informazioni relative all'ultima sessione. L'applicazione verrà terminata.");
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
				return;
			}

			if (File.Exists(AppCore.GetListsFilePath())	   &&
				File.Exists(AppCore.GetSetupFilePath()))
			{
				DialogResult dialogResult;
				dialogResult = MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma. Utilizzare i dati dell'ultima sessione?", 
					AppCore.GetProgramDesc(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

				if (dialogResult == DialogResult.OK)
				{
					// Lists are loaded before login because ShowLogin looks up the operator in
					// GMDataSet.
					if (AppCore.GMDataSet == null)
						LoadListsFromFile();

					if (AppCore.LoggedOperator == null)
					{
						UpdateInfo("Attesa login...");
						// A successful login also loads setup info, so the CompanyInfo check below
						// only matters when an operator was already logged in.
						if (ShowLogin())
							LoadSetupInfoFromFile();
						else
						{
							MessageBox.Show("Login non eseguito. L'applicazione verrà terminata.");
							AppCore.StartTerminateEvent();
							// This exit skips the "Chiusura in corso..." status update that the
							// other exits show.
							return;
						}
					}

					if (AppCore.CompanyInfo == null)
						LoadSetupInfoFromFile();

					// Forms may already exist when the connection failed after a presetup reply
					// had been handled online.
					if (this._ordersForm == null || this._mapForm == null)
					{
						UpdateInfo("Caricamento dell'interfaccia grafica...");
						this.PreloadForms();
					}

					ShowTablesMap();

					if (!AppCore.MainTimer.Enabled)
						AppCore.MainTimer.Enabled = true;

				}
				else
				{
					AppCore.StartTerminateEvent();
					UpdateInfo("Chiusura in corso...");
					return;
				}

			}
			else
			{
				MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma e non sono presenti informazioni relative all'ultima sessione. L'applicazione verrà terminata.");
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
				return;
			}

			UpdateInfo("Avvio modalità offline completo");
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Refresh repaints the label straight away because most callers run long synchronous steps
		/// on the form's thread; each status text is also written to the log.
		/// </summary>
		private void UpdateInfo(string text)
		{
			lblInfo.Text = text;
			lblInfo.Refresh();
			AppCore.Log.Add(text);
		}

		/// <summary>
		/// Picks a handler from the communication type read out of the reply. Unhandled types are
		/// logged, and when LockPacketOnError is 1 the matching queued request is locked by serial.
		/// If startup data is still missing, the unhandled or failing reply ends the application.
		/// </summary>
		private void ProcessComResponse(string response)
		{
			try
			{
				CommunicationType commType = ComUtils.ExtractComType(response);

				switch(commType)
				{
					#region Communication responses
					case CommunicationType.ctResponseConnection:
						this.UpdateInfo("Connesso");
						this.ProcessSocketConnectResponse(response);
						break;

					case CommunicationType.ctConnect:
						this.UpdateInfo("Connessione completa");
						this.ProcessConnectResponse(response);
						break;

					case CommunicationType.ctProductsList:
						this.UpdateInfo("Liste ricevute");
						this.ProcessListResponse(response);
						break;

					case CommunicationType.ctPreSetup:
						this.UpdateInfo("Dati presetup ricevuti");
						this.ProcessSetupResponse(response);
						break;

					case CommunicationType.ctOpenObject:
						this.UpdateInfo("Apertura tavolo completa");
						this.ProcessOpenObjectResponse(response);						
						break;

					case CommunicationType.ctCloseObject:
						this.UpdateInfo("Chiusura tavolo completa");
						this.ProcessCloseObjectResponse(response);
						break;

					case CommunicationType.ctBill:
						this.UpdateInfo("Dati conto ricevuti");
						this.ProcessBillResponse(response);
						break;

					case CommunicationType.ctPlatesStock:
						this.UpdateInfo("Dati giacenza ricevuti");
						this.ProcessStockResponse(response);
						break;
						
					case CommunicationType.ctObjsState:
						this.UpdateInfo("Aggiornamento stato tavoli completa");
						this.ProcessObjectStateResponse(response);
						break;

					case CommunicationType.ctFreeObject:
						this.UpdateInfo("Liberazione tavolo completa");
						this.ProcessFreeTableResponse(response);
						break;

					case CommunicationType.ctRecipientsList:
						this.UpdateInfo("Elenco destinatari per invio messaggi ricevuto");
						this.ProcessRecipientsResponse(response);
						break;

					case CommunicationType.ctMessage:
						this.UpdateInfo("Messaggio inviato");
						this.ProcessMessageResponse(response);
						break;

					case CommunicationType.ctDisconnect:
						this.UpdateInfo("Richiesta disconnessione completa");
						ProcessDisconnectResponse(response);
						break;
					#endregion

					#region Unknown responses
					#region Strict version
					default:
						// Serial of the unhandled reply, used both in the log text and to find the
						// queued request to lock.
						int srn = ComUtils.ExtractSerial(response);
						string errorMessage = "Risposta non gestita: " + commType.ToString() + " SRN: " + srn.ToString() + " Response: " + response;

						LogException(new Exception(errorMessage));
						if (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1)
						{
							lock (AppCore.RequestManager)
							{
								if (AppCore.RequestManager.LockBySerial(srn, errorMessage))
									AppCore.Log.Add("Richiesta " + srn.ToString() + " bloccata. (" + errorMessage + ")");
								else
									AppCore.Log.Add("Impossibile bloccare la richiesta " + srn.ToString() + ". Dato non trovato.");
							}
						}

						if (AppCore.GMDataSet == null || AppCore.CompanyInfo == null)
						{
							MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma. Consultare il log, se attivo, per maggiori informazioni. L'applicazione verrà terminata.");
							AppCore.StartTerminateEvent();
							UpdateInfo("Chiusura in corso...");
							// Returning here skips the map re-enable below, since the application
							// is shutting down.
							return;
						}
						break;
					#endregion
					#endregion
				}

				// List and presetup replies are steps of startup rather than replies to map
				// actions, so they leave the map state alone.
				if (this._mapForm != null && commType != CommunicationType.ctProductsList && commType != CommunicationType.ctPreSetup)
					this._mapForm.EnableObjects(true);
			}
			catch(Exception e)
			{
				// Exceptions from any handler end up here; during startup they are fatal,
				// otherwise the map is re-enabled so the user can retry.
				LogException(e);
				UpdateInfo("Si è verificato il seguente errore: " + e.Message);

				if (AppCore.GMDataSet == null || AppCore.CompanyInfo == null)
				{
					MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma. Consultare il log, se attivo, per maggiori informazioni. L'applicazione verrà terminata.");
					AppCore.StartTerminateEvent();
					UpdateInfo("Chiusura in corso...");
					return;
				}

				if (_mapForm != null)
					_mapForm.EnableObjects(true);
			}
		}

		/// <summary>
		/// Only the exact outcome "OK" produces a confirmation; any other outcome is not shown.
		/// </summary>
		private void ProcessMessageResponse(string response)
		{
			string outcome = ComUtils.ExtractData(response);
			if (outcome == "OK")
				MessageBox.Show("Messaggio inviato correttamente");

			
		}

		/// <summary>
		/// Shows the message composer with the received recipients; a MessageRequest is sent only
		/// if the user accepts, and the form is closed in every case.
		/// </summary>
		private void ProcessRecipientsResponse(string response)
		{
			RecipientsList recipients = new RecipientsList();
			RecipientsParser parser = new RecipientsParser(response);
			parser.ReadRecipients(ref recipients);

			MessagesForm messagesForm = new MessagesForm(recipients);
			try
			{
				messagesForm.ShowDialog();
				if (messagesForm.UserAction == InputDialogUserAction.ida_Accepted)
					SendRequest(new MessageRequest(AppCore.GetComSender(), messagesForm.Recipient, messagesForm.MessageText));
			}
			finally
			{
				messagesForm.Close();
			}
		}

		/// <summary>
		/// Locks the queued request named by the reply's serial when LockPacketOnError is 1;
		/// otherwise it does nothing.
		/// </summary>
		private void ProcessResendResponse(string response)
		{
			int srn = ComUtils.ExtractSerial(response);
			string errorMessage = "Richiesta di reinvio (" + srn.ToString() + ")";

			if (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1)
			{
				lock (AppCore.RequestManager)
				{
					if (AppCore.RequestManager.LockBySerial(srn, errorMessage))
						AppCore.Log.Add("Richiesta " + srn.ToString() + " bloccata. (" + errorMessage + ")");
					else
						AppCore.Log.Add("Impossibile bloccare la richiesta " + srn.ToString() + ". Dato non trovato.");
				}
			}
		}

		/// <summary>
		/// Empty or blank reply data means the socket handshake succeeded and the connection
		/// request follows; any other text is the error to show before terminating.
		/// </summary>
		private void ProcessSocketConnectResponse(string response)
		{
			string error = ComUtils.ExtractData(response);
			if (error.Trim().Length > 0)
			{
				MessageBox.Show("Si è verificato un errore durante la connessione (" + error + "). L'applicazione verrà terminata.");
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
				return;
			}

			SendRequest(new ConnectionRequest(AppCore.GetComSender()));
		}

		/// <summary>
		/// On "OK" it frees whichever table is selected on the map now, so it relies on the
		/// selection not having changed since the request was sent.
		/// </summary>
		private void ProcessFreeTableResponse(string response)
		{
			string outcome = ComUtils.ExtractData(response);

			if (outcome == "OK")
				_mapForm.SetTableBusy(((Table)_mapForm.SelectedObject).Id, false);
			else
				MessageBox.Show(outcome);
		}

		private void ProcessObjectStateResponse(string response)
		{
			TablesStateParser parser = new TablesStateParser(response);
			TablesStateList tablesState = new TablesStateList();
			parser.ReadTablesState(ref tablesState);

			_mapForm.UpdateTablesState(tablesState);
		}

		/// <summary>
		/// A saved serial wins over the server's value; the server's value is used when there is no
		/// file or the saved value is 0. Lists are requested only if none are loaded yet, so a
		/// reconnect keeps the existing data.
		/// </summary>
		private void ProcessConnectResponse(string response)
		{
			UpdateInfo("Allineamento...");
			int lastSavedSNR = 0;
			if (File.Exists(AppCore.GetLastSNRFilePath()))
				lastSavedSNR = AppCore.GetLastSavedSNR();

			if (lastSavedSNR == 0)
				lastSavedSNR = System.Convert.ToInt32(ComUtils.ExtractData(response));

			SerialNumber.Initialize(lastSavedSNR, AppCore.TerminalId);
			AppCore.SaveLastSNR(SerialNumber.GetNext());

			UpdateInfo("Richiesta liste...");
			AppCore.ClientAppMode = ClientMode.cmOnline;

			if (AppCore.GMDataSet == null)
				SendRequest(new ListsRequest(AppCore.GetComSender()));
		}

		/// <summary>
		/// The reply's outcome is read but does not affect the result: the application terminates
		/// either way.
		/// </summary>
		private void ProcessDisconnectResponse(string response)
		{
			string outcome = ComUtils.ExtractData(response);

			AppCore.StartTerminateEvent();
		}

		/// <summary>
		/// The raw reply is saved to file before the table check, so a later offline start can
		/// reuse it. With no tables, UpdateLists has already started termination and this method
		/// just stops.
		/// </summary>
		private void ProcessListResponse(string response)
		{
			UpdateLists(response);
			SaveListsToFile(response);
			if (AppCore.GMDataSet.Tables.Count == 0)
				return;

			UpdateInfo("Attesa login...");
			if (ShowLogin())
			{
                // If the connection dropped during login, startup switches to the offline path,
                // which reuses the lists file written just above.
                if (AppCore.CheckConnection())
                {
                    SendRequest(new PreSetupRequest(AppCore.GetComSender(), ((Waiter)AppCore.LoggedOperator).Name));
                }
                else
                {
                    this.PerformOfflineStartup();
                }
			}
			else
			{
				MessageBox.Show("Login non eseguito. L'applicazione verrà terminata.");
                if (AppCore.CheckConnection())
    				SendRequest(new DisconnectionRequest(AppCore.GetComSender()));
                else
    				AppCore.StartTerminateEvent();
			}

		}

		/// <summary>
		/// Setup info is applied before the update check, but it is only saved to file after that
		/// check passes; a failed check stops here with the timer still disabled.
		/// </summary>
		private void ProcessSetupResponse(string response)
		{
			UpdateInfo("Caricamento dati di avvio...");
			SaveSetupInfo(response);

			UpdateInfo("Controllo aggiornamenti...");
			if (!AppCore.CheckUpdates())
			{
				UpdateInfo("Chiusura in corso...");
				return;
			}

			UpdateInfo("Salvataggio dati di avvio...");
			SaveSetupInfoToFile(response);

			UpdateInfo("Caricamento dell'interfaccia grafica...");
			this.PreloadForms();

			UpdateInfo("Caricamento mappa tavoli...");
			ShowTablesMap();

			#region Verifica delle comande in sospeso da piu' di un'ora e chiede eliminazione
			// Thanks to the short-circuit &&, LockExpired also runs when there are no expired
			// requests, and it runs when the user answers No.
			if (AppCore.RequestManager.GetExpiredList().Count > 0 &&
				MessageBox.Show("Ci sono alcune comande in sospeso da più di un'ora. Si vuole eliminarle?", AppCore.GetProgramDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				AppCore.RequestManager.DeleteExpired();
			else
				AppCore.RequestManager.LockExpired();
			#endregion

			if (!AppCore.MainTimer.Enabled)
				AppCore.MainTimer.Enabled = true;
		}

		/// <summary>
		/// Handles a close-table reply by matching its serial to the queued request. The table
		/// number and print choices are read back from that request's own string, because the reply
		/// carries only errors.
		/// </summary>
		private void ProcessCloseObjectResponse(string response)
		{
			BaseRequest baseRequest;

			// Visibility is captured before any processing so the auto-refresh at the end depends
			// on the map state when the reply arrived.
			bool mapWasVisible = this._mapForm != null && this._mapForm.Visible;

			string closeError = "";
			string printError = "";

			CloseTableResponseParser parser = new CloseTableResponseParser(response);
			parser.ReadCloseError(ref closeError);
			parser.ReadPrintError(ref printError);


			int srn = ComUtils.ExtractSerial(response);
			// On a close error the request stays in RequestManager; it is locked only when
			// LockPacketOnError is 1.
			if (closeError.Trim().Length > 0)
			{
				if (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1)
				{
					lock (AppCore.RequestManager)
					{
						if (AppCore.RequestManager.LockBySerial(srn, closeError + " - " + printError))
							AppCore.Log.Add("Richiesta " + srn.ToString() + " bloccata. (" + closeError + " - " + printError + ")");
						else
							AppCore.Log.Add("Impossibile bloccare la richiesta " + srn.ToString() + ". Dato non trovato.");
					}
				}
			}
			else
				lock (AppCore.RequestManager)
				{
					// Assumes the serial is still queued; if it is not, the exception is caught by
					// ProcessComResponse.
					baseRequest = AppCore.RequestManager.FindBySerial(srn).Request;
					string requestString = baseRequest.RequestString;

					string printInfo      = "";
					int tableId           = 0;
					// Sub-accounts apply only to the ptMM client type with the R_AbilitaSottoConti
					// parameter on.
					bool R_AbilitaSottoConti = AppCore.ProgramClientType == ProgramClientType.ptMM && AppCore.GMDataSet.GetBoolParam("R_AbilitaSottoConti", false);
					string billRef = "";

					OrdersList ordersList = new OrdersList();

					CloseTableRequestParser requestParser = new CloseTableRequestParser(requestString);
					requestParser.ReadPrintInfo(ref printInfo);
					requestParser.ReadTable(ref tableId);
					requestParser.ReadOrdersList(ref ordersList);
					requestParser.ReadBillRef(ref billRef);

					// The table is freed only if something other than "PC" was printed, with no
					// print error, and no sub-account reference is open. Otherwise it is marked
					// busy when orders exist; for example "PC" with 3 orders gives busy, and "PC"
					// with 0 orders leaves the state unchanged.
					if (printInfo.Trim() != "" && printInfo.Trim() != "PC" && printError.Trim().Length == 0 &&
						(!R_AbilitaSottoConti || (R_AbilitaSottoConti && billRef.Trim() == "")))
					{
						this._mapForm.SetTableBusy(tableId, false);
					}
					else
						if (ordersList.Count > 0)
						this._mapForm.SetTableBusy(tableId, true);

					if (printError.Trim().Length > 0)
					{
						AppCore.Log.Add("Errore di stampa: " + printError);
						// A print error marks the table with "(!)" on top of the busy or free
						// state chosen above.
						this._mapForm.SetTableInfo(tableId, "(!)");
					}

					// The request is removed only on a successful close, so the timer will not
					// send it again.
					AppCore.RequestManager.DeleteBySerial(srn);
				}

			// AutoRefreshMap defaults to 1, so the map refreshes after a close unless the setting
			// is explicitly set to something else.
			if (AppCore.Settings.GetValue("AutoRefreshMap", (int)1) == (int)1   &&
				AppCore.CheckConnection())
			{
				if (mapWasVisible)
					SendRequest(new TablesStateRequest(AppCore.GMDataSet.Tables));
			}
		}

		private void ProcessSocketConnected()
		{
		}

		private void ProcessSocketDisconnected()
		{
			UpdateInfo("Disconnesso");
		}
		#endregion

		#region Form events
		/// <summary>
		/// Starts termination; the form's Closing handler later stops the timer.
		/// </summary>
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			AppCore.StartTerminateEvent();
			UpdateInfo("Chiusura in corso...");
		}

		/// <summary>
		/// Updates the monitors, then sends at most one queued request per tick, and only while
		/// online. Sent is set before sending so the next tick's FirstToSend can skip this entry.
		/// </summary>
		private void DoMainTimerTick()
		{
			AppCore.BatteryMonitor.Update();

			AppCore.NetworkMonitor.Update();

			AppCore.ConnectionManager.Update();

            lock(AppCore.RequestManager)
            {
                if (AppCore.ClientAppMode == ClientMode.cmOnline && AppCore.RequestManager.UnlockedCount > 0)
                {
                    // Expired entries are locked before choosing, so FirstToSend does not pick a
                    // request that has just expired.
                    AppCore.RequestManager.LockExpired();
                    RequestsManagerElement element = AppCore.RequestManager.FirstToSend();
                    if (element != null)
					{
                        element.Sent = true;
                        SendRequest(element.Request);
					}
                }
			}
        }

		/// <summary>
		/// The timer is off while a tick runs, so the work is not re-entered; finally turns it back
		/// on even after an exception.
		/// </summary>
		private void tmrMain_Tick(object sender, System.EventArgs e)
		{
			try
			{
				AppCore.MainTimer.Enabled = false;

				this.DoMainTimerTick();
			}
			catch(Exception ex)
			{
				LogException(ex);
			}
			finally
			{
				AppCore.MainTimer.Enabled = true;
			}
		}

		/// <summary>
		/// An empty response means the table is being opened offline, so the orders form opens with
		/// empty lists and zero sequences. A non-blank error aborts and re-enables the map.
		/// </summary>
		private void ProcessOpenObjectResponse(string response)
		{
			OrdersList ordersList	= new OrdersList();
			PlatesList SoldOutList	= new PlatesList();
			int stepSeq				= 0;
			int progSeq				= 0;

			if (response.Trim().Length > 0)
			{
				string rawError = "";
				OpenTableParser parser = new OpenTableParser(response);
				parser.ReadError(ref rawError);
				if (rawError.Trim() != "")
				{
					MessageBox.Show(rawError);
					this._mapForm.EnableObjects(true);
					return;
				}

				parser.ReadOrdersList(ref ordersList);
				parser.ReadSoldsOut(ref SoldOutList, AppCore.GMDataSet.Plates);
				parser.ReadStepSequence(ref stepSeq);
				parser.ReadProgSequence(ref progSeq);
			}

			this._ordersForm.SetupTableForm(this._mapForm.SelectedObject as Table, 
				((Waiter)AppCore.LoggedOperator).Name, AppCore.CurrentPriceList, ordersList, SoldOutList,
				stepSeq, progSeq);

			
			// Only a table that already has orders is marked busy; opening an empty table leaves
			// its state unchanged.
			if (ordersList != null && ordersList.Count > 0)
				_mapForm.SetTableBusy(((Table)_mapForm.SelectedObject).Id, true);

			this._ordersForm.Show();
		}

		/// <summary>
		/// Only ctCloseObject is handled. The close request is queued in RequestManager rather than
		/// sent, so the main timer sends it when online. A failure to add it is only logged with
		/// its serial.
		/// </summary>
		private void OnOrdersUserRequest(CommunicationType ctResponse)
		{
			switch(ctResponse)
			{
				case CommunicationType.ctCloseObject:
					OrdersList ordersList	= this._ordersForm.GetOrdersList();

					CloseTableRequest request = new CloseTableRequest(ordersList, Convertions.PrintTypeToString(_ordersForm.PrintType), 
						this._ordersForm.DoStepSequence, ((Table)_ordersForm.ReferenceObject).Id, ((Waiter)AppCore.LoggedOperator).Id,
						this._ordersForm.PriceList, _ordersForm.PrintDest.Id, this._ordersForm.EthECRDest, this._ordersForm.BillRef);

					
					if (ordersList != null && ordersList.Count > 0)
						_mapForm.SetTableBusy(((Table)_mapForm.SelectedObject).Id, true);

					lock(AppCore.RequestManager)
					{
						try
						{
							AppCore.RequestManager.Add(request, false, false, true);
						}
						catch
						{
							AppCore.Log.Add("GeriMobile.OnOrdersUserRequest (" + request.Serial.ToString() + ")");
						}
					}

					_ordersForm.ResetForm();
					_ordersForm.Hide();
					// Offline, no reply will re-enable the map, so it is done here; online,
					// ProcessComResponse does it when the reply arrives.
					if (!AppCore.CheckConnection())
						_mapForm.EnableObjects(true);
					break;
			}
		}

		/// <summary>
		/// Each map action checks the connection first: offline it either falls back to a local
		/// action, re-enables the map, or tells the user the request is not possible.
		/// </summary>
		private void OnMapUserRequest(CommunicationType ctResponse)
		{
			switch(ctResponse)
			{
				case CommunicationType.ctDisconnect:
                    if (AppCore.CheckConnection())
    					SendRequest(new DisconnectionRequest(AppCore.GetComSender()));
                    else
    					AppCore.StartTerminateEvent();
					break;

				case CommunicationType.ctOpenObject:
                    if (AppCore.CheckConnection())
                    {
    					SendRequest(new OpenTableRequest(((Table)this._mapForm.SelectedObject).Id, 
    						((Waiter)AppCore.LoggedOperator).Id, AppCore.CurrentPriceList));
                    }
                    else
                    {
    					// Opens the selected table locally by feeding an empty response to the
    					// same handler that processes server replies.
    					this.ProcessOpenObjectResponse("");
                    }
					break;

				case CommunicationType.ctFreeObject:
                    if (AppCore.CheckConnection())
    					SendRequest(new FreeTableRequest(((Table)this._mapForm.SelectedObject).Id));
					else
						MessageBox.Show("Richiesta non possibile in modalità offline.");
					break;

				case CommunicationType.ctObjsState:
                    if (AppCore.CheckConnection())
    					SendRequest(new TablesStateRequest(AppCore.GMDataSet.Tables));
                    else
    					_mapForm.EnableObjects(true);
					break;


				case CommunicationType.ctRecipientsList:
					if (AppCore.CheckConnection())
						SendRequest(new RecipientsRequest(AppCore.GetComSender()));
					else
						MessageBox.Show("Richiesta non possibile in modalità offline.");
					break;

				case CommunicationType.ctMessage:
					// Sends the map's last message text to a fixed recipient whose id comes from
					// R_Stampe_MsgPalmariID, or -1 when that parameter is absent.
					if (AppCore.CheckConnection())
						SendRequest(new MessageRequest(AppCore.GetComSender(), new Recipient("", "Destinazione predefinita messaggi", AppCore.GMDataSet.GetIntParam("R_Stampe_MsgPalmariID", -1)), _mapForm.LastMsgText));
					else
						MessageBox.Show("Richiesta non possibile in modalità offline.");
					break;
			}
		}

		/// <summary>
		/// Shows the bill total for the selected table; the cover count and average lines are added
		/// only when the average is above 0. "F" uses the current culture's decimal digits and
		/// separator.
		/// </summary>
		private void ProcessBillResponse(string response)
		{
			float billTotal		= 0;
			float avgBalance	= 0;
			int numCoperti		= 0;

			BillParser parser	= new BillParser(response);
			parser.ReadBill(ref billTotal, ref avgBalance, ref numCoperti);

            string msg = "Il totale conto per il tavolo " + ((Table)_mapForm.SelectedObject).Position + " è di € " + billTotal.ToString("F") + "\r\n";
            if (avgBalance > 0)
                msg += "Num. coperti: " + numCoperti.ToString() + "\r\n" +
                    "Imp. medio: € " + avgBalance.ToString("F");

            MessageBox.Show(msg, AppCore.GetProgramDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Parses the plates stock reply and shows it in a modal form.
		/// </summary>
		private void ProcessStockResponse(string response)
		{
			PlatesStockParser parser	= new PlatesStockParser(response);
			PlatesStockList platesStock	= new PlatesStockList();
			parser.ReadPlatesStock(ref platesStock);

			PlatesStockForm platesStockForm		= new PlatesStockForm();
			platesStockForm.Setup(platesStock);
			platesStockForm.ShowDialog();
		}

		/// <summary>
		/// Reads the raw lists reply saved by SaveListsToFile and parses it with the same
		/// UpdateLists used online.
		/// </summary>
		private void LoadListsFromFile()
		{
			UpdateInfo("Caricamento liste da file...");

			TextReader stream		= new StreamReader(AppCore.GetListsFilePath());
			string response			= stream.ReadToEnd();
			stream.Close();

			UpdateLists(response);
			UpdateInfo("Caricamento liste da file completo");
		}

		/// <summary>
		/// Overwrites the lists file with the raw reply, creating its directory first if needed.
		/// </summary>
		private void SaveListsToFile(string data)
		{
			string listFilePath = AppCore.GetListsFilePath();
			string listFileDir  = Path.GetDirectoryName(listFilePath);
			if (!Directory.Exists(listFileDir))
				Directory.CreateDirectory(listFileDir);

			TextWriter stream		= new StreamWriter(listFilePath);
			stream.Write(data);
			stream.Close();
		}

		/// <summary>
		/// Reads the raw presetup reply saved by SaveSetupInfoToFile and applies it with
		/// SaveSetupInfo, as the online path does.
		/// </summary>
		private void LoadSetupInfoFromFile()
		{
			UpdateInfo("Caricamento dati di setup da file...");

			TextReader stream		= new System.IO.StreamReader(AppCore.GetSetupFilePath());
			string response			= stream.ReadToEnd();
			stream.Close();
			
			SaveSetupInfo(response);
			UpdateInfo("Caricamento dati di setup da file completo");
		}

		/// <summary>
		/// Overwrites the setup file with the raw presetup reply, creating its directory first if
		/// needed.
		/// </summary>
		private void SaveSetupInfoToFile(string data)
		{
			string setupFilePath	= AppCore.GetSetupFilePath();
			string setupFileDir		= Path.GetDirectoryName(setupFilePath);
			if (!Directory.Exists(setupFileDir))
				Directory.CreateDirectory(setupFileDir);

			TextWriter stream		= new StreamWriter(setupFilePath);
			stream.Write(data);
			stream.Close();
		}

		/// <summary>
		/// CompanyInfo, PrintDate and UpdateInfo are passed by ref, so they are fields of AppCore.
		/// Missing objects are created first so the parser fills an instance rather than a null
		/// reference.
		/// </summary>
		private void SaveSetupInfo(string dump)
		{
			if (AppCore.CompanyInfo == null)
				AppCore.CompanyInfo = new CompanyInfo();

			PreSetupParser parser = new PreSetupParser(dump);
			parser.ReadCompanyInfo(ref AppCore.CompanyInfo);
			parser.ReadPrintDate(ref AppCore.PrintDate);

			if (AppCore.UpdateInfo == null)
				AppCore.UpdateInfo = new UpdateInfo();
			parser.ReadUpdateInfo(ref AppCore.UpdateInfo);
		}

		/// <summary>
		/// Replaces GMDataSet on each call. The log handler is attached before LoadData so loading
		/// messages reach the status line. With no tables it starts termination, and callers must
		/// check Tables.Count afterwards.
		/// </summary>
		private void UpdateLists(string dump)
		{
			UpdateInfo("Caricamento liste...");

			AppCore.GMDataSet = new GMDataManager(dump);
			AppCore.GMDataSet.OnLogEvent += new GMDataManager.LogEvent(this.GMDataSet_OnLogEvent);
			AppCore.GMDataSet.LoadData();


			if (AppCore.GMDataSet.Tables.Count == 0)
			{
				MessageBox.Show("Nessun tavolo configurato! Impossibile proseguire.", AppCore.GetProgramDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				AppCore.StartTerminateEvent();
				UpdateInfo("Chiusura in corso...");
			}
		}

		private void GMDataSet_OnLogEvent(object sender, string message)
		{
			UpdateInfo(message);
		}


		/// <summary>
		/// Returns true only for an ldOk result and stores the operator found by name in GMDataSet,
		/// so lists must already be loaded. The dialog is closed and the form repainted on every
		/// exit.
		/// </summary>
		private bool ShowLogin()
		{
			LoginForm loginDialog = new LoginForm();
			try
			{
				loginDialog.ShowDialog();

				if (loginDialog.Result == LoginDialogResult.ldOk)
				{
					AppCore.LoggedOperator = AppCore.GMDataSet.GetWaiterByName(loginDialog.SelectedUser);
					return true;
				}

				UpdateInfo("Login non eseguito o non corretto.");
				return false;
			}
			finally
			{
				loginDialog.Close();
				this.Refresh();
			}
		}

		/// <summary>
		/// Needs PreloadForms to have run and GMDataSet to be loaded; the table state request is
		/// sent only while connected.
		/// </summary>
		private void ShowTablesMap()
		{
			_mapForm.SetupForm(AppCore.GMDataSet.Tables);

            if (AppCore.CheckConnection())
    			SendRequest(new TablesStateRequest(AppCore.GMDataSet.Tables));

			_mapForm.Show();
		}
		#endregion

		/// <summary>
		/// Stops the timer and detaches the tick handler so no tick runs against a form that is
		/// closing.
		/// </summary>
		private void GeriMobileForm_Closing(object sender, CancelEventArgs e)
		{
			AppCore.MainTimer.Enabled = false;
			AppCore.MainTimer.Tick -= new EventHandler(this.tmrMain_Tick);
		}
	}
}
