using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoDataLib
{
	/// <summary>
	/// Description of Personal.
	/// </summary>
	public class Personal
	{
		private IEcoObject m_Project;
		
		/// <summary>
		/// The dictionaries are exposed directly, so callers add and remove entries themselves.
		/// </summary>
		private Dictionary<string, Trainer> m_Trainer = new Dictionary<string, Trainer>();
		
		private Dictionary<string, Trainee> m_Trainees = new Dictionary<string, Trainee>();

		public IEcoObject Project {
			get {
				return m_Project;
			}
			set {
				m_Project = value;
			}
		}
		
		/// <summary>
		/// Getter für die Liste der Trainer.
		/// </summary>
		public Dictionary<string, Trainer> Trainer {
			get {
				return m_Trainer;
			}
		}

		/// <summary>
		/// Getter für die Liste der Trainees.
		/// </summary>
		public Dictionary<string, Trainee> Trainees {
			get {
				return m_Trainees;
			}
		}
		
		public Personal()
		{
		}
		
		/// <summary>
		/// Lässt die Personalien laden.
		/// </summary>
		public bool Load()
		{
			// A Project must be set before calling; nothing else is loaded here.
			if (m_Project == null) {
				throw new ArgumentNullException("Project", "Project must be a valid object!");
			}
			
			return true;
		}
	}
}
