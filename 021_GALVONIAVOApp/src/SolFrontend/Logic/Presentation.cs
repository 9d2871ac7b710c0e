/*
 * Declares two contracts: one for a form that shows a List with accept and cancel buttons and
 * exposes the chosen items, and one that only carries the logged-in clerk.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
    /// <summary>
    /// Defines a standard list selection form
    /// </summary>
    public interface IFormLista
    {
        List Lista { get; }
        Button BotonAceptar { get; }
        Button BotonCancelar { get; }
        /// <summary>
        /// Holds the chosen elements as plain objects, so callers cast them back to their own item
        /// type.
        /// </summary>
        List<object> ElementosSeleccionados { get; set; }
        IClerk Clerk { get; set; }
        IHermesDevice Device { get; set; }
        object Tag { get; set; }
        void Init(IClerk clerk, string headerText, string targetText);
        void Show();
        void Destroy();
        event EventHandler Destroying;
    }

    public interface IBusinessInfo
    {
        IClerk LoggedInUser { get; set; }
    }

    
    
}
