/*
 * Maps the maeprom_compra_diaria_cliente table to one entity per recorded line. It identifies
 * client, promotion and date, then the company, restaurante, TPV, ticket and line it came from,
 * plus optional article, time, waiter and sending state. All properties are plain pass-throughs
 * over their fields.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeprom_compra_diaria_cliente")]
    public class maeprom_compra_diaria_cliente : ActiveRecordBase<maeprom_compra_diaria_cliente>
    {
        int _idCliente;
        int _idPromocion;
        /// <summary>
        /// fecha is a non-nullable DateTime, so a new instance holds DateTime.MinValue until it is
        /// assigned. Hora is a separate nullable field, so date and time are not combined here.
        /// </summary>
        DateTime _fecha;
        int? _comprado;
        int? _idArticulo;
        /// <summary>
        /// idEmpresa, idRestaurante, idTPV, idTicket and idLinea are non-nullable ints that default
        /// to 0. Together they point at a ticket line, but no link to another entity is mapped.
        /// </summary>
        int _idEmpresa;
        int _idRestaurante;
        int _idTPV;
        int _idTicket;
        int _idLinea;
        DateTime? _Hora;
        int? _idCamarero;
        /// <summary>
        /// enviado and fecha_real_envio are both nullable and set independently. Nothing ties a
        /// non-null enviado to a filled fecha_real_envio.
        /// </summary>
        int? _enviado;
        DateTime? _fecha_real_envio;

        [PropertyAttribute]
        public int idCliente
        { get { return _idCliente; } set { _idCliente = value; } }
        [PropertyAttribute]
        public int idPromocion
        { get { return _idPromocion; } set { _idPromocion = value; } }
        [PropertyAttribute]
        public DateTime fecha
        { get { return _fecha; } set { _fecha = value; } }
        [PropertyAttribute]
        public int? comprado
        { get { return _comprado; } set { _comprado = value; } }
        [PropertyAttribute]
        public int? idArticulo
        { get { return _idArticulo; } set { _idArticulo = value; } }
        [PropertyAttribute]
        public int idEmpresa
        { get { return _idEmpresa; } set { _idEmpresa = value; } }
        [PropertyAttribute]
        public int idRestaurante
        { get { return _idRestaurante; } set { _idRestaurante = value; } }
        [PropertyAttribute]
        public int idTPV
        { get { return _idTPV; } set { _idTPV = value; } }
        [PropertyAttribute]
        public int idTicket
        { get { return _idTicket; } set { _idTicket = value; } }
        [PropertyAttribute]
        public int idLinea
        { get { return _idLinea; } set { _idLinea = value; } }
        [PropertyAttribute]
        public DateTime? Hora
        { get { return _Hora; } set { _Hora = value; } }
        [PropertyAttribute]
        public int? idCamarero
        { get { return _idCamarero; } set { _idCamarero = value; } }
        [PropertyAttribute]
        public int? enviado
        { get { return _enviado; } set { _enviado = value; } }
        [PropertyAttribute]
        public DateTime? fecha_real_envio
        { get { return _fecha_real_envio; } set { _fecha_real_envio = value; } }
    }
}
