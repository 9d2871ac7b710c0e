/*
 * Pairs any value with a marked flag so list rows can carry selection state; SelectionHelper casts
 * each ListItem.Tag to IIsMarked to read and flip it.
 */
namespace GALVONIA.VO.App.SolFrontend.Logic
{
    internal interface IIsMarked
    {
        bool IsMarked { get; set; }
    }
    
    public class Tag<VALUE_TYPE>:IIsMarked
    {
        VALUE_TYPE _value;
        bool _marked;

        public VALUE_TYPE Value { get { return _value; } set { _value = value; } }

        public bool IsMarked { get { return _marked; } set { _marked = value; } }

        public Tag(VALUE_TYPE value)
        {
            _value = value;
            _marked = false;
        }
        /// <summary>
        /// Lets a row start out already marked; the one-argument constructor always starts
        /// unmarked.
        /// </summary>
        public Tag(VALUE_TYPE value, bool initialMarked)
        {
            _value = value;
            _marked = initialMarked;
        }
    }

}
