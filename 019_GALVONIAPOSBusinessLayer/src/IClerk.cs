/*
 * A clerk has a numeric ID, a name and a user ID; its actions open an account by ID and check a
 * password.
 */
namespace GALVONIA.POS.BusinessLayer
{
  public interface IClerk
  {
    IClerkActions Actions
    {
      get;
      set;
    }

    int ID
    {
      get;
      set;
    }

    string Name
    {
      get;
      set;
    }

    string UserID
    {
      get;
      set;
    }
  }

  public interface IClerkActions
  {
    IAccount OpenAccount(object id);

    bool VerifyPassword(string password);
  }
}
