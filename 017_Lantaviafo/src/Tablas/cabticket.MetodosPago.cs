/*
 * Adds to the partial cabticket record an enumeration of three payment modes, numbered 1 to 3.
 */
using System.Runtime.CompilerServices;
using Castle.ActiveRecord;
using Newtonsoft.Json;
using NHibernate;

namespace Lantavia.fo.Tablas
{
	public partial class cabticket : ActiveRecordBase<cabticket>
    {
        public enum enumMetodosPago { Junto = 1, PartesIguales=2, Separado=3};

    }
}
