/*
 * Maps the LimiteMenus table through ActiveRecord, keyed by a composite of article id and
 * dish-type id. Each row holds optional minimum and maximum article counts and an Automatico text
 * column. The nested key class supplies value equality and hashing, so NHibernate can compare and
 * cache composite keys.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("LimiteMenus")]
    public class LimiteMenus : ActiveRecordBase<LimiteMenus>
    {
        [Serializable]
        public class LimiteMenusPk
        {
            [KeyProperty]
            public Int32 idArticulo { get; set; }

            [KeyProperty]
            public Int32 idTipoPlato { get; set; }

            /// <summary>
            /// Gives for example LimiteMenus:12:3 for idArticulo 12 and idTipoPlato 3.
            /// </summary>
            public override string ToString()
            {
                return String.Join(":", new String[] { "LimiteMenus", 
                    idArticulo.ToString(), idTipoPlato.ToString() });
            }

            /// <summary>
            /// Returns true only when the other object has exactly the same runtime type and both
            /// key parts match. Null, or a subclass instance, gives false.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (obj == this)
                    return true;
                if ((obj == null) || (obj.GetType() != GetType()))
                    return false;

                LimiteMenusPk e = (LimiteMenusPk)obj;
                return idArticulo == e.idArticulo && idTipoPlato == e.idTipoPlato;
            }
            public override int GetHashCode()
            {
                // XOR of the two hashes, so swapped pairs such as (1,2) and (2,1) collide. Equals
                // still tells them apart.
                return idArticulo.GetHashCode() ^ idTipoPlato.GetHashCode();
            }
        }

        [CompositeKey]
        public LimiteMenusPk ID { get; set; }

        private Nullable<Int32> _MinArticulos;
        [Property]
        public Nullable<Int32> MinArticulos
        {
            get { return _MinArticulos; }
            set { _MinArticulos = value; }
        }

        private Nullable<Int32> _MaxArticulos;
        [Property]
        public Nullable<Int32> MaxArticulos
        {
            get { return _MaxArticulos; }
            set { _MaxArticulos = value; }
        }

        private string _Automatico;
        [Property]
        public string Automatico
        {
            get { return _Automatico; }
            set { _Automatico = value; }
        }
    }


}
