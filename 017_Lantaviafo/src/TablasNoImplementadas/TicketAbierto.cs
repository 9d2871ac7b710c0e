/*
 * Maps TicketAbierto rows, each just an idTPV and idTicket pair. Unlike the other ticket tables it
 * has no idEmpresa or idRestaurante, so rows can be matched to tickets by these two values only.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("TicketAbierto")]
    public class TicketAbierto : ActiveRecordBase<TicketAbierto>
    {
        private int _idTPV;
        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }


        private int _idTicket;
        [Property]
        public int idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }
    }
}
