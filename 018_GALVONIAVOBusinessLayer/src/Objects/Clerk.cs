/*
 * Maps camareros records to Clerk objects for the master-data cache. FindAll builds one Clerk per
 * record, and loading a record copies its id, description and password into the clerk's
 * properties.
 */
using System.Collections.Generic;
using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;
using GALVONIA.VO.BusinessLayer.Actions;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class Clerk : MapeableGalvoniaObjectFromLANTAVIAObject<Clerk, camareros>, IClerk
    {
        int _id;
        string _userID;
        string _password;
        string _name;
        IClerkActions _actions;

        /// <summary>
        /// Both Name and UserID come from Descripcion, so a clerk's user ID always equals its name.
        /// </summary>
        protected override void CargandoObjetoLANTAVIA(camareros lantaviaObject)
        {
            base.CargandoObjetoLANTAVIA(lantaviaObject);
            this.ID = LantaviaObject.idCamarero;
            this.Name = LantaviaObject.Descripcion;
            this.Password = LantaviaObject.Password;
            this.UserID = LantaviaObject.Descripcion;
        }

        /// <summary>
        /// CacheType finds this public static method by name through reflection and casts its
        /// result to Clerk[], so its name and return type must stay as they are. No records give an
        /// empty array.
        /// </summary>
        public static Clerk[] FindAll()
        {
            System.Collections.Generic.List<Clerk> returnCol = new System.Collections.Generic.List<Clerk>();
            System.Collections.Generic.IList<camareros> cams = camareros.GetCamareros();
            foreach (camareros c in cams)
            {
                Clerk cl = new Clerk();
                cl.LantaviaObject = c;
                returnCol.Add(cl);
            }
            return returnCol.ToArray();
        }

        public Clerk()
        {
            IActionFactory factory = ActionFactory.GetFactory();

            Actions = factory.CreateClerkActions(this);
        }

        /// <summary>
        /// CacheType keys clerks by this int, so GetClerk must be given a boxed int.
        /// </summary>
        [GALVONIA.Runtime.Serialization.PrimaryKey]
        [Castle.ActiveRecord.PrimaryKey(PrimaryKeyType.Increment)]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property]
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        [Property]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [Property]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public IClerkActions Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }
    }
}
