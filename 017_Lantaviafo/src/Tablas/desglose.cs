/*
 * Maps the desglose table through ActiveRecord, keyed by a composite of group id and article id,
 * with an optional order and scan code for each pair. The nested key class supplies value equality
 * and hashing for NHibernate's composite-key handling.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;

namespace Lantavia.fo.Tablas
{
	[ActiveRecord("desglose")]
    public class desglose : ActiveRecordBase<desglose>
    {
        [Serializable]
        public class desglosePk
        {
            [KeyProperty]
            public Int32 idGrupo { get; set; }

            [KeyProperty]
            public Int32 idArticulo { get; set; }

            /// <summary>
            /// Gives for example 4:17 for idGrupo 4 and idArticulo 17. Unlike the LimiteMenus key,
            /// it adds no table-name prefix.
            /// </summary>
            public override string ToString()
            {
                return String.Join(":", new String[] { idGrupo.ToString(), 
                    idArticulo.ToString() });
            }

            /// <summary>
            /// Only an object of exactly the same runtime type with equal idGrupo and idArticulo
            /// counts as equal.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (obj == this)
                    return true;
                if ((obj == null) || (obj.GetType() != GetType()))
                    return false;

                desglosePk e = (desglosePk)obj;
                return idGrupo == e.idGrupo && idArticulo == e.idArticulo;
            }

            public override int GetHashCode()
            {
                // XOR combination, so (4,17) and (17,4) share a hash. Equals keeps them distinct.
                return idGrupo.GetHashCode() ^ idArticulo.GetHashCode();
            }
        }

        [CompositeKey]
        public desglosePk ID { get; set; }

        private Nullable<Int32> _orden;
        [Property]
        public Nullable<Int32> orden
        {
            get { return _orden; }
            set { _orden = value; }
        }

        private Nullable<Int32> _ScanCode;
        [Property]
        public Nullable<Int32> ScanCode
        {
            get { return _ScanCode; }
            set { _ScanCode = value; }
        }
    }
}
