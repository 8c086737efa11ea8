using PribeVo.MD.Data;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoDataLib
{
    public class Trainer : EcoCollectionObject
    {
        bool m_IsBoss = false;

        #region Public properties

        /// <summary>
        /// Gets a value indicating whether this instance is boss.
        /// </summary>
        /// <value><c>true</c> if this instance is boss; otherwise, <c>false</c>.</value>
        public bool IsBoss
        {
            get { return m_IsBoss; }
            // Marks the object changed on every assignment, even when the value stays the same.
            set
            {
                m_IsBoss = value;
                IsChanged = true;
            }
        }

        #endregion

    }
}
