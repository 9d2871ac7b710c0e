/*
 * Maps the clientes table to one wide record per row, holding name, tax address, contact, pricing
 * and card fields, loaded and saved through ActiveRecordBase<clientes>. Only idCliente and
 * idEmpresa are non-nullable value types. Every string and nullable column may come back null, so
 * callers check before use.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("clientes")]
    public class clientes : ActiveRecordBase<clientes>
    {
        [Property] public int idCliente { get; set; }

        [Property] public int idEmpresa { get; set; }

        [Property] public string Nombre { get; set; }

        /// <summary>
        /// tar_pvp, tar_detall and tarifa_front are separate nullable ints, and nothing here links
        /// them to each other or to pvp_detall.
        /// </summary>
        [Property] public int? tar_pvp { get; set; }

        [Property] public int? tar_detall { get; set; }

        [Property] public string pvp_detall { get; set; }

        /// <summary>
        /// Dto is decimal?, so a null value stays distinct from zero.
        /// </summary>
        [Property] public decimal? Dto { get; set; }

        [Property] public string NombreFiscal { get; set; }

        [Property] public string DireccionFiscal { get; set; }

        [Property] public string Poblacion { get; set; }

        [Property] public string cPostal { get; set; }

        [Property] public string Provincia { get; set; }

        [Property] public string nif { get; set; }

        [Property] public string Telef { get; set; }

        [Property] public int? vip { get; set; }

        /// <summary>
        /// enviado is bool? while enviar below is int?, so the two columns are read and set with
        /// different types.
        /// </summary>
        [Property] public bool? enviado { get; set; }

        [Property] public int? tipo_vip { get; set; }

        [Property] public string Foto { get; set; }

        [Property] public int? tarifa_front { get; set; }

        [Property] public string Contacto { get; set; }

        [Property] public string Observ { get; set; }

        [Property] public string TarjProximidad { get; set; }

        [Property] public string TextoTicket { get; set; }

        [Property] public string TipoFactura { get; set; }

        [Property] public string Pais { get; set; }

        [Property] public int? enviar { get; set; }

        [Property] public string sexo { get; set; }

        [Property] public string movil { get; set; }

        [Property] public int? idPais_nacionalidad { get; set; }

        [Property] public int? tipo_cliente { get; set; }

        [Property] public string licencia { get; set; }

        [Property] public string matricula { get; set; }

    }
}
