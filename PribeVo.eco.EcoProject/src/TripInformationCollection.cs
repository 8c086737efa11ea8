/*
 * Keeps an ordered list of TripInformation entries in one inner Collection, through which every
 * IList member passes directly, and adds lookups and per-trainee Index bookkeeping on top. An
 * entry's Index gives its role for its trainee: 1 for the first trip, 2 for the current trip, and
 * 0 for an entry left out of later comparisons. SetTripIndex gives an Index to one entry and
 * resets any other entry of the same trainee that held it. FindByTrainee with the extra flag picks
 * a first and a current trip and writes those indexes back onto the shared entries. Sort rebuilds
 * the inner list in place.
 */
using System;
using System.Collections.Generic;

using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoTrip;
using System.Collections.ObjectModel;
using System.Collections;

namespace PribeVo.eco.EcoProject
{
  public class TripInformationCollection : IList<TripInformation>
  {
    #region CompareTo
    /// <summary>
    /// Wraps TripInformation's static comparisons in the non-generic IComparer that ArrayList.Sort
    /// needs; the parameterless constructor leaves m_SortByIndex false, so CompareTo is used.
    /// </summary>
    private class TripBeginComparer : IComparer
    {
      bool m_SortByIndex;
      public TripBeginComparer()
      {

      }
      public TripBeginComparer(bool SortByIndex)
      {
        m_SortByIndex = SortByIndex;
      }

      #region IComparer Members

      public int Compare(object x, object y)
      {
        // Arguments are cast with as, so an object that is not a TripInformation reaches the
        // static comparison as null.
        if (m_SortByIndex)
          return TripInformation.CompareToIndex(x as TripInformation, y as TripInformation);
        else
          return TripInformation.CompareTo(x as TripInformation, y as TripInformation);
      }

      #endregion
    }
    #endregion
    private System.Collections.ObjectModel.Collection<TripInformation> m_TripInfos = new Collection<TripInformation>();

    /// <summary>
    /// The copy is shallow: both collections hold the same entry objects, so setting an Index
    /// through the clone also changes the original's entry.
    /// </summary>
    public TripInformationCollection Clone()
    {
      TripInformationCollection Cloned = new TripInformationCollection();
      foreach (TripInformation item in m_TripInfos)
        Cloned.Add(item);

      return Cloned;
    }
    public void Sort(bool SortByIndex, bool Descending)
    {
      System.Collections.ArrayList Infos = new System.Collections.ArrayList();
      foreach (TripInformation item in m_TripInfos)
      {
        // An entry with Index 0 is raised to Int32.MaxValue for the sort so it compares as the
        // largest index; indexes 0, 2, 1 sort ascending to 1, 2, MaxValue and are restored to 1,
        // 2, 0.
        if (item.Index == 0)
          item.Index = Int32.MaxValue;
        Infos.Add(item);
      }
      Infos.Sort(new TripBeginComparer(SortByIndex));
      // Descending reverses the finished ascending order, so entries that compare equal also come
      // out reversed.
      if (Descending)
        Infos.Reverse();
      // The existing inner collection is cleared and refilled, so callers holding this object see
      // the new order.
      m_TripInfos.Clear();
      foreach (TripInformation item in Infos)
      {
        if (item.Index == Int32.MaxValue)
          item.Index = 0;
        this.m_TripInfos.Add(item as TripInformation);
      }
    }

    public void Sort()
    {
      Sort(false, false);
    }
    public void SortReverse()
    {
      Sort(false, true);
    }
    public bool ContainsTripKey(string key)
    {
      foreach (TripInformation tripInfoItem in m_TripInfos)
      {
        // Entries without a Trip are skipped, and the keys are compared by string value.
        if (tripInfoItem.Trip != null && tripInfoItem.Trip.Key == key)
        {
          return true;
        }
      }

      return false;

    } // public bool ContainsTripKey(string key)

    public TripInformation FindByTrip(PribeVo.eco.EcoTrip.Trip item)
    {
      foreach (TripInformation tripInfo in m_TripInfos)
      {
        // Matching is by reference, and the first match in list order is returned.
        if (tripInfo.Trip == item)
          return tripInfo;
      }

      return null;
    }

    /// <summary>
    /// Always writes Index 1 and 2 onto the chosen entries, so calling it changes the collection's
    /// data.
    /// </summary>
    public TripInformation[] FindByTrainee(Trainee item, bool ComparableTrips)
    {
      TripInformation[] TripsByTrainee = FindByTrainee(item);
      TripInformation[] Result = TripsByTrainee;

      TripInformation FirstTrip = null;
      TripInformation ActualTrip = null;
      foreach (TripInformation tripInfo in TripsByTrainee)
      {
        // If several entries share Index 1 or 2, the last one in list order is kept.
        if (tripInfo.Index == 1)
          FirstTrip = tripInfo;
        if (tripInfo.Index == 2)
          ActualTrip = tripInfo;
      }

      // With a single trip, that trip is always made the first trip (Index 1), and no current trip
      // is returned. With no trips at all, the empty array is returned.
      if (TripsByTrainee.Length == 1)
      {
        FirstTrip = TripsByTrainee[0];
        FirstTrip.Index = 1;
        ActualTrip = null;
        Result = new TripInformation[] { FirstTrip };
      }
      else if (TripsByTrainee.Length > 1)
      {
        // Without a trip marked as current, the trip that began latest is taken.
        if (ActualTrip == null)
        {
          ActualTrip = TripsByTrainee[0];
          foreach (TripInformation tripInfo in TripsByTrainee)
          {
            // A strict comparison keeps the earliest-listed entry when several entries have the
            // same latest begin.
            if (tripInfo.Trip.Header.TripBegin > ActualTrip.Trip.Header.TripBegin)
            {
              ActualTrip = tripInfo as TripInformation;
            }
          }
        }
        // Without a trip marked as first, the earliest trip other than the current one is taken.
        if (FirstTrip == null)
        {
          // Seeds the search with an entry that is not the current trip; Length > 1 guarantees
          // that the second element exists.
          FirstTrip = TripsByTrainee[0] != ActualTrip ? TripsByTrainee[0] : TripsByTrainee[1];
          foreach (TripInformation tripInfo in TripsByTrainee)
          {
            // Example: with begins 5, 9 and 7 and no marked entries, the current trip is the entry
            // with 9 and the first trip is the entry with 5.
            if (tripInfo != ActualTrip && tripInfo.Trip.Header.TripBegin < FirstTrip.Trip.Header.TripBegin)
            {
              FirstTrip = tripInfo as TripInformation;
            }
            
          }
        }
        // If both pick the same trip, for example when the trip marked as first is also the latest,
        // that trip ends up with Index 2 and appears twice in the result.
        FirstTrip.Index = 1;
        // Other entries of this trainee keep whatever Index they had; unlike SetTripIndex, nothing
        // is reset to 0.
        ActualTrip.Index = 2;
        Result = new TripInformation[] { FirstTrip, ActualTrip };
      }

      return Result;
    }
    /// <summary>
    /// Filters by reference equality of Trainee and keeps the list order; the array is empty when
    /// nothing matches.
    /// </summary>
    public TripInformation[] FindByTrainee(Trainee item)
    {
      TripInformationCollection Result = new TripInformationCollection();

      foreach (TripInformation tripInfo in m_TripInfos)
      {
        if (tripInfo.Trainee == item)
          Result.Add(tripInfo);
      }

      TripInformation[] TripInfos = new TripInformation[Result.Count];
      Result.CopyTo(TripInfos, 0);
      return TripInfos;

    }
    /// <summary>
    /// Set the index of this [item] to [Index].
    /// index of trip will not be checked, if they are unique!
    /// index == 0 indicate more than 1 Related to Information for this trainee - not used for compare e.g.
    /// </summary>
    public PribeVo.eco.EcoTrip.Trip SetTripIndex(PribeVo.eco.EcoTrip.Trip item, int Index)
    {
      TripInformation tripInfo = FindByTrip(item);
      return SetTripIndex(tripInfo, Index);
    }

    public PribeVo.eco.EcoTrip.Trip SetTripIndex(TripInformation infoItem, int Index)
    {
      PribeVo.eco.EcoTrip.Trip oldTrip = null;
      // With a null entry or an entry without a Trainee, nothing changes and null is returned.
      if (infoItem != null && infoItem.Trainee != null)
      {
        TripInformation[] TripsByTrainee = FindByTrainee(infoItem.Trainee);

        foreach (TripInformation tripInfo in TripsByTrainee)
        {
          // When several other entries hold Index, all of them are reset, but only the trip of the
          // last one is returned.
          if (tripInfo != infoItem && tripInfo.Index == Index)
          {
            oldTrip = tripInfo.Trip;
            tripInfo.Index = 0; // 0 = trip wird nicht für Folge-vergleiche hergenommen!!
          }
        }

        infoItem.Index = Index;
      }

      return oldTrip;

    }

  #region IList<TripInformation> Members

    public int IndexOf(TripInformation item)
    {
      return m_TripInfos.IndexOf(item);
    }

    public void Insert(int index, TripInformation item)
    {
      m_TripInfos.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
      m_TripInfos.RemoveAt(index);
    }

    public TripInformation this[int index]
    {
      get
      {
        return m_TripInfos[index];
      }
      // Replaces the entry at that position without touching any Index values.
      set
      {
        m_TripInfos[index] = value;
      }
    }

    #endregion

    #region ICollection<TripInformation> Members

    public void Add(TripInformation item)
    {
      m_TripInfos.Add(item);
    }

    public void Clear()
    {
      m_TripInfos.Clear();
    }

    public bool Contains(TripInformation item)
    {
      return m_TripInfos.Contains(item);
    }

    public void CopyTo(TripInformation[] array, int arrayIndex)
    {
      m_TripInfos.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return m_TripInfos.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool Remove(TripInformation item)
    {
      return m_TripInfos.Remove(item);
    }

    #endregion

    #region IEnumerable<TripInformation> Members

    /// <summary>
    /// Any Add, Remove or Sort made while this enumerator is in use makes the next MoveNext throw
    /// InvalidOperationException.
    /// </summary>
    public IEnumerator<TripInformation> GetEnumerator()
    {
      return m_TripInfos.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return m_TripInfos.GetEnumerator();
    }

    #endregion
  }
}
