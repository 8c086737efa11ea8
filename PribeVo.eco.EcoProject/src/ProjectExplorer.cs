/*
 * Lists the project files (*.tpr) found one folder below the configured data path, and for the
 * selected project shows its trainees, trainers, vehicles and trips in a second list. Each project
 * row's icon shows whether the project is not open, open, or open with unsaved changes;
 * AddOpenProject and RemoveOpenProject keep m_OpendProjects in step for this. A FileSystemWatcher
 * rescans the data path on changes. ScanDataPath only adds keys not yet listed, so Refresh clears
 * the list first. The sort state lives in the Tag strings of two toolbar buttons and in the column
 * sorter, and is saved to the registry on closing. A click on either list sets
 * m_LastActiveControl, which decides what the Delete button acts on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using PribeVo.eco.EcoProject.Ressources;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;

namespace PribeVo.eco.EcoProject
{
    /// <summary>
    /// Implements IEcoObjectForm by exposing m_BaseProject, the project last loaded by a click on
    /// the project list, as BaseObject.
    /// </summary>
    public class ProjectExplorer : Form, IEcoObjectForm
    {
        /// <summary>
        /// A handler supplies the data object for a drag; if it returns null, ItemDragging drags
        /// the item's Tag string instead.
        /// </summary>
        public delegate DataObject ItemDragDataEventHandler(object sender, ItemDragEventArgs e);
        /// <summary>
        /// The constructor subscribes ProjectExplorer_BeforeDoDragDrop, so a drag offers file-drop
        /// data by default.
        /// </summary>
        public event ItemDragDataEventHandler BeforeDoDragDrop;
        public delegate bool DropOperationEventHandler(object sender, DragEventArgs e);
        /// <summary>
        /// Raised from lvProjectExplorer_ItemActivate with a Project freshly loaded from the
        /// activated row's file.
        /// </summary>
        public event ProjectExplorerEventHandler ProjectSelected;
        /// <summary>
        /// Keyed by Project.Key, the same key stored in each project row's Name. It chooses the row
        /// icons, and OpenedOrLoaded prefers these instances over loading from disk.
        /// </summary>
        private Dictionary<string, Project> m_OpendProjects = new Dictionary<string, Project>();
        /// <summary>
        /// Set by clicks on either list, then read and reset to null by tsbDelete_Click.
        /// </summary>
        private Control m_LastActiveControl;
        /// <summary>
        /// Null when the data path did not exist at construction; ScanDataPath creates it once the
        /// path exists.
        /// </summary>
        private FileSystemWatcher m_FileListener;
        /// <summary>
        /// Its SortColumn uses the column indexes 0 = name, 1 = location and 2 = date/time,
        /// matching the subitem order built in ScanDataPath.
        /// </summary>
        private ListViewColumnSorter m_lvColumnSorter;
        private ListViewGroup lvgTrainees;
        private ListViewGroup lvgTrainer;
        private ListViewGroup lvgVehicles;
        private ListViewGroup lvgTrips;
        private ListViewGroup lvgDevices;
        /// <summary>
        /// The row currently being dragged, from either list; it supplies the drag image and the
        /// fallback drag data.
        /// </summary>
        private ListViewItem m_MyDraggedNode;

        #region public methods

        /// <summary>
        /// A key already present is ignored, even when a different Project object is passed. The
        /// icon is set only if the row is already listed; otherwise ScanDataPath picks the icon
        /// when it adds the row.
        /// </summary>
        public void AddOpenProject(Project project)
        {
            if (!m_OpendProjects.ContainsKey(project.Key))
            {
                m_OpendProjects.Add(project.Key, project);
                if (lvProjectExplorer.Items.ContainsKey(project.Key))
                {
                    if (project.IsChanged) { lvProjectExplorer.Items[project.Key].ImageKey = "NeedsSaving"; }
                    else { lvProjectExplorer.Items[project.Key].ImageKey = "Loaded"; }
                }
            }
        }

        /// <summary>
        /// Resets the row icon to "Available". Nothing happens if the key was never added.
        /// </summary>
        public void RemoveOpenProject(Project project)
        {
            if (m_OpendProjects.ContainsKey(project.Key))
            {
                m_OpendProjects.Remove(project.Key);
                if (lvProjectExplorer.Items.ContainsKey(project.Key))
                {
                    lvProjectExplorer.Items[project.Key].ImageKey = "Available";
                }
            }
        }
        #endregion
        /// <summary>
        /// The UI culture is copied into the resource class before the group headers are read, so
        /// the headers come out in the current language.
        /// </summary>
        public ProjectExplorer()
        {
            // set culture 
            Ressources.EcoProject.Culture = Thread.CurrentThread.CurrentUICulture;
            // The groups are built before InitializeComponent but are only attached to lvOverview
            // after it, once that control exists.
            lvgTrainees = new ListViewGroup(Ressources.EcoProject.Driver, HorizontalAlignment.Left);
            lvgTrainer = new ListViewGroup(Ressources.EcoProject.Trainer, HorizontalAlignment.Left);
            lvgVehicles = new ListViewGroup(Ressources.EcoProject.Vehicle, HorizontalAlignment.Left);
            lvgTrips = new ListViewGroup(Ressources.EcoProject.Trips, HorizontalAlignment.Left);
            lvgDevices = new ListViewGroup(Ressources.EcoProject.Devices, HorizontalAlignment.Left);
            InitializeComponent();

            lvgTrainees.Name = "lvgTrainees";
            lvgTrainer.Name = "lvgTrainer";
            lvgVehicles.Name = "lvgVehicles";
            lvgTrips.Name = "lvgTrips";
            lvgDevices.Name = "lvgDevices";
            // Four groups are attached; lvgDevices is not among them.
            lvOverview.Groups.AddRange(new ListViewGroup[] {
                                            lvgTrainees, lvgTrainer, lvgVehicles, lvgTrips });

            colDateTime.Name = "colDateTime";
            colLocation.Name = "colLocation";
            colName.Name = "colName";
            m_lvColumnSorter = new ListViewColumnSorter();
            lvProjectExplorer.ListViewItemSorter = m_lvColumnSorter;

            // The watcher is made only when the data path exists; ScanDataPath covers the case
            // where it appears later.
            AlbeVioBase mdbase = AlbeVioBase.GetInstance();
            if (Directory.Exists(mdbase.DataPath))
            {
                m_FileListener = new FileSystemWatcher(mdbase.DataPath);
                // Subfolders are included. Any change or rename anywhere under DataPath triggers a
                // full ScanDataPath. Reads are not watched, as the scan reads the project files.
                m_FileListener.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                // Only the Changed and Renamed events are handled.
                m_FileListener.Changed += new FileSystemEventHandler(FileListener_Changed);
                m_FileListener.Renamed += new RenamedEventHandler(FileListener_Renamed);
                m_FileListener.IncludeSubdirectories = true;
                // Watcher events are marshalled to this form's thread, so ScanDataPath can touch
                // the list views from its handlers.
                m_FileListener.SynchronizingObject = this;
                m_FileListener.EnableRaisingEvents = true;
            }

            // Layout is held while the saved window state is applied, so the form reflows once.
            SuspendLayout();
            // load last window settings 
            mdbase.LoadWindowState("ProjectExplorer", this);
            ResumeLayout();

            // load sort order
            tsdbSortOrder.Tag = (string)mdbase.GetRegistryValue("ProjectExplorer", "SortOrder", "ASC");
            // Any stored value other than "ASC" shows the descending image.
            if ((string)tsdbSortOrder.Tag == "ASC")
            { tsdbSortOrder.Image = tsmiPJ_SortAscending.Image; }
            else { tsdbSortOrder.Image = tsmiPJ_SortDescending.Image; }
            // "Datetime" is the default; a value other than "Datetime" or "Name" shows the
            // location image. Only the button Tags and images are set here, and the column sorter
            // keeps its own initial settings until a sort item or a column header is clicked.
            tsdbSortObject.Tag = (string)mdbase.GetRegistryValue("ProjectExplorer", "SortObject", "Datetime");
            if ((string)tsdbSortObject.Tag == "Datetime")
            { tsdbSortObject.Image = tsmiPJ_SortDateTime.Image; }
            else if ((string)tsdbSortObject.Tag == "Name")
            { tsdbSortObject.Image = tsmiPJ_SortName.Image; }
            else { tsdbSortObject.Image = tsmiPJ_SortLocation.Image; }

            // Makes a drag offer file-drop data for rows whose Tag is a path string.
            BeforeDoDragDrop += new ItemDragDataEventHandler(ProjectExplorer_BeforeDoDragDrop);
        }

        /// <summary>
        /// Wraps the row's Tag path in a FileDrop DataObject. Project rows carry the .tpr path and
        /// overview rows carry the object's file name. A row without a string Tag yields null, and
        /// ItemDragging then falls back.
        /// </summary>
        DataObject ProjectExplorer_BeforeDoDragDrop(object sender, ItemDragEventArgs e)
        {
            ListViewItem dragedItem = (ListViewItem)e.Item;
            DataObject Do = null;
            if (dragedItem.Tag != null && dragedItem.Tag is string)
            {
                string path = (string)dragedItem.Tag;
                Do = new DataObject(DataFormats.FileDrop, path);
            }
            return Do;
        }
        /// <summary>
        /// Rows whose key is already listed are left as they are, so a rescan only adds new
        /// projects; removals show only after Refresh clears the list.
        /// </summary>
        void FileListener_Renamed(object sender, RenamedEventArgs e)
        {
            ScanDataPath();
        }

        void FileListener_Changed(object sender, FileSystemEventArgs e)
        {
            ScanDataPath();
        }

        /// <summary>
        /// Scans only the direct subfolders of DataPath and only the *.tpr files directly inside
        /// each one. For example, DataPath\A\x.tpr is loaded, while DataPath\y.tpr,
        /// DataPath\A\B\z.tpr and DataPath\temp\w.tpr are not.
        /// </summary>
        public void ScanDataPath()
        {
            AlbeVioBase mdbase = AlbeVioBase.GetInstance();
            if (Directory.Exists(mdbase.DataPath))
            {
                // Creates the watcher if the path did not exist at construction, or points the
                // existing watcher at a changed DataPath.
                if (m_FileListener == null)
                {
                    m_FileListener = new FileSystemWatcher(mdbase.DataPath);
                    m_FileListener.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                    m_FileListener.Changed += new FileSystemEventHandler(FileListener_Changed);
                    m_FileListener.Renamed += new RenamedEventHandler(FileListener_Renamed);
                    m_FileListener.IncludeSubdirectories = true;
                    m_FileListener.SynchronizingObject = this;
                    m_FileListener.EnableRaisingEvents = true;
                }
                else if (m_FileListener.Path != mdbase.DataPath)
                {
                    m_FileListener.Path = mdbase.DataPath;
                }
	            this.Text = Ressources.EcoProject.Caption + ": " + mdbase.DataPath;
                foreach (string directoryName in Directory.GetDirectories(mdbase.DataPath))
                {
                    string subdir = Path.GetFileName(directoryName);
                    if (subdir == "." || subdir == "..") { continue; }
                    // The match is exact, so only a folder named exactly "temp" is skipped.
                    if (subdir == "temp") { continue; }
                    foreach (string fileName in Directory.GetFiles(directoryName, "*.tpr"))
                    {
                        Project project = new Project();
                        // Files that fail to load are skipped without a message.
                        if (project.Load(fileName) == true)
                        {
                            // When two files share a project key, the first one found keeps the
                            // row and later ones are ignored.
                            if (lvProjectExplorer.Items.ContainsKey(project.Key) == false)
                            {
                                ListViewItem item = new ListViewItem(project.Name);
                                if (m_OpendProjects.ContainsKey(project.Key))
                                {
                                    if (m_OpendProjects[project.Key].IsChanged)
                                    {
                                        item.ImageKey = "NeedsSaving";
                                    }
                                    else { item.ImageKey = "Loaded"; }
                                }
                                else { item.ImageKey = "Available"; }

                                // Name holds the key used by the open-project lookups and
                                // ContainsKey. Tag holds the full .tpr path used for dragging,
                                // deleting, activation and the overview.
                                item.Name = project.Key;
                                item.Tag = fileName;
                                // Subitems follow the column order: name, location, then start
                                // date and time as culture short strings.
                                item.SubItems.Add(project.Location);
                                item.SubItems.Add(project.StartTime.ToShortDateString() + " " + project.StartTime.ToShortTimeString() );
                                lvProjectExplorer.Items.Add(item);
                            }
                        }
                        project = null;
                    }
                }
            }
            else
            {
                // The caption reports the missing path; existing rows are left untouched.
                this.Text = Ressources.EcoProject.Caption + ": " + Ressources.EcoProject.PathNotFoundCaption;
            }
        }

        /// <summary>
        /// Clearing before ScanDataPath lets removed or renamed projects drop out, since a scan
        /// alone never removes rows.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            lvProjectExplorer.Items.Clear();
            ScanDataPath();
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Re-reads the window state and the sort Tags, using the current Tags as defaults. The
        /// stored SplitPos goes through int.Parse, which throws FormatException on a non-numeric
        /// value. Refresh then fills the list.
        /// </summary>
        private void ProjectExplorer_Load(object sender, EventArgs e)
        {
            AlbeVioBase mdbase = AlbeVioBase.GetInstance();
            mdbase.LoadWindowState("ProjectExplorer", this);
            tsdbSortObject.Tag = (string)mdbase.GetRegistryValue("ProjectExplorer", "SortObject",
                tsdbSortObject.Tag.ToString());
            tsdbSortOrder.Tag = (string)mdbase.GetRegistryValue("ProjectExplorer", "SortOrder", tsdbSortOrder.Tag.ToString());
            scProjectExplorer.SplitterDistance = int.Parse(
                (string)mdbase.GetRegistryValue("ProjectExplorer", "SplitPos", scProjectExplorer.SplitterDistance.ToString()));
            this.Refresh();
        }

        /// <summary>
        /// The Order set here is overwritten by lvProjectExplorer_ColumnClick. For example, if
        /// column 1 is already the sort column with "ASC", the click flips it to descending; if
        /// another column was active, it becomes column 1 ascending.
        /// </summary>
        private void tsmiPJ_SortLocation_Click(object sender, EventArgs e)
        {
            tsdbSortObject.Tag = "Location";
            tsdbSortObject.Image = tsmiPJ_SortLocation.Image;
            m_lvColumnSorter.Order = ((string)tsdbSortOrder.Tag == "ASC") ? SortOrder.Ascending : SortOrder.Descending;
            lvProjectExplorer_ColumnClick(this, new ColumnClickEventArgs(1));
        }

        /// <summary>
        /// Same flow as the location item, but for column 2 (date/time).
        /// </summary>
        private void tsmiPJ_SortDateTime_Click(object sender, EventArgs e)
        {
            tsdbSortObject.Tag = "Datetime";
            tsdbSortObject.Image = tsmiPJ_SortDateTime.Image;
            m_lvColumnSorter.Order = ((string)tsdbSortOrder.Tag == "ASC") ? SortOrder.Ascending : SortOrder.Descending;
            lvProjectExplorer_ColumnClick(this, new ColumnClickEventArgs(2));
        }

        /// <summary>
        /// Same flow as the location item, but for column 0 (name).
        /// </summary>
        private void tsmiPJ_SortName_Click(object sender, EventArgs e)
        {
            tsdbSortObject.Tag = "Name";
            tsdbSortObject.Image = tsmiPJ_SortName.Image;
            m_lvColumnSorter.Order = ((string)tsdbSortOrder.Tag == "ASC") ? SortOrder.Ascending : SortOrder.Descending;
            lvProjectExplorer_ColumnClick(this, new ColumnClickEventArgs(0));
        }

        /// <summary>
        /// Unlike the column-click path, this keeps the current column and forces ascending. "Name"
        /// maps to 0, "Location" to 1, and anything else to 2.
        /// </summary>
        private void tsmiPJ_SortAscending_Click(object sender, EventArgs e)
        {
            tsdbSortOrder.Tag = "ASC";
            tsdbSortOrder.Image = tsmiPJ_SortAscending.Image;
            m_lvColumnSorter.Order = SortOrder.Ascending;
            m_lvColumnSorter.SortColumn = ((string)tsdbSortObject.Tag == "Name") ? 0 :
                ((string)tsdbSortObject.Tag == "Location") ? 1 : 2;
            lvProjectExplorer.Sorting = SortOrder.Ascending;
            lvProjectExplorer.Sort();
        }

        /// <summary>
        /// Mirror of the ascending handler, forcing descending order on the current column.
        /// </summary>
        private void tsmiPJ_SortDescending_Click(object sender, EventArgs e)
        {
            tsdbSortOrder.Tag = "DESC";
            tsdbSortOrder.Image = tsmiPJ_SortDescending.Image;
            m_lvColumnSorter.Order = SortOrder.Descending;
            m_lvColumnSorter.SortColumn = ((string)tsdbSortObject.Tag == "Name") ? 0 :
                ((string)tsdbSortObject.Tag == "Location") ? 1 : 2;
            lvProjectExplorer.Sorting = SortOrder.Descending;
            lvProjectExplorer.Sort();
        }

        /// <summary>
        /// Saves the window state, both sort Tags and the splitter position as strings under
        /// "ProjectExplorer"; the constructor and ProjectExplorer_Load read them back.
        /// </summary>
        private void ProjectExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            AlbeVioBase mdbase = AlbeVioBase.GetInstance();
            mdbase.SaveWindowState("ProjectExplorer", this);
            mdbase.SetRegistryValue("ProjectExplorer", "SortObject", (string)tsdbSortObject.Tag.ToString(), Microsoft.Win32.RegistryValueKind.String);
            mdbase.SetRegistryValue("ProjectExplorer", "SortOrder", (string)tsdbSortOrder.Tag.ToString(), Microsoft.Win32.RegistryValueKind.String);
            mdbase.SetRegistryValue("ProjectExplorer", "SplitPos", scProjectExplorer.SplitterDistance.ToString(), Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Clicking the current sort column flips the direction; clicking another column sorts it
        /// ascending. The toolbar Tags and images are then synced so the settings saved on closing
        /// match the sort shown.
        /// </summary>
        private void lvProjectExplorer_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == m_lvColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (m_lvColumnSorter.Order == SortOrder.Ascending)
                {
                    m_lvColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    m_lvColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                m_lvColumnSorter.SortColumn = e.Column;
                m_lvColumnSorter.Order = SortOrder.Ascending;
            }       

            // update tool bar buttons 
            switch (m_lvColumnSorter.SortColumn)
            {
                case 0: //name
                    tsdbSortObject.Tag = "Name";
                    tsdbSortObject.Image = tsmiPJ_SortName.Image;
                    break;
                case 1: //location
                    tsdbSortObject.Tag = "Location";
                    tsdbSortObject.Image = tsmiPJ_SortLocation.Image;
                    break;
                case 2: //date
                    tsdbSortObject.Tag = "Datetime";
                    tsdbSortObject.Image = tsmiPJ_SortDateTime.Image;
                    break;
            }
            switch (m_lvColumnSorter.Order)
            {
                case SortOrder.Ascending:
                        tsdbSortOrder.Tag = "ASC";
                        tsdbSortOrder.Image = tsmiPJ_SortAscending.Image;
                    break;
                case SortOrder.Descending:
                        tsdbSortOrder.Tag = "DESC";
                        tsdbSortOrder.Image = tsmiPJ_SortDescending.Image;
                    break;
            }
      
            // Perform the sort with these new sort options.
            lvProjectExplorer.Sort();
        }

        /// <summary>
        /// Rebuilds the overview from the selected project's file, a freshly loaded instance rather
        /// than the open one in m_OpendProjects. MultiSelect is off, so at most one project is
        /// shown.
        /// </summary>
        void lvProjectExplorer_Click(object sender, EventArgs e)
        {
            m_LastActiveControl = lvProjectExplorer;
            lvOverview.Items.Clear();
            m_BaseProject = null;
            if (lvProjectExplorer.SelectedItems != null && lvProjectExplorer.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lvProjectExplorer.SelectedItems)
                {
                    // A row whose file has vanished is skipped, leaving the overview empty.
                    if (File.Exists((string)item.Tag) == false) { continue; }
                    Project project = new Project();
                    // m_BaseProject is set before Load, so BaseObject returns this instance even
                    // when loading fails.
                    m_BaseProject = project;

                    bool success = m_BaseProject.Load((string)item.Tag);
                    if (success == false) { continue; }

                    // trainee
                    foreach (Trainee trainee in project.Personal.Trainees.Values)
                    {
                        // Name holds the object's key, which tsbDelete_Click removes by. Tag holds
                        // its file name, which delete matches on and dragging offers.
                        ListViewItem lvitem = new ListViewItem(trainee.NameLastFirst);
                        lvitem.Name = trainee.Key;
                        lvitem.Tag = trainee.Filename;
                        lvitem.ImageKey = "trainee";
                        lvitem.Group = lvgTrainees;
                        lvOverview.Items.Add(lvitem);
                    }
                    foreach (Trainer trainer in project.Personal.Trainer.Values)
                    {
                        ListViewItem lvitem = new ListViewItem(trainer.NameLastFirst);
                        lvitem.Name = trainer.Key;
                        lvitem.Tag = trainer.Filename;
                        lvitem.ImageKey = "trainer";
                        lvitem.Group = lvgTrainer;
                        lvOverview.Items.Add(lvitem);
                    }
                    foreach (Vehicle vehicle in project.Vehicles)
                    {
                        // The text is the description, followed by manufacturer, model and fuel
                        // type in parentheses, separated by slashes.
                        ListViewItem lvitem = new ListViewItem(vehicle.Description + " (" + vehicle.Manufacturer + "/" + vehicle.Model + "/" + vehicle.FuelType.ToString() + ")");
                        lvitem.Name = vehicle.Key;
                        lvitem.Tag = vehicle.Filename;
                        lvitem.ImageKey = "vehicle";
                        lvitem.Group = lvgVehicles;
                        lvOverview.Items.Add(lvitem);
                    }
                    foreach(TripInformation trip in project.TripCollection)
                    {
                        // The trip start is shown as short date and time; when the trip has a
                        // trainee, the trainee's NameLastFirst and a colon are put in front.
                        ListViewItem lvitem = new ListViewItem(trip.Trip.Header.TripBegin.ToShortDateString() + " " + trip.Trip.Header.TripBegin.ToShortTimeString());
                        if (trip.Trainee != null)
                        {
                            lvitem.Text = trip.Trainee.NameLastFirst + ": " + lvitem.Text;
                        }
                        lvitem.Name = trip.Key;
                        lvitem.Tag = trip.Filename;
                        lvitem.ImageKey = "trip";
                        lvitem.Group = lvgTrips;
                        lvOverview.Items.Add(lvitem);
                    }
                }
            }
        }

        #region IEcoObjectForm Members
        /// <summary>
        /// The getter returns the project last loaded by a project-list click. tsbDelete_Click
        /// casts this value to Project when no project row is selected.
        /// </summary>
        public IEcoObject BaseObject
        {
            get
            {
                return m_BaseProject;
            }
            set
            {
                m_BaseProject = value;
            }
        }
        #endregion

        /// <summary>
        /// Sets the UI culture from the configured language and reapplies the form's resources to
        /// its controls. The group headers are then set separately from the resource strings.
        /// </summary>
        public void SetLanguage()
        {
            CultureInfo culture = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            ComponentResourceManager res = new ComponentResourceManager(typeof(ProjectExplorer));
            WindowManager.SetNewLanguage(Controls, res, culture);
            lvgTrainees.Header = Ressources.EcoProject.Driver;
       		lvgTrainer.Header = Ressources.EcoProject.Trainer;
       		lvgVehicles.Header = Ressources.EcoProject.Vehicle;
       		lvgTrips.Header = Ressources.EcoProject.Trips;
       		lvgDevices.Header = Ressources.EcoProject.Devices;
       
        }
        /// <summary>
        /// Holds the single drag image built by ItemDragging; it is cleared at each drag.
        /// </summary>
        ImageList m_MyImageList = new ImageList();
        private IEcoObject m_BaseProject = null;

        /// <summary>
        /// The project of a list item: the open one, else loaded from the .tpr path in its Tag
        /// (the item's Name holds the project key).
        /// </summary>
        private Project OpenedOrLoaded(ListViewItem item)
        {
            Project project;
            // Using the registered instance means the IsChanged flag set during deletion lands on
            // the project passed to AddOpenProject.
            if (!m_OpendProjects.TryGetValue(item.Name, out project))
            {
                project = new Project();
                project.Load((string)item.Tag);
            }
            return project;
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (m_LastActiveControl == null) { return; }
            // Taken before the question: closing the message box refreshes the list under Mono.
            ListViewItem projectItem = lvProjectExplorer.SelectedItems.Count > 0 ? lvProjectExplorer.SelectedItems[0] : null;
            if (m_LastActiveControl.Name == "lvOverview")
            {
                if (lvOverview.SelectedItems != null && lvOverview.SelectedItems.Count > 0)
                {
                    // The item's Tag holds the object's file name; the object is looked up by it in
                    // the project that the list shows.
                    IEcoObject obj = null;
                    // The selected project row takes precedence; without one, the project last
                    // loaded by a click is used.
                    Project listed = projectItem != null ? OpenedOrLoaded(projectItem) : (Project)m_BaseProject;
                    // The four types are tried in order, and the first object whose file name
                    // matches wins.
                    foreach (Type type in new Type[] { typeof(Trainee), typeof(Trainer), typeof(Vehicle), typeof(TripInformation) })
                    {
                        // Only the file-name part of the Tag is compared, so the folder part of
                        // the stored path does not matter.
                        if (obj == null) { obj = listed.FindByFilename(type, Path.GetFileName((string)lvOverview.SelectedItems[0].Tag)); }
                    }
                    if (MessageBox.Show(this, String.Format(Ressources.EcoProject.DeleteAnything, obj.ToString()), Ressources.EcoProject.QuestionCaption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Files and objects are removed only while a project row is selected;
                        // otherwise answering Yes changes nothing.
                        if (projectItem != null)
                        {
                            Project proj = listed;
                            // An open project is marked changed because its in-memory collections
                            // are edited below.
                            if (m_OpendProjects.ContainsKey(proj.Key))
                            {
                                proj.IsChanged = true;
                            }

                            // The object's own file is deleted first; a file already gone is
                            // passed over.
                            string filename = obj.Filename;
                            if (File.Exists(filename))
                            {
                                File.Delete(filename);
                            }
                            // Trainees and trainers are removed by key, vehicles and trips by
                            // instance.
                            if (obj is Trainee) { proj.Personal.Trainees.Remove(obj.Key); }
                            else if (obj is Trainer) { proj.Personal.Trainer.Remove(obj.Key); }
                            else if (obj is Vehicle) { proj.Vehicles.Remove((Vehicle)obj); }
                            else if (obj is TripInformation) { proj.TripCollection.Remove((TripInformation)obj); }
                            // The overview row's Name was set to this key, so removal by key finds
                            // it.
                            lvOverview.Items.RemoveByKey(obj.Key);
                        }
                    }
                }
            }
            else if (m_LastActiveControl.Name == "lvProjectExplorer")
            {
                if (lvProjectExplorer.SelectedItems != null && lvProjectExplorer.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show(this, Ressources.EcoProject.DeleteProjectRequest, Ressources.EcoProject.QuestionCaption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Project proj = OpenedOrLoaded(projectItem);
                        if (m_OpendProjects.ContainsKey(proj.Key))
                        {
                            proj.IsChanged = true;
                        }
                        // Deletes the project's whole base directory, including subfolders, and
                        // then Refresh rebuilds the list without it.
                        Directory.Delete(proj.BaseDirectory, true);
                        this.Refresh();
                    }
                }
            }
            // Reset so the next Delete needs a fresh click on one of the lists.
            m_LastActiveControl = null;
        }

        private void lvOverview_Click(object sender, EventArgs e)
        {
            m_LastActiveControl = lvOverview;
        }

        private void lvProjectExplorer_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ItemDragging(e);
        }

        /// <summary>
        /// Builds a drag image with the row's icon and text, shows it through DragHelper, and runs
        /// a blocking DoDragDrop that returns when the drop ends.
        /// </summary>
        private void ItemDragging(ItemDragEventArgs e)
        {
            m_MyDraggedNode = (ListViewItem)e.Item;
            m_MyImageList.Images.Clear();
            int width = m_MyDraggedNode.Bounds.Size.Width;
            // ImageList rejects image sizes above 256 pixels, so, for example, a 300-pixel row
            // gives an image size of 256 by the row height.
            if (width > 256)
            {
                width = 256;
            }
            m_MyImageList.ImageSize = new Size(width, m_MyDraggedNode.Bounds.Height);
            Bitmap bitmap = new Bitmap(m_MyDraggedNode.Bounds.Width, m_MyDraggedNode.Bounds.Height);
            Graphics graphics = Graphics.FromImage(bitmap);

            // Rows in both lists set ImageKey, not ImageIndex, so the key branch below is the one
            // taken.
            if (m_MyDraggedNode.ImageIndex > -1)
            {
                int imgIndex = (m_MyDraggedNode.ImageIndex >= 0) ? m_MyDraggedNode.ImageIndex : 0;
                graphics.DrawImage(imgLstSmallIcons.Images[imgIndex], 0, 0);
            }
            else if (m_MyDraggedNode.ImageKey.Length > 0)
            {
                // For project rows, the keys "NeedsSaving", "Loaded" and "Available" live in
                // imgLstTypes, not imgLstSmallIcons. IndexOfKey gives -1, indexing throws, and the
                // catch leaves only the text drawn.
                try
                {
                    int imgKey = 0;
                    if (lvOverview.View == View.LargeIcon)
                    {
                        if (imgLstSmallIcons.Images.ContainsKey(m_MyDraggedNode.ImageKey)) { imgKey = imgLstSmallIcons.Images.IndexOfKey(m_MyDraggedNode.ImageKey); }
                        else { imgKey = imgLstLargeIcons.Images.IndexOfKey(m_MyDraggedNode.ImageKey); }
                    }
                    else
                    { imgKey = imgLstSmallIcons.Images.IndexOfKey(m_MyDraggedNode.ImageKey); }
                    graphics.DrawImage(imgLstSmallIcons.Images[imgKey], 0, 0);
                }
                catch (Exception)
                {
                }
            }
            graphics.DrawString(m_MyDraggedNode.Text, this.Font, new SolidBrush(this.ForeColor), 0f, 1f);
            m_MyImageList.Images.Add(bitmap);
            // The cursor position in form coordinates is combined with the row bounds to place the
            // drag image's hotspot.
            Point p = this.PointToClient(Control.MousePosition);
            int hotspotX = p.X + m_MyDraggedNode.Bounds.Left;
            int hotspotY = p.Y - m_MyDraggedNode.Bounds.Top;
            if (DragHelper.ImageList_BeginDrag(m_MyImageList.Handle, 0, hotspotX, hotspotY))
            {
                DataObject myFileTransferObject = null;
                if (BeforeDoDragDrop != null)
                {
                    // With several handlers subscribed, Invoke returns the value of the last one.
                    myFileTransferObject = BeforeDoDragDrop.Invoke(this, e);
                }
                if (myFileTransferObject == null)
                {
                    // Fallback when no handler supplies data: the row's Tag string is dragged.
                    this.DoDragDrop((string)m_MyDraggedNode.Tag, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
                }
                else
                {
                    this.DoDragDrop(myFileTransferObject, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
                }
                // Runs only when BeginDrag succeeded, after DoDragDrop has returned.
                DragHelper.ImageList_EndDrag();
            }
        }
        private void lvOverview_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ItemDragging(e);
        }

        /// <summary>
        /// Acts only when this form has an MDI parent and ProjectSelected has a subscriber. A new
        /// Project is loaded from the row's file for the event.
        /// </summary>
        private void lvProjectExplorer_ItemActivate(object sender, EventArgs e)
        {
            if (this.MdiParent != null && lvProjectExplorer.SelectedItems.Count > 0)
            {
                Project project = new Project();
                if (ProjectSelected != null)
                {
                    project.Load((string)lvProjectExplorer.SelectedItems[0].Tag);
                    ProjectSelected(this, new ProjectExplorerEventArgs(project));
                }
            }
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private SplitContainer scProjectExplorer;
        private ListView lvProjectExplorer;
        private ToolStrip tsProjectExplorer;
        private ToolStripDropDownButton tsdbSortObject;
        private ToolStripMenuItem tsmiPJ_SortLocation;
        private ToolStripMenuItem tsmiPJ_SortDateTime;
        private ToolStripDropDownButton tsdbSortOrder;
        private ToolStripMenuItem tsmiPJ_SortAscending;
        private ToolStripMenuItem tsmiPJ_SortDescending;
        private ColumnHeader colLocation;
        private ColumnHeader colName;
        private ColumnHeader colDateTime;
        private ToolStripMenuItem tsmiPJ_SortName;
        /// <summary>
        /// State icons for project rows, keyed "NeedsSaving", "Loaded" and "Available" to match the
        /// ImageKey strings set in code.
        /// </summary>
        private ImageList imgLstTypes;
        private ToolStripButton tsbRefresh;
        private ListView lvOverview;
        /// <summary>
        /// The large and small lists hold the same keys in different index orders, so overview rows
        /// must refer to icons by key.
        /// </summary>
        private ImageList imgLstLargeIcons;
        private ImageList imgLstSmallIcons;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbDelete;

        /// <summary>
        /// The watcher is not part of components, so it is disposed here separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_FileListener != null))
            {
                m_FileListener.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the localized resources to each control and wires the handlers used above. The
        /// image key names set here are the strings the code assigns to ImageKey.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectExplorer));
            this.scProjectExplorer = new SplitContainer();
            this.lvProjectExplorer = new ListView();
            this.colName = new ColumnHeader(resources.GetString("lvProjectExplorer.Columns"));
            this.colLocation = new ColumnHeader(resources.GetString("lvProjectExplorer.Columns1"));
            this.colDateTime = new ColumnHeader(resources.GetString("lvProjectExplorer.Columns2"));
            this.imgLstTypes = new ImageList(this.components);
            this.lvOverview = new ListView();
            this.imgLstLargeIcons = new ImageList(this.components);
            this.imgLstSmallIcons = new ImageList(this.components);
            this.tsProjectExplorer = new ToolStrip();
            this.tsdbSortObject = new ToolStripDropDownButton();
            this.tsmiPJ_SortLocation = new ToolStripMenuItem();
            this.tsmiPJ_SortDateTime = new ToolStripMenuItem();
            this.tsmiPJ_SortName = new ToolStripMenuItem();
            this.tsdbSortOrder = new ToolStripDropDownButton();
            this.tsmiPJ_SortAscending = new ToolStripMenuItem();
            this.tsmiPJ_SortDescending = new ToolStripMenuItem();
            this.tsbRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbDelete = new ToolStripButton();
            this.scProjectExplorer.Panel1.SuspendLayout();
            this.scProjectExplorer.Panel2.SuspendLayout();
            this.scProjectExplorer.SuspendLayout();
            this.tsProjectExplorer.SuspendLayout();
            this.SuspendLayout();
            // 
            // scProjectExplorer
            // 
            this.scProjectExplorer.AccessibleDescription = null;
            this.scProjectExplorer.AccessibleName = null;
            resources.ApplyResources(this.scProjectExplorer, "scProjectExplorer");
            this.scProjectExplorer.BackgroundImage = null;
            this.scProjectExplorer.Font = null;
            this.scProjectExplorer.Name = "scProjectExplorer";
            // 
            // scProjectExplorer.Panel1
            // 
            this.scProjectExplorer.Panel1.AccessibleDescription = null;
            this.scProjectExplorer.Panel1.AccessibleName = null;
            resources.ApplyResources(this.scProjectExplorer.Panel1, "scProjectExplorer.Panel1");
            this.scProjectExplorer.Panel1.BackgroundImage = null;
            this.scProjectExplorer.Panel1.Controls.Add(this.lvProjectExplorer);
            this.scProjectExplorer.Panel1.Font = null;
            // 
            // scProjectExplorer.Panel2
            // 
            this.scProjectExplorer.Panel2.AccessibleDescription = null;
            this.scProjectExplorer.Panel2.AccessibleName = null;
            resources.ApplyResources(this.scProjectExplorer.Panel2, "scProjectExplorer.Panel2");
            this.scProjectExplorer.Panel2.BackgroundImage = null;
            this.scProjectExplorer.Panel2.Controls.Add(this.lvOverview);
            this.scProjectExplorer.Panel2.Font = null;
            // 
            // lvProjectExplorer
            // 
            this.lvProjectExplorer.AccessibleDescription = null;
            this.lvProjectExplorer.AccessibleName = null;
            resources.ApplyResources(this.lvProjectExplorer, "lvProjectExplorer");
            this.lvProjectExplorer.AllowColumnReorder = true;
            this.lvProjectExplorer.BackgroundImage = null;
            this.lvProjectExplorer.Columns.AddRange(new ColumnHeader[] {
                                            this.colName, this.colLocation, this.colDateTime });
            this.lvProjectExplorer.Font = null;
            this.lvProjectExplorer.FullRowSelect = true;
            this.lvProjectExplorer.MultiSelect = false;
            this.lvProjectExplorer.Name = "lvProjectExplorer";
            this.lvProjectExplorer.SmallImageList = this.imgLstTypes;
            this.lvProjectExplorer.UseCompatibleStateImageBehavior = false;
            this.lvProjectExplorer.View = View.Details;
            this.lvProjectExplorer.ItemActivate += new EventHandler(this.lvProjectExplorer_ItemActivate);
            this.lvProjectExplorer.ColumnClick += new ColumnClickEventHandler(this.lvProjectExplorer_ColumnClick);
            this.lvProjectExplorer.ItemDrag += new ItemDragEventHandler(this.lvProjectExplorer_ItemDrag);
            this.lvProjectExplorer.Click += new EventHandler(this.lvProjectExplorer_Click);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            // 
            // colDateTime
            // 
            resources.ApplyResources(this.colDateTime, "colDateTime");
            // 
            // imgLstTypes
            // 
            this.imgLstTypes.ImageStream = (ImageListStreamer)resources.GetObject("imgLstTypes.ImageStream");
            this.imgLstTypes.TransparentColor = Color.Transparent;
            this.imgLstTypes.Images.SetKeyName(0, "NeedsSaving");
            this.imgLstTypes.Images.SetKeyName(1, "Loaded");
            this.imgLstTypes.Images.SetKeyName(2, "Available");
            this.imgLstTypes.Images.SetKeyName(3, "ByName");
            this.imgLstTypes.Images.SetKeyName(4, "ByLocation");
            this.imgLstTypes.Images.SetKeyName(5, "ByDate");
            // 
            // lvOverview
            // 
            this.lvOverview.AccessibleDescription = null;
            this.lvOverview.AccessibleName = null;
            resources.ApplyResources(this.lvOverview, "lvOverview");
            this.lvOverview.AllowDrop = true;
            this.lvOverview.BackgroundImage = null;
            this.lvOverview.Font = null;
            this.lvOverview.LargeImageList = this.imgLstLargeIcons;
            this.lvOverview.MultiSelect = false;
            this.lvOverview.Name = "lvOverview";
            this.lvOverview.SmallImageList = this.imgLstSmallIcons;
            this.lvOverview.UseCompatibleStateImageBehavior = false;
            this.lvOverview.ItemDrag += new ItemDragEventHandler(this.lvOverview_ItemDrag);
            this.lvOverview.Click += new EventHandler(this.lvOverview_Click);
            // 
            // imgLstLargeIcons
            // 
            this.imgLstLargeIcons.ImageStream = (ImageListStreamer)resources.GetObject("imgLstLargeIcons.ImageStream");
            this.imgLstLargeIcons.TransparentColor = Color.Transparent;
            this.imgLstLargeIcons.Images.SetKeyName(0, "trainee");
            this.imgLstLargeIcons.Images.SetKeyName(1, "vehicle");
            this.imgLstLargeIcons.Images.SetKeyName(2, "trainer");
            this.imgLstLargeIcons.Images.SetKeyName(3, "eco");
            this.imgLstLargeIcons.Images.SetKeyName(4, "trip");
            // 
            // imgLstSmallIcons
            // 
            this.imgLstSmallIcons.ImageStream = (ImageListStreamer)resources.GetObject("imgLstSmallIcons.ImageStream");
            this.imgLstSmallIcons.TransparentColor = Color.Transparent;
            this.imgLstSmallIcons.Images.SetKeyName(0, "trip");
            this.imgLstSmallIcons.Images.SetKeyName(1, "vehicle");
            this.imgLstSmallIcons.Images.SetKeyName(2, "trainee");
            this.imgLstSmallIcons.Images.SetKeyName(3, "eco");
            this.imgLstSmallIcons.Images.SetKeyName(4, "trainer");
            // 
            // tsProjectExplorer
            // 
            this.tsProjectExplorer.AccessibleDescription = null;
            this.tsProjectExplorer.AccessibleName = null;
            resources.ApplyResources(this.tsProjectExplorer, "tsProjectExplorer");
            this.tsProjectExplorer.BackgroundImage = null;
            this.tsProjectExplorer.Font = null;
            this.tsProjectExplorer.Items.AddRange(new ToolStripItem[] {
                                            this.tsdbSortObject, this.tsdbSortOrder, this.tsbRefresh, this.toolStripSeparator1, this.tsbDelete });
            this.tsProjectExplorer.Name = "tsProjectExplorer";
            // 
            // tsdbSortObject
            // 
            this.tsdbSortObject.AccessibleDescription = null;
            this.tsdbSortObject.AccessibleName = null;
            resources.ApplyResources(this.tsdbSortObject, "tsdbSortObject");
            this.tsdbSortObject.BackgroundImage = null;
            this.tsdbSortObject.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsdbSortObject.DropDownItems.AddRange(new ToolStripItem[] {
                                            this.tsmiPJ_SortLocation, this.tsmiPJ_SortDateTime, this.tsmiPJ_SortName });
            this.tsdbSortObject.Image = Properties.Resources.calendar;
            this.tsdbSortObject.Name = "tsdbSortObject";
            // 
            // tsmiPJ_SortLocation
            // 
            this.tsmiPJ_SortLocation.AccessibleDescription = null;
            this.tsmiPJ_SortLocation.AccessibleName = null;
            resources.ApplyResources(this.tsmiPJ_SortLocation, "tsmiPJ_SortLocation");
            this.tsmiPJ_SortLocation.BackgroundImage = null;
            this.tsmiPJ_SortLocation.Image = Properties.Resources.house;
            this.tsmiPJ_SortLocation.Name = "tsmiPJ_SortLocation";
            this.tsmiPJ_SortLocation.ShortcutKeyDisplayString = null;
            this.tsmiPJ_SortLocation.Click += new EventHandler(this.tsmiPJ_SortLocation_Click);
            // 
            // tsmiPJ_SortDateTime
            // 
            this.tsmiPJ_SortDateTime.AccessibleDescription = null;
            this.tsmiPJ_SortDateTime.AccessibleName = null;
            resources.ApplyResources(this.tsmiPJ_SortDateTime, "tsmiPJ_SortDateTime");
            this.tsmiPJ_SortDateTime.BackgroundImage = null;
            this.tsmiPJ_SortDateTime.Image = Properties.Resources.calendar;
            this.tsmiPJ_SortDateTime.Name = "tsmiPJ_SortDateTime";
            this.tsmiPJ_SortDateTime.ShortcutKeyDisplayString = null;
            this.tsmiPJ_SortDateTime.Click += new EventHandler(this.tsmiPJ_SortDateTime_Click);
            // 
            // tsmiPJ_SortName
            // 
            this.tsmiPJ_SortName.AccessibleDescription = null;
            this.tsmiPJ_SortName.AccessibleName = null;
            resources.ApplyResources(this.tsmiPJ_SortName, "tsmiPJ_SortName");
            this.tsmiPJ_SortName.BackgroundImage = null;
            this.tsmiPJ_SortName.Image = Properties.Resources.folder_grey;
            this.tsmiPJ_SortName.Name = "tsmiPJ_SortName";
            this.tsmiPJ_SortName.ShortcutKeyDisplayString = null;
            this.tsmiPJ_SortName.Click += new EventHandler(this.tsmiPJ_SortName_Click);
            // 
            // tsdbSortOrder
            // 
            this.tsdbSortOrder.AccessibleDescription = null;
            this.tsdbSortOrder.AccessibleName = null;
            resources.ApplyResources(this.tsdbSortOrder, "tsdbSortOrder");
            this.tsdbSortOrder.BackgroundImage = null;
            this.tsdbSortOrder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsdbSortOrder.DropDownItems.AddRange(new ToolStripItem[] {
                                            this.tsmiPJ_SortAscending, this.tsmiPJ_SortDescending });
            this.tsdbSortOrder.Image = Properties.Resources.uparrow;
            this.tsdbSortOrder.Name = "tsdbSortOrder";
            // 
            // tsmiPJ_SortAscending
            // 
            this.tsmiPJ_SortAscending.AccessibleDescription = null;
            this.tsmiPJ_SortAscending.AccessibleName = null;
            resources.ApplyResources(this.tsmiPJ_SortAscending, "tsmiPJ_SortAscending");
            this.tsmiPJ_SortAscending.BackgroundImage = null;
            this.tsmiPJ_SortAscending.Image = Properties.Resources.uparrow;
            this.tsmiPJ_SortAscending.Name = "tsmiPJ_SortAscending";
            this.tsmiPJ_SortAscending.ShortcutKeyDisplayString = null;
            this.tsmiPJ_SortAscending.Click += new EventHandler(this.tsmiPJ_SortAscending_Click);
            // 
            // tsmiPJ_SortDescending
            // 
            this.tsmiPJ_SortDescending.AccessibleDescription = null;
            this.tsmiPJ_SortDescending.AccessibleName = null;
            resources.ApplyResources(this.tsmiPJ_SortDescending, "tsmiPJ_SortDescending");
            this.tsmiPJ_SortDescending.BackgroundImage = null;
            this.tsmiPJ_SortDescending.Image = Properties.Resources.downarrow;
            this.tsmiPJ_SortDescending.Name = "tsmiPJ_SortDescending";
            this.tsmiPJ_SortDescending.ShortcutKeyDisplayString = null;
            this.tsmiPJ_SortDescending.Click += new EventHandler(this.tsmiPJ_SortDescending_Click);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.AccessibleDescription = null;
            this.tsbRefresh.AccessibleName = null;
            resources.ApplyResources(this.tsbRefresh, "tsbRefresh");
            this.tsbRefresh.BackgroundImage = null;
            this.tsbRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbRefresh.Image = Properties.Resources.reload;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Click += new EventHandler(this.tsbRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbDelete
            // 
            this.tsbDelete.AccessibleDescription = null;
            this.tsbDelete.AccessibleName = null;
            resources.ApplyResources(this.tsbDelete, "tsbDelete");
            this.tsbDelete.BackgroundImage = null;
            this.tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = Properties.Resources.editdelete;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Click += new EventHandler(this.tsbDelete_Click);
            // 
            // ProjectExplorer
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.scProjectExplorer);
            this.Controls.Add(this.tsProjectExplorer);
            this.Font = null;
            this.Name = "ProjectExplorer";
            this.Load += new EventHandler(this.ProjectExplorer_Load);
            this.FormClosing += new FormClosingEventHandler(this.ProjectExplorer_FormClosing);
            this.scProjectExplorer.Panel1.ResumeLayout(false);
            this.scProjectExplorer.Panel2.ResumeLayout(false);
            this.scProjectExplorer.ResumeLayout(false);
            this.tsProjectExplorer.ResumeLayout(false);
            this.tsProjectExplorer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region ProjectExplorerEventdrag

        /// <summary>
        /// Carries the object chosen in the explorer; ProjectSelected passes the Project loaded
        /// from the activated row.
        /// </summary>
        public class ProjectExplorerEventArgs : EventArgs
        {
            private IEcoObject m_IEcoObject;


            public IEcoObject EcoObject
            {
                get { return m_IEcoObject; }
            }
            public ProjectExplorerEventArgs(IEcoObject ecoObject)
            {
                m_IEcoObject = ecoObject;
            }
        }
        /// <summary>
        /// Signature of the ProjectSelected event.
        /// </summary>
        public delegate void ProjectExplorerEventHandler(object sender, ProjectExplorerEventArgs e);


        #endregion
    }
}
