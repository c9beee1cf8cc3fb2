/*
 * A Packet carrying SessionChange entries; the list is null until assigned.
 */
using System.Collections.Generic;

namespace Fensatix.QuickClient.Data;

public class SessionChangeList : Packet
{
    public List<SessionChange> SessionChanges { get; set; }
}
