using System;
using System.Text;
using System.Windows.Forms;

namespace PribeVo.eco.EcoDataLib
{
	/// <summary>
	/// Personenklasse ist abstract und kann nicht instanziert werden.
	/// Sie enthält die Basisdaten zur Person.
	/// </summary>
	public abstract class Person
	{
		public enum Sex : int { Unknown = 0, Female = 1, Male = 2 }
		
		Person.Sex m_Gender = Sex.Unknown;
		
		static int m_IdentCounter = 0;
		
		private int m_Identifier;
		
		/// <summary>
		/// Getter und Setter für das Geschlecht.
		/// </summary>
		public Person.Sex Gender {
			get { return (m_Gender); }
			set { m_Gender = value; }
		}
		
		/// <summary>
		/// Getter und Setter für den Identifizierer (ID).
		/// </summary>
		public int Identifier {
			get { 
				return m_Identifier;
			}
			internal set { 
				m_Identifier = value;
			}
		}
		
		/// <summary>
		/// Getter und Setter für den Namenszusatz.
		/// </summary>
		public string AddOn {
			get { return m_AddOn; }
			set { m_AddOn = value; }
		}
		
		/// <summary>
		/// Getter und Setter für den Vornamen.
		/// </summary>
		public string Forename {
			get { 
				return m_Forename;
			}
			set { 
				m_Forename = value;
			}
		}
		
		/// <summary>
		/// Getter und Setter für den Nachnamen.
		/// </summary>
		public string Lastname {
			get { 
				return m_Lastname;
			}
			set { 
				m_Lastname = value;
			}
		}
		
		/// <summary>
		/// Getter und Setter für den eindeutigen Zugriffsschlüssel.
		/// </summary>
		public string Key {
			// Recomputed on every read from the MD5 of Lastname+Forename+AddOn in the system
			// default encoding, as dash-separated hex such as "3F-A2-...". A value set through the
			// internal setter is overwritten on the next read, and two persons with the same names
			// get the same key.
			get { 
				System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
				byte[] b = System.Text.Encoding.Default.GetBytes(m_Lastname + m_Forename + m_AddOn);
				byte[] result = md5.ComputeHash(b);
				
				m_Key = System.BitConverter.ToString(result);
				
				return m_Key;
			}
			internal set {
				m_Key = value;
			}
		}
		
		/// <summary>
		/// Nachnameklasse, Vorame, Namenszusatz.
		/// </summary>
		public string NameLastFirst {
			get {
				// Spaces and brackets appear only for non-empty parts; for example "Doe", "Jane"
				// and "Jr" give "Doe Jane (Jr)".
				return m_Lastname + (m_Forename.Length > 0?" ":"") + m_Forename + (m_AddOn.Length > 0?" (" + m_AddOn + ")":"");
			}
		}
		
		/// <summary>
		/// Vorname, Nachname, Namenszusatz
		/// </summary>
		public string NameFirstLast {
			get {
				return m_Forename + (m_Lastname.Length > 0?" ":"") + m_Lastname + (m_AddOn.Length > 0?" (" + m_AddOn + ")":"");
			}
		}
		
		string m_AddOn = "";
		
		string m_Forename = "";
		
		string m_Lastname = "";
		
		string m_Key = "";
		
		/// <summary>
		/// Standardkonstruktor für eine Personenklasse (abstrakt, nicht instanzierbar)
		/// </summary>
		public Person()
		{
			// Identifiers start at 1 and rise per instance across all Person subclasses; the
			// counter is not thread-safe.
			m_Identifier = ++m_IdentCounter;
		}
		
		/// <summary>
		/// Ermittelt eine Usercontrolinstanz für die Eingabe.
		/// </summary>
		public virtual Control InputControl()
		{
			return new UserControl();
		}
		
		/// <summary>
		/// Gibt ein Personenobjekt als Nachname, Vorname[, Namenszusatz] zurück.
		/// </summary>
		/// <returns>
		/// Nachname, Vorname[, Namenszusatz]
		/// </returns>
		public override string ToString()
		{
			return this.NameLastFirst;
		}
	}
}
