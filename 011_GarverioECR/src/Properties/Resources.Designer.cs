namespace Garverio.ECR.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzate per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garverio.ECR.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore checksum durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_CHK_SUM {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_CHK_SUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fiscal Printer non pronta a rispondere.
        /// </summary>
        internal static string CUSTOMDLL_ERR_COMM_NOT_OK {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_COMM_NOT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore dati durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_DATA_CORR {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_DATA_CORR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Uno dei parametri attuali non è ammissibile in questa procedura.
        /// </summary>
        internal static string CUSTOMDLL_ERR_INVALID_VALUE {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_INVALID_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore risposta durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_NOTFOUND_CMD {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_NOTFOUND_CMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_OPERATION_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_OPERATION_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore parametri durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_PAR_NOT_OK {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_PAR_NOT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore protocollo durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_PROT_NOT_OK {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_PROT_NOT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore comando sconosciuto durante la comunicazione con il Registratore di Cassa.
        /// </summary>
        internal static string CUSTOMDLL_ERR_UNKNOWN_CMD {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERR_UNKNOWN_CMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La porta di comunicazione è già stata aperta.
        /// </summary>
        internal static string CUSTOMDLL_ERROR_ALREADY_OPENED {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERROR_ALREADY_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La porta seriale non è aperta.
        /// </summary>
        internal static string CUSTOMDLL_ERROR_SERIAL_OPENED {
            get {
                return ResourceManager.GetString("CUSTOMDLL_ERROR_SERIAL_OPENED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun errore.
        /// </summary>
        internal static string CUSTOMDLL_NO_ERR {
            get {
                return ResourceManager.GetString("CUSTOMDLL_NO_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore di sistema: {0}.
        /// </summary>
        internal static string CUSTOMDLL_SYSTEM_ERR {
            get {
                return ResourceManager.GetString("CUSTOMDLL_SYSTEM_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore sconosciuto.
        /// </summary>
        internal static string CUSTOMDLL_UNKNOWN {
            get {
                return ResourceManager.GetString("CUSTOMDLL_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La velocità di comunicazione su porta seriale non è un valore valido.
        /// </summary>
        internal static string ECR3IDLL_ERR_BAUD_NOT_VALID {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_BAUD_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Registratore di cassa non inizializzato.
        /// </summary>
        internal static string ECR3IDLL_ERR_CONNECT_CLOSED {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_CONNECT_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore inizializzazione connessione.
        /// </summary>
        internal static string ECR3IDLL_ERR_CONNECT_FAILED {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_CONNECT_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connessione già in corso.
        /// </summary>
        internal static string ECR3IDLL_ERR_CONNECT_GIA_IN_CORSO {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_CONNECT_GIA_IN_CORSO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creazione file.
        /// </summary>
        internal static string ECR3IDLL_ERR_FILE_CREATION {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_FILE_CREATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non trovato file di output del registratore di cassa.
        /// </summary>
        internal static string ECR3IDLL_ERR_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risoluzione del nome non riuscita.
        /// </summary>
        internal static string ECR3IDLL_ERR_HOSTNAME_NON_RISOLTO {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_HOSTNAME_NON_RISOLTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome file non valido &lt;nome file&gt;.
        /// </summary>
        internal static string ECR3IDLL_ERR_INVALID_FILENAME {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_INVALID_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Identificativo della richiesta non valido.
        /// </summary>
        internal static string ECR3IDLL_ERR_INVALID_FILESIZE {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_INVALID_FILESIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid IP address.
        /// </summary>
        internal static string ECR3IDLL_ERR_INVALID_IP_ADDRESS {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_INVALID_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Identificativo della richiesta non valido.
        /// </summary>
        internal static string ECR3IDLL_ERR_INVALID_REQUEST_ID {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_INVALID_REQUEST_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MicRS232: Eseguire procedura di riparazione ed effettuare un comando dall&apos;emulatore.
        /// </summary>
        internal static string ECR3IDLL_ERR_INVALID_RISPONSE {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_INVALID_RISPONSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No error.
        /// </summary>
        internal static string ECR3IDLL_ERR_NOERR {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_NOERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero porta socket errato (range 0-65535).
        /// </summary>
        internal static string ECR3IDLL_ERR_PORT_NOT_VALID {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_PORT_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Registratore di cassa in errore.
        /// </summary>
        internal static string ECR3IDLL_ERR_REG_IN_ERRORE {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_REG_IN_ERRORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Registratore di cassa non attivo.
        /// </summary>
        internal static string ECR3IDLL_ERR_REG_NON_ATTIVO {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_REG_NON_ATTIVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Registratore di cassa non disponibile (sconnesso).
        /// </summary>
        internal static string ECR3IDLL_ERR_REG_NON_DISP {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_REG_NON_DISP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Rete non disponibile.
        /// </summary>
        internal static string ECR3IDLL_ERR_RETE_NON_DISP {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_RETE_NON_DISP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile inizializzare la libreria.
        /// </summary>
        internal static string ECR3IDLL_ERR_SOCKET_LIBRARY {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_SOCKET_LIBRARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Apertura socket non riuscita.
        /// </summary>
        internal static string ECR3IDLL_ERR_SOCKET_OPEN {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_SOCKET_OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Timeout.
        /// </summary>
        internal static string ECR3IDLL_ERR_TIMEOUT {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Trasferimento dati non riuscito.
        /// </summary>
        internal static string ECR3IDLL_ERR_TRANSFER_FAILED {
            get {
                return ResourceManager.GetString("ECR3IDLL_ERR_TRANSFER_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore.
        /// </summary>
        internal static string ECRISWING_ERROR {
            get {
                return ResourceManager.GetString("ECRISWING_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun errore.
        /// </summary>
        internal static string ECRISWING_NO_ERROR {
            get {
                return ResourceManager.GetString("ECRISWING_NO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comando non valido (RS232: procedura di riparazione; USB: aggiorna driver).
        /// </summary>
        internal static string MICRELEC_INVALID_COMMAND {
            get {
                return ResourceManager.GetString("MICRELEC_INVALID_COMMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Numero reparto non valido (1..9).
        /// </summary>
        internal static string MICRELEC_INVALID_DEPARTMENT {
            get {
                return ResourceManager.GetString("MICRELEC_INVALID_DEPARTMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Pagamento non valido (1..7).
        /// </summary>
        internal static string MICRELEC_INVALID_PAYMENT {
            get {
                return ResourceManager.GetString("MICRELEC_INVALID_PAYMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Codice aliquota IVA non valido (1..4).
        /// </summary>
        internal static string MICRELEC_INVALID_VAT_CODE {
            get {
                return ResourceManager.GetString("MICRELEC_INVALID_VAT_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun errore.
        /// </summary>
        internal static string MICRELEC_NO_ERR {
            get {
                return ResourceManager.GetString("MICRELEC_NO_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione non riuscita.
        /// </summary>
        internal static string MICRELEC_NO_RESPONSE {
            get {
                return ResourceManager.GetString("MICRELEC_NO_RESPONSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Carta esaurita.
        /// </summary>
        internal static string MICRELEC_PAPER_END {
            get {
                return ResourceManager.GetString("MICRELEC_PAPER_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore sconosciuto.
        /// </summary>
        internal static string MICRELEC_UNKNOWN {
            get {
                return ResourceManager.GetString("MICRELEC_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Documento non supportato.
        /// </summary>
        internal static string MICRELEC_UNSUPPORTED_DOC {
            get {
                return ResourceManager.GetString("MICRELEC_UNSUPPORTED_DOC", resourceCulture);
            }
        }
    }
}
