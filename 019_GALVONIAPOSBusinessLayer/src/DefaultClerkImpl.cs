/*
 * Plain data holder for a clerk: ID, name, user ID, PIN, action object and last used device.
 */
using System.Diagnostics;

namespace GALVONIA.POS.BusinessLayer
{
	public class DefaultClerkImpl : IClerk
	{
		private IClerkActions _actions;
		private int _id;
		private string _name;
		private string _userID;
		/// <summary>
		/// Protected so subclasses can read or set the PIN directly.
		/// </summary>
		protected string _pin;
		private object _lastUsedDevice;

		// for internal use only
		internal DefaultClerkImpl()
		{
		}

		#region Implementation of IClerk
		public IClerkActions Actions
		{
			get 
			{
				// Debug builds assert when Actions is read before it has been assigned.
				Debug.Assert(_actions != null);
				return _actions; 
			}
			set { _actions = value; }
		}

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string UserID
		{
			get { return _userID; }
			set { _userID = value; }
		}

		public string Pin
		{
			get { return _pin; }
			set { _pin = value; }
		}

		public object LastUsedDevice
		{
			get { return _lastUsedDevice; }
			set { _lastUsedDevice = value; }
		}
		#endregion
	}
}
