using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Grupo de Artículos utilizado por <see cref="ItemGroupMenu"/>
    /// </summary>
    public class ItemGroupTipoPlatoMenu : ItemGroup
    {
        /// <summary>
        /// <see cref="ItemGroupMenu"/> cuya lista de tiposPlatos pertenece este <see cref="ItemGroupTipoPlatoMenu"/>
        /// </summary>
        public ItemGroupMenu MenuPadre { get; set; }
        /// <summary>
        /// <see cref="TipoPlatos"/> correspondiente
        /// </summary>
        public TipoPlatos TipoPlato { get; set; }
        /// <summary>
        /// Número mínimo de platos de este tipo que se pueden seleccionar
        /// </summary>
        public int MinimoPlatos { get; set; }
        /// <summary>
        /// Número máximo de platos de este tipo que se pueden seleccionar
        /// </summary>
        public int MaximoPlatos { get; set; }
        /// <summary>
        /// true para que cuando se cierre la mesa los platos de este tipo se añadan automáticamente y no se pregunten.
        /// </summary>
        public bool VenderAutomaticamente { get; set; }
    }
}
