/*
 * Maps mesas rows, each keyed by idMesa and idSala, and serves them from a static array loaded
 * once. FindAll fills the array on first use. Find, FindByID and TryFind search that array in
 * memory rather than querying by key, so a lookup returns an instance shared with every other
 * caller.
 */
using System;
using Castle.ActiveRecord;
using System.Linq;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("mesas")]
    public class mesas: ActiveRecordBase<mesas>
    {
        [CompositeKey]
        public mesasPk ID { get { return _ID; } set { _ID = value; } }

        private mesasPk _ID;	
        private int _idSala;
        private string _Descripcion;
        private int? _idPV;
        private int? _capacidad;
        private int? _capacidad_max;
        private int? _capacidad_min;

        private string _TarjProximidad;
        private string _NoEnviarLineas;
        private int? _TipoMesas;
        private string _observaciones_pie_ticket;

	/// <summary>
	/// NHibernate loads idSala but leaves it out of inserts and updates; the composite key also
	/// carries idSala.
	/// </summary>
	[Property(Insert = false, Update = false)]
        public int idSala { get { return _idSala; } set { _idSala = value; } }
	[Property()]
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }
	[Property()]
        public int? idPV { get { return _idPV; } set { _idPV = value; } }
	[Property()]
        public int? capacidad { get { return _capacidad; } set { _capacidad = value; } }
        [Property()]
        public int? capacidad_max { get { return _capacidad_max; } set { _capacidad_max = value; } }
        [Property()]
        public int? capacidad_min { get { return _capacidad_min; } set { _capacidad_min = value; } }
        [Property()]
        public string TarjProximidad { get { return _TarjProximidad; } set { _TarjProximidad = value; } }
        [Property()]
        public string NoEnviarLineas { get { return _NoEnviarLineas; } set { _NoEnviarLineas = value; } }
        [Property()]
        public int? TipoMesas { get { return _TipoMesas; } set { _TipoMesas = value; } }
        [Property()]
        public string observaciones_pie_ticket { get { return _observaciones_pie_ticket; } set { _observaciones_pie_ticket = value; } }
        
        /// <summary>
        /// Once filled, FindAll returns this same array; nothing in this class clears it.
        /// </summary>
        static mesas[] _mesas = null;

        public static mesas[] FindAll()
        {
            if (_mesas!=null) return _mesas;

            // The inner join keeps only rows whose idPV matches a tb_pv row, so the others are
            // absent from every lookup.
            string sql = @"select mesas.* 
                           from mesas
                           inner join tb_pv on mesas.idPV=tb_pv.idPV
                           order by mesas.idsala, mesas.idMesa, mesas.descripcion";
            _mesas = AccesoDatos.Query<mesas>(sql, "", false).ToArray();

            return _mesas;
        }
        /// <summary>
        /// Builds a key from the two ids and delegates to Find, so it throws when no row matches.
        /// </summary>
        public static mesas FindByID(int idSala, int idMesa)
        {
            mesasPk ID = new mesasPk();
            ID.idSala = idSala;
            ID.idMesa = idMesa;
            return Find(ID);
        }
        /// <summary>
        /// First throws InvalidOperationException when no cached row matches; callers that want
        /// null use TryFind.
        /// </summary>
        public static mesas Find(mesasPk ID)
        {
            // The returned object is the cached one, so changes made to it show up in later
            // lookups.
            var mesa = FindAll().Where(m => m._ID.idMesa == ID.idMesa && m.ID.idSala == ID.idSala).First();

            return mesa;
        }

        /// <summary>
        /// Turns any exception from Find, including a failed load in FindAll, into null.
        /// </summary>
        public static mesas TryFind(mesasPk ID)
        {
            try
            {
                return Find(ID);
            }
            catch(System.Exception)
            {
                return null;
            }
        }

        [Serializable]
        public class mesasPk
        {
            public override string ToString()
            {
                // Formats idMesa before idSala, for example mesas:4:2 for idMesa 4 and idSala 2.
                return string.Join(":", new[] { "mesas", 
                    idMesa.ToString(),
                    idSala.ToString()});
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if ((obj == null) || (obj.GetType() != GetType())) return false;
                mesasPk p = (mesasPk)obj;

                return ((idMesa == p.idMesa) && (idSala == p.idSala));
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // XOR of both ids: equal keys hash alike, and (4, 2) and (2, 4) collide but
                    // are not equal.
                    return idMesa.GetHashCode() ^
                           idSala.GetHashCode();
                }
            }

            [KeyProperty]
            public int idMesa { get; set; }
            [KeyProperty]
            public int idSala { get; set; }
        }
    }
}
