using System;

namespace ChipCardReader.Utils
{
    /// <summary>
    /// Esito di un comando inviato al lettore o alla card
    /// </summary>
    public enum CommandResponseType
    {
        Success,
        // I metodi pubblici accettano l'esito Info, quelli privati rispondono Success: sono lo stesso esito
        Info = Success,
        Error,
    }

    /// <summary>
    /// Parte della risposta APDU da leggere
    /// </summary>
    public enum ResponseDataType
    {
        SW,
        ReadResponse,
        CheckPIN,
        ErrCnt,
        ProtMemory,
    }

    /// <summary>
    /// Risposta di un comando: esito, codice restituito dal lettore e messaggio
    /// </summary>
    public class CommandResponse
    {
        public CommandResponse(CommandResponseType type, int code)
            : this(type, code, "")
        {
        }

        public CommandResponse(CommandResponseType type, int code, string message)
        {
            _Type = type;
            _Code = code;
            _Message = message;
        }

        private CommandResponseType _Type;
        public CommandResponseType Type
        {
            get { return _Type; }
        }

        private int _Code;
        public int Code
        {
            get { return _Code; }
        }

        private string _Message;
        public string Message
        {
            get { return _Message; }
        }
    }
}
