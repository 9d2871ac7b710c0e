/*
 * Loads the MensajesCocina list offered for a ticket. Without a ticket it returns every stored
 * message ordered by text. With a ticket, the SQL keeps or drops messages tied to a dish type
 * according to that ticket's linticket and linsubticket_desglose rows, and prefixes their text
 * with a mark. Both paths end by appending one in-memory manual-message entry.
 */
using Castle.ActiveRecord;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("MensajesCocina")]
    public class MensajesCocina : ActiveRecordBase<MensajesCocina>
    {
        private int _idMensaje;
        [PrimaryKey(PrimaryKeyType.Native)]
        public int idMensaje
        {
            get { return _idMensaje; }
            set { _idMensaje = value; }
        }

        private string _Texto;
        [Property()]
        public string Texto
        {
            get { return _Texto; }
            set { _Texto = value; }
        }

        private int? _idTipoPlatoMarcar;
        [Property()]
        public int? idTipoPlatoMarcar
        {
            get { return _idTipoPlatoMarcar; }
            set { _idTipoPlatoMarcar = value; }
        }

        public static IList<MensajesCocina> GetMensajesCocina(cabticket ticket = null)
        {
            List<MensajesCocina> ret = null;
            string sql = "";
            if (ticket == null)
                sql = "select * from MensajesCocina order by Texto";
			else
			{
			    sql = "select m.idMensaje, m.idTipoPlatoMarcar, ";
                // Only a message whose dish type has a nonzero GrupoCocina, and whose group has a
                // row with ImpresoCocina set on this ticket, gets a prefix; every other message
                // keeps its stored text.
                sql += "case when m.idTipoPlatoMarcar != 0 and tp.GrupoCocina != 0 then ";
				sql += "\tcase when sum(isnull(linticket.ImpresoCocina, 0)) != 0 or sum(isnull(linsubticket_desglose.ImpresoCocina, 0)) != 0 then ";
				// A missing or midnight earliest HoraImpresionCocina yields the prefix "(*) ".
				sql += "\t\t\tcase when convert(varchar(10), isnull(min(linticket.HoraImpresionCocina), '00:00:00'), 108) = '00:00:00' then '(*) ' ";
				sql += "\t\t\t\telse '(-' + ";
				sql += "\t\t\t\t\tconvert(varchar(5),";
				// Elapsed minutes are taken as now minus the earliest HoraImpresionCocina,
				// formatted hh:mm:ss, then hours times 60 plus minutes. For example, 12:10 and now
				// 12:35 give "00:25:00", so 0 + 25 and the prefix "(-25m) ".
				sql += "\t\t\t\t\t\tconvert(int, left(convert(varchar(10), getdate() - isnull(min(linticket.HoraImpresionCocina), getdate()), 108), 2) * 60) + ";
				sql += "\t\t\t\t\t\tconvert(int, substring(convert(varchar(10), getdate() - isnull(min(linticket.HoraImpresionCocina), getdate()), 108), 4, 2)) ";
				sql += "\t\t\t\t\t) + 'm) ' end ";
				sql += "\telse ''  ";
				sql += "\tend + m.texto ";
				sql += "else m.texto ";
				sql += "end as Texto ";
				sql += "from MensajesCocina m ";
				sql += "left join TipoPlatos tp on tp.idTipoPlato=m.idTipoPlatoMarcar ";
				// tp_grupo widens the match to every dish type that shares the message's
				// GrupoCocina.
				sql += "left join TipoPlatos tp_grupo on tp.GrupoCocina=tp_grupo.GrupoCocina ";
				sql += "left join linticket on linticket.idTPV=" + ticket.ID.idTPV + " and linticket.idTicket=" + ticket.ID.idTicket + " and ";
				sql += "\t\t\t\t\t\tlinticket.Tipo_Plato=tp_grupo.idTipoPlato and ";
				sql += "\t\t\t\t\t\tlinticket.borrado=0 ";
				sql += "left join linsubticket_desglose on linsubticket_desglose.idTPV=" + ticket.ID.idTPV + " and ";
				sql += "\t\t\t\t\t\t\t\t\tlinsubticket_desglose.idTicket=" + ticket.ID.idTicket + " and ";
				sql += "\t\t\t\t\t\t\t\t\tlinsubticket_desglose.Tipo_Plato = tp_grupo.idTipoPlato ";
				sql += "group by m.idMensaje, m.idTipoPlatoMarcar, m.texto, tp.GrupoCocina ";
				// A grouped message survives only if its group's summed Cantidad on the ticket is
				// nonzero; an ungrouped message always passes through else 1.
				sql += "having case when m.idTipoPlatoMarcar != 0 and tp.GrupoCocina != 0 then ";
				sql += "     sum(isnull(linticket.Cantidad, 0) + isnull(linsubticket_desglose.cantidad, 0)) ";
				sql += "     else 1\t";
				sql += "\t end != 0 ";
				// Messages with a null or zero GrupoCocina sort last under 999, and ties sort by
				// text.
				sql += "order by case when isnull(tp.GrupoCocina, 0) = 0 then 999 else isnull(tp.GrupoCocina, 0) end, m.Texto";
			}
            ret = AccesoDatos.Query<MensajesCocina>(sql, "", false);

            // This entry, with id 0 and translated text, is added after the query's ordering, so
            // it ends the list in both branches.
            MensajesCocina m = new MensajesCocina();
            m._idMensaje = 0;
            m._Texto = AccesoDatos.Traduce("Mensaje manual");
            ret.Add(m);
            
            return ret;
        }
    }
}
