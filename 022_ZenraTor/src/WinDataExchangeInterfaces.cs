/*
 * Defines the COM contract: IWin32DataExchange carries the host's calls into the exchange object,
 * while IReceivedData is the dispatch interface through which its events reach COM sinks. Both are
 * IDispatch-only, so callers bind by DispId, and those values must stay stable once hosts use
 * them. LogType is a flags enum passed through to the connection's logging.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenraTor
{
    [GuidAttribute("D7A49063-0DB7-43c5-871A-6AE0066C3E90")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReceivedData
    {
        /// <summary>
        /// These DispIds are matched to the events of the same name raised by Win32DataExchange.
        /// </summary>
        [DispId(1)]
        void OnReceivedData(string strData);

        [DispId(2)]
        void OnHermesPowerOn(int serialNo, string strTele);

        [DispId(3)]
        void OnReceivedCMDBlock(int serialNo, int service, int id, string data);

        [DispId(4)]
        void OnValueChanged(string type, string elementID, string value);
    }

    [GuidAttribute("1ED342D7-45D3-4330-B629-94456A479B90")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWin32DataExchange
    {
        /// Comm
        [DispId(1)]
        bool Send(string strInitData);
        [DispId(2)]
        void DisconnectAll();

        /// ResourcesDownload
        [DispId(3)]
        void DownloadResources(int serialNo, string resourcePath);

        /// <summary>
        /// Hermes specific
        /// </summary>
        [DispId(4)]
        void SendHermesServiceData(int serialNo, int service, string data);

        [DispId(5)]
        void SendHermesData(int serialNo, int service, int ctrlID, string data);

        [DispId(7)]
        void TransmitHermesData(int serialNo);
        [DispId(8)]
        void HermesEnableAutomaticStartSessionResponse(int enable);
    
        /// Logging
        [DispId(9)]
        void SetLogging(LogType logType);

        [DispId(10)]
        string LogDirectory { get; set; }

        [DispId(11)]
        void Log(string message);

        /// <summary>
        /// Events are declared for .NET callers; COM hosts receive them through IReceivedData
        /// instead.
        /// </summary>
        event ReceivedDataDelegate OnReceivedData;
        event HermesPowerOnDelegate OnHermesPowerOn;
        event OnReceivedCMDBlockDelegate OnReceivedCMDBlock;
        event OnValueChangedDelegat OnValueChanged;
    }

    /// <summary>
    /// Values combine bitwise, so Communication | Function gives 3 and enables both.
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum LogType
    {
        None = 0,
        Communication = 1,
        Function = 2,
    }
}
