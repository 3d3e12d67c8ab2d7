// Stand-in for SubSonic (no registry here serves it): the typed collections of records.
using System;
using System.Collections.Generic;

namespace SubSonic
{
    [Serializable]
    public abstract class ActiveList<TItem, TList> : List<TItem>
        where TItem : RecordBase<TItem>, new()
        where TList : ActiveList<TItem, TList>, new()
    {
    }
}
