using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GALVONIA.POS.BusinessLayer
{
	/// <summary>
	/// Holds references to a list of bons.
	/// </summary>
	/// <remarks>
	/// The serialization mechanism depends on the availability
	/// of an empty constructor. <see cref="GALVONIA.Runtime.Serialization"/>
	/// </remarks>
	public class DefaultAccountImpl : IAccount
	{
		#region Attributes
		private IAccountActions _actions;
		private object _id;
		private string _name;
		private string _number;

		// the open bons reference list
		private List<IBon> _bons = new List<IBon>();
		#endregion
		
		#region internal constructor
		/// <summary>
		/// for internal use only.
		/// </summary>
		internal DefaultAccountImpl(int id, string number, string name)
		{
			this.ID			= id;
			this.Number		= number;
			this.Name		= name;
		}
		#endregion

		#region internal constructors
		// the empty constructor must be available for serialization
		internal DefaultAccountImpl()
		{
		}
		#endregion

		#region IAccount Members
		public IAccountActions Actions
		{
			get { return this._actions; }
			set { this._actions = value; }
		}

		public object ID
		{
			get { return this._id; }
			set { this._id = value; }
		}

		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		public string Number
		{
			get { return this._number; }
			set { this._number = value; }
		}

		internal IList<IBon> OpenBonList
		{
			get { return this._bons; }
		}

		public ReadOnlyCollection<IBon> OpenBons
		{
			get { return new ReadOnlyCollection<IBon>(OpenBonList); }
		}

		#endregion
	}
}
