/*
 * Maps cantidad_ingresar rows, which carry idEmpresa, idRestaurante, idTPV, Fecha, Sesion and
 * idCajon columns plus two nullable amounts.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("cantidad_ingresar")]
    public class cantidad_ingresar : ActiveRecordBase<cantidad_ingresar>
    {
        [Property] public int idEmpresa { get; set; }

        [Property] public int idRestaurante { get; set; }

        [Property] public int idTPV { get; set; }

        [Property] public DateTime Fecha { get; set; }

        [Property] public int Sesion { get; set; }

        [Property] public int idCajon { get; set; }

        /// <summary>
        /// These amounts are double here, while other tables use decimal, so combining them needs
        /// an explicit conversion.
        /// </summary>
        [Property] public double? Ingresar { get; set; }

        [Property] public double? CambioDiaSiguiente { get; set; }

        /// <summary>
        /// This is a nullable int, while enviado in clientes is bool?.
        /// </summary>
        [Property] public int? enviado { get; set; }

    }
}
