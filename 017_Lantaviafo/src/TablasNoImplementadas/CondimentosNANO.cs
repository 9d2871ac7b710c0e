/*
 * Maps CondimentosNANO rows that pair Grupo, PLU and condimento ints with a nullable decimal
 * Incremento.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CondimentosNANO")]
    public class CondimentosNANO : ActiveRecordBase<CondimentosNANO>
    {
        [Property] public int Grupo { get; set; }

        [Property] public int PLU { get; set; }

        [Property] public int condimento { get; set; }

        /// <summary>
        /// A null Incremento stays distinct from zero.
        /// </summary>
        [Property] public decimal? Incremento { get; set; }

    }
}
