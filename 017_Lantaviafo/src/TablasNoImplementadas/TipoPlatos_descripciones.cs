/*
 * Maps TipoPlatos_descripciones rows, each giving the Descripcion of one idTipoPlato in one
 * idIdioma.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("TipoPlatos_descripciones")]
    public class TipoPlatos_descripciones : ActiveRecordBase<TipoPlatos_descripciones>
    {
        private int _idTipoPlato;
        [Property]
        public int idTipoPlato
        {
            get { return _idTipoPlato; }
            set { _idTipoPlato = value; }
        }


        private int _idIdioma;
        [Property]
        public int idIdioma
        {
            get { return _idIdioma; }
            set { _idIdioma = value; }
        }


        /// <summary>
        /// Nothing here enforces one row per idTipoPlato and idIdioma pair. Descripcion is also
        /// null on a new object until set, so readers must cope with duplicate rows and null text.
        /// </summary>
        private string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }
}
