/*
 * Holds an executable name and numeric ID, with no behavior.
 */
namespace ToolHelpApi
{
    public class ProcEntry
    {
        public string ExeName;
        public uint ID;
    }
}
