/*
 * Base master data whose lookup methods throw "Not Implemented", so a subclass must override them
 * to reach real data. Get maps a requested type to the matching lookup by key and serves the bon
 * restore for every reference that is not a bon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GALVONIA.POS.BusinessLayer
{
	/// <summary>
	/// DefaultImplementation of the IMasterData interface.
	/// </summary>
	/// <remarks>
	/// This implementation fires an exception on every method call.
	/// Requests must be redirected to a backend system implementation.
	/// </remarks>
	public class DefaultMasterDataImpl : IMasterData
	{
		/// <summary>
		/// Protected, so only subclasses can be created.
		/// </summary>
		protected DefaultMasterDataImpl()
		{
		}

		#region IMasterData Members

		public virtual IEnumerable<IClerk> GetClerk()
		{
			throw new Exception("Not Implemented");
		}

		public virtual IClerk GetClerk(object id)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IItem GetItem(object id)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IItem GetItem(string plu)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IEnumerable<IItem> GetItem(IItemGroup group)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IEnumerable<IItemGroup> GetItemGroup()
		{
			throw new Exception("Not Implemented");
		}

		public virtual IItemGroup GetItemGroup(object id)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IItemGroup GetItemGroup(string name)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IEnumerable<ILocation> GetLocation()
		{
			throw new Exception("Not Implemented");
		}

		public virtual ILocation GetLocation(object id)
		{
			throw new Exception("Not Implemented");
		}

		public virtual IEnumerable<IAccount> GetAccount()
		{
			throw new Exception("Not Implemented");
		}
		public virtual IAccount GetAccount(object id)
		{
			throw new Exception("Not Implemented");
		}
		public virtual void ReleaseCache()
		{
			throw new Exception("Not Implemented");
		}

		public virtual void ReleaseCache(Type typeToRelease)
		{
			throw new Exception("Not Implemented");
		}

		/// <summary>
		/// Not virtual, but it calls the virtual lookups, so overriding those changes its result.
		/// Checks run in the order account, clerk, item, item group, location, and the first
		/// interface the type implements wins. Because id is typed object, a type implementing
		/// IItem reaches GetItem(object) even when id is a string. Unknown types assert in debug
		/// builds and return null.
		/// </summary>
		public object Get(Type clazz, object id)
		{
			if ( typeof(IAccount).IsAssignableFrom(clazz) )
				return this.GetAccount(id);
			else if ( typeof(IClerk).IsAssignableFrom(clazz) )
				return this.GetClerk(id);
			else if ( typeof(IItem).IsAssignableFrom(clazz) )
				return this.GetItem(id);
			else if ( typeof(IItemGroup).IsAssignableFrom(clazz) )
				return this.GetItemGroup(id);
			else if ( typeof(ILocation).IsAssignableFrom(clazz) )
				return this.GetLocation(id);

			Debug.Assert(false, "The requested type is not part of this master data layer.");
			return null;
		}
		#endregion
	}
}
