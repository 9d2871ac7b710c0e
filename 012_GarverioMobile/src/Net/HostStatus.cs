/*
 * A reachability result with two codes: nsAvailable 0 and nsUnreachable 1.
 */
using OpenNETCF.Net.NetworkInformation;

using Garverio.Mobile;

namespace Garverio.Mobile.Net
{
    public enum HostStatus
    {
        nsAvailable = 0,
        nsUnreachable = 1
    }
}
