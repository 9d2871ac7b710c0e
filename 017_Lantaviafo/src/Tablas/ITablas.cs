/*
 * Declares two generic contracts: one exposes a settable table object, the other requires a
 * FindAll method that returns an array of elements.
 */
using static Lantavia.fo.LANTAVIASingleton;

namespace Lantavia.fo.Tablas
{
    public interface IElementoGestionTabla<TIPO_TABLA, ELEMENTO_GESTION>
    {
        TIPO_TABLA ObjetoTabla
        {
            get;
            set;
        }    
    }

	public interface IElementoGestion<ELEMENTO_GESTION>
	{
        // Gestiones sobre la tabla
        ELEMENTO_GESTION[] FindAll();
    }    
}
