/*
 * Maps the maepv_horario table to rows of idPV, DiaSemana, HoraInicio, HoraFin and an optional
 * Bloqueado, in the same layout as maefpg_horario but keyed by idPV.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maepv_horario")]
    public class maepv_horario : ActiveRecordBase<maepv_horario>
    {
        int _idPV;
        int _DiaSemana;
        /// <summary>
        /// HoraInicio and HoraFin are unchecked ints, so their order and range depend only on what
        /// callers write.
        /// </summary>
        int _HoraInicio;
        int _HoraFin;
        int? _Bloqueado;

        [PropertyAttribute]
        public int idPV
        { get { return _idPV; } set { _idPV = value; } }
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
