/*
 * Command that moves a bon between accounts, or only attaches or detaches it when one side is
 * null.
 */
using System;
using System.IO;

namespace GALVONIA.POS.BusinessLayer.Commands
{
	/// <remarks>
	/// for internal use only.
	/// </remarks>
	public class BonTransferCommand : IBonTransferCmd
	{
		private IBon _bon;
		private IAccount _receiver;
		private IAccount _source;
		
		internal BonTransferCommand()
		{
		}

		~BonTransferCommand()
		{
		}

		public virtual void Dispose()
		{
		}

		#region IBonTransferCmd Members

		public IBon Bon
		{
			get { return _bon; }
			set { _bon = value; }
		}

		#endregion

		#region ICommand Members

		public void DoPrint(StreamWriter printOutStream)
		{
		}

		/// <summary>
		/// Nothing happens when both accounts are null or Source equals Receiver; otherwise the bon
		/// is detached from Source if set, then attached to Receiver if set. Example: Source null
		/// and Receiver set, so only AttachBon runs.
		/// </summary>
		public void Execute(object parameter)
		{
			bool executionRequired = true;

			// only transfer if we really have to...
			if ( Source != null )
				executionRequired = ! Source.Equals(Receiver);
			else if ( Receiver == null )
				executionRequired = false;

			if ( executionRequired )
			{
				if ( Source != null )
					Source.Actions.DetachBon(Bon);
				if ( Receiver != null )
					Receiver.Actions.AttachBon(Bon);
			}
		}
		
		#endregion

		#region IBonTransferCmd Members

		public IAccount Receiver
		{
			get { return _receiver; }
			set { _receiver = value; }
		}

		public IAccount Source
		{
			get { return _source; }
			set { _source = value; }
		}

		#endregion
	}
}
