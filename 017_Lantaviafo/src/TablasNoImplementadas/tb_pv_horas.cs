/*
 * Maps rows of tb_pv_horas, each tying an idPV and a DiaSemana to an HoraInicio–HoraFin span and a
 * Tarifa, all as non-nullable ints. No range is checked, so a row whose HoraInicio is greater than
 * its HoraFin is stored as given, and any lookup by time must handle it.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("tb_pv_horas")]
    public class tb_pv_horas: ActiveRecordBase<tb_pv_horas>
    {
        private int _idRegistro;
        [Property]
        public int idRegistro
        {
            get { return _idRegistro; }
            set { _idRegistro = value; }
        }

        private int _idPV;
        [Property]
        public int idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }

        private int _DiaSemana;
        [Property]
        public int DiaSemana
        {
            get { return _DiaSemana; }
            set { _DiaSemana = value; }
        }


        private int _HoraInicio;
        [Property]
        public int HoraInicio
        {
            get { return _HoraInicio; }
            set { _HoraInicio = value; }
        }


        private int _HoraFin;
        [Property]
        public int HoraFin
        {
            get { return _HoraFin; }
            set { _HoraFin = value; }
        }


        /// <summary>
        /// Tarifa here is a plain int, unlike the Nullable&lt;int&gt; Tarifa in tb_pv, so an unset
        /// value saves as 0.
        /// </summary>
        private int _Tarifa;
        [Property]
        public int Tarifa
        {
            get { return _Tarifa; }
            set { _Tarifa = value; }
        }
    }
}
