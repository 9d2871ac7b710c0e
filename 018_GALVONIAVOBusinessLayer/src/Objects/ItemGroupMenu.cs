using System.Collections.Generic;
using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Grupo de Artículos del tipo MENU.
    /// Este tipo de Grupo de artículos corresponde al Grupo de artículos 00002 -Menú- en la base de datos
    /// </summary>
    public class ItemGroupMenu : ItemGroup
    {
        /// <summary>
        /// Número mínimo de platos que se pueden seleccionar para formar un menú
        /// </summary>
        public int MinimoPlatos { get; set; }
        /// <summary>
        /// Número máximo de platos que se pueden seleccionar para formar un menú
        /// </summary>
        public int MaximoPlatos { get; set; }
        /// <summary>
        /// Artículo que corresponde al Menú.
        /// </summary>
        public articulo_generico Articulo_Menu { get; set;}
        /// <summary>
        /// Grupos de Artículos del tipo <see cref="ItemGroupTipoPlatoMenu"/> que forman este Menú.
        /// </summary>
        private IList<ItemGroupTipoPlatoMenu> _tiposPlato;
        public IList<ItemGroupTipoPlatoMenu> TiposPlato { get {
            if (_tiposPlato == null)
                _tiposPlato= new List<ItemGroupTipoPlatoMenu>();
            return _tiposPlato;
        }}

    }
}
