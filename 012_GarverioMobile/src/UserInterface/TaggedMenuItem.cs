/*
 * A menu item that carries an extra integer, NumTag, which callers set and read.
 */
using System.Windows.Forms;

namespace Garverio.Mobile.UserInterface
{
    public class TaggedMenuItem : MenuItem
    {
        private int numTag;

        public int NumTag
        {
            get { return this.numTag; }
            set { this.numTag = value; }
        }
    }
}
