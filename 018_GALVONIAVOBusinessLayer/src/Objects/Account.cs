/*
 * Represents an account loaded from a mesas record, holding its ID, name and number, the actions
 * built for it by the ActionFactory, and the list of its open bons.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;
using GALVONIA.VO.BusinessLayer.Actions;
using Lantavia.fo;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class Account : MapeableGalvoniaObjectFromLANTAVIAObject<Account,mesas>, IAccount
    {
        public int CamareroActual;
        int _id;
        string _name;
        string _number;

        /// <include file='..\CommonXmlCommentFragments.xml' path='CommonXmlCommentFragments/IAccount/Actions/*'/>
        IAccountActions _actions;


        /// <summary>
        /// The base loading runs first, and then the fields are read through LantaviaObject. ID and
        /// Number both come from ID.idMesa, so idMesa 12 gives _id 12 and Number "12".
        /// </summary>
        protected override void CargandoObjetoLANTAVIA(mesas lantaviaObject)
        {
            base.CargandoObjetoLANTAVIA(lantaviaObject);
            _id = LantaviaObject.ID.idMesa;
            _name = LantaviaObject.Descripcion;
            _number = LantaviaObject.ID.idMesa.ToString();
        }

        /// <summary>
        /// Each Account gets its actions from the shared factory, which is passed the account
        /// itself.
        /// </summary>
        public Account()
        {
            IActionFactory factory = ActionFactory.GetFactory();

            Actions = factory.CreateAccountActions(this);
        }

        [GALVONIA.Runtime.Serialization.PrimaryKey]
        [Castle.ActiveRecord.PrimaryKey(PrimaryKeyType.Increment, "ID")]
        public int IDasVal
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Shares _id with IDasVal. CacheType reads this property to key the cache, so the keys are
        /// boxed ints. The setter unboxes, so any value that is not a boxed int throws
        /// InvalidCastException.
        /// </summary>
        public object ID
        {
            get { return _id; }
            set { _id = (int)value; }
        }

        [Property]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Property]
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <include file='..\CommonXmlCommentFragments.xml' path='CommonXmlCommentFragments/IAccount/Actions/*'/>
        [GALVONIA.Runtime.Serialization.Ignore]
        public IAccountActions Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        #region Bon management
        /// <summary>
        /// A readonly collection of the open bons of the account. <br/>
        /// Note that the operation returns a collection of bons for the account, not for the clerk.        
        /// </summary>
        public ReadOnlyCollection<IBon> OpenBons
        {
            // Each read returns a new read-only view over the same list; changes are made through
            // OpenBonList.
            get
            {
                return new ReadOnlyCollection<IBon>(OpenBonList); 
            }
        }

        List<IBon> _bons = new List<IBon>();
        internal IList<IBon> OpenBonList
        {
            get
            {                
                return _bons;
                    
            }
        }

        #endregion
       #region Override methods

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("Account ").Append(Name);
            return sb.ToString();
        }

        #endregion


    }
}
