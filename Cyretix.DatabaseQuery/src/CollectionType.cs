/*
 * Plain data holder for one collection type: its position, name and three tracking or ownership
 * flags, all set by the constructor and still writable through public setters.
 */
using System;

namespace Cyretix.DatabaseQuery
{
  class CollectionType
  {
    public int Index { get; set; }

    public string Name { get; set; }

    public bool IncludeInOwned { get; set; }

    public bool TrackCollectionNumbers { get; set; }

    public bool TrackPurchaseInfo { get; set; }

    public CollectionType(int index, string name, bool includeInOwned, bool trackCollectionNumbers, bool trackPurchaseInfo)
    {
      this.Index = index;
      this.Name = name;
      this.IncludeInOwned = includeInOwned;
      this.TrackCollectionNumbers = trackCollectionNumbers;
      this.TrackPurchaseInfo = trackPurchaseInfo;
    }
  }
}
