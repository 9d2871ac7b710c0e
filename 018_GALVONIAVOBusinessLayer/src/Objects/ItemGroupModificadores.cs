using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Grupo de Artículos del tipo MODIFICADOR
    /// Este tipo de Grupo de artículos corresponde a todos los Grupo de artículos del tipo 'Modificadores' en la base de datos
    /// </summary>
    public class ItemGroupModificadores : ItemGroup
    {
        /// <summary>
        /// Artículo que corresponde al Grupo de modificadores
        /// </summary>
        public articulo_generico Articulo_Modificadores{ get; set; }
    }
}
