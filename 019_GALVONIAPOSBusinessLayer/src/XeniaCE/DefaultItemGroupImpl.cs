/*
 * Item group with an ID and name; the serializer treats ID as its primary key.
 */
using System;
using System.Collections.Generic;

namespace GALVONIA.POS.BusinessLayer.XeniaCE
{
	public class DefaultItemGroupImpl : IItemGroup
	{
		private int _id;
		private string _name;

		#region Implementation of IItemGroup
		[GALVONIA.Runtime.Serialization.PrimaryKey]
		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Marked Ignore for the serializer; both accessors throw.
		/// </summary>
		[GALVONIA.Runtime.Serialization.Ignore]
		public IList<IItem> Items
        {
            get
            {
                throw new Exception("Not Implemented");
            }
            set
            {
                throw new Exception("Not Implemented");
            }
        }

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Read-only, and reading it throws NotSupportedException.
		/// </summary>
		public IItemGroupType GroupType
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		#endregion
	}
}
