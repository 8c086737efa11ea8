/*
 * Holds a trainer's key, add-on, names and boss flag, and stores them in two ways: as a "Trainer"
 * section in its own .tai file through Profiler, or as a block of name=value lines ended by
 * "-----" in a shared stream. Save(Stream) writes the same names that Load(TextReader) reads back,
 * and it adds Type and Path lines. TrainerInputForm and TrainerControl get this object as
 * BaseObject for editing. m_IsChanged is set by the IsBoss setter and by IsChanged itself, and
 * neither load nor save clears it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using PribeVo.eco.EcoDataLib;
using PribeVo.DravoTix;


namespace PribeVo.eco.EcoDataLib
{
	/// <summary>
	/// Trainer
	/// </summary>
    public class Trainer : PribeVo.eco.EcoDataLib.Person, PribeVo.TaldaNo.IEcoObject, PribeVo.TaldaNo.IEcoControl
	{

		private bool m_IsBoss;
		public bool IsBoss
		{
			get{return m_IsBoss;}
			// Only this setter marks the record changed, so Load(string) writes m_IsBoss directly
			// and leaves the flag alone.
			set{m_IsBoss = value; m_IsChanged = true;}
		}

        private string m_Filename = "";

        private bool m_IsChanged;
        private bool m_IsDeleted;

		#region constructors
		public Trainer()
		{
		}

		public Trainer(string Forename, string Surname)
		{
			this.Forename = Forename;
			this.Lastname = Surname;
		}
        #endregion

		#region public methods

		/// <summary>
		/// Returns a control with no BaseObject; GetControl is the variant that binds this trainer.
		/// </summary>
		public override Control InputControl()
		{
			TrainerControl control = new TrainerControl();
			return control;
		}

        public bool IsDeleted
        {
            get
            {
                return this.m_IsDeleted;
            }
            set
            {
                this.m_IsDeleted = value;
            }
        }

        public bool IsChanged
        {
            get
            {
                return this.m_IsChanged;
            }
            set
            {
                this.m_IsChanged = value;
            }
        }

        /// <summary>
        /// Get filename
        /// </summary>
        public string Filename
        {
            get
            {
                return m_Filename;
            }
            set
            {
                m_Filename = value;
            }
        }

        public virtual Form GetForm()
        {
            TrainerInputForm inputform = new TrainerInputForm();
            inputform.BaseObject = this;
            return inputform;
        }


        public virtual Form GetForm(Form Parent)
        {
            TrainerInputForm inputform = (TrainerInputForm)this.GetForm();
            inputform.Owner = Parent;
            return inputform;
        }

		/// <summary>
		/// Load
		/// </summary>
		public virtual bool Load(string Filename)
		{
			// Each line is split at its first '=' only, so values that contain '=' survive whole.
			// Blank names are skipped, and m_Filename is set again after the loop so it is
			// recorded even when the section is empty.
			foreach (string line in Profiler.GetSection("Trainer", Filename))
			{
				m_Filename = Filename;
				string[] p = line.Split(new char[] { '=' }, 2);
				if (p[0].Trim().Length > 0)
				{
					switch (p[0])
					{
						case "Key": this.Key = p[1]; break;
						case "AddOn": this.AddOn = p[1]; break;
						case "Forename": this.Forename = p[1]; break;
						case "Lastname": this.Lastname = p[1]; break;
						// Convert.ToBoolean accepts the "True"/"False" text that bool.ToString
						// writes in Save.
						case "IsBoss": this.m_IsBoss = Convert.ToBoolean(p[1]); break;
					}
				}
			}
			this.Filename = Filename;
			return true;
		}

		/// <summary>
		/// Load
		/// </summary>
		public virtual bool Load(TextReader textreader)
		{
			// Counts consecutive lines whose name is unrecognised; the leading "Type=Trainer" line
			// is accepted; reading stops after three of them, and any non-zero count makes
			// the load report failure.
			int n = 0;
			// Example: "Type=Trainer", then Path, Key, AddOn, Forename, Lastname, IsBoss, then
			// "-----" leaves n at 0 and returns true. Two unknown lines followed by "-----" return
			// false.
			do
			{
				string line = textreader.ReadLine();
				if (line == null || line.Trim().Length == 0 || line == "-----")
					break;
				string [] parts = line.Split('=');
				if (parts[0] == "Key")
					this.Key = parts[1];
				else if (parts[0] == "AddOn")
					this.AddOn = parts[1];
                else if (parts[0] == "Path")
                    this.Filename = parts[1];
				else if (parts[0] == "Forename")
					this.Forename = parts[1];
				else if (parts[0] == "Lastname")
					this.Lastname = parts[1];
				else if (parts[0] == "IsBoss")
					this.IsBoss = Convert.ToBoolean(parts[1]);
                else if (parts[0] != "Type")
                    n++;
            } while (n < 3);
			if (n != 0)
				return false;
			return true;
		}

		/// <summary>
		/// Save
		/// </summary>
		public virtual bool Save(string Filepath)
		{
			// The target name comes from the folder, a backslash, the cleaned NameLastFirst and
			// ".tai", so renaming a trainer changes the file it saves to.
			string filename = Filepath + "\\" + Director.GetCleanFilename(this.NameLastFirst) + ".tai";
			if (m_Filename != filename)
			{
				// An existing file under the old name is moved rather than copied. filename is
				// passed by ref, so MoveFile may change the target, and a failed move returns
				// before anything is written.
				if (File.Exists(m_Filename))
					if (!Director.MoveFile(m_Filename, ref filename))
						return false;
			}
			bool b = Profiler.WriteSection ("Trainer", 
				new string [] 
				{
				    "Key="+Key,
				    "AddOn="+AddOn,
				    "Forename="+Forename,
				    "Lastname="+Lastname,
				    "IsBoss="+m_IsBoss.ToString()
				}, 
				filename);
			// The new path is recorded even when WriteSection reports failure.
			m_Filename = filename;
			return b;
		}

		/// <summary>
		/// Save
		/// </summary>
		public virtual bool Save(Stream stream)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append ("Type=Trainer\n");
            // Path is written only to streams; the .tai section does not store it.
            builder.Append ("Path=" + this.Filename + "\n");
            builder.Append ("Key=" + this.Key + "\n");
			builder.Append ("AddOn=" + this.AddOn + "\n");
			builder.Append ("Forename=" + this.Forename + "\n");
			builder.Append ("Lastname=" + this.Lastname + "\n");
			builder.Append ("IsBoss=" + this.m_IsBoss.ToString() + "\n");
			builder.Append ("-----\n");
			// The writer is flushed but not disposed, which leaves the caller's stream open for
			// further records.
			StreamWriter r = new StreamWriter (stream, System.Text.Encoding.UTF8);
			r.Write (builder.ToString());
			r.Flush();
			return true;
		}

		public virtual PribeVo.TaldaNo.IEcoObject Clone()
		{
			Trainer trainer = new Trainer();
			trainer.Filename = this.Filename;
			trainer.Forename = this.Forename;
			trainer.Gender = this.Gender;
			trainer.Identifier = this.Identifier;
			trainer.IsBoss = this.IsBoss;
			// This must come after the IsBoss assignment, whose setter forces IsChanged to true;
			// here it is restored to the source's value.
			trainer.IsChanged = this.IsChanged;
			trainer.IsDeleted = this.IsDeleted;
			trainer.Lastname = this.Lastname;
			trainer.AddOn = this.AddOn;
			return trainer;
		}

		public virtual Control GetControl()
		{
			// Unlike InputControl, this binds the trainer as the control's BaseObject.
			TrainerControl control = new TrainerControl();
			control.BaseObject = this;
			return control;
		}
		#endregion

		#region override methods
		public override string ToString()
		{
			return base.ToString ();
		}
		#endregion
	}
}
