// Stand-in for Garverio.Mobile.Card.ChipCard, the manager of the smart-card reader (PC/SC) of the
// terminals. There is no reader here: a card read is handed in through NewRead (for example by a
// test or a debugging tool), and it reaches the OnNewRead subscribers while the manager is enabled.
namespace Garverio.Mobile.Card
{
    public class ChipCard
    {
        public delegate void DelChipCardNewRead(string read);

        public event DelChipCardNewRead OnNewRead;

        private bool _enable;

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public void NewRead(string cardCode)
        {
            if (_enable && OnNewRead != null)
                OnNewRead(cardCode);
        }
    }
}
