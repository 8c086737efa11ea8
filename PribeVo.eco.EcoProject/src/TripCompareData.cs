/*
 * Holds one comparison row between two trips as preformatted text, plus a list type that stores
 * such rows. TripCompareData keeps a label, two values, their difference and a percent as strings,
 * along with driver, trip and vehicle text and a comparable flag. TripCompareDataSet forwards
 * every list operation to an inner Collection, so rows keep insertion order and duplicates are
 * allowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PribeVo.eco.EcoProject {
    public class TripCompareData {
        public string DriverName {
            get { return m_DriverName; }
            set { m_DriverName = value; }
        }
        public string TripDescription {
            get { return m_TripDescription; }
            set { m_TripDescription = value; }
        }
        public string VehicleText {
            get { return m_VehicleText; }
            set { m_VehicleText = value; }
        }
        public bool IsComparable {
            get { return m_IsComparable; }
            set { m_IsComparable = value; }
        }
        public string Text {
            get { return m_Text; }
            set { m_Text = value; }
        }
        public string Value1 {
            get { return m_Value1; }
            set { m_Value1 = value; }
        }
        public string Value2 {
            get { return m_Value2; }
            set { m_Value2 = value; }
        }
        public string Difference {
            get { return m_Difference; }
            set { m_Difference = value; }
        }
        public string Percent {
            get { return m_Percent; }
            set { m_Percent = value; }
        }

        /// <summary>
        /// Every string field starts as "", so its getter returns an empty string rather than null
        /// until a caller assigns null.
        /// </summary>
        string m_DriverName = "";
        string m_TripDescription = "";
        string m_VehicleText = "";
        /// <summary>
        /// A row counts as comparable unless a caller clears this flag.
        /// </summary>
        bool m_IsComparable = true;
        string m_Text = "";
        string m_Value1 = "";
        string m_Value2 = "";
        string m_Difference = "";
        string m_Percent = "";

        public TripCompareData() { }

        /// <summary>
        /// Sets only the five row values; driver, trip and vehicle text stay "" and IsComparable
        /// stays true.
        /// </summary>
        public TripCompareData(string Text, string Value1, string Value2, string Difference, string Percent) {
            this.Text = Text;
            this.Value1 = Value1;
            this.Value2 = Value2;
            this.Difference = Difference;
            this.Percent = Percent;
        }

        /// <summary>
        /// Leaves out driver, trip and vehicle text and the flag, so two rows with the same five
        /// values print alike.
        /// </summary>
        public override string ToString() {
            return string.Format("Text={0} Value1={1} Value2={2} Difference={3} Percent={4}", Text, Value1,
                Value2, Difference, Percent);
        }
    }

    public class TripCompareDataSet : IList<TripCompareData> {
        /// <summary>
        /// Each member below forwards to this collection, so its rules apply, such as an
        /// out-of-range index throwing ArgumentOutOfRangeException.
        /// </summary>
        Collection<TripCompareData> m_DataRows = new Collection<TripCompareData>();

        public int IndexOf(TripCompareData item) {
            return m_DataRows.IndexOf(item);
        }

        public void Insert(int index, TripCompareData item) {
            m_DataRows.Insert(index, item);
        }

        public void RemoveAt(int index) {
            m_DataRows.RemoveAt(index);
        }

        public TripCompareData this[int index] {
            get {
                return m_DataRows[index];
            }
            set {
                m_DataRows[index] = value;
            }
        }

        public void Add(TripCompareData item) {
            m_DataRows.Add(item);
        }

        public void Clear() {
            m_DataRows.Clear();
        }

        /// <summary>
        /// TripCompareData does not override Equals, so Contains, IndexOf and Remove match only the
        /// same instance, not a row with equal values.
        /// </summary>
        public bool Contains(TripCompareData item) {
            return m_DataRows.Contains(item);
        }

        public void CopyTo(TripCompareData[] array, int arrayIndex) {
            m_DataRows.CopyTo(array, arrayIndex);
        }

        public int Count {
            get { return m_DataRows.Count; }
        }

        /// <summary>
        /// Always false, so callers may add, insert, replace and remove rows.
        /// </summary>
        public bool IsReadOnly {
            get { return false; }
        }

        public bool Remove(TripCompareData item) {
            return m_DataRows.Remove(item);
        }

        public IEnumerator<TripCompareData> GetEnumerator() {
            return m_DataRows.GetEnumerator();
        }

        /// <summary>
        /// Returns the inner collection's enumerator, so both foreach forms see the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return m_DataRows.GetEnumerator();
        }
    }
}
