/*
 * Tracks which bons (tickets) are open on one account and opens new ones for it. AttachBon and
 * DetachBon keep two links in step: the bon's Account property and the account's OpenBonList. The
 * full OpenBon overload first checks that the business date in the front-office configuration may
 * still be sold on. It then opens the account's table through cabticket.AbrirMesa and wraps the
 * returned ticket in a Bon built by the data builder. The SubID lookups lock OpenBonList while
 * they scan it, and each of them returns the first match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer.Core;
using GALVONIA.VO.BusinessLayer.Timing;
using GALVONIA.VO.BusinessLayer.Commands;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Actions
{
    /// <summary>
    /// Built by ActionFactory.CreateAccountActions, so each instance serves exactly one account.
    /// </summary>
    public class AccountActions : IAccountActions
    {
        /// <summary>
        /// Stored as the concrete Account because the code needs OpenBonList and LantaviaObject
        /// from it.
        /// </summary>
        private Account _account = null;
        private IMasterData _masterData = null;
        private IDataBuilder _dataBuilder = null;
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="masterData"></param>
        /// <param name="dataBuilder"></param>
        /// <param name="account"></param>
        protected internal AccountActions(IMasterData masterData, IDataBuilder dataBuilder, IAccount account)
        {
            _masterData = masterData;
            _dataBuilder = dataBuilder;
            // The cast throws InvalidCastException if a different IAccount implementation is
            // passed, so construction fails early rather than in a later action.
            _account = (Account)account;
        }

        /// <summary>
        /// Attach a Bon to the account.
        /// It will become subBon of the account.
        /// </summary>
        /// <param name="bon"></param>
        /// <returns></returns>
        public ActionResult<IBon> AttachBon(IBon bon)
        {
            // Starts as Failed, so every path must set the state explicitly; only the success
            // branch sets it to OK.
            ActionResult<IBon> result = new ActionResult<IBon>(ActionResult.ActionState.Failed);
            try
            {
                if (bon == null)
                {
                    result.State = ActionResult.ActionState.Failed;
                    result.ErrorCaption = "Wrong bon type used!";
                    result.ErrorMessage = "Only bons of type Bon are allowed for this procedure.";
                }
                else
                {
                    // The owner is reassigned only when it differs, which moves a bon from another
                    // account to this one.
                    if (bon.Account != _account)
                        bon.Account = _account;

                    result.State = ActionResult.ActionState.OK;
                    result.Data = bon;
                    // The Contains check keeps the list free of duplicates, so attaching the same
                    // bon twice leaves one entry and still reports OK.
                    if (_account.OpenBonList.Contains(bon) == false)
                        _account.OpenBonList.Add(bon);
                }
            }
            catch (Exception exc)
            {
                result.State = ActionResult.ActionState.Failed;
                result.ErrorCaption = "Unknown error";
                result.ErrorMessage = "Failed to add the bon to the account.";
                Debug.WriteLine("Exception in TischActions.AttachBon: " + exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Detach a Bon from the account.
        /// It will be removed from the open bons of the account.
        /// </summary>
        /// <param name="bon"></param>
        /// <returns></returns>
        public ActionResult DetachBon(IBon bon)
        {
            // Declared as the non-generic base, so callers get only the state and messages back
            // and no Data.
            ActionResult result = new ActionResult<IBon>(ActionResult.ActionState.Failed);
            try
            {
                if (bon == null)
                {
                    result.State = ActionResult.ActionState.Failed;
                    result.ErrorCaption = "Wrong bon type used!";
                    result.ErrorMessage = "Only bons of type Bon are allowed for this procedure.";
                }
                else
                {
                    // The bon's owner is cleared only when it points at this account; a bon owned
                    // elsewhere keeps its owner but is still taken out of this list.
                    if (bon.Account == _account)
                        bon.Account = null;

                    result.State = ActionResult.ActionState.OK;
                    if (_account.OpenBonList.Contains(bon))
                        _account.OpenBonList.Remove(bon);
                }
            }
            catch (Exception exc)
            {
                result.State = ActionResult.ActionState.Failed;
                result.ErrorCaption = "Unknown error";
                result.ErrorMessage = "Failed to add the bon to the account.";
                Debug.WriteLine("Exception in TischActions.DetachBon: " + exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Opens a Bon with the subID 0.
        /// </summary>
        /// <returns></returns>
        public ActionResult<IBon> OpenBon(IClerk clerk)
        {
            return OpenBon(clerk, 0);
        }

        /// <summary>
        /// Not supported: always returns a failed result.
        /// </summary>
        /// <param name="subID"></param>
        /// <returns></returns>
        public ActionResult<IBon> OpenBon(IClerk clerk, int subID)
        {
            return new ActionResult<IBon>(ActionResult.ActionState.Failed);
        }

        public ActionResult<IBon> OpenBon(IClerk clerk, int subID, int deviceSerialNumber, int paxs, string desc_ticket = "", int grupo_tarifas = 0)
        {
            // Starts as OK; the AbrirMesa failure and the catch block are the only places that
            // switch it to Failed.
            ActionResult<IBon> results = new ActionResult<IBon>(ActionResult.ActionState.OK);
            try
            {

                //Comprobamos que el día que está abierto realmente es válido, ya que si no puede dar problemas
                if (LANTAVIA.Front.FrontConfigurationSingleton.Instance.Parametros.getValorInt("HoraMaximaVentasDiaAnterior", @"SOFTWARE\LANTAVIA\FrontOffice") != 0)
                {
                    // Only the day part is compared, as "yyyyMMdd" strings, so the time of day in
                    // FechaActual plays no part.
                    if (LANTAVIA.Front.FrontConfigurationSingleton.Instance.Parametros.FechaActual.ToString("yyyyMMdd") != DateTime.Now.ToString("yyyyMMdd"))
                    {
                        // Example: the setting is 6 and the open date is yesterday. At 05:00 the
                        // sale still goes ahead, but at 07:30 the hour 7 is at least 6, so the
                        // method throws. A setting of 0 skips the whole check.
                        if (DateTime.Now.Hour >= LANTAVIA.Front.FrontConfigurationSingleton.Instance.Parametros.getValorInt("HoraMaximaVentasDiaAnterior", @"SOFTWARE\LANTAVIA\FrontOffice"))
                        {
                            string error1 = "La fecha que está abierta es el día " + LANTAVIA.Front.FrontConfigurationSingleton.Instance.Parametros.FechaActual.ToString("dd/MM/yyyy") +
                                            ". A partir de las " + LANTAVIA.Front.FrontConfigurationSingleton.Instance.Parametros.GetValor("HoraMaximaVentasDiaAnterior", @"SOFTWARE\LANTAVIA\FrontOffice") +
                                            "h no se pueden realizar ventas con una fecha distinta a la fecha real.";
                            // Caught by this method's own catch, which turns the message into
                            // ErrorMessage with the caption "Error al abrir ticket".
                            throw new Exception(error1);
                        }
                    }
                }

                cabticket Ticket = new cabticket();
                string error = "";

                // Opens the ticket for this account's table (idMesa) and the clerk. The out
                // parameter replaces the placeholder built above, and error carries the reason on
                // failure. A null clerk throws here and ends in the catch.
                bool abierto = cabticket.AbrirMesa(_account.LantaviaObject.ID.idMesa, clerk.ID, out Ticket, out error, deviceSerialNumber, false, paxs, desc_ticket, grupo_tarifas);
                if (!abierto)
                {
                    results.State = ActionResult.ActionState.Failed;
                    results.ErrorCaption = "Abrir ticket";
                    results.ErrorMessage = error;
                    return results;
                }
                // The data builder must return a concrete Bon for IBon, or this cast throws and
                // the result is Failed.
                Bon bon = (Bon)_dataBuilder.CreateDataObject(typeof(IBon));
                bon.Ticket = Ticket;
                bon.Account = _account;
                results.Data = (IBon)bon;
                // Open is called only after Ticket and Account are set, so the bon is complete
                // when it opens.
                results.Data.Open();

                return results;
            }
            catch (Exception eee)
            {
                results.State = ActionResult.ActionState.Failed;
                results.ErrorCaption = "Error al abrir ticket";
                results.ErrorMessage = eee.Message;
                return results;
            }
        }

        /// <summary>
        /// Not supported: always returns a failed result.
        /// </summary>
        /// <returns></returns>
        public ActionResult<IBon> OpenNewSubBon(IClerk clerk)
        {
            return new ActionResult<IBon>(ActionResult.ActionState.Failed);
        }

        /// <summary>
        /// Get the max subID. 
        /// </summary>
        /// <returns></returns>
        private int GetMaxSubID()
        {
            // Starting at -1 means an empty list returns -1, so max + 1 would give 0 as the first
            // SubID.
            int maxID = -1;
            // Locks on the list instance itself; any code that changes the list needs the same
            // lock to avoid iterating during a change.
            lock (_account.OpenBonList)
            {
                // search for the max Bon-ID (max subID)
                foreach (IBon openBon in _account.OpenBonList)
                {
                    if (openBon.SubID > maxID)
                        maxID = openBon.SubID;
                }
            }
            return maxID;
        }

        /// <summary>
        /// Gets a bon by a specified SubID. null if no bon found.
        /// </summary>
        /// <param name="subID"></param>
        /// <returns></returns>
        private IBon GetBonBySubID(int subID)
        {
            lock (_account.OpenBonList)
            {
                foreach (IBon openBon in _account.OpenBonList)
                {
                    // If several bons share a SubID, the first in list order wins.
                    if (openBon.SubID == subID)
                        return openBon;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the open bons for the specified SubID. null if no bon found.
        /// </summary>
        /// <param name="subID"></param> 
        /// <returns></returns>
        protected IBon SearchOpenedBon(int subID)
        {
            try
            {
                lock (_account.OpenBonList)
                {
                    foreach (IBon openBon in _account.OpenBonList)
                    {
                        if (openBon.SubID == subID)
                            return openBon;
                    }
                }
            }
            catch (Exception exc)
            {
                Debug.WriteLine("Exception in AccountActions.SearchOpenedBon: " + exc.ToString());
                // A bare throw rethrows with the original stack trace after logging, so callers
                // still see the failure.
                throw;
            }
            // Reached only when no open bon has the requested SubID.
            return null;
        }
    }
}
