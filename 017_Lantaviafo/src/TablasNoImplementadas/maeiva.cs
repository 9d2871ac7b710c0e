/*
 * Maps the maeiva table to an entity keyed by an integer codigo, holding two pairs of nullable
 * decimals (iva_antes/rec_antes and iva_despues/rec_despues) alongside a nullable fecha.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeiva")]
    public class maeiva : ActiveRecordBase<maeiva>
    {
        int _codigo;
        /// <summary>
        /// decimal? lets each rate be NULL independently. The class stores both pairs and the date
        /// side by side and does no selection between them, so any choice based on fecha is left to
        /// the caller.
        /// </summary>
        decimal? _iva_antes
        , _rec_antes;
        DateTime? _fecha;
        decimal? _iva_despues
        , _rec_despues;

        [PropertyAttribute]
        public int codigo
        { get { return _codigo; } set { _codigo = value; } }
        [PropertyAttribute]
        public decimal? iva_antes
        { get { return _iva_antes; } set { _iva_antes = value; } }
        [PropertyAttribute]
        public decimal? rec_antes
        { get { return _rec_antes; } set { _rec_antes = value; } }
        [PropertyAttribute]
        public DateTime? fecha
        { get { return _fecha; } set { _fecha = value; } }
        [PropertyAttribute]
        public decimal? iva_despues
        { get { return _iva_despues; } set { _iva_despues = value; } }
        [PropertyAttribute]
        public decimal? rec_despues
        { get { return _rec_despues; } set { _rec_despues = value; } }

    }
}
