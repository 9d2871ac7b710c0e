/*
 * Maps the maefpg_ent_subfamilias table to pairs of integer idFormaPago and idSubfamilia. Both are
 * non-nullable, so a new instance holds 0 in each until set.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maefpg_ent_subfamilias")]
    public class maefpg_ent_subfamilias : ActiveRecordBase<maefpg_ent_subfamilias>
    {
        int _idFormaPago;
        int _idSubfamilia;

        [PropertyAttribute]
        public int idFormaPago
        { get { return _idFormaPago; } set { _idFormaPago = value; } }
        [PropertyAttribute]
        public int idSubfamilia
        { get { return _idSubfamilia; } set { _idSubfamilia = value; } }
    }
}
