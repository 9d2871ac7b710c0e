/*
 * Typed list of Recipient items, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class RecipientsList : List<Recipient>
    {
    }
}
