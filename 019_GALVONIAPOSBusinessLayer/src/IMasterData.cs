/*
 * Read access to master data: clerks, items by ID, PLU or group, item groups by ID or name,
 * accounts, and a generic lookup by type and ID; ReleaseCache acts on every type or just one.
 */
using System;
using System.Collections.Generic;

namespace GALVONIA.POS.BusinessLayer
{
  public interface IMasterData
  {
    object Get(Type clazz, object id);

    IEnumerable<IClerk> GetClerk();

    IClerk GetClerk(object id);

    IItem GetItem(object id);

    IItem GetItem(string plu);

    IEnumerable<IItem> GetItem(IItemGroup group);

    IItemGroup GetItemGroup(object id);

    IItemGroup GetItemGroup(string name);

    IEnumerable<IItemGroup> GetItemGroup();

    IAccount GetAccount(object id);

    IEnumerable<IAccount> GetAccount();

    void ReleaseCache();

    void ReleaseCache(Type typeToRelease);
  }
}
