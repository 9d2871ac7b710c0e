/*
 * Typed list of User entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class UsersList : List<User>
     {
     }
}
