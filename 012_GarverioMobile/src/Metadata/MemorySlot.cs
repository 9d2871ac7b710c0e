/*
 * Describes a numbered memory slot with a description, an empty flag, a lock state and a
 * last-modified time. The constructor marks a new slot as not empty and Unlocked and stamps it
 * with the current time. Later property changes do not touch LastModify, so callers must set it
 * themselves.
 */
using System;
using Garverio.Mobile.Utilities;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Metadata
{
    public class MemorySlot : BaseObject
    {
        private int _id;
        private string _description;
        private bool _empty;
        private MemorySlotState _memorySlotState;
        private DateTime _lastModify;



        public MemorySlot(int id, string description)
        {
            _id = id;
            _description = description;
            _empty = false;
            _memorySlotState = MemorySlotState.Unlocked;
            // DateTime.Now gives local time, not UTC, so comparisons with UTC values are off by
            // the zone offset.
            _lastModify = DateTime.Now;
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool Empty
        {
            get { return _empty; }
            set { _empty = value; }
        }

        public MemorySlotState MemorySlotState
        {
            get { return _memorySlotState; }
            set { _memorySlotState = value; }
        }

        public DateTime LastModify
        {
            get { return _lastModify; }
            set { _lastModify = value; }
        }
    }
}
