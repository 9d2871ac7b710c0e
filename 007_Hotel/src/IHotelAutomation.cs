/*
 * Declares a managed view of a COM interface so that .NET code can call an external automation
 * server's methods and read its properties through an interop wrapper. No member has a body. Each
 * one carries MethodImplOptions.InternalCall, so the runtime forwards the call through COM and
 * converts the arguments: strings become BSTR, decimals become CURRENCY, DateTime values become
 * OLE DATE, and returned objects become interface pointers. On late-bound calls each member is
 * chosen by its DispId, while on early-bound calls the declaration order fixes its vtable slot.
 * Parameterized properties from the type library appear here as get_-prefixed methods.
 */
namespace Hotel
{

    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

	/// <summary>
	/// The GUID is the interface identifier the runtime asks for when a COM object is cast to this
	/// type, so it must equal the server's identifier or the cast throws InvalidCastException.
	/// ComImport tells the runtime that the type is defined by the COM server, so .NET generates no
	/// implementation for it.
	/// </summary>
	[GuidAttribute("A3EE413C-855D-4377-91D0-965635CB5795")]
	[TypeLibTypeAttribute((short)4288)]
	[ComImportAttribute()]
	public interface IHotelAutomation
	{

		/// <summary>
		/// A DispId does not have to follow declaration order (7 here, then 9, then 4). Position
		/// still matters for vtable calls, so inserting a member anywhere except the end shifts the
		/// slot of every member after it. [In()] makes every parameter one-way, and a null string
		/// is passed as a null BSTR.
		/// </summary>
		[DispIdAttribute(7)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SpostaTavolo(
			[In()] int Origine, 
			[In()] int Destinaz, 
			[In()] bool SpostaSuRifConto, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string RifConto);
		
		/// <summary>
		/// SpecialName marks this as the getter of a parameterized property; C# cannot declare
		/// named indexed properties, so callers write get_QuerySQL(sql). The result is a COM
		/// interface pointer wrapped as a QuerySQL runtime-callable wrapper.
		/// </summary>
		[DispIdAttribute(9)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		QuerySQL get_QuerySQL(
			[In()] [MarshalAs(UnmanagedType.BStr)] string SqlString);
		
		/// <summary>
		/// Each int is a 32-bit signed value, the same width as a COM long, so no widening or
		/// truncation takes place.
		/// </summary>
		[DispIdAttribute(4)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CollegaTavolo(
			[In()] int Principale, 
			[In()] int Secondario);
		
		[DispIdAttribute(6)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ScollegaTavolo(
			[In()] int Tavolo);
		
		/// <summary>
		/// RegisterGalvonia and UnregisterGalvonia (DispId 14) both take an int Id, so an Id passed
		/// to one can be passed to the other.
		/// </summary>
		[DispIdAttribute(1)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void RegisterGalvonia(
			[In()] int Id, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Descr);
		
		[DispIdAttribute(14)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void UnregisterGalvonia(
			[In()] int Id);
		
		/// <summary>
		/// The TipoDestMessaggio enum crosses as its underlying integer. In COM interface methods a
		/// bool marshals by default as VARIANT_BOOL, where true is -1 and false is 0.
		/// </summary>
		[DispIdAttribute(16)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SendMessage(
			[In()] TipoDestMessaggio Tipo, 
			[In()] int Id, 
			[In()] int IdFrom, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Messaggio, 
			[In()] bool Fax, 
			[In()] bool Critico);
		
		/// <summary>
		/// A DateTime crosses as an OLE DATE, a double that counts days from 30 December 1899 (noon
		/// on 1 January 1900 is 2.5). With eleven positional parameters, two of them DateTime and
		/// several strings side by side, swapped arguments still compile.
		/// </summary>
		[DispIdAttribute(19)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void RecuperaDocumento(
			[In()] [MarshalAs(UnmanagedType.BStr)] string TipoDoc, 
			[In()] int NumDoc, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Suffisso, 
			[In()] System.DateTime DataDoc, 
			[In()] bool CancDoc, 
			[In()] bool ForzaRecuperoDoc, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string NumDocScontrinoRT, 
			[In()] System.DateTime DataDocScontrinoRT, 
			[In()] int idMotivoStorno, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string descMotivoStorno, 
			[In()] bool nonRiaprireTavolo);
		
		/// <summary>
		/// Members are not PreserveSig, so a failing HRESULT from the server is raised as an
		/// exception and no int is returned. This holds for every member of the interface.
		/// </summary>
		[DispIdAttribute(203)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int PrToTav(
			[In()] int CodPre, 
			[In()] bool MovTavTmp);
		
		[DispIdAttribute(204)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CancellaPrenotazione(
			[In()] int CodPre, 
			[In()] int idMotivoStorno, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string descMotivoStorno);
		
		[DispIdAttribute(205)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ExtraOpen(
			[In()] int CodPre, 
			[In()] int NumCamera, 
			[In()] int Destinaz);
		
		/// <summary>
		/// Currency is a 64-bit integer scaled by 10,000, so a Prezzo of 12.3456 travels as 123456.
		/// Only four decimal places survive, and values beyond about ±922 trillion cannot be
		/// represented, so the conversion fails.
		/// </summary>
		[DispIdAttribute(206)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ExtraAdd(
			[In()] int CodExtra, 
			[In()] int Quant, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Prezzo, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Note, 
			[In()] int CodCard);
		
		/// <summary>
		/// Takes no arguments; the only thing it can report is an exception raised from a failing
		/// HRESULT.
		/// </summary>
		[DispIdAttribute(207)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ExtraClose();
		
		/// <summary>
		/// The returned BSTR is copied into a managed string and then freed by the marshaler, and a
		/// null BSTR comes back as null.
		/// </summary>
		[DispIdAttribute(208)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string ListaUtenti();
		
		/// <summary>
		/// This getter and SetParametro (DispId 214) both take a string idParametro, and the value
		/// is a string in both directions.
		/// </summary>
		[DispIdAttribute(211)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_ValParametro(
			[In()] [MarshalAs(UnmanagedType.BStr)] string idParametro);
		
		[DispIdAttribute(212)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_DBFile(
			[In()] [MarshalAs(UnmanagedType.BStr)] string nome);
		
		[DispIdAttribute(213)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_Palmari(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Tipo);
		
		[DispIdAttribute(214)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetParametro(
			[In()] [MarshalAs(UnmanagedType.BStr)] string idParametro, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Value);
		
		/// <summary>
		/// DispId 201 sits after 214 in declaration order, which shows that vtable order and DispId
		/// order are independent.
		/// </summary>
		[DispIdAttribute(201)]
		[SpecialNameAttribute()]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int get_ListinoDefault(
			[In()] int Tavolo);
		
		[DispIdAttribute(215)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ApriCassetto();
		
		/// <summary>
		/// The CURRENCY return value becomes a decimal with at most four fractional digits.
		/// </summary>
		[DispIdAttribute(216)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Currency)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		decimal get_TotaleUltimoConto(
			[In()] int Tavolo);
		
		[DispIdAttribute(217)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_TipoDocUltimoConto(
			[In()] int Tavolo);
		
		[DispIdAttribute(218)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void WriteLog(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Msg, 
			[In()] bool Force);
		
		/// <summary>
		/// A returned VARIANT_BOOL of 0 maps to false, and any other value maps to true.
		/// </summary>
		[DispIdAttribute(219)]
		[SpecialNameAttribute()]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool get_IsProformaDbAlt(
			[In()] int NumProforma);
		
		[DispIdAttribute(229)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CambiaUtente(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Username);
		
		[DispIdAttribute(231)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ApriCassaRist();
		
		[DispIdAttribute(232)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AvviaChiusuraRegCassa();
		
		/// <summary>
		/// get_SyncClienti and get_CheckCliente take the same ten parameters in the same order, but
		/// one returns an int and the other a string. get_CheckAgenzia replaces Cognome and nome
		/// with a single RagSoc, which leaves it nine parameters.
		/// </summary>
		[DispIdAttribute(233)]
		[SpecialNameAttribute()]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		int get_SyncClienti(
			[In()] int Id, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Cognome, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string nome, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Indirizzo, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Cap, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Citta, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Provincia, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Nazione, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string PartIva, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string CodFisc);
		
		[DispIdAttribute(234)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_CheckCliente(
			[In()] int Id, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Cognome, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string nome, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Indirizzo, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Cap, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Citta, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Provincia, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Nazione, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string PartIva, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string CodFisc);
		
		[DispIdAttribute(235)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_CheckAgenzia(
			[In()] int Id, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string RagSoc, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Indirizzo, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Cap, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Citta, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Provincia, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Nazione, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string PartIva, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string CodFisc);
		
		/// <summary>
		/// Because QtaDaSpostare is Currency, a fractional quantity such as 0.5 crosses exactly,
		/// with up to four decimal places.
		/// </summary>
		[DispIdAttribute(237)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SpostaPiatto(
			[In()] int IdMovTav, 
			[In()] int DestTav, 
			[In()] int DestSeq, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal QtaDaSpostare, 
			[In()] bool SpostaSuRifConto, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string RifConto);
		
		/// <summary>
		/// Like SendMessage, it passes an enum (TipoDocumento) as its underlying integer.
		/// </summary>
		[DispIdAttribute(238)]
		[SpecialNameAttribute()]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool get_CheckReport(
			[In()] int idDest, 
			[In()] TipoDocumento TipoDoc);
		
		/// <summary>
		/// Returns the same QuerySQL wrapper type as get_QuerySQL but takes an extra int Attempts.
		/// </summary>
		[DispIdAttribute(239)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		QuerySQL get_TryExecQuerySQL(
			[In()] [MarshalAs(UnmanagedType.BStr)] string SqlString, 
			[In()] int Attempts);
		
		[DispIdAttribute(240)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		QuerySQL get_CfgQuerySQL(
			[In()] [MarshalAs(UnmanagedType.BStr)] string SqlString);
		
		[DispIdAttribute(241)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ExtraAddFirma(
			[In()] [MarshalAs(UnmanagedType.BStr)] string encodedBitmap, 
			[In()] int tipoStampaFirma);
		
		/// <summary>
		/// linesep crosses as an unsigned 8-bit value, so only 0 through 255 fit.
		/// </summary>
		[DispIdAttribute(242)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void StampaLineeGeneriche(
			[In()] [MarshalAs(UnmanagedType.BStr)] string testo, 
			[In()] byte linesep, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Destinaz, 
			[In()] bool stampaSuECR);
		
		/// <summary>
		/// Takes the same nome string as get_DBFile (DispId 212) and also returns a string. Its
		/// DispId of 223 is lower than the 242 declared just before it.
		/// </summary>
		[DispIdAttribute(223)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_DBFileHex(
			[In()] [MarshalAs(UnmanagedType.BStr)] string nome);
		
		[DispIdAttribute(224)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_ScontrinoOrange(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Tessera);
		
		[DispIdAttribute(225)]
		[SpecialNameAttribute()]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool get_ResetScontrinoOrange(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Tessera);
		
		[DispIdAttribute(226)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_EsistenzaOrange(
			[In()] [MarshalAs(UnmanagedType.BStr)] string CodArticolo, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string CodDeposito);
		
		[DispIdAttribute(227)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void DisplayTotale(
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Tot);
		
		[DispIdAttribute(244)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_CashlogyCommand(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Command);
		
		/// <summary>
		/// Eleven positional parameters: two Currency amounts, several ints and two strings.
		/// Because all of them are [In()], nothing flows back to the caller.
		/// </summary>
		[DispIdAttribute(245)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void WriteLogCloud(
			[In()] int TavoloNumero, 
			[In()] int PiattoCodice, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal QtaStorno, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal ValoreStorno, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string MotivazioneDescr, 
			[In()] int MotivazioneId, 
			[In()] int ClienteCodice, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Note, 
			[In()] int CameriereId, 
			[In()] int Tipo, 
			[In()] bool Force);
		
		/// <summary>
		/// The DateTime is converted to an OLE DATE before the call.
		/// </summary>
		[DispIdAttribute(246)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void CambioOra(
			[In()] System.DateTime DataOra);

		[DispIdAttribute(247)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_ScontrinoOrangeEnoteca(
			[In()] [MarshalAs(UnmanagedType.BStr)] string Tessera);

		/// <summary>
		/// The cheque request goes out as an enum, an int, a DATE, an int and a bool, and the
		/// result comes back as a string.
		/// </summary>
		[DispIdAttribute(249)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		string get_GlobalBlueIssueCheque(
			[In()] TipoDocumento TipoDoc, 
			[In()] int NumDoc, 
			[In()] System.DateTime DataDoc, 
			[In()] int IdSettore, 
			[In()] bool CheckEligibility);

		/// <summary>
		/// Five separate Currency amounts, each limited to four decimal places and to the CURRENCY
		/// range.
		/// </summary>
		[DispIdAttribute(250)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void ChiusuraGestionaleCassa(
			[In()] System.DateTime Data, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Contanti, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal CartaCredito, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Card, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Ticket, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Sospeso);

		[DispIdAttribute(251)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void RistampaUltimoScontrino();
		
		[DispIdAttribute(248)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void TavTmpToTav(
			[In()] int CodTavolo);

		/// <summary>
		/// Unlike the get_ members that return bool, this one is an ordinary method rather than a
		/// SpecialName property getter.
		/// </summary>
		[DispIdAttribute(256)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool SospendiRiprendiConto(
			[In()] int CodiceTavolo);

		/// <summary>
		/// ItemQuantity is a double, an 8-byte float, unlike the Currency quantities elsewhere, so
		/// a value such as 0.1 is not held exactly. Amount, by contrast, is Currency.
		/// </summary>
		[DispIdAttribute(255)]
		[SpecialNameAttribute()]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool get_AddCoupon(
			[In()] int CouponTypeId,
			[In()] int Quantity,
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Amount,
		    [In()] [MarshalAs(UnmanagedType.BStr)] string CardCode,
		    [In()] int ItemId,
		    [In()] double ItemQuantity,
		    [In()] [MarshalAs(UnmanagedType.BStr)] string Variations);

		/// <summary>
		/// Takes an int together with a Currency amount and returns nothing.
		/// </summary>
		[DispIdAttribute(259)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AddTicketLine(
		    [In()] int CodicePiatto,
		    [In()] [MarshalAs(UnmanagedType.Currency)] decimal Importo);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [DispIdAttribute(260)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
	    void RegistratoreRTAbilitazioneECR();

        /// <summary>
        /// The date crosses as an OLE DATE, and the two bools cross as VARIANT_BOOL.
        /// </summary>
        [DispIdAttribute(261)]
        [SpecialNameAttribute()]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string get_HotelAutomationCloudBills(
            [In()] int NumCamera, 
            [In()] System.DateTime Date,
            [In()] bool Checkout, 
            [In()] bool ExcludeChargeBlockedReservations);

        /// <summary>
        /// Takes the same CodBarre string as get_Coupon (DispId 258), but this one returns a bool
        /// while get_Coupon returns a Coupon wrapper.
        /// </summary>
        [DispIdAttribute(257)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_CheckCoupon(
            [In()] [MarshalAs(UnmanagedType.BStr)] string CodBarre);

        [DispIdAttribute(258)]
        [SpecialNameAttribute()]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        Coupon get_Coupon(
            [In()] [MarshalAs(UnmanagedType.BStr)] string CodBarre);

        /// <summary>
        /// Takes two ints and returns a VARIANT_BOOL mapped to bool.
        /// </summary>
        [DispIdAttribute(264)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_UpdateReservationMTB(
            [In()] int idPrzMTB,
            [In()] int idReservationStatusId);

		/// <summary>
		/// The returned WebCardInformation is an interface pointer wrapped by the runtime.
		/// </summary>
		[DispIdAttribute(265)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		WebCardInformation get_WebCardInformation(
			[In()] [MarshalAs(UnmanagedType.BStr)] string CardCode, 
			[In()] bool ShowCardMovements);

		/// <summary>
		/// Seven positional arguments, of which only Total is Currency and the rest are ints or a
		/// string.
		/// </summary>
		[DispIdAttribute(266)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AddCardTransactionMovement(
			[In()] int Synch_CardMovementTypeId, 
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Total, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Description, 
			[In()] int Points, 
			[In()] int Quantity, 
			[In()] int ItemsCoresId, 
			[In()] int RewardCampaignsId);

		/// <summary>
		/// Three adjacent strings share one type, so arguments given in the wrong order still
		/// compile.
		/// </summary>
		[DispIdAttribute(267)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		WebCardTransaction get_MakeWebCardTransaction(
			[In()] [MarshalAs(UnmanagedType.BStr)] string CardCode, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Description, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string SourceDescritpion);

		[DispIdAttribute(269)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void DeleteCardTransaction(
			[In()] int TransactionId);

		/// <summary>
		/// Twenty-three positional parameters with long runs of adjacent strings and three bools in
		/// a row, so arguments in the wrong order compile without any warning. The two DateTime
		/// values cross as OLE DATE.
		/// </summary>
		[DispIdAttribute(270)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void MakeCard(
			[In()] [MarshalAs(UnmanagedType.BStr)] string CardCode, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string CardHolder, 
			[In()] System.DateTime ExpirationDatetime, 
			[In()] int Synch_BillCustomerId, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string ApiCardType, 
			[In()] int SynchId, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string LastName, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string FirstName, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Address, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string ZipCode, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string City, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Province, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Country, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string VatNumber, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string FiscalCode, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Phone, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string MobilePhone, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Email, 
			[In()] System.DateTime BirthDate, 
			[In()] bool PrivacyAccepted, 
			[In()] bool MarketingAccepted, 
			[In()] bool ThirdPartiesAccepted, 
			[In()] int CustomerType);

		/// <summary>
		/// Takes an int and returns a Customer interface wrapper.
		/// </summary>
		[DispIdAttribute(271)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		Customer get_Customers(
			[In()] int Synch_Id);

		/// <summary>
		/// Takes an int and returns a Rewards interface wrapper.
		/// </summary>
		[DispIdAttribute(272)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		Rewards get_Rewards(
			[In()] int Synch_CardsId);

		/// <summary>
		/// Five string filters go in, and a WebCardBriefInformations wrapper comes back.
		/// </summary>
		[DispIdAttribute(273)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		WebCardBriefInformations get_MultipleWebCardBriefInformation(
			[In()] [MarshalAs(UnmanagedType.BStr)] string CardCode, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string LastName, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string FirstName, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Email, 
			[In()] [MarshalAs(UnmanagedType.BStr)] string Phone);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[DispIdAttribute(274)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void AvviaRiepilogoECR();

		/// <summary>
		/// Takes an int and returns a CampaignsPoints interface wrapper.
		/// </summary>
		[DispIdAttribute(275)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		CampaignsPoints get_CardCampaignsPoints(
			[In()] int Synch_CardsId);

		/// <summary>
		/// Both this getter and get_GloryDashboardAdjustPayment (DispId 279) send a single Currency
		/// amount and return a GloryDashboardResponse wrapper.
		/// </summary>
		[DispIdAttribute(276)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		GloryDashboardResponse get_GloryDashboardStartPayment(
			[In()] [MarshalAs(UnmanagedType.Currency)] decimal Amount);

        /// <summary>
        /// Takes an int and a string and returns a VARIANT_BOOL mapped to bool.
        /// </summary>
        [DispIdAttribute(278)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_TheForkOpenOrder(
            [In()] int idPrzMTB,
            [In()] [MarshalAs(UnmanagedType.BStr)] string externalId);

        /// <summary>
        /// DispId 263 comes after 278 in declaration order, so the vtable slot follows position,
        /// not number.
        /// </summary>
        [DispIdAttribute(263)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ApriMyTableBooking();

	    /// <summary>
	    /// Like get_GloryDashboardStartPayment, it sends one Currency amount and returns a
	    /// GloryDashboardResponse wrapper.
	    /// </summary>
	    [DispIdAttribute(279)]
	    [SpecialNameAttribute()]
	    [return: MarshalAs(UnmanagedType.Interface)]
	    [MethodImplAttribute(MethodImplOptions.InternalCall)]
	    GloryDashboardResponse get_GloryDashboardAdjustPayment(
	        [In()] [MarshalAs(UnmanagedType.Currency)] decimal NewAmount);

        /// <summary>
        /// The CURRENCY return value becomes a decimal with at most four fractional digits.
        /// </summary>
        [DispIdAttribute(281)]
        [SpecialNameAttribute()]
        [return: MarshalAs(UnmanagedType.Currency)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        decimal get_TheForkCalcolaSconto(
            [In()] int OrderId,
            [In()] [MarshalAs(UnmanagedType.BStr)] string Table);

        /// <summary>
        /// Both identifiers cross as BSTR, while StatusCode crosses as a 32-bit int.
        /// </summary>
        [DispIdAttribute(283)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_DeliverectUpdateOrderStatus(
            [In()] [MarshalAs(UnmanagedType.BStr)] string OrderId,
            [In()] [MarshalAs(UnmanagedType.BStr)] string ReceiptId,
            [In()] int StatusCode);

        /// <summary>
        /// Sends a single string and returns nothing.
        /// </summary>
        [DispIdAttribute(285)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddPendingCoupon(
            [In()] [MarshalAs(UnmanagedType.BStr)] string CouponList);

        /// <summary>
        /// Turns one string argument into a 32-bit int result.
        /// </summary>
        [DispIdAttribute(284)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_EncodeTCode(
            [In()] [MarshalAs(UnmanagedType.BStr)] string sCode);

        /// <summary>
        /// Returns a Session interface wrapper for an int argument.
        /// </summary>
        [DispIdAttribute(286)]
	    [SpecialNameAttribute()]
	    [return: MarshalAs(UnmanagedType.Interface)]
	    [MethodImplAttribute(MethodImplOptions.InternalCall)]
	    Session get_SessionLinesStatus(
	            [In()] int ResourceId);

        /// <summary>
        /// Takes an int, a DATE and four strings and returns a string.
        /// </summary>
        [DispIdAttribute(287)]
        [SpecialNameAttribute()]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string get_SpiaggeitRegistrations(
            [In()] int IdPrenotazione,
            [In()] System.DateTime From,
            [In()] [MarshalAs(UnmanagedType.BStr)] string SpotType,
            [In()] [MarshalAs(UnmanagedType.BStr)] string SpotName,
            [In()] [MarshalAs(UnmanagedType.BStr)] string Surname,
            [In()] [MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// A read-only property whose getter alone carries InternalCall and the BSTR return
		/// marshaling. Although its DispId is 2, it is declared after the methods, so its vtable
		/// slot comes after theirs.
		/// </summary>
		[DispIdAttribute(2)]
		string Azienda { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispIdAttribute(3)]
		string Utente { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// The OLE DATE returned by the server is converted into a DateTime.
		/// </summary>
		[DispIdAttribute(5)]
		System.DateTime DataCorrente { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispIdAttribute(8)]
		int CopertoCorrente { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// The property has the same name as its type, which C# allows; here Mappa as a type still
		/// resolves to the interface type.
		/// </summary>
		[DispIdAttribute(10)]
		Mappa Mappa { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispIdAttribute(11)]
		string MappaToStr { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispIdAttribute(12)]
		Destinazioni Destinazioni { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Reading the property returns a Conto interface wrapper.
		/// </summary>
		[DispIdAttribute(13)]
		Conto Conto { [MethodImplAttribute(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Because this is the last declared member, its vtable slot is the final one, and any
		/// member added after it leaves every earlier slot unchanged.
		/// </summary>
		[DispIdAttribute(15)]
		[SpecialNameAttribute()]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		Tavolo get_Tavolo(
			[In()] int Codice);

    }
}
