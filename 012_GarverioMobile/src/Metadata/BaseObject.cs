/*
 * Declares an empty class with just a public parameterless constructor.
 */
namespace Garverio.Mobile.Metadata
{
    public class BaseObject
    {
        public BaseObject() { }
    }
}
