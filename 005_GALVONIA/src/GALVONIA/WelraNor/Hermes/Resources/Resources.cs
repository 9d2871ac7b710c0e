using System.Collections.Generic;

namespace GALVONIA.WelraNor.Hermes.Resources
{
    /// <summary>
    /// An image of the terminal's resources, known by its number.
    /// </summary>
    public class Image
    {
        public Image(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }

        public override bool Equals(object obj)
        {
            Image other = obj as Image;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID;
        }
    }

    /// <summary>
    /// The images of the resources; one instance per number.
    /// </summary>
    public class Images
    {
        private readonly Dictionary<int, Image> _images = new Dictionary<int, Image>();

        public Image this[int id]
        {
            get
            {
                Image image;
                if (!_images.TryGetValue(id, out image))
                {
                    image = new Image(id);
                    _images[id] = image;
                }
                return image;
            }
        }
    }

    public class KeyboardDefinition
    {
        public KeyboardDefinition(string name, IList<string> layers)
        {
            Name = name;
            Layers = layers;
        }

        public string Name { get; private set; }
        public IList<string> Layers { get; private set; }
    }

    public class KeyboardDefinitions
    {
        private readonly Dictionary<string, KeyboardDefinition> _definitions = new Dictionary<string, KeyboardDefinition>();

        internal void Add(KeyboardDefinition definition)
        {
            _definitions[definition.Name] = definition;
        }

        public KeyboardDefinition this[string name]
        {
            get
            {
                KeyboardDefinition definition;
                if (!_definitions.TryGetValue(name, out definition))
                    throw new KeyNotFoundException("Keyboard definition '" + name + "' is not in the resources");
                return definition;
            }
        }
    }

    public class RecordDefinitions
    {
        private readonly Dictionary<string, Data.RecordDefinition> _definitions = new Dictionary<string, Data.RecordDefinition>();

        internal void Add(Data.RecordDefinition definition)
        {
            _definitions[definition.Name] = definition;
        }

        public Data.RecordDefinition this[string name]
        {
            get
            {
                Data.RecordDefinition definition;
                if (!_definitions.TryGetValue(name, out definition))
                    throw new KeyNotFoundException("Record definition '" + name + "' is not in the resources");
                return definition;
            }
        }
    }
}
