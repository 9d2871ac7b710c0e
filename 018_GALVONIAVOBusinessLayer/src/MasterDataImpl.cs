/*
 * Keeps an in-memory cache of item groups, items, clerks and accounts and answers lookups from it.
 * BuildCache fills it: for each type, CacheType calls that type's public static FindAll by
 * reflection and stores the results in a dictionary keyed by each object's ID property. These
 * per-type dictionaries sit in _objectData, keyed by the Type. The Get methods read only from
 * _objectData, so BuildCache must run before any of them. Every access to _objectData locks on it,
 * and ReleaseCache empties the whole cache or one type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using GALVONIA.POS.BusinessLayer;
using System.Linq;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer.Persistors;
using System.Threading.Tasks;
using Lantavia.fo;

namespace GALVONIA.VO.BusinessLayer
{
    public class MasterDataImpl : DefaultMasterDataImpl, IMasterData
    {
        /// <summary>
        /// Scans all cached items and takes the first whose PLU equals the given string. When
        /// nothing matches it returns a new, empty Item instead of null. The Item cache must
        /// already be built.
        /// </summary>
        public override IItem GetItem(string plu)
        {
            lock(_objectData)
            {
                Item item = this.GetCachedObjects<Item>()
                    .Where(x => x.Value.PLU == plu)
                    .Select(x => x.Value).FirstOrDefault();
                if (item == null)
                    item = new Item();
                return item;
            }
        }

        private IDataBuilder _dataBuilder;
        /// <summary>
        /// Maps each cached Type to a Dictionary&lt;object, TYPE&gt; of its objects keyed by ID,
        /// and also serves as the lock for every cache access.
        /// </summary>
        private Dictionary<object, IDictionary> _objectData = new Dictionary<object, IDictionary>(25);

        internal MasterDataImpl(IDataBuilder dataBuilder)
        {
            _dataBuilder = dataBuilder;
           
        }

        /// <summary>
        /// Carga todo el caché 
        /// </summary>
        public void BuildCache()
        {
            Stopwatch timer = new Stopwatch();

            LANTAVIASingleton.Instance.Log("Creando caché");
            // Item groups, then items, are cached on a separate task while this thread caches
            // clerks and accounts, so the two groups load at the same time.
            Task task_items=new Task(() => {
                try
                {
                    LANTAVIASingleton.Instance.Log("Creando caché de grupos de artículos");

                    Stopwatch t_item = new Stopwatch();
                    t_item.Start();
                    CacheType<ItemGroup>();
                    t_item.Stop();
                    LANTAVIASingleton.Instance.Log(t_item.Elapsed.ToString() + " - Caché de Grupos de artículos creado correctamente");
                    t_item.Reset();

                    LANTAVIASingleton.Instance.Log("Creando caché de artículos");
                    t_item.Start();
                    CacheType<Item>();
                    t_item.Stop();
                    LANTAVIASingleton.Instance.Log(t_item.Elapsed.ToString() + " - Caché de artículos creado correctamente");
                    t_item.Reset();
                }catch(Exception ex)
                {
                    LANTAVIASingleton.Instance.Log("===== ERROR EN LA CREACIÓN DEL CACHÉ======\n\nError:\n" + ex.Message + "\n\nStack trace:\n" +ex.StackTrace.ToString());
                    throw;
                }
            });
            task_items.Start();

            LANTAVIASingleton.Instance.Log("Creando caché de grupos de camareros");
            timer.Start();
            CacheType<Clerk>();
            timer.Stop();
            LANTAVIASingleton.Instance.Log(timer.Elapsed.ToString() + " - Caché de camareros creado correctamente");
            timer.Reset();

            LANTAVIASingleton.Instance.Log("Creando caché de mesas");
            timer.Start();
            CacheType<Account>();
            timer.Stop();
            LANTAVIASingleton.Instance.Log(timer.Elapsed.ToString() + " - Caché de mesas creado correctamente");
            timer.Reset();



            // Waits until the background task ends. If it faulted, its first inner exception is
            // rethrown so the caller sees the original error rather than the AggregateException
            // wrapper.
            while (!task_items.IsCompleted) { }
            if (task_items.IsFaulted)
                throw task_items.Exception.InnerException;
            LANTAVIASingleton.Instance.Log("--- Creación del caché finalizada correctamente");

        }

        /// <summary>
        /// The cast holds because CacheType always creates a Dictionary&lt;object, TYPE&gt;; an
        /// uncached type gives null.
        /// </summary>
        public Dictionary<object, TYPE> GetObjects<TYPE>()
            where TYPE : class
        {
            return (Dictionary<object, TYPE>)GetCachedObjects<TYPE>();
        }

        /// <summary>
        /// Loads all objects of TYPE through a public static FindAll, which may be inherited and
        /// must return a TYPE[]. When two objects share an ID, only the first is kept. The finished
        /// dictionary is added under lock; Dictionary.Add throws for a Type already present, so
        /// caching a type twice needs ReleaseCache for it in between.
        /// </summary>
        private void CacheType<TYPE>()
        {
            LANTAVIASingleton.Instance.Log("CacheType init");
            IDictionary itemData = new Dictionary<object, TYPE>();
            Type t = typeof(TYPE);
            LANTAVIASingleton.Instance.Log("Generando cache de " + t);
            try
            {
                TYPE[] items = (TYPE[])t.InvokeMember("FindAll",
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.FlattenHierarchy |
                System.Reflection.BindingFlags.InvokeMethod,
                null, t, new object[] { });

                foreach (TYPE item in items)
                {
                    // The boxed ID value becomes the key, so lookups must pass the same runtime
                    // type: an Account with ID 5 is found with the int 5 but not with the string
                    // "5".
                    object id = (t.GetProperty("ID").GetValue(item, null));
                    if (!itemData.Contains(id))
                        itemData.Add(id, item);
                }
            }
            catch (Exception ex)
            {
                LANTAVIASingleton.Instance.Log("Error al generar el caché de " + t.Name + ": " + ex.Message);
                throw ex;
            }

            lock (_objectData)
            {
                _objectData.Add(t, itemData);
            }
            LANTAVIASingleton.Instance.Log(t.Name + " cached");
        }

        /// <summary>
        /// Returns null when TYPE has not been cached or has been released.
        /// </summary>
        protected IDictionary<object, TYPE> GetCachedObjects<TYPE>()
            where TYPE : class
        {
            lock (_objectData)
            {
                Type t = typeof(TYPE);
                if (_objectData.ContainsKey(t))
                {
                    IDictionary<object, TYPE> result = _objectData[t] as IDictionary<object, TYPE>;
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the type is not cached or the ID is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected TYPE GetCachedObject<TYPE>(object id)
            where TYPE : class
        {
            lock(_objectData)
            {
            
            Type t = typeof(TYPE);

            if (_objectData.ContainsKey(t))
            {
                IDictionary<object, TYPE> typeDictionary = _objectData[t] as IDictionary<object, TYPE>;
                if (typeDictionary.ContainsKey(id))
                    return typeDictionary[id];
            }
                }
            return null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void ReleaseCache()
        {
            lock (_objectData)
            {
                _objectData.Clear();
            }
        }

        /// <summary>
        /// Removes one type's dictionary so CacheType can add it again; removing an uncached type
        /// does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void ReleaseCache(Type typeToRelease)
        {
            lock (_objectData)
            {
                _objectData.Remove(typeToRelease);
            }
        }

        /// <summary>
        /// Copies into a new list sized to the source count. The constraint that SOURCE_TYPE
        /// derives from TARGET_TYPE makes each Add an implicit upcast, for example from Clerk to
        /// IClerk.
        /// </summary>
        private ICollection<TARGET_TYPE> TransformCollection<TARGET_TYPE, SOURCE_TYPE>(ICollection<SOURCE_TYPE> data)
            where TARGET_TYPE : class
            where SOURCE_TYPE : class, TARGET_TYPE
        {
            ICollection<TARGET_TYPE> returnList = new List<TARGET_TYPE>(data.Count);
            foreach (SOURCE_TYPE item in data)
                returnList.Add(item);
            return returnList;
        }

        public override IEnumerable<IClerk> GetClerk()
        {
            return TransformCollection<IClerk, Clerk>(GetCachedObjects<Clerk>().Values);
        }

        public override IClerk GetClerk(object id)
        {
            return GetCachedObject<Clerk>(id);
        }

        public override IItem GetItem(object id)
        {
            return GetCachedObject<Item>(id);
        }

        public IEnumerable<IItem> GetItem()
        {
            return TransformCollection<IItem, Item>(GetCachedObjects<Item>().Values);
        }

        public override IItemGroup GetItemGroup(object id)
        {
            return GetCachedObject<ItemGroup>(id);
        }

        /// <summary>
        /// Returns the first cached group whose Name equals the string exactly, or null.
        /// </summary>
        public override IItemGroup GetItemGroup(string name)
        {
            ICollection<ItemGroup> l = GetCachedObjects<ItemGroup>().Values;
            foreach (ItemGroup ig in l)
            {
                if (ig.Name == name) return ig;
            }
            return null;
        }

        public override IEnumerable<IItemGroup> GetItemGroup()
        {
            return TransformCollection<IItemGroup, ItemGroup>(GetCachedObjects<ItemGroup>().Values);
        }

        public override IAccount GetAccount(object id)
        {
            Account a = GetCachedObject<Account>(id);

            return a;
        }

        public override IEnumerable<IAccount> GetAccount()
        {
            return TransformCollection<IAccount, Account>(GetCachedObjects<Account>().Values);
        }
    }
}
