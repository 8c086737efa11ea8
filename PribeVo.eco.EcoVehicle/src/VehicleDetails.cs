/*
 * Describes a vehicle as a Vehicle subclass that carries banded categories (body type, yearly
 * distance, engine volume, driving style, equipment) plus raw figures for build year, power and
 * average consumption. Every property is a plain get/set over its backing field with no checks, so
 * any int, float or cast enum value is stored as given. A new instance is private, and each enum
 * property reads as its zero member (Unknown, or None for equipment) until set.
 */
namespace PribeVo.eco.EcoVehicle
{
	public class VehicleDetails : Vehicle
	{
        public enum VehicleTypes
        {
            Unknown = 0,
            Sedan = 1,
            StationWagon = 2,
            Van = 3,
            SportsCar = 4,
            FreightCar = 5,
            OffRoad = 6,
            Truck = 7,
            Bus = 8
        }

        public enum DistancePerYearSpec
        {
            Unknown = 0,
            To10000 = 1,
            To20000 = 2,
            To30000 = 3,
            To40000 = 4,
            To50000 = 5,
            Up50000 = 6
        }

        /// <summary>
        /// Engine volume is kept only as a band, so the exact displacement is not recoverable from
        /// this object.
        /// </summary>
        public enum MotorVolumeSpec
        {
            Unknown = 0,
            To1Liter = 1,
            To1Point5Liter = 2,
            To2Liter = 3,
            To2Point5Liter = 4,
            To3Liter = 5,
            Up3Liter = 6
        }

        public enum DrivingStyleTypes
        {
            Unknown = 0,
            Thrifty = 1,
            Normal = 2,
            Defensive = 3,
            Sporting = 4
        }

        /// <summary>
        /// Values are sequential, not bit flags, so the property holds one item of equipment:
        /// OR-ing ABS (1) and ASR (2) gives 3, which reads back as ESP.
        /// </summary>
        public enum EquipmentTypes
        {
            None = 0,
            ABS = 1,
            ASR = 2,
            ESP = 3,
            EDC = 4,
            OnboardComputer = 5,
            BreakAssistent = 6
        }

        /// <summary>
        /// This is the only field with an explicit initial value, so ownership defaults to private
        /// while every other field starts at zero.
        /// </summary>
        private bool m_IsPrivate = true;
        public bool IsPrivate
        {
            get { return m_IsPrivate; }
            set { m_IsPrivate = value; }
        }

        private DistancePerYearSpec m_DistancePerYear;
        public DistancePerYearSpec DistancePerYear
        {
            get { return m_DistancePerYear; }
            set { m_DistancePerYear = value; }
        }

        /// <summary>
        /// This is a plain int with no range check, and it reads 0 until set.
        /// </summary>
        private int m_YearOfBuild;
        public int YearOfBuild
        {
            get { return m_YearOfBuild; }
            set { m_YearOfBuild = value; }
        }

        private DrivingStyleTypes m_DrivingStyle;
        public DrivingStyleTypes DrivingStyle
        {
            get { return m_DrivingStyle; }
            set { m_DrivingStyle = value; }
        }

        private VehicleTypes m_VehicleType;
        public VehicleTypes VehicleType
        {
            get { return m_VehicleType; }
            set { m_VehicleType = value; }
        }

        private MotorVolumeSpec m_MotorVolume;
        public MotorVolumeSpec MotorVolume
        {
            get { return m_MotorVolume; }
            set { m_MotorVolume = value; }
        }

        private int m_Power;
        public int Power
        {
            get { return m_Power; }
            set { m_Power = value; }
        }

        /// <summary>
        /// If this is never set it reads 0, which cannot be told apart from a stored zero.
        /// </summary>
        private float m_AverageConsumption;
        public float AverageConsumption
        {
            get { return m_AverageConsumption; }
            set { m_AverageConsumption = value; }
        }

        private EquipmentTypes m_EquipmentType;
        public EquipmentTypes EquipmentType
        {
            get { return m_EquipmentType; }
            set { m_EquipmentType = value; }
        }

        /// <summary>
        /// The constructor sets nothing itself, so all defaults come from the field initializer and
        /// zero-initialization.
        /// </summary>
        public VehicleDetails()
        {
        }
	}
}
