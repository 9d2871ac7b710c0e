/*
 * Maps CobroSolo_Tickets rows carrying idTicket, idTPV, idLinea, idArticulo and Precio. All
 * properties are non-nullable, so a NULL column value cannot be assigned to them.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CobroSolo_Tickets")]
    public class CobroSolo_Tickets : ActiveRecordBase<CobroSolo_Tickets>
    {
        [Property] public int idRegistro { get; set; }

        [Property] public int idTicket { get; set; }

        [Property] public int idTPV { get; set; }

        [Property] public int idLinea { get; set; }

        [Property] public int idArticulo { get; set; }

        [Property] public decimal Precio { get; set; }

        [Property] public int Servido { get; set; }

        /// <summary>
        /// Servido and Enviado are ints, not bools, and hold 0 on a new object until set.
        /// </summary>
        [Property] public int Enviado { get; set; }

    }
}
