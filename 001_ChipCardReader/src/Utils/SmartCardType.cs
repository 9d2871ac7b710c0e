using System;

namespace ChipCardReader.Utils
{
    /// <summary>
    /// Tipi di card supportati
    /// </summary>
    public enum SmartCardType
    {
        SLE_4442_5542,
        SLE_4432,
        GEMCLUB_MEMO,
        CardShopClub,
        Mifare,
        Transponder34,
    }

    public class SmartCardMapping
    {
        /// <summary>
        /// Posizione di un campo nella memoria della card
        /// </summary>
        public class SmartCardFieldInfo
        {
            public SmartCardFieldInfo(int offset, int length)
            {
                _Offset = offset;
                _Length = length;
            }

            private int _Offset;
            /// <summary>
            /// Indirizzo del primo byte del campo
            /// </summary>
            public int Offset
            {
                get { return _Offset; }
            }

            private int _Length;
            /// <summary>
            /// Numero di byte del campo
            /// </summary>
            public int Length
            {
                get { return _Length; }
            }
        }
    }
}
