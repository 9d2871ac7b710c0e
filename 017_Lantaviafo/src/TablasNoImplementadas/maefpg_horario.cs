/*
 * Maps the maefpg_horario table to rows of idFormaPago, DiaSemana, HoraInicio, HoraFin and an
 * optional Bloqueado value, each a plain property over its field.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maefpg_horario")]
    public class maefpg_horario : ActiveRecordBase<maefpg_horario>
    {
        int _idFormaPago;
        int _DiaSemana;
        /// <summary>
        /// HoraInicio and HoraFin are plain ints with no range or ordering check. A HoraFin below
        /// HoraInicio, or a DiaSemana outside any expected range, is stored as given.
        /// </summary>
        int _HoraInicio;
        int _HoraFin;
        /// <summary>
        /// Bloqueado is the only nullable field, so it reads as null when the column is empty.
        /// </summary>
        int? _Bloqueado;

        [PropertyAttribute]
        public int idFormaPago
        { get { return _idFormaPago; } set { _idFormaPago = value; } }
        [PropertyAttribute]
        public int DiaSemana
        { get { return _DiaSemana; } set { _DiaSemana = value; } }
        [PropertyAttribute]
        public int HoraInicio
        { get { return _HoraInicio; } set { _HoraInicio = value; } }
        [PropertyAttribute]
        public int HoraFin
        { get { return _HoraFin; } set { _HoraFin = value; } }
        [PropertyAttribute]
        public int? Bloqueado
        { get { return _Bloqueado; } set { _Bloqueado = value; } }
    }
}
