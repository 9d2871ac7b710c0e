/*
 * Keeps a cached list of bons rebuilt from the open tickets, attaches each bon to the account
 * whose Number equals the ticket's idMesa, and saves a bon's ticket. RestoreOpenBonsByDevice
 * detaches every bon from every account, starts a new cache and calls AddOpenBon for each ticket.
 * A non-empty cache is reused for 10 seconds. AddOpenBon and VoidOpenBon each build a fresh Bon
 * around the ticket, so matching it against the cache depends on how Bon compares for equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Serialization;
using GALVONIA.VO.BusinessLayer.Objects;
using Lantavia.fo;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer
{
    /// <summary>
    /// Summary description for BonPersistor.
    /// </summary>
    public class BonPersistor : POS.BusinessLayer.BonPersistor.IBonPersistor
    {
		private List<Bon> _openbons = new List<Bon>();
		/// <summary>
		/// Starts at MinValue, so the first refresh always queries the tickets.
		/// </summary>
		private DateTime _hora_ultima_consulta_openbons = DateTime.MinValue;
		private DateTime _hora_ultima_importacion_openbons = DateTime.MinValue;
		  public BonPersistor()
		  {
        
		  }

        public void PersistBon(IBon bon, bool useThread)
        {
						cabticket ticket = (bon as Bon).Ticket;
						// With the flag set and no line left whose Borrado is 0, the ticket is
						// saved as closed; for example, a ticket whose three lines were all
						// deleted.
						if (ticket.cerrarTicketSiNoTieneLineas)
						{
							if (ticket.LineasTicket.Where(x => x.Borrado == 0).Count() == 0)
								ticket.Cerrado = 1;
						}

						ticket.idCamareroBloq = 0;

						try
						{
							// deviceSerialNumber goes into the save and is reset to 0 on both
							// success and failure, so a later save starts from 0.
							ticket.saveTicket((bon as Bon).deviceSerialNumber,false);
							(bon as Bon).deviceSerialNumber = 0;
						}
						catch (Exception ex2)
						{
							(bon as Bon).deviceSerialNumber = 0;
							throw ex2;
						}
        }

		public IEnumerable<IBon> RestoreOpenBons()
		{
			return RestoreOpenBonsByDevice(0);
		}
	
		

		public IEnumerable<IBon> RestoreOpenBonsByDevice(int deviceSerialNumber)
		{

			lock (_openbons)
			{

				// A call 5 seconds after a refresh returns the cached list, while a call 11
				// seconds after queries again; an empty cache always re-queries.
				if (_hora_ultima_consulta_openbons.AddSeconds(10) > DateTime.Now && _openbons.Count>0)
					return _openbons;

				_hora_ultima_consulta_openbons = DateTime.Now;
				{
					bool deletePaidTickets = false;
					foreach (IAccount account in (BusinessFacade.Instance.MasterData as MasterDataImpl).GetAccount())
					{
	
						// ToList takes a copy, so detaching does not change the collection being
						// enumerated.
						foreach (IBon bon in account.OpenBons.ToList())
							account.Actions.DetachBon(bon);
					}

			

					// A new list replaces the old one, so callers holding an earlier result keep
					// the old contents.
					_openbons = new List<Bon>();

					IList<cabticket> tickets = cabticket.GetTicketAbiertos(0, deletePaidTickets, deviceSerialNumber);


					foreach (cabticket t in tickets)
					{

						AddOpenBon(t);
					}
				}

				return _openbons;
			}

		}

		public void VoidOpenBon(cabticket ticket)
		{

			 IEnumerable<IAccount> accounts = (BusinessFacade.Instance.MasterData as MasterDataImpl).GetAccount();
			 IAccount myaccount = accounts.Where(x => x.Number == ticket.idMesa.ToString()).FirstOrDefault();

				Bon bon = BusinessFacade.Instance.DataBuilder.CreateDataObject(typeof(IBon)) as Bon;
				bon.Ticket = ticket;

				if (_openbons.Contains(bon))
					_openbons.Remove(bon);

				if (myaccount != null)
					if (myaccount.OpenBons.Contains(bon))
						myaccount.Actions.DetachBon(bon);
		}


		public void AddOpenBon(cabticket ticket)
		{
		 IEnumerable<IAccount> accounts = (BusinessFacade.Instance.MasterData as MasterDataImpl).GetAccount();
			 IAccount myaccount = accounts.Where(x => x.Number == ticket.idMesa.ToString()).FirstOrDefault();

		

			Bon bon = BusinessFacade.Instance.DataBuilder.CreateDataObject(typeof(IBon)) as Bon;
			bon.Ticket = ticket;
			
			if (!_openbons.Contains(bon))
			{
				_openbons.Add(bon);
			}

			// AttachBon runs even when the bon was already in the cache.
			if (myaccount != null) myaccount.Actions.AttachBon(bon);
		}


		public void PersistNewBonCommands(IBon bon, POS.BusinessLayer.Commands.ICommand[] newCommands)
		{
		}

		public IBon RestoreBon(string bonPath)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public string[] GetArchivedBons()
		{
			return null;
		}

	}
}
