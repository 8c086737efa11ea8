using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoDataLib
{
	/// <summary>
	/// Description of DriverGroup.
	/// </summary>
	public class DriverGroup : IEcoObject, IEcoControl
	{
		/// <summary>
		/// Incremented by every DriverGroup construction, including each call through the Groupname
		/// constructor; nothing in this class reads it.
		/// </summary>
		private static int m_IdCounter;
		
		public DriverGroup()
		{
			AlbeVioBase MyEco = AlbeVioBase.GetInstance();
			
			m_GroupName = MyEco.DriverGroupName;
			m_Filename = "";
			
			m_IdCounter++;
		}
		
		public DriverGroup(string Groupname) : this()
		{
			m_GroupName = Groupname;
		}
		
		/// <summary>
		/// Builds a key from a fresh GUID's 16 bytes as uppercase hex, with a dash after every 4
		/// bytes, giving four 8-character blocks joined by three dashes (35 characters). Every call
		/// yields a different key.
		/// </summary>
		private string CreateKey()
		{
			Guid MyGuid = Guid.NewGuid();
			byte[] ByteArray = MyGuid.ToByteArray();
			StringBuilder Key = new StringBuilder();
			
			for (int i = 0; i < ByteArray.Length; i++) {
				if (i > 0 && i % 4 == 0) {
					Key.Append("-");
				}
				
				Key.Append(ByteArray[i].ToString("X2"));
			}
			
			return Key.ToString();
		}
		
		private Collection<Trainee> m_Trainees = new Collection<Trainee>();
		
		private string m_GroupName = "";
		
		private string m_Key = "";
		
		private string m_Filename = "";
		
		private Control m_MyControl;
		
		/// <summary>
		/// Getter für die Trainees
		/// </summary>
		public Collection<Trainee> Trainees {
			get {
				return m_Trainees;
			}
		}
		
		/// <summary>
		/// Getter und Setter für den Gruppennamen
		/// </summary>
		public string GroupName {
			get {
				return m_GroupName;
			}
			// An empty or whitespace value throws only if the current name differs from
			// MDSecoBase.DriverGroupName; otherwise it is silently ignored. Either way an empty
			// name is never stored through this setter.
			set {
				AlbeVioBase MyEco = AlbeVioBase.GetInstance();
				if (value == null || value.Trim().Length == 0) {
					if (m_GroupName != MyEco.DriverGroupName) {
						throw new ArgumentException("Groupname cannot have zero length!");
					}
				}
					
				if (value != null && value.Trim().Length > 0) {
					m_GroupName = value;
				}
			}
		}
		
		public override string ToString()
		{
			return m_GroupName;
		}
		
		#region IEcoObject Member
		
		private bool m_IsDeleted;
		
		private bool m_IsChanged;
		
		/// <summary>
		/// Getter und Setter für das Löschkennzeichen
		/// </summary>
		public bool IsDeleted {
			get {
				return (m_IsDeleted);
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
		/// Getter für den eindeutigen Zugriffsschlüssel
		/// </summary>
		public string Key {
			// The key is created lazily on first read and then kept, so a group that is never
			// loaded gets its key fixed at the first Key or Save call.
			get {
				if (m_Key.Length == 0) {
					m_Key = this.CreateKey();
				}
				
				return m_Key;
			}
		}
		
		/// <summary>
		/// Läd ein EcoObjekt aus dem angegebenen Pfad. Wenn
		/// unvollständig, so kann mittels SaveObjekt() ein
		/// vollständiger Dateisatz erstellt werden.
		/// </summary>
		/// <param name="Filepath">
		/// Pfad wo die einzelnen EcoObjekte
		/// liegen.
		/// </param>
		public virtual bool Load(string Filepath)
		{
			// Only the first '=' split result matters; a line with more than one '=' has a length
			// other than 2, so Key then gets a new key and Name becomes empty.
			foreach(string Item in Profiler.GetSection("Group", Filepath))
			{
				string[] KeySplit = Item.Split(new Char[]{'='});
				switch(KeySplit[0])
				{
					case "Key":
						m_Key = (KeySplit.Length == 2?KeySplit[1]:CreateKey());
						break;
					case "Name":
						m_GroupName = (KeySplit.Length == 2?KeySplit[1]:"");
						break;
				}
			}
			
			// The object counts as unchanged after a load and remembers the loaded file, so a
			// later Save writes back to the same file.
			m_IsChanged = false;
			m_Filename = Filepath;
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
		public virtual bool Load(TextReader textreader)
		{
			// Counts unrecognised lines; the leading "Type=DriverGroup" line is accepted. The third
			// one ends reading, and any unrecognised line makes the result false.
			int TraineesFound = 0;
			do {
				string Line = textreader.ReadLine();
				// A null, blank or "-----" line ends the record before three unknown lines are
				// reached.
				if (Line == null || Line.Trim().Length == 0 || Line == "-----") {
					break;
				}
				
				string[] KeySplit = Line.Split(new Char[]{'='});
				if (KeySplit[0] == "Key") {
					m_Key = KeySplit[1];
				} else if (KeySplit[0] == "Path") {
					Filename = KeySplit[1];
				} else if (KeySplit[0] == "Name") {
					// Goes through the GroupName setter, so an empty name can throw or be ignored.
					GroupName = KeySplit[1];
				} else if (KeySplit[0] == "Type" || KeySplit[0].StartsWith("Trainee#")) {
					// The record's type is known already; the trainees are written by Save(Stream)
					// and linked by their own records.
				} else {
					TraineesFound ++;
				}
			} while(TraineesFound < 3);
			
			if (TraineesFound != 0) {
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Sichert das gegebene EcoObjekt im angegebenen Pfad.
		/// </summary>
		/// <param name="Filepath">
		/// Ausgabepfad ohne Dateinamen.
		/// Die Groupdatei hat die Endung *.dgp und wird in der Regel
		/// "Group" genannt.
		/// </param>
		public virtual bool Save(string Filepath)
		{
			AlbeVioBase MyEco = AlbeVioBase.GetInstance();
			
			string GroupFilename = Filepath + "\\Group.dgp";
			
			// Only a group without a filename picks a new one: Group.dgp, then Group(1).dgp,
			// Group(2).dgp and so on until the name is unused. Known groups keep their file even
			// if Filepath differs.
			if (m_Filename.Length == 0) {
				int i = 1;
				while(File.Exists(GroupFilename) == true) {
					GroupFilename = Filepath + "\\Group(" + i.ToString() + ").dgp";
					i++;
				}
				m_Filename = GroupFilename;
			}
			
			Profiler.WriteString("Group", "Key", this.Key, m_Filename);
			Profiler.WriteString("Group", "Name", m_GroupName, m_Filename);
			
			string DataPath = MyEco.DataPath;
			
			// Only trainees that have never been saved are written, into MyEco.DriverPath rather
			// than Filepath. The first failure stops the save and leaves IsChanged unchanged.
			foreach (Trainee PlayerTrainee in m_Trainees) {
				// Wenn der Trainee noch nicht gesichert wurde, so sichern.
				if (PlayerTrainee.Filename.Trim().Length == 0) {
					if (PlayerTrainee.Save(MyEco.DriverPath) == false) {
						return false;
					}
				}
			}
			
			this.m_IsChanged = false;
			return true;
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
			int TraineeCounter = 1;
			
			// Record layout read by Load(TextReader): Type, Path, Key, Name, one Trainee#n line
			// per trainee numbered from 1, then "-----".
			Str.Append("Type=DriverGroup\n");
			Str.Append("Path=" + this.Filename + "\n");
			Str.Append("Key=" + this.Key + "\n");
			Str.Append("Name=" + this.GroupName + "\n");
			
			foreach (Trainee PlayerTrainee in this.m_Trainees) {
				Str.Append("Trainee#" + TraineeCounter.ToString() + "=" + PlayerTrainee.Key + "\n");
				TraineeCounter ++;
			}
			
			Str.Append("-----\n");
			
			// The writer is flushed but not disposed, so the caller's stream stays open.
			StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
			writer.Write(Str.ToString());
			writer.Flush();
			
			return true;
		}
		
		/// <summary>
		/// Erzeugt einen Klon des Ziels.
		/// </summary>
		public IEcoObject Clone()
		{
			DriverGroup Group = new DriverGroup();
			Group.GroupName = this.GroupName;
			
			return Group;
		}
		
		/// <summary>
		/// A driver group has no input form of its own; it is edited in the DriverGroupControl.
		/// </summary>
		public Form GetForm()
		{
			return null;
		}
		
		public Form GetForm(Form Parent)
		{
			return null;
		}
		
		#endregion
		
		#region IEcoControl Member

		/// <summary>
		/// Erzeugt ein einbettbares UserControl in dem
		/// alle Änderungen innerhalb des UserControl
		/// innerhalb von IEcoObject registriert werden.
		/// </summary>
		/// <returns>
		/// DriverGroupControl
		/// </returns>
		public Control GetControl()
		{
			// One control per group, created on first call and reused afterwards.
			if (m_MyControl == null) {
				m_MyControl = new DriverGroupControl();
				
				((DriverGroupControl)m_MyControl).InputChanged += new EventHandler(DriverGroup_InputChanged);
			}
			
			return m_MyControl;
		}

		#endregion
		
		void DriverGroup_InputChanged(object sender, EventArgs e)
		{
		}
	}
}
