/*
 * Maps the maeInvLocal table through Castle ActiveRecord to an entity with one integer column,
 * codigo, read and written unchanged.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeInvLocal")]
    public class maeInvLocal : ActiveRecordBase<maeInvLocal>
    {
        int _codigo;

        [PropertyAttribute]
        public int codigo
        { get { return _codigo; } set { _codigo = value; } }
    }
}
