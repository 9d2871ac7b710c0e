/*
 * Maps TicketsIdentificativosFormatos rows, each pairing an int idFormato with its
 * TextoTicketIdentificativo text, which is stored and returned unchanged.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("TicketsIdentificativosFormatos")]
    public class TicketsIdentificativosFormatos : ActiveRecordBase<TicketsIdentificativosFormatos>
    {
        private int _idFormato;
        [Property]
        public int idFormato
        {
            get { return _idFormato; }
            set { _idFormato = value; }
        }


        /// <summary>
        /// The mapping sets no length for this text, so the column's size is its only limit.
        /// </summary>
        private string _TextoTicketIdentificativo;
        [Property]
        public string TextoTicketIdentificativo
        {
            get { return _TextoTicketIdentificativo; }
            set { _TextoTicketIdentificativo = value; }
        }
    }
}
