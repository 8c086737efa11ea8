using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoDataLib
{
	public class Trainee : Person, IEcoObject, IEcoControl
	{
		public DriverGroup Group {
			get {
				return m_Group;
			}
			set {
				m_Group = value;
			}
		}
		
		public Trainee()
		{
			
		}
		
		public Trainee(string Forename, string Surname)
		{
			this.Forename = Forename;
			this.Lastname = Surname;
		}
		
		private bool m_IsChanged;
		
		private bool m_IsDeleted;
		
		private DriverGroup m_Group;
		
		#region IEcoObject Member
		
		private string m_Filename = "";
		
		/// <summary>
		/// Getter und Setter für das Löschkennzeichen
		/// </summary>
		public bool IsDeleted {
			get {
				return m_IsDeleted;
			}
			set {
				m_IsDeleted = value;
			}
		}
		
			/// <summary>
		/// Getter und Setter für das Änderungsstatus
		/// </summary>
		public bool IsChanged {
			get {
				return m_IsChanged;
			}
			set {
				m_IsChanged = value;
			}
		}
		
		/// <summary>
		/// Getter und Setter für den Dateinamen
		/// </summary>
		public string Filename {
			get {
				return m_Filename;
			}
			set {
				m_Filename = value;
			}
		}
		
		/// <summary>
		/// Ermittelt das für das Objekt verwendete Eingabeformular.
		/// </summary>
		public Form GetForm()
		{
			TraineeInputForm MyForm = new TraineeInputForm();
			MyForm.BaseObject = this;
			
			return MyForm;
		}

		/// <summary>
		/// Ermittelt das für das Objekt verwendete Eingabeformular für Child-Only-Anwendungen.
		/// </summary>
		/// <param name="Parent"></param>
		public Form GetForm(Form Parent)
		{
			TraineeInputForm MyForm = (TraineeInputForm)GetForm();
			MyForm.Owner = Parent;
			
			return MyForm;
		}
		
		/// <summary>
		/// Läd ein EcoObjekt aus dem angegebenen Pfad. Wenn
		/// unvollständig, so kann mittels SaveObjekt() ein
		/// vollständiger Dateisatz erstellt werden.
		/// </summary>
		/// <param name="Filename">
		/// Datei, in der das EcoObjekt liegt.
		/// </param>
		/// <returns>
		/// True im Erfolgsfall, im Fehlerfall False.
		/// </returns>
		public virtual bool Load(string Filename)
		{
			try {
				foreach(string Item in Profiler.GetSection("Trainee", Filename))
				{
					// The limit of 2 keeps any further '=' inside the value. A line without '='
					// under a known name would make KeySplit[1] throw.
					string[] KeySplit = Item.Split(new Char[]{'='}, 2);
					if (KeySplit[0].Trim().Length > 0) {
						switch(KeySplit[0])
						{
							case "Key":
								this.Key = KeySplit[1];
								break;
							case "AddOn":
								this.AddOn = KeySplit[1];
								break;
							case "Forename":
								this.Forename = KeySplit[1];
								break;
							case "Lastname":
								this.Lastname = KeySplit[1];
								break;
						}
					}
				}
				
				// The filename is remembered only when reading succeeds; a missing file returns
				// false and leaves it unchanged.
				this.Filename = Filename;
			} catch (FileNotFoundException) {
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Läd ein EcoObjekt aus dem angegebenen Stream. Wenn
		/// unvollständig, so kann mittels SaveObjekt() ein
		/// vollständiger Dateisatz erstellt werden.
		/// </summary>
		/// <param name="textreader">
		/// Stream-Objekt mit deren Inhalt das EcoObjekt
		/// erzeugt bzw. geladen wird.
		/// </param>
		/// <returns>
		/// True im Erfolgsfall, im Fehlerfall False.
		/// </returns>
		public virtual bool Load(TextReader textreader)
		{
			// Unknown lines, including Type and any trainee lines, count up to three and make the
			// result false. A known name with no '=' throws.
			int TraineeFound = 0;
			do {
				string Line = textreader.ReadLine();
				if (Line == null || Line.Trim().Length == 0 || Line == "-----") {
					break;
				}
				
				string[] KeySplit = Line.Split(new Char[]{'='});
				if (KeySplit[0] == "Key") {
					this.Key = KeySplit[1];
				} else if (KeySplit[0] == "Path") {
					Filename = KeySplit[1];
				} else if (KeySplit[0] == "AddOn") {
					this.AddOn = KeySplit[1];
				} else if (KeySplit[0] == "Forename") {
					this.Forename = KeySplit[1];
				} else if (KeySplit[0] == "Lastname") {
					this.Lastname = KeySplit[1];
				} else if (KeySplit[0] == "Group") {
					// The reader gets a new group with only its name set from the value, while
					// Save(Stream) writes the group's key there.
					this.Group = new DriverGroup(KeySplit[1]);
				} else {
					TraineeFound ++;
				}
			} while(TraineeFound < 3);
			
			if (TraineeFound != 0) {
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Sichert das gegebene EcoObjekt im angegebenen Pfad unter
		/// dem in EcoObjekt befindlichen Dateinamen.
		/// </summary>
		/// <param name="Filepath">
		/// Ausgabepfad ohne Dateinamen.
		/// </param>
		/// <returns>
		/// True im Erfolgsfall, False im Fehlerfall.
		/// </returns>
		public bool Save(string Filepath)
		{
			// Zusammensetzen, der relevanten Dateinamen
			string MyFilename = Filepath + "\\" + Director.GetCleanFilename(this.NameLastFirst) + ".tre";
			
			bool IsChanged;
			
			// MoveFile may change MyFilename by reference; a failed move aborts before anything is
			// written.
			if (m_Filename != MyFilename && File.Exists(m_Filename) == true) {
				// Zielname wird woanders benötigt, so exitieren wir mit FALSE.
				if (Director.MoveFile(m_Filename, ref MyFilename) == false) {
					return false;
				}
			}
			
			IsChanged = Profiler.WriteSection("Trainee", new string[] {"Key=" + this.Key, "AddOn=" + this.AddOn, "Forename=" + this.Forename, "Lastname=" + this.Lastname}, MyFilename);
			
			if (m_Group != null) {
				IsChanged &= Profiler.WriteSection("Group", "Filename=" + Path.GetFileName(m_Group.Filename), MyFilename);
			} else {
				IsChanged &= Profiler.RemoveSection("Group", MyFilename);
			}
			
			// Both the Trainee and the Group section results decide whether m_Filename is
			// updated and what the method returns.
			if (IsChanged == true) {
				m_Filename = MyFilename;
			}
			
			return IsChanged;
		}
		
		/// <summary>
		/// Sichert das gegebene EcoObjekt im angegebenen Stream.
		/// </summary>
		/// <param name="stream">
		/// Angegebener Stream, in den das EcoObjekt
		/// gespeichert werden soll.
		/// </param>
		/// <returns>
		/// True im Erfolgsfall, False im Fehlerfall.
		/// </returns>
		public virtual bool Save(Stream stream)
		{
			StringBuilder Str = new StringBuilder();
			Str.Append("Type=Trainee\n");
			Str.Append("Path=" + this.Filename + "\n");
			Str.Append("Key=" + this.Key + "\n");
			Str.Append("AddOn=" + this.AddOn + "\n");
			Str.Append("Forename=" + this.Forename + "\n");
			Str.Append("Lastname=" + this.Lastname + "\n");
			
			if (m_Group != null) {
				Str.Append("Group=" + m_Group.Key + "\n");
			}
			
			Str.Append("-----\n");
			
			StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
			writer.Write(Str.ToString());
			writer.Flush();
			
			return true;
		}
		
		/// <summary>
		/// Erzeugt einen Klon des Ziels.
		/// </summary>
		public virtual IEcoObject Clone()
		{
			// A new instance takes a fresh Identifier from the Person constructor before it is
			// overwritten with the source's. Group is not copied.
			Trainee Trainee = new Trainee();
			Trainee.Filename = this.Filename;
			Trainee.Forename = this.Forename;
			Trainee.Gender = this.Gender;
			Trainee.Identifier = this.Identifier;
			Trainee.IsChanged = this.IsChanged;
			Trainee.IsDeleted = this.IsDeleted;
			Trainee.Lastname = this.Lastname;
			Trainee.AddOn = this.AddOn;
			
			return Trainee;
		}
		#endregion
		
		#region IEcoControl Member
		
		/// <summary>
		/// Erzeugt ein einbettbares UserControl in dem
		/// alle Änderungen innerhalb des UserControl
		/// innerhalb von IEcoObject registriert werden.
		/// </summary>
		/// <returns>
		/// TraineeControl
		/// </returns>
		public Control GetControl()
		{
			// Each call creates a new control bound to this trainee.
			return new TraineeControl() { BaseObject = this };
		}
		#endregion

		#region Object override
		/// <summary>
		/// Gibt ein Traineeobjekt als Nachname, Vorname[, Namenszusatz] zurück.
		/// </summary>
		/// <returns>
		/// Nachname, Vorname[, Namenszusatz]
		/// </returns>
		public override string ToString()
		{
			return base.ToString();
		}
		#endregion
	}
}
