/*
 * Builds touch-list selection dialogs on an IFormLista and reports the user's choice through
 * callbacks. PideListaMultiSelect and PideListaSimple both clear and refill the dialog's list with
 * one row per object: an icon cell, a text cell, and the object kept in the row's Tag. They then
 * wire buttons and list events as closures over the dialog. The result travels through the
 * dialog's Tag: a button or cell handler stores it and calls Destroy, and the Destroying handler
 * reads it back and invokes the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lantavia.fo;

using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes;
using System.Collections;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer.UI;


namespace GALVONIA.VO.App.SolFrontend.Logic
{
    public static class ListasHelper
    {
        /// <summary>
        /// Toggles the row's object in ElementosSeleccionados and swaps its icon between None and
        /// RadioSelected. Removing is always allowed, but adding is refused with a message once the
        /// count reaches maximoSeleccionable. A null maximum makes the lifted comparison false, so
        /// there is no limit. For example, with a maximum of 2 and two rows chosen, a third tap
        /// only shows the message, while tapping a chosen row still frees it.
        /// </summary>
        public static void clickHandler(IFormLista dlgLista, object sender, ListItem item, int minimoSeleccionable, int? maximoSeleccionable = null)
        {
            if (dlgLista.ElementosSeleccionados.Contains(item.Tag))
            {
                dlgLista.ElementosSeleccionados.Remove(item.Tag);
                item.Cells[0].Value = dlgLista.Device.Resources.Images[(int)DefaultImageIndex.None];
            }
            else
            {
                if (maximoSeleccionable > 0 && dlgLista.ElementosSeleccionados.Count >= maximoSeleccionable)
                {
                    Msgbox.Show (dlgLista.Device, "Debe seleccionar como máximo " + maximoSeleccionable + " elementos");
                    return;
                }
                dlgLista.ElementosSeleccionados.Add(item.Tag);
                item.Cells[0].Value = dlgLista.Device.Resources.Images[(int)DefaultImageIndex.RadioSelected];
            }
        }

        /// <summary>
        /// Shows the list and returns the dialog at once. The selection arrives later through
        /// resultadoSeleccionAction: a Success result holding the chosen objects, or an Error
        /// result on cancel. Rows for which celdaSeleccionadaFunc returns true start out selected.
        /// </summary>
        public static IFormLista PideListaMultiSelect<TYPE>(IFormLista dlgLista, IClerk clerk, string titulo, string Descripcion,
                ICollection<TYPE> listaObjetos,
                Action<ActionResult<List<TYPE>>> resultadoSeleccionAction=null,
                Func<TYPE, string> pintandoTextoCeldaFunc = null, Func<TYPE, bool> celdaSeleccionadaFunc = null, 
                int minimoSeleccionable = 0, int? maximoSeleccionable = null, 
                EventHandler<ListCellRegionGestureEventArgs> cellRegionGestureEventHandler = null, EventHandler<ListCellGestureEventArgs> cellGestureEventHandler = null)
        {
            Lantavia.fo.LANTAVIASingleton.Instance.Log ("PideListaMultiSelect " + dlgLista.ToString());
            if (string.IsNullOrEmpty(titulo))
            {
                titulo = "";
            }
            dlgLista.Init(clerk, titulo, Descripcion);

            dlgLista.Lista.Group.Clear();
            dlgLista.Lista.Group.ItemsPerRow = 1;


            // Without a callback there is nothing to report a cancel to, so the cancel button is
            // hidden and disabled.
            if (resultadoSeleccionAction == null)
            {
                dlgLista.BotonCancelar.Visible = false;
                dlgLista.BotonCancelar.Enabled = false;
            }
            else
            {
                dlgLista.BotonCancelar.Enabled = true;
            }
            dlgLista.BotonAceptar.Enabled = true;

            // A fresh list on each call keeps objects from an earlier use of the same dialog out
            // of this selection.
            dlgLista.ElementosSeleccionados = new List<object>();

            dlgLista.Show();

            foreach (TYPE o in listaObjetos)
            {
                ListItem item = new ListItem(dlgLista.Lista.Group.Definition);
                if (celdaSeleccionadaFunc == null)
                    item.Cells[0].Value = dlgLista.Device.Resources.Images[(int)DefaultImageIndex.None];
                else
                {
                    if (celdaSeleccionadaFunc(o))
                    {
                        // Preselected rows go straight into the selection, so they count toward
                        // both limits and come back in the result unless tapped off.
                        dlgLista.ElementosSeleccionados.Add(o);
                        item.Cells[0].Value = dlgLista.Device.Resources.Images[(int)DefaultImageIndex.RadioSelected];
                    }
                    else { item.Cells[0].Value = dlgLista.Device.Resources.Images[(int)DefaultImageIndex.None]; }
                }

                if (pintandoTextoCeldaFunc != null)
                {
                    item.Cells[1].Value = pintandoTextoCeldaFunc(o);
                }
                else
                {
                    item.Cells[1].Value = o.ToString();
                }
                item.Tag = o;
                dlgLista.Lista.Group.Add(item);
            }

            dlgLista.BotonAceptar.Click += delegate(object sender, EventArgs e)
            {
                if (dlgLista != null)
                {
                    // Both limits are checked again on accept; for example, with a minimum of 1
                    // and nothing chosen, the message shows and the dialog stays open. A null
                    // maximum skips the upper check.
                    if (dlgLista.ElementosSeleccionados.Count < minimoSeleccionable)
                    {
                        Msgbox.Show (dlgLista.Device, "Debe seleccionar a menos " + minimoSeleccionable + " elementos");
                        return;
                    }
                    if (maximoSeleccionable > 0 && dlgLista.ElementosSeleccionados.Count > maximoSeleccionable)
                    {
                        Msgbox.Show(dlgLista.Device, "Debe seleccionar como máximo " + maximoSeleccionable + " elementos");
                        return;
                    }
                    ActionResult<List<TYPE>> result = new ActionResult<List<TYPE>>(ActionResult.ActionState.Success);
                    // The selection is stored as object, so each entry is cast back to TYPE. The
                    // list keeps preselected rows first, then rows in the order they were tapped
                    // on.
                    result.Data = dlgLista.ElementosSeleccionados.Select(s=>(TYPE)s).ToList();
                    // Storing the result on Tag before Destroy lets the Destroying handler pass it
                    // to the callback.
                    dlgLista.Tag = result;
                    dlgLista.Destroy();
                }
            };

            dlgLista.BotonCancelar.Click += delegate(object sender, EventArgs e)
            {
                if (dlgLista != null)
                {
                    ActionResult<List<TYPE>> result = new ActionResult<List<TYPE>>(ActionResult.ActionState.Error);
                    dlgLista.Tag = result;
                    dlgLista.Destroy();
                }
            };

            dlgLista.Lista.CellButtonClick += delegate(object sender, ListCellButtonClickEventArgs e)
            {
                if (dlgLista != null)
                {
                    clickHandler(dlgLista, sender, e.Item, minimoSeleccionable, maximoSeleccionable);
                }
            };

            // A Destroying handler is attached only when there is a callback, and it passes
            // whatever result Tag holds at that moment.
            if (resultadoSeleccionAction != null)
            {
                dlgLista.Destroying += delegate(object sender, EventArgs e)
                {
                    if (dlgLista != null)
                    {
                        resultadoSeleccionAction((ActionResult<List<TYPE>>)dlgLista.Tag);
                        Lantavia.fo.LANTAVIASingleton.Instance.Log("Destroying PideListaMultiSelect " + sender.ToString());
                    }
                };
            }
            if (cellRegionGestureEventHandler != null)
                dlgLista.Lista.CellRegionGesture += cellRegionGestureEventHandler;
            if (cellGestureEventHandler != null)
                dlgLista.Lista.CellGesture += cellGestureEventHandler;
            return dlgLista;
        }

        /// <summary>
        /// Shows a single-choice list and returns the dialog immediately. The chosen object reaches
        /// objetoSeleccionado either through Tag and the Destroying handler, or straight from the
        /// cell click while the dialog stays open, depending on destroy_on_select.
        /// pintandoIconoCeldaFunc returns an index into the device's image resources.
        /// </summary>
        public static IFormLista PideListaSimple<TYPE>(IFormLista dlgLista, IClerk clerk, string titulo, string Descripcion,
                ICollection<TYPE> listaObjetos, Action<TYPE> objetoSeleccionado = null,
                Func<TYPE, string> pintandoTextoCeldaFunc = null, Func<TYPE, int> pintandoIconoCeldaFunc = null,
                bool obligatorio_seleccionar = true, bool destroy_on_select=true,
            EventHandler<ListCellRegionGestureEventArgs> cellRegionGestureEventHandler = null, EventHandler<ListCellGestureEventArgs> cellGestureEventHandler = null)
        {
            Lantavia.fo.LANTAVIASingleton.Instance.Log ("PideListaSimple " + dlgLista.ToString());
            dlgLista.Init(clerk, titulo, Descripcion);
            // Clearing Tag lets the Destroying handler tell a pick (non-null Tag) from a close
            // without one.
            dlgLista.Tag = null;
            dlgLista.Lista.Group.Clear();
            dlgLista.Lista.Group.ItemsPerRow = 1;

            // When a pick is required, accept is disabled and only cancel or tapping a row closes
            // the dialog. Otherwise accept closes it and cancel is disabled.
            if (objetoSeleccionado == null || !obligatorio_seleccionar)
            {
                dlgLista.BotonCancelar.Enabled = false;
                dlgLista.BotonAceptar.Enabled = true;
            }
            else
            {
                dlgLista.BotonCancelar.Enabled = true;
                dlgLista.BotonAceptar.Enabled = false;
            }

            dlgLista.Show();

            foreach (TYPE o in listaObjetos)
            {
                ListItem item = new ListItem(dlgLista.Lista.Group.Definition);
                if (pintandoIconoCeldaFunc == null)
                    item.Cells[0].Value = dlgLista.Device.Resources.Images[(int)DefaultImageIndex.None];
                else
                    item.Cells[0].Value = dlgLista.Device.Resources.Images[pintandoIconoCeldaFunc(o)];
                string textoCelda = "";
                if (pintandoTextoCeldaFunc != null)
                {
                    textoCelda = pintandoTextoCeldaFunc(o);
                }
                else
                {
                    textoCelda = o.ToString();
                }
                item.Cells[1].Value = textoCelda;
                item.Tag = o;
                dlgLista.Lista.Group.Add(item);
            }
            dlgLista.BotonCancelar.Click += delegate(object sender, EventArgs e)
            {
                if (dlgLista != null)
                {
                    dlgLista.Destroy();
                }
            };

            if (objetoSeleccionado != null)
            {
                dlgLista.Destroying += delegate(object sender, EventArgs e)
                {
                    if (dlgLista != null)
                    {
                        TYPE selected = default(TYPE);
                        if (dlgLista.Tag != null)
                        {
                            selected = (TYPE)dlgLista.Tag;
                            objetoSeleccionado(selected);
                        }
                        // Every handler here closes over this same dlgLista parameter, so setting
                        // it to null makes all of them ignore later events on this dialog.
                        dlgLista = null;
                        Lantavia.fo.LANTAVIASingleton.Instance.Log("Destroying PideListaSimple " + sender.ToString());
                    }
                };
            }
            if (objetoSeleccionado == null || !obligatorio_seleccionar)
            {

                dlgLista.BotonAceptar.Click += delegate(object sender, EventArgs e)
                {
                    if (dlgLista != null)
                    {
                        dlgLista.Destroy();
                    }
                };
            }

            if (cellRegionGestureEventHandler != null)
            {
                dlgLista.Lista.CellRegionGesture += cellRegionGestureEventHandler;
            }
            // A supplied cell-gesture handler replaces the default cell-click handling, so a row
            // tap then neither sets Tag nor calls objetoSeleccionado through this code.
            if (cellGestureEventHandler != null)
            {
                dlgLista.Lista.CellGesture += cellGestureEventHandler;
            }
            else
            {
                dlgLista.Lista.CellButtonClick += delegate(object sender, ListCellButtonClickEventArgs e)
                {
                    if (dlgLista != null)
                    {
                        // With destroy_on_select the tapped object goes through Tag and the
                        // Destroying handler; otherwise the callback runs right away and the
                        // dialog stays open for more taps.
                        if (destroy_on_select)
                        {
                            dlgLista.Tag = e.Item.Tag;
                            dlgLista.Destroy();
                        }
                        else
                        {
                            TYPE selected = default(TYPE);
                            selected = (TYPE)e.Item.Tag;
                            objetoSeleccionado(selected);
                        }
                    }
                };
            }
            return dlgLista;
        }

    }
}
