using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using Garverio.Mobile.ClientApp;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Card;
using Garverio.Mobile.Net;
using Garverio.Mobile.Device;

namespace HotelMobile
{
	/// <summary>
	/// Summary description for HotelMobile.
	/// </summary>
	public partial class HotelMobile : BaseForm
	{

		private string _lastError = "";

		private OrdersForm _ordersForm = null;
		private MapForm _mapForm = null;

		private string _lastChipCardRead = "";

        public string LastChipCardRead
        {
            get { return _lastChipCardRead; }
            set { _lastChipCardRead = value; }
        }

		/// <summary>
		/// Costruttore per la classe <see cref="HotelMobile"/>.
		/// </summary>
		public HotelMobile()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            InitializeApplication();
        }

		private void InitializeApplication()
		{
			_lastError = "";
			
			//aggiorno l'informazione
			UpdateInfo("Avvio in corso...");
			
			//avvio in corso
			AppCore.StartupApplication();
			
			//0 - preparazione elementi grafici
			AppCore.PrepareForm(this);
			
			//1 - controllo del file .ini
			if (AppCore.CheckSettingsFile() == false)
			{
				//ci sono errori nel file .ini, l'applicazione viene terminata!
				MessageBox.Show("File delle impostazioni non trovato o non correttamente impostato. Avviare MobileConfig.");
				//termino l'esecuzione
				AppCore.StartTerminateEvent();
				//aggiorno l'informazione
				UpdateInfo("Chiusura in corso...");
                return;
			}

            //controllo se è attiva o meno la possibilità di memorizzare il log
            AppCore.Log.Active = (AppCore.Settings.GetValue("Log", 0) == 1);

            //controllo l'impostazione della modalità operativa
            if (AppCore.ProgramClientType != ProgramClientType.PaloPtt && 
                AppCore.ProgramClientType != ProgramClientType.Palo)
            {
                //File di configurazione non impostato corretta mente
                MessageBox.Show("File di configurazione non impostato correttamente. L'applicazione verrà terminata.");
                //termino l'esecuzione
                AppCore.StartTerminateEvent();
                //aggiorno l'informazione
                UpdateInfo("Chiusura in corso...");
                return;
            }

			//imposto etichette
			lblProgDesc.Text = AppCore.GetProgramDesc();
			ipnlVersion.Text = AppCore.GetProgramVersion();
			
			//imposto gli event handler per il modulo di comunicazione
			AppCore.ComCore.OnResponseReceived += new ComCore.ResponseReceivedEvent(this.OnResponseReceived);
			AppCore.ComCore.OnDataRead += new ComCore.DataReadEvent(this.OnDataRead);
			AppCore.ComCore.OnError += new ComCore.ErrorEvent(this.OnError);
			AppCore.ComCore.OnSocketConnected += new ComCore.SocketConnectedEvent(this.OnSocketConnected);
			AppCore.ComCore.OnSocketDisconnected += new ComCore.SocketDisconnectedEvent(this.OnSocketDisconnected);
			AppCore.ComCore.OnSendRequest += new ComCore.SendRequestEvent(this.OnSendRequest);
			AppCore.MainTimer.Tick += new EventHandler(this.tmrMain_Tick);
			
            try
            {
			    AppCore.NetworkMonitor = new NetworkMonitor(AppCore.GetUseEthernet(), AppCore.GetDefaultSSID(), AppCore.GetCheckIntervalDefault());
			    AppCore.NetworkMonitor.Prepare();

                AppCore.BatteryMonitor = new BatteryMonitor();
                AppCore.ConnectionManager = new ConnectionManager();
            }
            catch (Exception ex)
            {
                LogException(ex);

                MessageBox.Show("Errore durante l'inizializzazione dei moduli del programma (" + ex.Message + "). L'applicazione verrà terminata.");
                //termino l'esecuzione
                AppCore.StartTerminateEvent();
                //aggiorno l'informazione
                UpdateInfo("Chiusura in corso...");
                return; 
            }

			//procedo con la connessione
            try
            {
                AppCore.ComCore.ConnectSocket();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            if (AppCore.UseMessagesServer())
            {
                //imposto gli event handler del ComListener
                AppCore.ComListener.OnDataReceived += new MessagesServer.DataReceivedEvent(this.OnListenerDataReceived);
                AppCore.ComListener.OnError += new MessagesServer.ErrorEvent(this.OnListenerError);
            }

            //inizializzo eventi chipCard
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                AppCore.ChipCardManager.OnNewRead += new Garverio.Mobile.Card.ChipCard.DelChipCardNewRead(ChipCardManager_OnNewRead);
            }
        }

        void ChipCardManager_OnNewRead(string read)
        {
            AppCore.Log.Add("ChipCardManager_OnNewRead: " + read);

            if (read != "")
            {
                LastChipCardRead = read;
            }
        }

        /// <summary>
		/// Invia la request
		/// </summary>
		private void SendRequest(BaseRequest baseRequest)
		{
            //Controllo se devo nascondere un eventuale visualizzazione della mappa
            if (baseRequest.ReqType != RequestType.CloseReservation && _mapForm != null)
            {
                _mapForm.EnableObjects(false);
            }

            lock (AppCore.ComCore)
            {
                AppCore.ComCore.SendRequestObject(baseRequest);
            }
        }

        private void LogException(Exception ex)
        {
            //La variabile serve per non memorizzare lo stesso errore più volte di seguito
            string msg = ex.Message;
            if (msg != _lastError)
            {
                AppCore.Log.Add(ex.Message);
            }
            _lastError = msg;
        }

		/// <summary>
		/// Handler per l'evento onResponseReceived del componente di comunicazione
		/// </summary>
		private void OnResponseReceived(object sender, string data)
		{
			try
			{
				//aggiorno il form con l'informazione
				this.Invoke(new ThreadStart(delegate { ProcessComResponse(data); }));
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// Handler per l'evento OnDataRead del componente di comunicazione
		/// </summary>
		private void OnDataRead(object sender, int bytesRead)
		{
		}

		/// <summary>
		/// Handler per l'evento OnError del componente di comunicazione
		/// </summary>
		private void OnError(object sender, CommunicationError comError, string data)
		{
			try
			{
				//aggiorno il form con l'informazione
				this.Invoke(new ThreadStart(delegate { ProcessComError(comError, data); }));
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// Handler per l'evento OnSocketConnected del componente di comunicazione
		/// </summary>
		private void OnSocketConnected(object sender)
		{
		}

		/// <summary>
		/// Handler per l'evento OnSocketDisconnected  del componente di comunicazione
		/// </summary>
		private void OnSocketDisconnected  (object sender)
		{
			try
			{
				//aggiorno il form con l'informazione
				this.Invoke(new ThreadStart(delegate { ProcessSocketDisconnected(); }));
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		private void ProcessComError(CommunicationError comError, string error)
		{
            //Imposto la modalità di operazione in modalità offline
            AppCore.ClientAppMode = ClientMode.Offline;

            //Se non ho il dataset inizializzato e non retto al caricamento dati utilizzo i dati contenuti dal file
            //per iniziare l'esecuzione del programma
            if (comError == CommunicationError.SocketConnectError)
            {
                if (AppCore.HMDataSet == null || AppCore.CompanyInfo == null)
                {
                    PerformOfflineStartup();
                }
            }

            //attivo i comandi dopo un errore di ripristino della comunicazione
            if (_mapForm != null)
            {
                _mapForm.EnableObjects(true);
            }
        }

        /// <summary>
        /// Handler per l'evento onDataReceived del ComListener
        /// </summary>
        private void OnListenerDataReceived(object sender, string data)
        {
            try
            {
                ProcessListenerDataReceived(sender, data);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        private void ProcessListenerDataReceived(object sender, string data)
        {
            MessageParser mp = new MessageParser(data);
            string sender2 = "?";
            string destination = "?";
            string message = "?";
            mp.ReadComponents(ref sender2, ref destination, ref message);

            MessageBox.Show("[" + destination + "] Nuovo messaggio da " + sender2 + ":\r\n\"" + message + "\"");
        }

        /// <summary>
        /// Handler per l'evento onError del ComListener
        /// </summary>
        private void OnListenerError(object sender, string data)
        {
            try
            {
                ProcessListenerError(data);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        private void ProcessListenerError(string data)
        {
            AppCore.Log.Add("Error receiving message: " + data);
        }

		private void OnSendRequest(BaseRequest baseRequest)
		{
			try
			{
				//aggiorno il form con l'informazione
				this.Invoke(new ThreadStart(delegate { ProcessSendRequest(baseRequest); }));
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		private void ProcessSendRequest(BaseRequest baseRequest)
		{
			//memorizzo l'ultimo SRN
			if (baseRequest.Serial != 0)
			{
				AppCore.SaveLastSNR(baseRequest.Serial);
			}
		}

		private void PreloadForms()
		{
			//inizializzo le finestre (ci perdo un po' a caricarle ma poi non ho lentezze durante l'esecuzione)
			UpdateInfo("Caricamento interfaccia...");
			
			_ordersForm = new OrdersForm();
			_ordersForm.OnUserRequest += new OrdersForm.UserRequestEvent(OnOrdersUserRequest);
			
			_mapForm = new MapForm();
			_mapForm.OnUserRequest += new MapForm.UserRequestEvent(OnMapUserRequest);
			
			UpdateInfo("Caricamento interfaccia completo");
		}

        private void PerformOfflineStartup()
        {
            //Eseguo il caricamento dei dati utilizzando le informazioni salvate nell'ultima esecuzione
            UpdateInfo("Avvio modalità offline...");

            //Se esiste un SNR lo carico
            int SRN = 0;
            if (File.Exists(AppCore.GetLastSNRFilePath()))
            {
                SRN = AppCore.GetLastSavedSNR();
            }

            //Imposto l'SNR nel gestore degli SNR
            if (SRN > 0)
            {
                SerialNumber.Initialize(SRN, AppCore.TerminalId);
                //salvo l'ultimo serial number utilizzato
                AppCore.SaveLastSNR(SerialNumber.GetNext());
            }
            else
            {
                //Si sono verificati degli errori durante la ricezione delle liste
                MessageBox.Show("Si sono verificati dei problemi durante la ricezione dei dati necessari all'avvio del programma e non sono presenti informazioni relative all'ultima sessione. L'applicazione verrà terminata.");
                //termino l'esecuzione
                AppCore.StartTerminateEvent();
                //aggiorno l'informazione
                UpdateInfo("Chiusura in corso...");
                return; 
            }

            if (File.Exists(AppCore.GetListsFilePath()) && File.Exists(AppCore.GetSetupFilePath()))
            {
                DialogResult res = MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma. Utilizzare i dati dell'ultima sessione?", AppCore.GetProgramDesc(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (res == DialogResult.OK)
                {
                    if (AppCore.HMDataSet == null)
                    {
                        LoadListsFromFile();
                    }

                    if (AppCore.LoggedOperator == null)
                    {
                        //avvio il login
                        UpdateInfo("Avvio login...");
                        if (ShowLogin())
                        {
                            LoadSetupInfoFromFile();
                        }
                        else
                        {
                            //login fallito
                            MessageBox.Show("Login non eseguito. L'applicazione verrà terminata.");
                            //termino l'applicazione
                            AppCore.StartTerminateEvent();
                            return;
                        }
                    }

                    if (AppCore.CompanyInfo == null)
                    {
                        LoadSetupInfoFromFile();
                    }

                    //inizializzo le finestre (ci perdo un po' a caricarle ma poi non ho lentezze durante l'esecuzione)
                    if (_ordersForm == null || _mapForm == null)
                    {
                        PreloadForms();
                    }

                    //mostro la mappa delle prenotazioni
                    ShowReservationsMap();

                    //invio la request per prendere le prenotazioni
                    if (AppCore.CheckConnection())
                    {
                        SendRequest(new ReservationsRequest());
                    }

                    //avvio la temporizzazione
                    if (!AppCore.MainTimer.Enabled)
                    {
                        AppCore.MainTimer.Enabled = true;
                    }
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
                //Si sono verificati degli errori durante la ricezione delle liste
                MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma e non sono presenti informazioni relative all'ultima sessione. L'applicazione verrà terminata.");
                //termino l'esecuzione
                AppCore.StartTerminateEvent();
                //aggiorno l'informazione
                UpdateInfo("Chiusura in corso...");
                return;
            }

            UpdateInfo("Avvio modalità offline completo");
        }
		
		private void UpdateInfo(string text)
		{
			//imposto il testo all'etichetta del modulo
			lblInfo.Text = text;
			lblInfo.Refresh();

            //log del testo
            AppCore.Log.Add(text);
		}

		private void ProcessComResponse(string response)
		{
			try
			{
				CommunicationType ct = ComUtils.ExtractComType(response);
				switch (ct)
				{
					case CommunicationType.SocketConnectResponse:
						UpdateInfo("Connesso");
						ProcessSocketConnectResponse(response);
						break;
					case CommunicationType.ConnectResponse:
						UpdateInfo("Connessione completa");
						ProcessConnectResponse(response);
						break;
					case CommunicationType.ListsResponse:
						UpdateInfo("Liste ricevute");
						ProcessListResponse(response);
						break;
					case CommunicationType.SetupResponse:
						UpdateInfo("Dati presetup ricevuti");
						ProcessSetupResponse(response);
						break;
					case CommunicationType.CloseReservationResponse:
						UpdateInfo("Invio extra completo");
						ProcessCloseObjectResponse(response);
						break;
					case CommunicationType.ReservationsResponse:
						UpdateInfo("Aggiornamento dati prenotazioni completa");
						ProcessObjectStateResponse(response);
						break;
					case CommunicationType.RecipientsResponse:
						UpdateInfo("Elenco destinatari per invio messaggi ricevuto");
						ProcessRecipientsResponse(response);
						break;
					case CommunicationType.MessageResponse:
						UpdateInfo("Messaggio inviato");
						ProcessMessageResponse(response);
						break;
					case CommunicationType.DisconnectResponse:
						UpdateInfo("Richiesta disconnessione completa");
						ProcessDisconnectResponse(response);
						break;
					default:
                        int serial = ComUtils.ExtractSerial(response);
                        string msg =  $"Risposta non gestita: {ct} SRN: {serial} Response: {response}";
                        LogException(new Exception(msg));

                        if (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1)
                        {
                            lock (AppCore.RequestManager)
                            {
                                if (AppCore.RequestManager.LockBySerial(serial, msg))
                                {
                                    AppCore.Log.Add($"Richiesta {serial} bloccata. ({msg})");
                                }
                                else
                                {
                                    AppCore.Log.Add($"Impossibile bloccare la richiesta {serial}. Dato non trovato.");
                                }
                            }
                        }

                        //Se non ho il dataset inizializzato e non retto al caricamento dati utilizzo i dati contenuti dal file
                        //per iniziare l'esecuzione del programma
                        if (AppCore.HMDataSet == null || AppCore.CompanyInfo == null)
                        {
                            //Si sono verificati degli errori durante la ricezione delle liste
                            MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma. Consultare il log, se attivo, per maggiori informazioni. L'applicazione verrà terminata.");
                            //termino l'esecuzione
                            AppCore.StartTerminateEvent();
                            //aggiorno l'informazione
                            UpdateInfo("Chiusura in corso...");
                            return;
                        }
						break;
				}
				//attivo i comandi dopo aver risposto ad una richiesta
				if (_mapForm != null && ct != CommunicationType.SetupResponse && ct != CommunicationType.ListsResponse)
				{
                    _mapForm.EnableObjects(true);
				}
			}
			catch (Exception ex)
			{
				LogException(ex);

                //Se non ho il dataset inizializzato e non retto al caricamento dati utilizzo i dati contenuti dal file
                //per iniziare l'esecuzione del programma
                if (AppCore.HMDataSet == null || AppCore.CompanyInfo == null)
                {
                    //Si sono verificati degli errori durante la ricezione delle liste
                    MessageBox.Show("Si sono verificati dei problemi durante la ricezione delle liste e dei dati necessari all'avvio del programma. Consultare il log, se attivo, per maggiori informazioni. L'applicazione verrà terminata.");
                    //termino l'esecuzione
                    AppCore.StartTerminateEvent();
                    //aggiorno l'informazione
                    UpdateInfo("Chiusura in corso...");
                    return;
                }

                //attivo i comandi dopo un errore nella risposta dalla comunicazione
                if (_mapForm != null)
                {
                    _mapForm.EnableObjects(true);
                }
            }
		}

		private void ProcessMessageResponse(string response)
		{
			string result = ComUtils.ExtractData(response);
			if (result == "OK")
			{
				MessageBox.Show("Messaggio inviato correttamente");
			}
			else
			{
				MessageBox.Show("Messaggio non inviato correttamente. " + result);
			}
		}

		private void ProcessDisconnectResponse(string response)
		{
			string result = ComUtils.ExtractData(response);
            AppCore.StartTerminateEvent();
		}

		private void ProcessRecipientsResponse(string response)
		{
			RecipientsList recipients = new RecipientsList();

			RecipientsParser cmP = new RecipientsParser(response);
			cmP.ReadRecipients(ref recipients);

			MessagesForm messagesForm = new MessagesForm(recipients);
			try
			{
				messagesForm.ShowDialog();
				if (messagesForm.UserAction == InputDialogUserAction.Confirm)
				{
					SendRequest(new MessageRequest(AppCore.GetComSender(), messagesForm.Recipient, messagesForm.MessageText));
				}
			}
			finally
			{
				messagesForm.Close();
			}
		}

		private void ProcessResendResponse(string response)
		{
            int numPack = ComUtils.ExtractSerial(response);

            string msg = "Richiesta di reinvio (" + numPack + ")";

            if (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1)
            {
                lock (AppCore.RequestManager)
                {
                    if (AppCore.RequestManager.LockBySerial(numPack, msg))
                    {
                        AppCore.Log.Add($"Richiesta {numPack} bloccata. ({msg})");
                    }
                    else
                    {
                        AppCore.Log.Add($"Impossibile bloccare la richiesta {numPack}. Dato non trovato.");
                    }
                }
            }
        }

        private void ProcessSocketConnectResponse(string response)
        {
            string e = ComUtils.ExtractData(response);

            if (e.Trim().Length > 0)
            {
                MessageBox.Show("Si è verificato un errore durante la connessione (" + e + "). L'applicazione verrà terminata.");
                AppCore.StartTerminateEvent();
                UpdateInfo("Chiusura in corso...");
                return;
            }

			//devo inviare la request per la connessione
			SendRequest(new ConnectionRequest(AppCore.GetComSender()));
		}

		private void ProcessObjectStateResponse(string response)
		{
			//leggo le prenotazioni
			ReservationsParser uP = new ReservationsParser(response);
			ReservationsList reservations = new ReservationsList();
			uP.ReadReservations(ref reservations);

			AppCore.HMDataSet.UpdateReservationList(reservations);
			_mapForm.UpdateReservations(reservations);
		}

		private void ProcessConnectResponse(string response)
		{
			UpdateInfo("Allineamento...");
			
			//imposto l'SRN
			int SRN = 0;
			if (File.Exists(AppCore.GetLastSNRFilePath()))
			{
				SRN = AppCore.GetLastSavedSNR();
			}
			if (SRN == 0)
			{
				SRN = Convert.ToInt32(ComUtils.ExtractData(response));
			}

			SerialNumber.Initialize(SRN, AppCore.TerminalId);
			
			//salvo l'ultimo serial number utilizzato
			AppCore.SaveLastSNR(SerialNumber.GetNext());

            UpdateInfo("Richiesta liste...");
            AppCore.ClientAppMode = ClientMode.Online;

            if (AppCore.HMDataSet == null)
			{
				//invio la request per leggere le liste
				SendRequest(new ListsRequest(AppCore.GetComSender()));
			}
        }

		private void ProcessListResponse(string response)
		{
			//carico le liste
			UpdateLists(response);

            //salvo le liste
            SaveListsToFile(response);
			if (AppCore.HMDataSet.Reservations.Count == 0)
			{
				return;
			}

			if (ShowLogin())
			{
                if (AppCore.CheckConnection())
                {
                    SendRequest(new PreSetupRequest(AppCore.GetComSender(), ((User)AppCore.LoggedOperator).Name));
                }
                else
                {
                    //Eseguo il caricamento dei dati utilizzando le informazioni salvate nell'ultima esecuzione
                    PerformOfflineStartup();
                }
            }
			else
			{
				//login fallito
				MessageBox.Show("Login non eseguito. L'applicazione verrà terminata.");
				//termino l'applicazione
                if (AppCore.CheckConnection())
                {
                    SendRequest(new DisconnectionRequest(AppCore.GetComSender()));
                }
                else
                {
                    AppCore.StartTerminateEvent();
                }
            }
		}

		private void ProcessSetupResponse(string response)
		{
			UpdateInfo("Caricamento dati di avvio...");

            SaveSetupInfo(response);

            UpdateInfo("Controllo aggiornamenti...");
            if (!AppCore.CheckUpdates())
            {
                //aggiorno l'informazione
                UpdateInfo("Chiusura in corso...");
                return;
            }

            UpdateInfo("Salvataggio dati di avvio...");
            //Salvo i dati della setup per un eventuale apertura in offline
            SaveSetupInfoToFile(response);
			
			UpdateInfo("Caricamento dell'interfaccia grafica...");
			PreloadForms();

			UpdateInfo("Caricamento mappa prenotazioni...");
			//mostro la mappa delle prenotazioni
			ShowReservationsMap();

            //avvio la temporizzazione
            if (!AppCore.MainTimer.Enabled)
            {
                AppCore.MainTimer.Enabled = true;
            }
        }

		private void ProcessCloseObjectResponse(string response)
		{
            //Indica se la form della mappa è visibile o meno prima del ricevimento dei dati dal server
            bool mapFormWasVisible = _mapForm != null && _mapForm.Visible;

            //Controllo la presenza di errori di chiusura dell'extra sul server
            string res = "";
			CloseReservationResponseParser croParser = new CloseReservationResponseParser(response);
			croParser.ReadCloseError(ref res);

            int numPack = ComUtils.ExtractSerial(response);
            if (res.Trim() != "OK")
            {            
                //Segnalo questo errore lasciando impostato il dato
                if (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1)
                {
                    lock (AppCore.RequestManager)
                    {
                        if (AppCore.RequestManager.LockBySerial(numPack, res))
                        {
                            AppCore.Log.Add($"Richiesta {numPack} bloccata. ({res})");
                        }
                        else
                        {
                            AppCore.Log.Add($"Impossibile bloccare la richiesta {numPack}. Dato non trovato.");
                        }
                    }
                }
            }
            else
            {
                lock (AppCore.RequestManager)
                {
                    //Non ci sono errori, elimino il dato
                    AppCore.RequestManager.DeleteBySerial(numPack);
                }
            }

            //Controllo se devo richiedere l'aggiornamento mappa
            if (AppCore.Settings.GetValue("AutoRefreshMap", 1) == 1 && AppCore.CheckConnection())
            {
                if (mapFormWasVisible)
                {
                    //Richiedo l'aggiornamento della lista prenotazioni
                    SendRequest(new ReservationsRequest());
                }
            }
        }

        private void ProcessSocketConnected()
		{
		}

        private void ProcessSocketDisconnected()
		{
			UpdateInfo("Disconnesso");
		}
		
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			AppCore.StartTerminateEvent();
			UpdateInfo("Chiusura in corso...");
		}
		
		private void DoMainTimerTick()
		{
            AppCore.BatteryMonitor.Update();
            AppCore.NetworkMonitor.Update();
            AppCore.ConnectionManager.Update();

            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                try
                {
                    //Controllo se devo gestire l'apertura di nuovo
                    if (_ordersForm == null || !_ordersForm.Visible)
                    {
                        //Azzero l'ultima card letta
                        LastChipCardRead = "";
                        //cerco una card per leggerla
                        AppCore.ChipCardManager.TryToRead();
                        //Azzero ulteriormente nel caso fosse stata letta nell'attesa
                        if (_ordersForm == null || !_ordersForm.Visible)
                        {
                            LastChipCardRead = "";
                        }
                    }
                    else
                    {
                        //cerco una card per leggerla
                        string readNow = AppCore.ChipCardManager.SimpleRead();
                        //Controllo che vi sia la card letta in precedenza e che sia diversa da quella attuale
                        //Informo l'utente per prevenire errori di apertura/chiusura
                        while (readNow != "" && readNow != LastChipCardRead)
                        {
                            string msg = "Rimuovere la card: " + readNow + " dal lettore";
                            if (LastChipCardRead != "")
                            {
                                msg += " o reinserire la card: " + LastChipCardRead;
                            }

                            MessageBox.Show(msg);
                            //Rileggo
                            readNow = AppCore.ChipCardManager.SimpleRead();
                        }
                    }
                }
                catch
                {
                }
            }

			lock (AppCore.RequestManager)
			{
				if (AppCore.ClientAppMode == ClientMode.Online && AppCore.RequestManager.UnlockedCount > 0)
				{
					RequestsManagerElement element = AppCore.RequestManager.FirstToSend();
					if (element != null)
					{
						element.Sent = true;
						this.SendRequest(element.Request);
					}
				}
			}
		}

		private void tmrMain_Tick(object sender, System.EventArgs e)
		{
			try
			{
				AppCore.MainTimer.Enabled = false;

                lock (AppCore.CardReaderLock)
                {
                    DoMainTimerTick();
                }
            }
            catch (Exception ex)
			{
                LogException(ex);
			}
			finally
			{
				AppCore.MainTimer.Enabled = true;
			}
		}

		private void ProcessOpenObjectResponse()
		{
			_ordersForm.SetupReservationForm((Reservation)_mapForm.SelectedObject, ((User)AppCore.LoggedOperator).Name, AppCore.CurrentPriceList);
			_ordersForm.Show();
		}
		
		private void OnOrdersUserRequest(CommunicationType ctResponse)
		{
			switch (ctResponse)
			{
				case CommunicationType.CloseReservationResponse:
                    
                    CloseReservationRequest req = new CloseReservationRequest(
                                    ((Reservation)_ordersForm.ReferenceObject).ReservationId,
                                    ((Reservation)_ordersForm.ReferenceObject).RoomId,
                                    _ordersForm.GetOrdersList(),
                                    AppCore.PrintDestination.Id,
                                    _mapForm.CurrentCardCode,
                                    _ordersForm.CurrentEncodedSignBmp,
                                    (SignaturePrintType)AppCore.Settings.GetValue("SignaturePrintType", 0));

                    _mapForm.CurrentCardCode = "";

                    lock (AppCore.RequestManager)
                    {
                        try
                        {
                            AppCore.RequestManager.Add(req, false, false, true);
                        }
                        catch
                        {
                            AppCore.Log.Add("HotelMobile.OnOrdersUserRequest (" + req.Serial + ")");
						}
                    }

                    if (Environment.OSVersion.Platform != PlatformID.Unix)
                    {
                        try
                        {
                            AppCore.MainTimer.Enabled = false;
                            while (AppCore.ChipCardManager.SimpleRead() != "")
                            {
                                MessageBox.Show("Per continuare rimuovere la card dal lettore.");
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            AppCore.MainTimer.Enabled = true;
                        }
                    }

                    _ordersForm.ResetForm();
					_ordersForm.Hide();
					if (!AppCore.CheckConnection())
					{
						_mapForm.EnableObjects(true);
					}
					break;
			}
		}

		private void OnMapUserRequest(CommunicationType ctResponse)
		{
			switch (ctResponse)
			{
				case CommunicationType.DisconnectResponse:
					//chiudo il programma
					if (AppCore.CheckConnection())
					{
						SendRequest(new DisconnectionRequest(AppCore.GetComSender()));
					}
					else
					{
						AppCore.StartTerminateEvent();
					}
					break;
				case CommunicationType.ReservationsResponse:
					if (AppCore.CheckConnection())
					{
						//aggiorno lo stato delle prenotazioni
						SendRequest(new ReservationsRequest());
					}
					else
					{
						_mapForm.EnableObjects(true);
					}
					break;
				case CommunicationType.OpenReservation:
					ProcessOpenObjectResponse();
					break;
				case CommunicationType.RecipientsResponse:
					if (AppCore.CheckConnection())
					{
						//attivo la form dei messaggi
						SendRequest(new RecipientsRequest(AppCore.GetComSender()));
					}
					else
					{
						MessageBox.Show("Richiesta non possibile in modalità offline.");
					}
					break;
				case CommunicationType.MessageResponse:
					if (AppCore.CheckConnection())
					{
                        //eseguo la richiesta immediata con il messaggio preimpostato ed il destinatario predefinito
                        SendRequest(new MessageRequest(AppCore.GetComSender(), new Recipient("", "Destinazione predefinita messaggi", AppCore.HMDataSet.GetIntParam("H_Stampe_MsgPalmariID", -1)), _mapForm.LastMsgText));
					}
					else
					{
						MessageBox.Show("Richiesta non possibile in modalità offline.");
					}
					break;
			}
		}

		private void LoadListsFromFile()
		{
			UpdateInfo("Caricamento liste da file...");

			TextReader fileReader = new StreamReader(AppCore.GetListsFilePath());
			string dump = fileReader.ReadToEnd();
			fileReader.Close();

			UpdateLists(dump);
			UpdateInfo("Caricamento liste da file completo");
		}

		private void SaveListsToFile(string data)
		{
			string path = AppCore.GetListsFilePath();
			string folder = System.IO.Path.GetDirectoryName(path);
			if (Directory.Exists(folder) == false)
			{
				Directory.CreateDirectory(folder);
			}

			TextWriter fw = new StreamWriter(path);
			fw.Write(data);
			fw.Close();
		}

		private void LoadSetupInfoFromFile()
		{
			UpdateInfo("Caricamento dati di setup da file...");

			TextReader fileReader = new StreamReader(AppCore.GetSetupFilePath());
			string dump = fileReader.ReadToEnd();
			fileReader.Close();

			SaveSetupInfo(dump);
			UpdateInfo("Caricamento dati di setup da file completo");
		}

		private void SaveSetupInfoToFile(string data)
		{
            string path = AppCore.GetSetupFilePath();
            string folder = System.IO.Path.GetDirectoryName(path);
            if (Directory.Exists(folder) == false)
            {
                Directory.CreateDirectory(folder);
            }

            TextWriter fw = new StreamWriter(path);
			fw.Write(data);
			fw.Close();
		}

		private void SaveSetupInfo(string dump)
		{
			if (AppCore.CompanyInfo == null)
			{
				AppCore.CompanyInfo = new CompanyInfo();
			}
			PreSetupParser setupParser = new PreSetupParser(dump);
			setupParser.ReadCompanyInfo(ref AppCore.CompanyInfo);
			setupParser.ReadPrintDate(ref AppCore.PrintDate);

            if (AppCore.UpdateInfo == null)
            {
                AppCore.UpdateInfo = new UpdateInfo();
            }
			setupParser.ReadUpdateInfo(ref AppCore.UpdateInfo);
		}

		private void UpdateLists(string dump)
		{
			UpdateInfo("Caricamento liste...");
			AppCore.HMDataSet = new HMDataManager(dump);

			//casi in cui non posso continuare l'esecuzione
			if (AppCore.HMDataSet.Reservations.Count == 0)
			{
				MessageBox.Show("Nessuna prenotazione in corso! Impossibile proseguire.", AppCore.GetProgramDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				//termino l'esecuzione
				AppCore.StartTerminateEvent();
				//aggiorno l'informazione
				UpdateInfo("Chiusura in corso...");
			}
		}

		private bool ShowLogin()
		{
			//eseguo il login dell'operatore
			LoginForm loginDialog = new LoginForm();
			try
			{
				loginDialog.ShowDialog();

                if (loginDialog.Result == LoginDialogResult.OK)
                {
                    AppCore.LoggedOperator = AppCore.HMDataSet.GetUserByName(loginDialog.SelectedUser);
                    //imposto la destinazione di stampa
                    AppCore.PrintDestination = loginDialog.SelectedPrnDest;
                    return true;
                }
                else
                {
                    UpdateInfo("Login non eseguito o non corretto.");
                    return false;
                }

            }
			finally
			{
				loginDialog.Close();
				this.Refresh();
			}
		}

		private void ShowReservationsMap()
		{
			//imposto la schermata delle prenotazioni
			_mapForm.SetupForm(AppCore.HMDataSet.Reservations);

			//invio la request per prendere le prenotazioni
			if (AppCore.CheckConnection())
			{
				SendRequest(new ReservationsRequest());
			}

			//visualizzo il modulo
			_mapForm.Show();
		}

		private void HotelMobileForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AppCore.MainTimer.Enabled = false;
			AppCore.MainTimer.Tick -= new EventHandler(tmrMain_Tick);
		}
    }
}
