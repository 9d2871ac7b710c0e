using System;

using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.App.SolFrontend
{
    public static class TagsHelpers
    {
        /// <summary>
        /// Convierte cualquier objeto (generalmente un POCO) en un Tag para poder asignárselo a un widget.
        /// </summary>
        public static Tag<T> ToTagFromItem<T>(this T item)
        {
            return new Tag<T>(item);
        }
        /// <summary>
        /// Convierte el objeto Tag a su tipo correspondiente previo al empaquetado anterior
        /// </summary>
        public static T ToItemFromTag<T>(this Object tag)
        {
            if (tag is Tag<T>) return ((Tag<T>)tag).Value;
            else if (tag is T) return (T)tag;
            else throw new Exception("El objeto Tag no es del tipo adecuado");
        }


        #region no-generic
        public static Tag<Item> ToTagFromItem(this Item item)
        {
            return new Tag<Item>(item);
        }

        public static Item ToItemFromTag(this Object tag)
        {
            if (tag is Tag<Item>) return ((Tag<Item>)tag).Value;
            else if (tag is Item) return (Item)tag;
            else throw new Exception("El objeto no es un Item");
        }
        #endregion
    }
}
