namespace Garverio.ECR {
	/// <summary>
	/// Specifica il tipo di registratore di cassa.
	/// </summary>
	public enum ECRType {
		/// <summary>
		/// Tipo di registratore di cassa sconosciuto.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Registratore di cassa virtuale.
		/// </summary>
		Virtual = 1,
		/// <summary>
		/// Registratore di cassa: Ditron.
		/// </summary>
		Ditron,
		/// <summary>
		/// Registratore di cassa: EpsonFP/ Printer Controller Base.
		/// </summary>
		EpsonFP,
		/// <summary>
		/// Registratore di cassa: EpsonFP 90.
		/// </summary>
		EpsonFP90,
		/// <summary>
		/// Registratore di cassa: ELA.
		/// </summary>
		Ela,
		/// <summary>
		/// Registratore di cassa: Logic.
		/// </summary>
		Logic,
		/// <summary>
		/// Registratore di cassa: Sarema.
		/// </summary>
		Sarema,
		/// <summary>
		/// Registratore di cassa: Fasy.
		/// </summary>
		Fasy,
		/// <summary>
		/// Registratore di cassa: Micrelec.
		/// </summary>
		Micrelec,
		/// <summary>
		/// Registratore di cassa: Italiana Macchi.
		/// </summary>
		ItalianaMacchi,
		/// <summary>
		/// Registratore di cassa: RCH.
		/// </summary>
		RCH,
		/// <summary>
		/// Registratore di cassa: CustomProtocol.
		/// </summary>
		Custom,
		/// <summary>
		/// Registratore di cassa: DataProcessHugin.
		/// </summary>
		DataProcess,
		/// <summary>
		/// Registratore di cassa: Sweda/Mikropos.
		/// </summary>
		SwedaMikroPos,
		/// <summary>
		/// Registratore di cassa: CustomProtocolEthernet.
		/// </summary>
		CustomEthernet,
		/// <summary>
		/// Registratore di cassa: ECRCustomDLL.
		/// </summary>
		CustomDLL,
		/// <summary>
		/// Registratore di cassa: Ecr3IDLL.
		/// </summary>
		Ecr3IDLL,
		/// <summary>
		/// Registratore di cassa: ECRISwingDLL.
		/// </summary>
		EcrISwingDLL,
		/// <summary>
		/// Registratore di cassa: EpsonWS.
		/// </summary>
		EpsonWS
	}
}
