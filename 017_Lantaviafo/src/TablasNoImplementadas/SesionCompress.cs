/*
 * Maps SesionCompress as two non-nullable ints; unlike the session date fields elsewhere,
 * idFechaSesion is an int, not a DateTime.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("SesionCompress")]
    public class SesionCompress : ActiveRecordBase <SesionCompress>
    {
        private int _idSesion;
        private int _idFechaSesion;

        [Property]
        public int idSesion { get { return _idSesion; } set { _idSesion = value; } }
        [Property]
        public int idFechaSesion { get { return _idFechaSesion; } set { _idFechaSesion = value; } }
    }
}
