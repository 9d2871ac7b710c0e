using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Grupo de Artículos del tipo FORMATOS
    /// </summary>
    public class ItemGroupFormatos : ItemGroup
    {
        /// <summary>
        /// Artículo que corresponde al grupo de Formatos
        /// </summary>
        public articulo_generico Articulo_GrupoFormatos { get; set; }
    }
}
