/*
 * Castle ActiveRecord mapping of Pq_Clientes, holding a text idCodigo and six more text columns,
 * all exposed as string properties that pass values straight through.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class Pq_Clientes : ActiveRecordBase<Pq_Clientes>
    {
        #region Private Fields

        /// <summary>
        /// idCodigo is a string here and in Pq_Entradas and Pq_Movimientos too, so matching rows
        /// across those classes in C# with == is ordinal and needs the text to be equal character
        /// for character, including case and any padding.
        /// </summary>
        private string _idCodigo;
        private string _Nombre;
        private string _NombrePadre;
        private string _NombreMadre;
        /// <summary>
        /// Every field is a reference type, so any of them may be null on a new instance or after a
        /// load, and no setter trims, validates or rejects a value.
        /// </summary>
        private string _Direccion;
        private string _Poblacion;
        private string _Telefono;

        #endregion

        #region Public Properties

        [Property]
        public string idCodigo
        {
            get { return _idCodigo; }
            set { _idCodigo = value; }
        }

        [Property]
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        [Property]
        public string NombrePadre
        {
            get { return _NombrePadre; }
            set { _NombrePadre = value; }
        }

        [Property]
        public string NombreMadre
        {
            get { return _NombreMadre; }
            set { _NombreMadre = value; }
        }

        [Property]
        public string Direccion
        {
            get { return _Direccion; }
            set { _Direccion = value; }
        }

        [Property]
        public string Poblacion
        {
            get { return _Poblacion; }
            set { _Poblacion = value; }
        }

        [Property]
        public string Telefono
        {
            get { return _Telefono; }
            set { _Telefono = value; }
        }

        #endregion

    }
}
