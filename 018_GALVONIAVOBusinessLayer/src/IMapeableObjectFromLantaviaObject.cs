/*
 * Generic contract for objects that expose a settable counterpart of type TipoLANTAVIA.
 */
namespace GALVONIA.VO.BusinessLayer {
    public interface IMapeableObjectFromLantaviaObject<TipoLANTAVIA> {
        TipoLANTAVIA LantaviaObject {
            get;
            set;
        }
    }

   
}
