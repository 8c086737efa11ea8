/*
 * Lets the user pick one trainee and one trainer from the project assigned through Project, then
 * hands both to Project.SaveDriverFile under the name driver.idn. The Project setter must run
 * before the dialog is shown, because it fills both lists and enables OK. The dialog closes with
 * OK only when the save reports success; a failed save leaves it open for another try or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoProject;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Chip card > Configure: picks a trainee and a trainer of the project and writes them to the
    /// chip card as the driver file (driver.idn).
    /// </summary>
    public class frmDriverConfig : Form
    {
        private ComboBox cmbTrainee = new ComboBox();
        private ComboBox cmbTrainer = new ComboBox();
        private Button btnOK = new Button();
        private Project m_Project;

        public frmDriverConfig()
        {
            this.Text = "Chip card";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 120);
            Label lblTrainee = new Label();
            lblTrainee.SetBounds(12, 15, 80, 20);
            lblTrainee.Text = "Trainee:";
            cmbTrainee.SetBounds(100, 12, 248, 21);
            cmbTrainee.DropDownStyle = ComboBoxStyle.DropDownList;
            Label lblTrainer = new Label();
            lblTrainer.SetBounds(12, 45, 80, 20);
            lblTrainer.Text = "Trainer:";
            cmbTrainer.SetBounds(100, 42, 248, 21);
            cmbTrainer.DropDownStyle = ComboBoxStyle.DropDownList;
            btnOK.SetBounds(192, 83, 75, 25);
            btnOK.Text = "OK";
            // OK has no DialogResult of its own; whether the dialog closes is decided in
            // btnOK_Click after the save.
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.SetBounds(273, 83, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblTrainee, cmbTrainee, lblTrainer, cmbTrainer, btnOK, btnCancel });
        }

        /// <summary>The project whose trainees and trainers are offered.</summary>
        public Project Project
        {
            set
            {
                m_Project = value;
                cmbTrainee.Items.Clear();
                cmbTrainer.Items.Clear();
                // The empty first entry stands for no person. It is a string, not a PersonItem, so
                // btnOK_Click passes null for that role.
                cmbTrainee.Items.Add("");
                cmbTrainer.Items.Add("");
                if (m_Project != null)
                {
                    foreach (Trainee trainee in m_Project.Personal.Trainees.Values)
                    {
                        cmbTrainee.Items.Add(new PersonItem(trainee));
                    }
                    foreach (Trainer trainer in m_Project.Personal.Trainer.Values)
                    {
                        cmbTrainer.Items.Add(new PersonItem(trainer));
                    }
                }
                // Both lists go back to the empty entry every time a project is assigned, so an
                // earlier choice never carries over.
                cmbTrainee.SelectedIndex = cmbTrainer.SelectedIndex = 0;
                // Without a project OK stays disabled, which keeps btnOK_Click from using a null
                // m_Project.
                btnOK.Enabled = m_Project != null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // These casts hold because the Project setter fills the trainee list only with
            // PersonItems built from Trainees, and the trainer list only from Trainers.
            Trainee trainee = cmbTrainee.SelectedItem is PersonItem ? (Trainee)((PersonItem)cmbTrainee.SelectedItem).Person : null;
            Trainer trainer = cmbTrainer.SelectedItem is PersonItem ? (Trainer)((PersonItem)cmbTrainer.SelectedItem).Person : null;
            if (m_Project.SaveDriverFile("driver.idn", trainee, trainer))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Wraps a person so the combo boxes display NameLastFirst while the selected item still
        /// carries the Person object.
        /// </summary>
        private class PersonItem
        {
            public readonly Person Person;

            public PersonItem(Person person)
            {
                Person = person;
            }

            public override string ToString()
            {
                return Person.NameLastFirst;
            }
        }
    }
}
