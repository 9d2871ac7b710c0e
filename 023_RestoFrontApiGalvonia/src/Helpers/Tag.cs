namespace Resto.Front.Api.Galvonia.Helpers
{
    /// <summary>
    /// Represents tag containing data for controls. Contains wrapper as mark property
    /// </summary>
    internal class Tag<T> : IMarkable
    {
        private readonly T value;
        public T Value
        {
            get { return value; }
        }

        public bool IsMarked { get; set; }

        /// <summary>
        /// Initializes a new instance of the Tag class
        /// </summary>
        public Tag(T value)
        {
            this.value = value;
            IsMarked = false;
        }

        public Tag(T value, bool isMarked)
        {
            this.value = value;
            IsMarked = isMarked;
        }
    }
}
