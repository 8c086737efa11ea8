using System;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// class for time spend in each gear
	/// </summary>
	public class EcoGearTime
	{
		#region declarations
		#region private vars
		/// <summary>
		/// Gear 0 with a zero time span is the default when no values are supplied.
		/// </summary>
		private uint m_Gear = 0;
		private TimeSpan m_TimeSpan = new TimeSpan(0);
		#endregion
		#region public properties
		/// <summary>
		/// the gear number
		/// </summary>
		public uint Gear
		{
			get
			{
				return m_Gear;
			}
			set
			{
				m_Gear = value;
			}
		}

		/// <summary>
		/// the time spend in this gear
		/// </summary>
		public TimeSpan TimeSpan
		{
			get
			{
				return m_TimeSpan;
			}
			set
			{
				m_TimeSpan = value;
			}
		}
		#endregion
		#endregion
		#region constructor
		public EcoGearTime()
		{

		}

		/// <summary>
		/// Initialises a new instance of the <see cref="EcoGearTime"/> class.
		/// </summary>
		/// <param name="Gear">Gear value.</param>
		/// <param name="TimeSpan">Timespan value.</param>
		public EcoGearTime(uint Gear, TimeSpan TimeSpan) : this()
		{
			// The parameters share names with the properties, so the fields are set directly to
			// avoid ambiguity.
			m_Gear = Gear;
			m_TimeSpan = TimeSpan;
		}
		#endregion
	}
}
