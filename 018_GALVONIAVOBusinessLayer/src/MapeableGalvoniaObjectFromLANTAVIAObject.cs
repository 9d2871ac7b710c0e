/*
 * Wraps a LANTAVIA data object inside a GALVONIA object. The static finders load objects through
 * AccesoDatos and wrap each one in a new TipoGALVONIA made with its parameterless constructor.
 * Assigning LantaviaObject always calls CargandoObjetoLANTAVIA, which lets subclasses fill their
 * own fields from the loaded object.
 */
using System;
using GALVONIA.POS.BusinessLayer;
using System.Collections.Generic;
using Lantavia.fo;
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.VO.BusinessLayer
{

    public class MapeableGalvoniaObjectFromLANTAVIAObject<TipoGALVONIA, TipoLANTAVIA> : IMapeableObjectFromLantaviaObject<TipoLANTAVIA> where TipoGALVONIA : IMapeableObjectFromLantaviaObject<TipoLANTAVIA>
    {

        private TipoLANTAVIA _LantaviaObject;

        /// <summary>
        /// Runs on every assignment, including an assignment of null.
        /// </summary>
        protected virtual void CargandoObjetoLANTAVIA(TipoLANTAVIA lantaviaObject) { }

        public TipoLANTAVIA LantaviaObject
        {
            get { return _LantaviaObject; }
            set { _LantaviaObject = value; CargandoObjetoLANTAVIA(_LantaviaObject); }
        }

        public static TipoGALVONIA[] FindAll()
        {
            List<TipoGALVONIA> tiposDeGalvonia = new List<TipoGALVONIA>();
            TipoLANTAVIA[] LANTAVIAObjects = AccesoDatos.FindAll<TipoLANTAVIA>();
            foreach (TipoLANTAVIA lantaviaObject in LANTAVIAObjects)
            {
                // Activator.CreateInstance needs a public parameterless constructor on
                // TipoGALVONIA.
                TipoGALVONIA tipoGalvonia = Activator.CreateInstance<TipoGALVONIA>();
                tipoGalvonia.LantaviaObject = lantaviaObject;
                tiposDeGalvonia.Add(tipoGalvonia);
            }
            return tiposDeGalvonia.ToArray();
        }

        public static TipoGALVONIA Find(object id)
        {
            // Wraps whatever AccesoDatos.Find returns, without checking for null.
            TipoLANTAVIA LANTAVIAObject = AccesoDatos.Find<TipoLANTAVIA>(id);
            TipoGALVONIA tipoGalvonia = Activator.CreateInstance<TipoGALVONIA>();
            tipoGalvonia.LantaviaObject = LANTAVIAObject;
            return tipoGalvonia;
        }

        public static TipoGALVONIA TryFind(object id)
        {
            TipoLANTAVIA LANTAVIAObject = AccesoDatos.TryFind<TipoLANTAVIA>(id);
            // When nothing is found, returns null for reference types instead of a wrapper around
            // null.
            if (LANTAVIAObject == null) return default(TipoGALVONIA);
            TipoGALVONIA tipoGalvonia = Activator.CreateInstance<TipoGALVONIA>();
            tipoGalvonia.LantaviaObject = LANTAVIAObject;
            return tipoGalvonia;
        }
       
    }
}
