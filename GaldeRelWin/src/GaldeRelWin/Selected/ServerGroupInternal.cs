/*
 * A server group as the region grid shows it: the group plus its fastest ping as MS text.
 */
using GaldeRel.Actor.Internal.Core;

namespace GaldeRelWin.Selected
{
    public class ServerGroupInternal : ServerGroup
    {
        /// <summary>
        /// The lowest ping among the group's servers, as "85 ms".
        /// </summary>
        public string? MS { get; set; }
    }
}
