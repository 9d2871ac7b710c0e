using System;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// Framework internal class, that is used to specify a widget type for each 
    /// implemented widget.
    /// </summary>
    internal class WidgetTypeAttribute : Attribute
    {
        private WidgetType _type;

        /// <summary>
        /// Static method to query the "WidgetTypeAttribute" from a type.
        /// </summary>
        /// <param name="typeToSearchIn">Type from which to extract the attribute from.</param>
        /// <returns>Found attribute or null, if the requested attribute was not founf.</returns>
        public static WidgetTypeAttribute GetAttribute(Type typeToSearchIn)
        {
            Object[] attributes = typeToSearchIn.GetCustomAttributes(typeof(WidgetTypeAttribute), false);
            if (attributes.Length > 0)
            {
                foreach (Object attr in attributes)
                {
                    if (attr is WidgetTypeAttribute) { return (WidgetTypeAttribute)attr; }
                }
            }

            return null;
        }

        /// <summary>
        /// Constructor of the WidgetType-attribute for some widget with a 
        /// specific form type specified.
        /// </summary>
        /// <param name="type">Form type for containing widgets.</param>
        public WidgetTypeAttribute(WidgetType type)
        {
            this._type = type;
        }

        /// <summary>
        /// Property to get the Widget Type of the form. 
        /// </summary>
        public WidgetType WidgetType
        {
            get
            {
                return this._type;
            }
        }
    } // class WidgetTypeAttribute
} // namespace
