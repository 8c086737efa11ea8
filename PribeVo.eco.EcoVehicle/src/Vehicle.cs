using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoVehicle
{
	/// <summary>
	/// A vehicle of a project: description, manufacturer and model (from the car types file or
	/// typed), fuel and gas type, the car code of the trip header and the device it was read from.
	/// Stored in a .tvi file (section [Vehicle]) and as a "Type=Vehicle" record in the project stream.
	/// </summary>
	public class Vehicle : EcoObject, IEcoObject, IEcoControl
	{
		#region fields
		private string m_Description = "";
		private string m_Manufacturer = "";
		private string m_Model = "";
		private string m_Device = "";
		private int m_Identifier;
		private CarTypes.FuelTypes m_FuelType = CarTypes.FuelTypes.Unknown;
		private CarTypes.GasTypes m_GasType = CarTypes.GasTypes.Unknown;
		private CarTypes m_CarTypes;
		#endregion fields

		#region constructors
		public Vehicle()
		{
		}

		public Vehicle(string Description)
		{
			this.Description = Description;
		}
		#endregion constructors

		#region properties
		public string Description
		{
			get { return m_Description; }
			set { m_Description = (value == null ? "" : value); }
		}

		public string Manufacturer
		{
			get { return m_Manufacturer; }
			set { m_Manufacturer = (value == null ? "" : value); }
		}

		public string Model
		{
			get { return m_Model; }
			set { m_Model = (value == null ? "" : value); }
		}

		public CarTypes.FuelTypes FuelType
		{
			get { return m_FuelType; }
			set { m_FuelType = value; }
		}

		public CarTypes.GasTypes GasType
		{
			get { return m_GasType; }
			set { m_GasType = value; }
		}

		/// <summary>
		/// The car code of the trip header (Identifier[2]), matched against the codes of cartypes.xml.
		/// </summary>
		public int Identifier
		{
			get { return m_Identifier; }
			set { m_Identifier = value; }
		}

		/// <summary>
		/// Serial number of the device the vehicle's trips were recorded with.
		/// </summary>
		public string Device
		{
			get { return m_Device; }
			set { m_Device = (value == null ? "" : value); }
		}

		/// <summary>
		/// True while neither a description, a manufacturer nor a model is set.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return m_Description.Trim().Length == 0 && m_Manufacturer.Trim().Length == 0 && m_Model.Trim().Length == 0;
			}
		}

		/// <summary>
		/// The car catalogue the editor offers; may be null, then the editor reads the one of the settings.
		/// </summary>
		public CarTypes CarTypes
		{
			get { return m_CarTypes; }
			set { m_CarTypes = value; }
		}

		/// <summary>
		/// Derived from the content like Person.Key (MD5 of manufacturer, model and description), so
		/// the same vehicle read from several trips gets the same key.
		/// </summary>
		public override string Key
		{
			get
			{
				System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
				byte[] b = Encoding.Default.GetBytes(m_Manufacturer + m_Model + m_Description);
				return BitConverter.ToString(md5.ComputeHash(b));
			}
		}
		#endregion properties

		#region public methods
		/// <summary>
		/// The manufacturers with the models whose code matches TypeOfDrivenCar. A ModelType other
		/// than 0 keeps only the models of that type.
		/// </summary>
		public Collection<CarTypes.Manufacturer> Find(int TypeOfDrivenCar, int ModelType)
		{
			if (m_CarTypes == null)
			{
				m_CarTypes = new CarTypes(AlbeVioBase.GetInstance().CarTypesXmlPath);
				if (!m_CarTypes.Read())
				{
					m_CarTypes = null;
					return null;
				}
			}
			Collection<CarTypes.Manufacturer> result = m_CarTypes.Find(TypeOfDrivenCar);
			if (ModelType != 0)
			{
				foreach (CarTypes.Manufacturer manufacturer in result)
				{
					for (int i = manufacturer.Models.Count - 1; i >= 0; i--)
					{
						if (manufacturer.Models[i].ModelType != ModelType)
							manufacturer.Models.RemoveAt(i);
					}
				}
			}
			return result;
		}

		public static VehicleInputForm GetInputForm()
		{
			return new VehicleInputForm();
		}

		public override Form GetForm()
		{
			VehicleInputForm inputform = new VehicleInputForm();
			inputform.BaseObject = this;
			return inputform;
		}

		public override Form GetForm(Form Parent)
		{
			Form inputform = this.GetForm();
			inputform.Owner = Parent;
			return inputform;
		}

		public virtual Control GetControl()
		{
			VehicleControl control = new VehicleControl();
			control.BaseObject = this;
			return control;
		}

		/// <summary>
		/// Reads the [Vehicle] section of a .tvi file; false if the file does not exist.
		/// </summary>
		public override bool Load(string Filename)
		{
			try
			{
				foreach (string line in Profiler.GetSection("Vehicle", Filename))
				{
					string[] p = line.Split(new char[] { '=' }, 2);
					if (p.Length == 2)
						this.SetValue(p[0], p[1]);
				}
			}
			catch (FileNotFoundException)
			{
				return false;
			}
			this.Filename = Filename;
			this.IsChanged = false;
			return true;
		}

		/// <summary>
		/// Reads one record written by Save(Stream), up to its "-----" line. Unknown lines count
		/// as in the other records: three of them end the reading, and any makes the result false.
		/// </summary>
		public override bool Load(TextReader textreader)
		{
			int n = 0;
			do
			{
				string line = textreader.ReadLine();
				if (line == null || line.Trim().Length == 0 || line == "-----")
					break;
				string[] parts = line.Split(new char[] { '=' }, 2);
				if (parts.Length == 2 && parts[0] == "Path")
					this.Filename = parts[1];
				else if (parts.Length != 2 || !this.SetValue(parts[0], parts[1]))
					n++;
			} while (n < 3);
			return n == 0;
		}

		/// <summary>
		/// Saves to Filepath\&lt;clean name&gt;.tvi, moving the file of an earlier save when the
		/// name or folder changed.
		/// </summary>
		public override bool Save(string Filepath)
		{
			string filename = Filepath + "\\" + Director.GetCleanFilename(this.ToString()) + ".tvi";
			if (this.Filename != filename)
			{
				if (File.Exists(this.Filename))
					if (!Director.MoveFile(this.Filename, ref filename))
						return false;
			}
			bool b = Profiler.WriteSection("Vehicle", this.GetValues(), filename);
			this.Filename = filename;
			if (b)
				this.IsChanged = false;
			return b;
		}

		public override bool Save(Stream stream)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("Type=Vehicle\n");
			builder.Append("Path=" + this.Filename + "\n");
			foreach (string value in this.GetValues())
				builder.Append(value + "\n");
			builder.Append("-----\n");
			// Flushed, not disposed: the caller's stream stays open for the next records.
			StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
			writer.Write(builder.ToString());
			writer.Flush();
			return true;
		}

		public override IEcoObject Clone()
		{
			Vehicle vehicle = (Vehicle)Activator.CreateInstance(this.GetType());
			vehicle.Filename = this.Filename;
			vehicle.IsChanged = this.IsChanged;
			vehicle.IsDeleted = this.IsDeleted;
			vehicle.Description = this.Description;
			vehicle.Manufacturer = this.Manufacturer;
			vehicle.Model = this.Model;
			vehicle.FuelType = this.FuelType;
			vehicle.GasType = this.GasType;
			vehicle.Identifier = this.Identifier;
			vehicle.Device = this.Device;
			vehicle.CarTypes = this.CarTypes;
			return vehicle;
		}

		public override string ToString()
		{
			if (m_Description.Trim().Length > 0)
				return m_Description;
			return (m_Manufacturer + " " + m_Model).Trim();
		}
		#endregion public methods

		#region private methods
		private string[] GetValues()
		{
			return new string[]
			{
				"Key=" + this.Key,
				"Description=" + m_Description,
				"Manufacturer=" + m_Manufacturer,
				"Model=" + m_Model,
				"FuelType=" + m_FuelType.ToString(),
				"GasType=" + m_GasType.ToString(),
				"Identifier=" + m_Identifier.ToString(),
				"Device=" + m_Device
			};
		}

		/// <summary>
		/// Takes one stored value; false for an unknown name. The key follows from the content,
		/// so a stored Key is accepted and not used.
		/// </summary>
		private bool SetValue(string name, string value)
		{
			switch (name)
			{
				case "Key": break;
				case "Description": this.Description = value; break;
				case "Manufacturer": this.Manufacturer = value; break;
				case "Model": this.Model = value; break;
				case "FuelType": this.FuelType = (CarTypes.FuelTypes)Enum.Parse(typeof(CarTypes.FuelTypes), value); break;
				case "GasType": this.GasType = (CarTypes.GasTypes)Enum.Parse(typeof(CarTypes.GasTypes), value); break;
				case "Identifier": this.Identifier = Convert.ToInt32(value); break;
				case "Device": this.Device = value; break;
				default: return false;
			}
			return true;
		}
		#endregion private methods
	}
}
