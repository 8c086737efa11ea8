using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using PribeVo.EcoFileLib;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Second part of the trip information: the form members of IEcoObject, the DAT export and the
	/// average consumption of the trip.
	/// </summary>
	public partial class TripInformation
	{
		/// <summary>
		/// A trip information has no form of its own; the project window shows its trip.
		/// </summary>
		public Form GetForm()
		{
			return null;
		}

		public Form GetForm(Form Parent)
		{
			return GetForm();
		}

		/// <summary>
		/// Writes the trip as DAT text file, the reverse of Project.ReadDatTrips: the names of the
		/// trainee and the trainer and the vehicle ("Manufacturer Model") go into the text header.
		/// </summary>
		public bool Export2Dat(string Filename)
		{
			if (m_Trip == null) return false;

			EcoTextFileHeader header = m_Trip.GetTextFileHeader();
			if (m_Trainee != null)
			{
				header.DriverFirstName = m_Trainee.Forename;
				header.DriverLastName = m_Trainee.Lastname;
			}
			if (m_Trainer != null)
			{
				header.InstructorFirstName = m_Trainer.Forename;
				header.InstructorLastName = m_Trainer.Lastname;
			}
			if (m_Vehicle != null)
			{
				header.DrivingCar = (m_Vehicle.Manufacturer + " " + m_Vehicle.Model).Trim();
			}
			m_Trip.SetTextFileHeader(header);

			StreamWriter writer = null;
			try
			{
				writer = new StreamWriter(Filename, false, Encoding.GetEncoding("ISO-8859-1"));
				return m_Trip.WriteText(writer);
			}
			catch (IOException)
			{
				return false;
			}
			finally
			{
				if (writer != null) writer.Close();
			}
		}

		public double[] GetAverageConsumption(bool Overall, bool OutputGallons, bool OutputMiles)
		{
			return EcoFileHelper.GetAverageConsumption(m_Trip, Overall, OutputGallons, OutputMiles);
		}
	}
}
