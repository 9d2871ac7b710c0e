using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla maesub_horario
    /// </summary>
    [ActiveRecord("maesub_horario")]
    public class maesub_horario : ActiveRecordBase<maesub_horario>
    {
        private int _Subfamilia;
        private int _DiaSemana;
        private int _HoraInicio;
        private int _HoraFin;
        private int? _Bloqueado;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int Subfamilia
        {
            get { return _Subfamilia; }
            set { _Subfamilia = value; }
        }
 
        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int DiaSemana
        {
            get { return _DiaSemana; }
            set { _DiaSemana = value; }
        }
 
        /// <summary>
        /// Campo Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int HoraInicio
        {
            get { return _HoraInicio; }
            set { _HoraInicio = value; }
        }
 
        /// <summary>
        /// Campo Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int HoraFin
        {
            get { return _HoraFin; }
            set { _HoraFin = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? Bloqueado
        {
            get { return _Bloqueado; }
            set { _Bloqueado = value; }
        }
 
    }
}
