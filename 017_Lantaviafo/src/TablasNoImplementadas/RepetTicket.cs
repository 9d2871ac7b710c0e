/*
 * Castle ActiveRecord mapping of RepetTicket, with integer fields idDia, HoraInicio and HoraFin
 * and two optional ints, Tickets and Repetir.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class RepetTicket : ActiveRecordBase<RepetTicket>
    {
        #region Private Fields

        private int _idDia;
        /// <summary>
        /// HoraInicio and HoraFin are ints rather than TimeSpan or DateTime, so they are stored and
        /// compared as plain numbers, and nothing here keeps HoraInicio below HoraFin.
        /// </summary>
        private int _HoraInicio;
        private int _HoraFin;
        /// <summary>
        /// Tickets and Repetir may each be null independently, and a new instance starts with both
        /// null.
        /// </summary>
        private int? _Tickets;
        private int? _Repetir;

        #endregion

        #region Public Properties

        [Property]
        public int idDia
        {
            get { return _idDia; }
            set { _idDia = value; }
        }

        [Property]
        public int HoraInicio
        {
            get { return _HoraInicio; }
            set { _HoraInicio = value; }
        }

        [Property]
        public int HoraFin
        {
            get { return _HoraFin; }
            set { _HoraFin = value; }
        }

        [Property]
        public int? Tickets
        {
            get { return _Tickets; }
            set { _Tickets = value; }
        }

        [Property]
        public int? Repetir
        {
            get { return _Repetir; }
            set { _Repetir = value; }
        }

        #endregion

    }
}
