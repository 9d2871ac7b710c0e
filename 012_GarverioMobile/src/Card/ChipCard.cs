using System;
using ChipCardReader;
using ChipCardReader.Utils;

namespace Garverio.Mobile.Card
{
    /// <summary>
    /// Lettore di smartcard del terminale (libreria ChipCardReader): legge il codice della card dal campo
    /// ReadInfos della sua memoria e lo passa a chi è in ascolto su OnNewRead
    /// </summary>
    public class ChipCard
    {
        public delegate void DelChipCardNewRead(string read);

        public event DelChipCardNewRead OnNewRead;

        private bool _enable;
        private SmartCardType _cardType = SmartCardType.Mifare;
        private ChipCardRd.ChipCardReaderType _cardRdType = ChipCardRd.ChipCardReaderType.ACS;
        private SmartCardMapping.SmartCardFieldInfo _readInfos = new SmartCardMapping.SmartCardFieldInfo(32, 2);
        private ChipCardRd _reader;

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public SmartCardType CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        public ChipCardRd.ChipCardReaderType CardRdType
        {
            get { return _cardRdType; }
            set { _cardRdType = value; }
        }

        public SmartCardMapping.SmartCardFieldInfo ReadInfos
        {
            get { return _readInfos; }
            set { _readInfos = value; }
        }

        /// <summary>
        /// Tipi di card gestiti dal terminale, nell'ordine della lista di MobileConfig
        /// </summary>
        public static string[] GetSmartCardsType()
        {
            return new string[] { SmartCardType.CardShopClub.ToString(), SmartCardType.Mifare.ToString(), SmartCardType.Transponder34.ToString() };
        }

        /// <summary>
        /// Memoria su cui il lettore legge il tipo di card: la card club è una SLE4442/5542 (codice dopo i 32 byte protetti),
        /// le altre si leggono come SLE4432, senza codice segreto
        /// </summary>
        private static SmartCardType GetMemoryCardType(SmartCardType cardType)
        {
            switch (cardType)
            {
                case SmartCardType.CardShopClub:
                    return SmartCardType.SLE_4442_5542;
                case SmartCardType.Mifare:
                case SmartCardType.Transponder34:
                    return SmartCardType.SLE_4432;
                default:
                    return cardType;
            }
        }

        /// <summary>
        /// Legge la card presente nel lettore; restituisce una stringa vuota se non c'è nessuna card
        /// </summary>
        public string SimpleRead()
        {
            Free();
            _reader = new ChipCardRd();
            try
            {
                _reader.Initialize();
                if (!_reader.IsCardPresent())
                    return "";

                _reader.Connect(_cardRdType, GetMemoryCardType(_cardType), "");
                string read = _reader.ReadString(_readInfos.Offset, _readInfos.Length);
                _reader.Disconnect();
                return read;
            }
            finally
            {
                Free();
            }
        }

        /// <summary>
        /// Cerca una card nel lettore e, se abilitato, notifica la lettura
        /// </summary>
        public void TryToRead()
        {
            string read = SimpleRead();
            if (read != "" && _enable && OnNewRead != null)
                OnNewRead(read);
        }

        /// <summary>
        /// Rilascia il lettore
        /// </summary>
        public void Free()
        {
            if (_reader != null)
            {
                if (_reader.ConnectionActive)
                    _reader.Disconnect();
                else
                    _reader.Release();
                _reader = null;
            }
        }
    }
}
