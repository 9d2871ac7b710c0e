/*
 * Maps CodBarras_Invitacion rows that tie idTarjeta, idLocal, idInvitacion and session values to a
 * Mod26 string, with nullable Entrada and idTPV.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CodBarras_Invitacion")]
    public class CodBarras_Invitacion : ActiveRecordBase<CodBarras_Invitacion>
    {
        [Property] public int idTarjeta { get; set; }

        [Property] public int idLocal { get; set; }

        [Property] public int idInvitacion { get; set; }

        /// <summary>
        /// FecSesion is an int, not a DateTime, unlike the date columns in other tables.
        /// </summary>
        [Property] public int FecSesion { get; set; }

        [Property] public int idSesion { get; set; }

        [Property] public string Mod26 { get; set; }

        [Property] public int? Entrada { get; set; }

        [Property] public int? idTPV { get; set; }

    }
}
