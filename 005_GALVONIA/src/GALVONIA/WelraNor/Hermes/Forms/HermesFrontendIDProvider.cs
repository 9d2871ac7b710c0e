/*
 * Hands out integer IDs between MIN_FRONTEND_ID and MAX_FRONTEND_ID, keeping a separate allocated
 * set and marked set for each language string. The Language property chooses which pair all other
 * methods read and write, and creates it on first use. IDs are taken either one past the current
 * maximum or at a value the caller picks, and are freed in bulk by marking them and then calling
 * ReleaseMarkedIDs.
 */
using System;
using System.Collections.Generic;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    internal class HermesFrontendIDProvider : IIDProvider
    {
        public const int INIT_ID = -1;
        public const int NO_ID = -2;
        public const int MAX_FRONTEND_ID = 0x8FFF;
        public const int MIN_FRONTEND_ID = 0x0001;

        private string _curLang;
        private class IDperLangData
        {
            public SortedLinkedList<int> _allocatedIDs = new SortedLinkedList<int>();
            public SortedLinkedList<int> _markedIDs = new SortedLinkedList<int>();
        }
        Dictionary<string, IDperLangData> _idsPerLanguage = new Dictionary<string, IDperLangData>(2);

        public HermesFrontendIDProvider()
        {
            // Setting a language here creates its entry, so the dictionary lookups in the other
            // methods find a set before any caller picks a language.
            Language = "(default)";
        }

        #region IIDProvider Members

        public int AllocateID()
        {
            SortedLinkedList<int> set = _idsPerLanguage[_curLang]._allocatedIDs;
            // Gaps are not refilled: with {1, 2, 5} allocated the next ID is 6, and an empty set
            // yields MIN_FRONTEND_ID.
            int nextId = set.Max.HasValue ? set.Max.Value + 1 : MIN_FRONTEND_ID;
            if (nextId > MAX_FRONTEND_ID)
            {
                throw new OverflowException("To much frontend ID's");
            }
            set.AddID(nextId);
            return nextId;
        }

        public bool AllocateID(int id)
        {
            if (id > MAX_FRONTEND_ID || id < MIN_FRONTEND_ID)
            {
                throw new ArgumentOutOfRangeException("id", "The widget id / adress must be between " + MIN_FRONTEND_ID + " and " + MAX_FRONTEND_ID + ".");
            }
            // CheckIDAvailable returns true when the ID is already in the allocated set, so true
            // here means it is taken and nothing is added.
            if (CheckIDAvailable(id))
            {
                return false;
            }
            SortedLinkedList<int> set = _idsPerLanguage[_curLang]._allocatedIDs;
            set.AddID(id);
            return true;
        }

        public void MarkID(int id)
        {
            SortedLinkedList<int> set = _idsPerLanguage[_curLang]._markedIDs;
            set.AddID(id);
        }

        public void ReleaseMarkedIDs()
        {
            SortedLinkedList<int> setMarked = _idsPerLanguage[_curLang]._markedIDs;
            SortedLinkedList<int> set = _idsPerLanguage[_curLang]._allocatedIDs;
            // Only the current language's sets are touched; marks made under another language stay
            // until that language is selected again.
            foreach (int id in setMarked)
            {
                set.RemoveID(id);
            }
            // Clearing the marks stops a later release from removing IDs that were allocated again
            // in the meantime.
            setMarked.Clear();
        }

        public bool CheckIDAvailable(int id)
        {
            SortedLinkedList<int> set = _idsPerLanguage[_curLang]._allocatedIDs;
            return set.Contains(id);
        }

        public string Language
        {
            get
            {
                return _curLang;
            }
            set
            {
                _curLang = value;
                if (!_idsPerLanguage.ContainsKey(_curLang))
                {
                    _idsPerLanguage.Add(_curLang, new IDperLangData());
                }
            }
        }

        #endregion

    }
}
