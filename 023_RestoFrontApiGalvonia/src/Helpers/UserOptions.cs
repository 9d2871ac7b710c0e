/*
 * Holds two per-user display flags, whether the order items list and the tables keyboard are
 * shown, each a plain get/set over a field that starts as true.
 */
namespace Resto.Front.Api.Galvonia.Helpers
{
    /// <summary>
    /// Represents optiond profile variable for user
    /// </summary>
    public class UserOptions
    {
        public bool OrderItemsListShown
        {
            get { return orderItemsListShown; }
            set
            {
                orderItemsListShown = value;
            }
        }

        public bool TablesKeyboardShown
        {
            get { return tablesKeybShown; }
            set
            {
                tablesKeybShown = value;
            }
        }

        private bool orderItemsListShown = true;
        private bool tablesKeybShown = true;
    }
}
