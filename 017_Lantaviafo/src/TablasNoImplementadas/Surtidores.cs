/*
 * Maps the Surtidores table: each row has an id and a description, optional sala, table and
 * article ids, and chip-port settings. The room link is a bare idSala value, which matches
 * sala.idSala by value only.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("Surtidores")]
    public class Surtidores : ActiveRecordBase <Surtidores>
    {
        private int _idSurtidor;
        private string _Descripcion;
        private int? _idSala;
        private int? _idMesa;
        private int? _idArticulo;
        /// <summary>
        /// The port number and the address text are separate nullable columns, so either may be set
        /// without the other, and nothing here combines them.
        /// </summary>
        private int? _puerto_chip;
        private string _ip_puerto_chip;

        [Property]
        public int idSurtidor { get { return _idSurtidor; } set { _idSurtidor = value; } }
        [Property]
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }
        [Property]
        public int? idSala { get { return _idSala; } set { _idSala = value; } }
        [Property]
        public int? idMesa { get { return _idMesa; } set { _idMesa = value; } }
        [Property]
        public int? idArticulo { get { return _idArticulo; } set { _idArticulo = value; } }
        [Property]
        public int? puerto_chip { get { return _puerto_chip; } set { _puerto_chip = value; } }
        [Property]
        public string ip_puerto_chip { get { return _ip_puerto_chip; } set { _ip_puerto_chip = value; } }
    }
}
