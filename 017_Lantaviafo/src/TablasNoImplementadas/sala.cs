/*
 * Maps the sala table: an id, a description, an optional tariff id, image text and type text, with
 * persistence supplied by ActiveRecordBase<sala>.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("sala")]
    public class sala : ActiveRecordBase <sala>
    {
        private int _idSala;
        private string _Descripcion;
        /// <summary>
        /// idTarifa is a bare nullable id with no mapped relation, so loading a sala never loads a
        /// tariff row and null is allowed.
        /// </summary>
        private int? _idTarifa;
        private string _Imagen;
        private string _Tipo;

        [Property]
        public int idSala { get { return _idSala; } set { _idSala = value; } }
        [Property]
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }
        [Property]
        public int? idTarifa { get { return _idTarifa; } set { _idTarifa = value; } }
        [Property]
        public string Imagen { get { return _Imagen; } set { _Imagen = value; } }
        [Property]
        public string Tipo { get { return _Tipo; } set { _Tipo = value; } }
    }
}
