/*
 * Shows a project in a Windows Forms tree, with the project as the root. Under the root sit
 * driver-group folders, trainee nodes holding their trips, a "trips" folder for trips without a
 * live trainee, and "trainer" and "vehicle" folders. Nodes built for model objects carry the
 * object's Key as Name and the object as Tag, while folder nodes use fixed names and have no Tag.
 * Setting Project clears the tree, calls FillTreeView, then restores expand states from
 * Settings.ini. DragOver picks the drop effect from the dragged and target Tag types,
 * BeforeDragDrop changes the model or imports a dropped file, and AfterDragDrop tidies up, sorts
 * and marks the project changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using PribeVo;
using PribeVo.eco;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoProject.Ressources;
using PribeVo.eco.EcoVehicle;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoProject
{
    /// <summary>
    /// Custom TreeView for displaying Trainee, Vehicle, Trainer and Trip.
    /// </summary>
    public class ProjectTreeView : PribeVo.DravoTix.TreeViewEx
    {
        /// <summary>
        /// Image list created in the constructor and assigned to both ImageList and StateImageList;
        /// the string keys added there are the ImageKey and SelectedImageKey values that
        /// CreateEcoObjectNode and FillTreeView assign to nodes.
        /// </summary>
        private ImageList m_MyImageList;

        /// <summary>
        /// Project being shown, set through the Project property. CreateEcoObjectNode reads its
        /// TripCollection for trip images, the drag handlers change its collections and IsChanged
        /// flag, and FillTreeView builds nodes only when it is not null.
        /// </summary>
        private Project m_MyProject;

        /// <summary>
        /// Bit values of DragEventArgs.KeyState: 1 left mouse, 2 right mouse, 4 Shift, 8 Ctrl, 16
        /// middle mouse, 32 Alt. The drag handlers test the literal 40, which is KEYSTATE_CTRL (8)
        /// plus KEYSTATE_ALT (32), so a test passes only when both Ctrl and Alt are held.
        /// </summary>
        private const int KEYSTATE_LMB = 1;
        private const int KEYSTATE_RMB = 2;
        private const int KEYSTATE_SHIFT = 4;
        private const int KEYSTATE_CTRL = 8;
        private const int KEYSTATE_MMB = 16;
        private const int KEYSTATE_ALT = 32;

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        /// <value>The project.</value>
        public Project Project
        {
            get { return m_MyProject; }
            set
            {
                // The value is stored even when it is null; a null project leaves the current
                // nodes untouched instead of clearing them.
                m_MyProject = value;

                if (m_MyProject != null)
                {
                    // Clearing comes first because FillTreeView reuses any node whose key already
                    // exists; without it, nodes of the previous project would stay and be merged
                    // with the new one.
                    this.Nodes.Clear();

                    FillTreeView();
                    // The path is built by plain concatenation, so BaseDirectory is expected to
                    // end with a directory separator; when the file is absent, the tree keeps the
                    // expansion FillTreeView chose.
                    if (File.Exists(m_MyProject.BaseDirectory + "Settings.ini"))
                    {
                        // Each returned entry of the "Treeview" section is treated as
                        // "nodeName=bool", for example "abc=True".
                        string[] sections = Profiler.GetSection("Treeview", m_MyProject.BaseDirectory + "Settings.ini");

                        foreach (string section in sections)
                        {
                            // item[0] is the node Name (an object Key or a folder name such as
                            // "trips"), item[1] the saved state. An entry without '=' makes
                            // item[1] throw IndexOutOfRangeException out of the setter.
                            string[] item = section.Split(new char[] { '=' });

                            // Find with searchAllChildren true looks through every level; when
                            // several nodes share the name, only the first match is changed, and
                            // names with no node are skipped.
                            TreeNode[] node = this.Nodes.Find(item[0], true);

                            if (node != null && node.Length > 0)
                            {
                                // bool.Parse accepts "True" or "False" in any letter case and
                                // throws FormatException for other text. For "abc=True" the node
                                // named abc is expanded; for "abc=False" it is collapsed. This
                                // runs after FillTreeView, so saved states override the expansion
                                // it applied.
                                if (bool.Parse(item[1]))
                                {
                                    node[0].Expand();
                                }
                                else
                                {
                                    node[0].Collapse();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public ProjectTreeView()
            : base()
        {
            // Builds the shared image list and subscribes the control's own handlers to the
            // base-class drag and selection events.
            m_MyImageList = new ImageList();
            // All node images are drawn at 16 by 16 pixels.
            m_MyImageList.ImageSize = new Size(16, 16);
            // White pixels of the resource images are drawn transparent.
            m_MyImageList.TransparentColor = Color.White;
            m_MyImageList.Images.Add("eco", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolMDeco);
            m_MyImageList.Images.Add("trainee", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolTrainee);
            m_MyImageList.Images.Add("trainer", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolTrainer);
            m_MyImageList.Images.Add("vehicle", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolCar);
            m_MyImageList.Images.Add("strasseleer", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStreetEmpty);
            m_MyImageList.Images.Add("street", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStreet0);
            m_MyImageList.Images.Add("street_1", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStreet1);
            m_MyImageList.Images.Add("street_2", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStreet2);
            m_MyImageList.Images.Add("mergedStrasse", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStrasseP);
            m_MyImageList.Images.Add("mergedStrasse1", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStrasseP1);
            m_MyImageList.Images.Add("mergedStrasse2", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolStrasseP2);
            m_MyImageList.Images.Add("driver_folder", PribeVo.eco.EcoProject.Ressources.EcoProject.SymbolDriverGrp);
            // The same list serves normal node images and state images.
            this.ImageList = m_MyImageList;
            this.StateImageList = m_MyImageList;

            // BeforeDragDrop, AfterDragDrop and BeforeDoDragDrop are events of the base class with
            // their own delegate types; DragOver, DragEnter, DragLeave, BeforeSelect and
            // AfterSelect are standard control events.
            this.DragOver += new DragEventHandler(ProjectTreeView_DragOver);
            this.BeforeDragDrop += new PribeVo.DravoTix.TreeViewEx.TreeNodeDropOperationEventHandler(ProjectTreeView_BeforeDragDrop);
            this.AfterDragDrop += new DragEventHandler(ProjectTreeView_AfterDragDrop);
            this.DragEnter += new DragEventHandler(ProjectTreeView_DragEnter);
            this.DragLeave += new EventHandler(ProjectTreeView_DragLeave);
            this.BeforeDoDragDrop += new PribeVo.DravoTix.TreeViewEx.ItemDragDataEventHandler(ProjectTreeView_BeforeDoDragDrop);
            this.BeforeSelect += new TreeViewCancelEventHandler(ProjectTreeView_BeforeSelect);
            this.AfterSelect += new TreeViewEventHandler(ProjectTreeView_AfterSelect);
        }

        /// <summary>
        /// Creates the eco object node.
        /// </summary>
        /// <param name="ecoObject">The eco object.</param>
        /// <returns></returns>
        private TreeNode CreateEcoObjectNode(IEcoObject ecoObject)
        {
            // Text prefixes come from AlbeVioBase's descriptor properties, so node labels follow
            // whatever descriptors that instance supplies.
            AlbeVioBase instance = AlbeVioBase.GetInstance();

            TreeNode node = new TreeNode();
            // Name equals the object's Key so that Nodes.Find, ContainsKey and the indexers used
            // elsewhere can locate the node by key.
            node.Name = ecoObject.Key;
            node.Tag = ecoObject;

            // The type tests form an else-if chain, so only the first matching branch applies. An
            // IEcoObject of any other type, such as a TripInformation or DriverGroup, gets a node
            // with Name and Tag but no image key and no text.
            if (ecoObject is Project)
            {
                node.ImageKey = node.SelectedImageKey = "eco";
                // Node text is always the descriptor from AlbeVioBase, a space, then the object's
                // ToString().
                node.Text = instance.TrainingsDescriptor + " " + ecoObject.ToString();
            }
            else if (ecoObject is Trainee)
            {
                node.ImageKey = node.SelectedImageKey = "trainee";
                node.Text = instance.DriverDescriptor + " " + ecoObject.ToString();
            }
            else if (ecoObject is Trainer)
            {
                node.ImageKey = node.SelectedImageKey = "trainer";
                node.Text = instance.TrainerDescriptor + " " + ecoObject.ToString();
            }
            else if (ecoObject is Vehicle)
            {
                node.ImageKey = node.SelectedImageKey = "vehicle";
                node.Text = instance.VehicleDescriptor + " " + ecoObject.ToString();
            }
            else if (ecoObject is Trip)
            {
                // Needs m_MyProject to be set. The TripInformation that refers to this trip
                // decides which image key the node shows.
                TripInformation trip = m_MyProject.TripCollection.FindByTrip((Trip)ecoObject);

                // When no TripInformation is found, the image keys stay unset, but the trip text
                // below is still applied.
                if (trip != null)
                {
                    // Index 1 gives "street_1", or "mergedStrasse" when merged; Index 2 gives
                    // "street_2", or "mergedStrasse1"; any other Index gives "street", or
                    // "mergedStrasse2". FillTreeView pairs the merged keys with the indices
                    // differently (1 with "mergedStrasse1", 2 with "mergedStrasse2", others with
                    // "mergedStrasse").
                    switch (trip.Index)
                    {
                        case 1:
                            if (trip.IsMerged)
                            {
                                node.ImageKey = node.SelectedImageKey = "mergedStrasse";
                            }
                            else
                            {
                                node.ImageKey = node.SelectedImageKey = "street_1";
                            }

                            break;
                        case 2:
                            if (trip.IsMerged)
                            {
                                node.ImageKey = node.SelectedImageKey = "mergedStrasse1";
                            }
                            else
                            {
                                node.ImageKey = node.SelectedImageKey = "street_2";
                            }
                            break;
                        default:
                            if (trip.IsMerged)
                            {
                                node.ImageKey = node.SelectedImageKey = "mergedStrasse2";
                            }
                            else
                            {
                                node.ImageKey = node.SelectedImageKey = "street";
                            }
                            break;
                    }
                }
                // Text is set for every trip, whether or not its TripInformation was found.
                node.Text = instance.TripDescriptor + " " + ecoObject.ToString();
            }

            return node;
        }

        /// <summary>
        /// ProjectTreeView_s the after select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void ProjectTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// ProjectTreeView_s the before select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewCancelEventArgs"/> instance containing the event data.</param>
        private void ProjectTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Limits the base class's multi-selection to nodes of one kind. A new node is accepted
            // when nothing is selected yet, when either node has no Tag (folder nodes), when its
            // Tag has the same runtime type as the first selected node's, or when the two are a
            // Trainee and a Trainer in either order.
            if(this.SelectedNodes.Count > 0)
            {
                if (e.Node.Tag != null && this.SelectedNodes[0].Tag != null)
                {
                    // GetType compares exact runtime types, so a subclass and its base class count
                    // as different kinds. For example, with a Vehicle selected first, clicking a
                    // Trip node fails this test and the next two checks, and the selection is
                    // refused.
                    if(e.Node.Tag.GetType() != this.SelectedNodes[0].Tag.GetType())
                    {
                        if (!((e.Node.Tag is Trainee) && (this.SelectedNodes[0].Tag is Trainer)))
                        {
                            if (!((e.Node.Tag is Trainer) && (this.SelectedNodes[0].Tag is Trainee)))
                            {
                                // Besides cancelling the event, the node is taken out of
                                // SelectedNodes and SelectedNode is cleared, so the rejected node
                                // does not stay in the multi-selection.
                                e.Cancel = true;
                                this.SelectedNode = null;
                                this.SelectedNodes.Remove(e.Node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ProjectTreeView_s the before do drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemDragEventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        private DataObject ProjectTreeView_BeforeDoDragDrop(object sender, ItemDragEventArgs e)
        {
            // Packs the dragged node for the base class's drag start. When the item is not a
            // TreeNode whose Tag is an IEcoObject, it returns null.
            Console.WriteLine("BeforeDoDragDrop");
            if (e.Item is TreeNode && ((TreeNode)e.Item).Tag is IEcoObject)
            {
                TreeNode node = (TreeNode)e.Item;


                DataObject result = new DataObject();
                // The data is keyed by type, so a drop target can get either the model object
                // (typeof(IEcoObject)) or the node itself (typeof(TreeNode)).
                result.SetData(typeof(IEcoObject), (IEcoObject)node.Tag);
                result.SetData(typeof(TreeNode), node);

                // Only an object that has a non-blank Filename also offers the FileDrop format,
                // letting the drag carry a file path; "   " counts as blank after Trim.
                if (((IEcoObject)node.Tag).Filename.Trim().Length > 0)
                {
                    result.SetData(DataFormats.FileDrop, ((IEcoObject)node.Tag).Filename);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// ProjectTreeView_s the before drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        private bool ProjectTreeView_BeforeDragDrop(object sender, DragEventArgs e)
        {
            // Value handed back to the base class. Only some of the type-pair branches below set
            // it to true; the rest leave it false.
            bool result = false;

            // True only when the dragged object was read from a dropped file. It gates adding the
            // object to the project's Vehicles, Trainer and Trainees collections, so internal
            // drags only re-link objects already in the project.
            bool insert = false;

            // DraggedNode comes from the base class and is null when the drag started outside this
            // control; in that case a node may be built below from a dropped file.
            TreeNode dragedNode = this.DraggedNode;

            AlbeVioBase instance = AlbeVioBase.GetInstance();
            // Aligns the resource class culture with the current thread, so the error, question
            // and merge texts read below are localised to it.
            PribeVo.eco.EcoProject.Ressources.EcoProject.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

            try
            {
                // "FileNameW" with autoConvert true is the shell's file-name format; when it is
                // absent, files is null and the import step is skipped.
                object files = e.Data.GetData("FileNameW", true);

                if (files != null)
                {
                    // A single string or the first entry of a string array; an empty array or
                    // other data ends the drop with false.
                    string filename = FirstFileName(files);

                    if (filename == null)
                    {
                        return false;
                    }

                    // Files are imported only for drags from outside; when a node was dragged, its
                    // own object is used and the file data is ignored.
                    if (dragedNode == null)
                    {
                        // These are the two effects DragOver assigns to dropped files, so a file
                        // drop whose effect is None or Move imports nothing.
                        if ((e.Effect == DragDropEffects.Copy) || (e.Effect == DragDropEffects.Link))
                        {
                            // Path.GetExtension keeps the leading dot, and the match is
                            // case-sensitive, so ".TRA" falls to the default branch and imports
                            // nothing.
                            switch (Path.GetExtension(filename))
                            {
                                case ".tra":
                                    Trip newTrip = new Trip();
                                    FileStream fst = new FileStream(filename, FileMode.Open, FileAccess.Read);
                                    if (fst != null)
                                    {
                                        // When the trip reads successfully, it is saved into the
                                        // project's base directory under the dropped file's name,
                                        // and the node is built for that copy.
                                        if (newTrip.Read(fst))
                                        {
                                            newTrip.SaveAs(m_MyProject.BaseDirectory + Path.GetFileName(filename));

                                            dragedNode = CreateEcoObjectNode(newTrip);
                                        }
                                        fst.Close();
                                    }
                                    break;
                                case ".tri":
                                    // The Project is assigned before Load, which gives the loader
                                    // access to the project.
                                    TripInformation newTrip2 = new TripInformation();
                                    newTrip2.Project = m_MyProject;
                                    if (newTrip2.Load(filename))
                                    {
                                        // Clearing Filename after a successful load detaches the
                                        // object from the dropped file's path; the same is done
                                        // for trainees, trainers and vehicles below.
                                        newTrip2.Filename = "";
                                        dragedNode = CreateEcoObjectNode(newTrip2);
                                    }
                                    break;
                                case ".tre":
                                    Trainee newTrainee = new Trainee();
                                    if (newTrainee.Load(filename))
                                    {
                                        newTrainee.Filename = "";
                                        dragedNode = CreateEcoObjectNode(newTrainee);
                                    }
                                    break;
                                case ".tai":
                                    Trainer newTrainer = new Trainer();
                                    if (newTrainer.Load(filename))
                                    {
                                        newTrainer.Filename = "";
                                        dragedNode = CreateEcoObjectNode(newTrainer);
                                    }
                                    break;
                                case ".tvi":
                                    Vehicle newVehicle = new Vehicle();
                                    if (newVehicle.Load(filename))
                                    {
                                        newVehicle.Filename = "";
                                        dragedNode = CreateEcoObjectNode(newVehicle);
                                    }
                                    break;
                                // An unknown extension leaves no node, so nothing below runs.
                                default:
                                    dragedNode = null;
                                    break;
                            }
                            // insert becomes true even when loading failed; in that case
                            // dragedNode is still null and the model is not touched.
                            insert = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception while reading the drop or loading a file is shown in an error box,
                // and the method goes on with whatever dragedNode holds at that point.
                MessageBox.Show(exc.Message, PribeVo.eco.EcoProject.Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (dragedNode != null)
            {
                IEcoObject obj = (IEcoObject)dragedNode.Tag;
                // CurrentDropNode is the base class's node under the cursor. Folder nodes such as
                // "trips" have a null Tag and lead to the else branch at the end.
                IEcoObject droppedobj = (IEcoObject)CurrentDropNode.Tag;

                // Each type pair below is a separate if rather than an else-if chain; each handles
                // one pairing of dragged and target object types.
                if (droppedobj != null)
                {
                    // Vehicle dropped on the project: only a vehicle imported from a file and not
                    // yet in Vehicles is added. The branch reports true either way.
                    if (obj is Vehicle && droppedobj is Project)
                    {
                        if (insert && !m_MyProject.Vehicles.Contains((Vehicle)obj))
                        {
                            m_MyProject.Vehicles.Add((Vehicle)obj);

                            m_MyProject.IsChanged = true;

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                            dragedNode.EnsureVisible();
                        }
                        result = true;
                    }
                    // Vehicle dropped on a trip: the trip's TripInformation takes the vehicle, and
                    // the vehicle child nodes of the target trip node are removed.
                    if (obj is Vehicle && droppedobj is Trip)
                    {
                        TripInformation trip = m_MyProject.TripCollection.FindByTrip((Trip)droppedobj);

                        if (trip != null)
                        {
                            trip.Vehicle = (Vehicle)obj;

                            m_MyProject.IsChanged = true;

                            for (int i = 0; i < CurrentDropNode.Nodes.Count; i++)
                            {
                                if (CurrentDropNode.Nodes[i].Tag is IEcoObject && CurrentDropNode.Nodes[i].Tag is Vehicle)
                                {
                                    CurrentDropNode.Nodes[i].Remove();
                                }
                            }

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                        }
                        // An imported vehicle is also added to the project's vehicle list if it is
                        // not there yet.
                        if (insert && !m_MyProject.Vehicles.Contains((Vehicle)obj))
                        {
                            m_MyProject.Vehicles.Add((Vehicle)obj);

                            m_MyProject.IsChanged = true;

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                            dragedNode.EnsureVisible();
                        }
                        result = true;
                    }
                    // Vehicle dropped on a trainee: every TripInformation of that trainee gets the
                    // vehicle. FindByTrainee returning null or an empty array changes no trip.
                    if (obj is Vehicle && droppedobj is Trainee)
                    {
                        TripInformation[] tripinfo = m_MyProject.TripCollection.FindByTrainee((Trainee)droppedobj);

                        if (tripinfo != null)
                        {
                            if (tripinfo.Length > 0)
                            {
                                foreach (TripInformation trip in tripinfo)
                                {
                                    trip.Vehicle = (Vehicle)obj;
                                }
                            }
                        }
                        // Each trip node under the trainee node loses its vehicle children and
                        // gets a new node built from the dragged vehicle, so one vehicle node is
                        // created per trip.
                        foreach (TreeNode node in CurrentDropNode.Nodes)
                        {
                            if (node.Tag is IEcoObject && node.Tag is Trip)
                            {
                                for (int i = 0; i < node.Nodes.Count; i++)
                                {
                                    if (node.Nodes[i].Tag is IEcoObject && node.Nodes[i].Tag is Vehicle)
                                    {
                                        node.Nodes[i].Remove();
                                    }
                                }
                                node.Nodes.Add(CreateEcoObjectNode(obj));
                            }
                        }

                        if (insert && !m_MyProject.Vehicles.Contains((Vehicle)obj))
                        {
                            m_MyProject.Vehicles.Add((Vehicle)obj);

                            m_MyProject.IsChanged = true;

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                            dragedNode.EnsureVisible();
                        }
                        result = true;
                    }

                    // Trainer dropped on the project: Personal.Trainer is keyed by the object's
                    // Key, and the ContainsKey test keeps Add from being called with a key that is
                    // already present.
                    if (obj is Trainer && droppedobj is Project)
                    {
                        if (insert && !m_MyProject.Personal.Trainer.ContainsKey(obj.Key))
                        {
                            m_MyProject.Personal.Trainer.Add(obj.Key, (Trainer)obj);

                            m_MyProject.IsChanged = true;

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                            dragedNode.EnsureVisible();
                        }
                        result = true;
                    }
                    // Trainer dropped on a trip: the TripInformation takes the trainer and the
                    // trainer child nodes of the target trip node are removed. This branch does
                    // not set result.
                    if (obj is Trainer && droppedobj is Trip)
                    {
                        TripInformation trip = m_MyProject.TripCollection.FindByTrip((Trip)droppedobj);

                        if (trip != null)
                        {
                            trip.Trainer = (Trainer)obj;

                            for (int i = 0; i < CurrentDropNode.Nodes.Count; i++)
                            {
                                if (CurrentDropNode.Nodes[i].Tag is IEcoObject && CurrentDropNode.Nodes[i].Tag is Trainer)
                                {
                                    CurrentDropNode.Nodes[i].Remove();
                                }
                            }
                        }
                        if (insert && !m_MyProject.Personal.Trainer.ContainsKey(obj.Key))
                        {
                            m_MyProject.Personal.Trainer.Add(obj.Key, (Trainer)obj);

                            m_MyProject.IsChanged = true;

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                            dragedNode.EnsureVisible();
                        }
                    }
                    // Trainer dropped on a trainee: all trips of the trainee get the trainer, and
                    // each trip node under the trainee node has its trainer children replaced by a
                    // fresh trainer node.
                    if (obj is Trainer && droppedobj is Trainee)
                    {
                        TripInformation[] tripinfo = m_MyProject.TripCollection.FindByTrainee((Trainee)droppedobj);

                        if (tripinfo != null)
                        {
                            if (tripinfo.Length > 0)
                            {
                                foreach (TripInformation trip in tripinfo)
                                {
                                    trip.Trainer = (Trainer)obj;
                                }
                            }
                        }
                        foreach (TreeNode node in CurrentDropNode.Nodes)
                        {
                            if (node.Tag is IEcoObject && node.Tag is Trip)
                            {
                                for (int i = 0; i < node.Nodes.Count; i++)
                                {
                                    if (node.Nodes[i].Tag is IEcoObject && node.Nodes[i].Tag is Trainer)
                                    {
                                        node.Nodes[i].Remove();
                                    }
                                }
                                node.Nodes.Add(CreateEcoObjectNode(obj));
                            }
                        }

                        if (insert && !m_MyProject.Personal.Trainer.ContainsKey(obj.Key))
                        {
                            m_MyProject.Personal.Trainer.Add(obj.Key, (Trainer)obj);

                            m_MyProject.IsChanged = true;

                            if (m_MyProject.GetForm() != null)
                            {
                                m_MyProject.GetForm().Refresh();
                            }
                            dragedNode.EnsureVisible();
                        }
                        result = true;
                    }

                    // TripInformation dropped on the project: it is added to TripCollection
                    // without a duplicate check, and result is left unchanged.
                    if (obj is TripInformation && droppedobj is Project)
                    {
                        m_MyProject.TripCollection.Add((TripInformation)obj);
                        m_MyProject.IsChanged = true;

                        if (m_MyProject.GetForm() != null)
                        {
                            m_MyProject.GetForm().Refresh();
                        }
                        dragedNode.EnsureVisible();
                    }

                    // TripInformation dropped on a trainee: the trainee is assigned before the
                    // object is added to TripCollection.
                    if (obj is TripInformation && droppedobj is Trainee)
                    {
                        ((TripInformation)obj).Trainee = (Trainee)droppedobj;
                        m_MyProject.TripCollection.Add((TripInformation)obj);

                        m_MyProject.IsChanged = true;

                        if (m_MyProject.GetForm() != null)
                        {
                            m_MyProject.GetForm().Refresh();
                        }
                        dragedNode.EnsureVisible();
                    }

                    // Trip dropped on a trainee. With Ctrl+Alt held (KeyState bits 8 and 32,
                    // together 40), the trip is copied via a dialog; otherwise the trip moves to
                    // the trainee.
                    if (obj is Trip && droppedobj is Trainee)
                    {
                        TripInformation tf = m_MyProject.TripCollection.FindByTrip((Trip)obj);

                        if ((e.KeyState & 40) == 40)
                        {
                            CopyTripDataForm dlg = new CopyTripDataForm();

                            // DraggedNode.Tag is the same object as obj here; the dialog receives
                            // it as the trip to copy and returns the trip to use in Trip2Copy.
                            dlg.Trip2Copy = (Trip)DraggedNode.Tag;

                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                TripInformation ti = new TripInformation();

                                ti.Trip = dlg.Trip2Copy;

                                ti.Trainee = (Trainee)droppedobj;

                                // The copy takes over the vehicle and trainer of the source trip's
                                // TripInformation, found in tf above.
                                ti.Vehicle = tf.Vehicle;
                                ti.Trainer = tf.Trainer;

                                m_MyProject.TripCollection.Add(ti);
                                m_MyProject.IsChanged = true;

                                if (m_MyProject.GetForm() != null)
                                {
                                    m_MyProject.GetForm().Refresh();
                                }

                                // result turns true only when the copy dialog is confirmed; the
                                // move path below leaves it unchanged.
                                result = true;

                                if (!CurrentDropNode.IsExpanded)
                                {
                                    CurrentDropNode.Expand();
                                }
                            }
                        }
                        else
                        {
                            // Move: an existing TripInformation is re-pointed at the new trainee;
                            // a trip that has none gets a new TripInformation linking it to the
                            // trainee, which is added to the project.
                            if (tf != null)
                            {
                                tf.Trainee = (Trainee)droppedobj;
                            }
                            else
                            {
                                TripInformation ti = new TripInformation();

                                ti.Trip = (Trip)obj;

                                ti.Trainee = (Trainee)droppedobj;

                                m_MyProject.TripCollection.Add(ti);
                                m_MyProject.IsChanged = true;

                                if (m_MyProject.GetForm() != null)
                                {
                                    m_MyProject.GetForm().Refresh();
                                }
                                dragedNode.EnsureVisible();
                            }
                        }
                    }

                    // Trip dropped on another trip: after a Yes/No question, the trips are merged.
                    // In the message format, {0} is the target trip's start and {1} the dragged
                    // trip's start.
                    if (obj is Trip && droppedobj is Trip)
                    {
                        string text = PribeVo.eco.EcoProject.Ressources.EcoProject.MergeTrips;
                        string question1 = ((Trip)droppedobj).Header.TripBegin.ToString();
                        string question2 = ((Trip)obj).Header.TripBegin.ToString();
                        if (MessageBox.Show(String.Format(text, question1, question2), PribeVo.eco.EcoProject.Ressources.EcoProject.QuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Read before the merge. When the target trip is already a merged
                            // trip, its node and TripInformation are removed below and replaced by
                            // the new merged one; otherwise the original stays beside the merged
                            // entry.
                            bool drag = ((Trip)droppedobj).IsMerged;

                            TripInformation tf = m_MyProject.TripCollection.FindByTrip((Trip)droppedobj);
                            TripInformation tf2 = m_MyProject.TripCollection.FindByTrip((Trip)obj);

                            // The merge happens only when both trips have a TripInformation in the
                            // project.
                            if (tf2 != null && tf != null)
                            {
                                // The new entry is a clone of the target's information with the
                                // same trainee, trainer and vehicle. Its Trip becomes the result
                                // of merging the target trip with the dragged trip, and its
                                // Filename is taken from that merged trip.
                                TripInformation tu = (TripInformation)tf.Clone();
                                tu.Filename = "";
                                tu.Trainee = tf.Trainee;
                                tu.Trainer = tf.Trainer;
                                tu.Vehicle = tf.Vehicle;
                                tu.IsChanged = true;
                                tu.Trip = tu.Trip.Merge(tf2.Trip);
                                tu.IsMerged = true;
                                tu.Filename = tu.Trip.Filename;

                                if (drag)
                                {
                                    this.Nodes.Remove(this.CurrentDropNode);
                                    m_MyProject.TripCollection.Remove(tf);
                                }

                                m_MyProject.TripCollection.Add(tu);
                                m_MyProject.IsChanged = true;

                                if (m_MyProject.GetForm() != null)
                                {
                                    ((ProjectForm)m_MyProject.GetForm()).Refresh();
                                }
                            }
                        }
                        // true is reported whether or not the user confirmed the merge.
                        result = true;
                    }

                    // Trip dropped on the project: the dragged node is moved into the "trips"
                    // folder under the first top-level node, and the trip's trainee link is
                    // cleared.
                    if (obj is Trip && droppedobj is Project)
                    {
                        TreeNode node = null;

                        // The folder is created on demand. AfterDragDrop deletes it again once it
                        // has no children.
                        if (!this.Nodes[0].Nodes.ContainsKey("trips"))
                        {
                            node = new TreeNode();
                            node.Name = "trips";
                            node.ImageKey = node.SelectedImageKey = "Trips";
                            this.Nodes[0].Nodes.Add(node);
                        }
                        else
                        {
                            node = this.Nodes[0].Nodes["trips"];
                        }

                        node.Text = instance.TripDescriptor;

                        // The node is detached from its current collection first, because a
                        // TreeNode can belong to only one collection at a time.
                        if (this.DraggedNode.Parent != null)
                        {
                            this.DraggedNode.Parent.Nodes.Remove(this.DraggedNode);
                        }
                        else
                        {
                            this.Nodes[0].Nodes.Remove(this.DraggedNode);
                        }
                        node.Nodes.Add(this.DraggedNode);

                        this.DraggedNode.EnsureVisible();

                        if (m_MyProject.GetForm() != null)
                        {
                            m_MyProject.GetForm().Refresh();
                        }

                        result = true;

                        // With Trainee null, FillTreeView places this trip in the "trips" folder
                        // on the next rebuild.
                        TripInformation tf = m_MyProject.TripCollection.FindByTrip((Trip)obj);

                        if (tf != null)
                        {
                            tf.Trainee = null;
                        }
                    }

                    // Trainee dropped on a driver group: it is taken out of the first group that
                    // contains it and added to the target group, and its Group is set. IsChanged
                    // is set afterwards by AfterDragDrop.
                    if (obj is Trainee && droppedobj is DriverGroup)
                    {
                        foreach (DriverGroup grp in m_MyProject.DriverGroups)
                        {
                            if (grp.Trainees.Contains((Trainee)obj))
                            {
                                grp.Trainees.Remove((Trainee)obj);
                                break;
                            }
                        }
                        ((DriverGroup)droppedobj).Trainees.Add((Trainee)obj);
                        ((Trainee)obj).Group = (DriverGroup)droppedobj;
                        
                        dragedNode.EnsureVisible();
                    }
                    // Trainee dropped on the project: it leaves any group and its Group becomes
                    // null, so FillTreeView shows it directly under the root.
                    if (obj is Trainee && droppedobj is Project)
                    {
                        foreach (DriverGroup grp in m_MyProject.DriverGroups)
                        {
                            if (grp.Trainees.Contains((Trainee)obj))
                            {
                                grp.Trainees.Remove((Trainee)obj);
                                m_MyProject.IsChanged = true;
                                break;
                            }
                        }

                        ((Trainee)obj).Group = null;
                        // For an imported trainee, Add uses the Key; when the key already exists,
                        // the exception is caught and discarded, so the project keeps its existing
                        // trainee under that key.
                        try
                        {
                            if(insert)
                            {
                                m_MyProject.Personal.Trainees.Add(obj.Key, (Trainee)obj);
                                m_MyProject.IsChanged = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        dragedNode.EnsureVisible();
                    }
                }
                else if (obj is Trip && CurrentDropNode.Name == "trips")
                {
                    TripInformation tf = m_MyProject.TripCollection.FindByTrip((Trip)obj);

                    if (tf != null)
                    {
                        tf.Trainee = null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ProjectTreeView_s the after drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void ProjectTreeView_AfterDragDrop(object sender, DragEventArgs e)
        {
            // Runs after a drop. It removes a "trips" folder left with no children, sorts the tree
            // with the sorter FillTreeView installed, shows the dragged node and marks the project
            // changed, whichever branch handled the drop.
            Console.WriteLine("AfterDragDrop");

            if (this.Nodes[0].Nodes.ContainsKey("trips"))
            {
                if(this.Nodes[0].Nodes["trips"].Nodes.Count == 0)
                {
                    this.Nodes[0].Nodes.RemoveByKey("trips");
                }
            }

            // Sort uses TreeViewNodeSorter, which FillTreeView sets to a ProjectTreeViewSorter.
            this.Sort();

            this.DraggedNode.EnsureVisible();

            m_MyProject.IsChanged = true;
        }

        /// <summary>
        /// ProjectTreeView_s the drag leave.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ProjectTreeView_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ProjectTreeView_s the drag enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void ProjectTreeView_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// The dragged file name: the string itself, or the first entry of an array of files;
        /// null for an empty array or other data.
        /// </summary>
        private static string FirstFileName(object files)
        {
            // For example, { "a.tra", "b.tri" } gives "a.tra", "a.tra" gives "a.tra", an empty
            // array or null gives null.
            string[] names = files as string[];
            if (names != null)
            {
                return names.Length > 0 ? names[0] : null;
            }
            return files as string;
        }

        /// <summary>
        /// ProjectTreeView_s the drag over.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void ProjectTreeView_DragOver(object sender, DragEventArgs e)
        {
            // Sets the drag effect while the cursor is over the tree. BeforeDragDrop acts on the
            // same type pairs; for dropped files, it imports only when the effect set here is Copy
            // or Link.
            Console.WriteLine("DragOver");

            // A null CurrentDropNode means the cursor is over empty space; that case is handled by
            // the final else.
            if (CurrentDropNode != null)
            {
                if (DraggedNode != null)
                {
                    IEcoObject obj = (IEcoObject)DraggedNode.Tag;

                    IEcoObject droppedobj = (IEcoObject)CurrentDropNode.Tag;

                    if (droppedobj != null)
                    {
                        // Starts at None; each following if may overwrite it for the dragged
                        // object's type, so unlisted pairs stay None.
                        e.Effect = DragDropEffects.None;
                        if (obj is DriverGroup)
                        {
                            e.Effect = DragDropEffects.None;
                        }
                        if (obj is Trip)
                        {
                            // Dropping on a trainee or the project: Ctrl+Alt (KeyState & 40 == 40)
                            // copies, otherwise the trip moves.
                            if (droppedobj is Trainee || droppedobj is Project)
                            {
                                if ((e.KeyState & 40) == 40) // Ctrl + Alt pressed
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                            }
                            else if (droppedobj is Trip && droppedobj != obj)
                            {
                                e.Effect = DragDropEffects.Link;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                            }
                        }
                        if (obj is Vehicle)
                        {
                            // For vehicles and trainers, the effect depends on where the dragged
                            // node sits. A node whose parent has a model object as Tag (for
                            // example a vehicle under a trip) gives Copy. A node inside an
                            // untagged folder such as "vehicle" or "trainer" gives Link.
                            if (droppedobj is Trainee || droppedobj is Trip)
                            {
                                if (DraggedNode.Parent.Tag is IEcoObject)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.Link;
                                }
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                            }
                        }
                        if (obj is Trainer)
                        {
                            if (droppedobj is Trainee || droppedobj is Trip)
                            {
                                if (DraggedNode.Parent.Tag is IEcoObject)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.Link;
                                }
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                            }
                        }
                        // Trainees may only move into a driver group or onto the project.
                        if (obj is Trainee)
                        {
                            if (droppedobj is DriverGroup || droppedobj is Project)
                            {
                                e.Effect = DragDropEffects.Move;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                            }
                        }
                    }
                    else
                    {
                        // Untagged target folder: only a trip over the "trips" folder may be
                        // moved.
                        if (obj == null)
                        {
                            e.Effect = DragDropEffects.None;
                        }
                        else if (obj is Trip && CurrentDropNode.Name == "trips")
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                }
                else
                {
                    // No dragged node, so the data came from outside; the allowed effect depends
                    // on the file extension and the target's Tag type.
                    object files = null;

                    files = e.Data.GetData("FileNameW", true);

                    if (files != null)
                    {
                        string filename = FirstFileName(files);

                        if (filename == null)
                        {
                            return;
                        }

                        // The target's Tag; a folder node gives null, which fails every type test
                        // below and yields None.
                        IEcoObject obj = (IEcoObject)CurrentDropNode.Tag;
                        
                        switch (Path.GetExtension(filename))
                        {
                            // ".tre" trainee files may be dropped only on the project.
                            case ".tre":
                                if (obj is Project)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                break;
                            // ".tri" files: Copy onto the project, Link onto a trainee.
                            case ".tri":
                                if (obj is Project)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else if (obj is Trainee)
                                {
                                    e.Effect = DragDropEffects.Link;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                break;
                            case ".tra":
                                if (obj is Project || obj is Trainee)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                break;
                            // ".tvi" and ".tai" files accept the project, trainees, trip
                            // information and trips as targets.
                            case ".tvi":
                                if (obj is Project || obj is Trainee || obj is TripInformation || obj is Trip)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                break;
                            case ".tai":
                                if (obj is Project || obj is Trainee || obj is TripInformation || obj is Trip)
                                {
                                    e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                break;
                            default:
                                e.Effect = DragDropEffects.None;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Over empty space only a single file name is read.
                switch (Path.GetExtension(FirstFileName(e.Data.GetData(DataFormats.FileDrop))))
                {
                    case ".tra":
                    case ".tri":
                    case ".tre":
                    case ".tvi":
                    case ".tai":
                        e.Effect = DragDropEffects.Copy;
                        break;
                    default:
                        e.Effect = DragDropEffects.None;
                        break;
                }
            }
        }

        /// <summary>
        /// Saves the TreeView.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="stream">The stream.</param>
        public void SaveTreeView(TreeNode node, Stream stream)
        {
            // A null stream is replaced by a MemoryStream that is discarded when the method
            // returns.
            if (stream == null)
            {
                stream = new MemoryStream();
            }

            // Only the node's own object is saved; child nodes are not visited, and an untagged
            // node writes nothing.
            if (node.Tag is IEcoObject)
            {
                ((IEcoObject)node.Tag).Save(stream);
            }
        }

        /// <summary>
        /// Fills the tree view.
        /// </summary>
        public void FillTreeView()
        {
            // Builds or updates the tree from m_MyProject without clearing it. Existing nodes are
            // found by key and updated in place; newly created ones are collected in waitfortheend
            // so they can be expanded once everything is placed.
            AlbeVioBase instance = AlbeVioBase.GetInstance();
            Collection<TreeNode> waitfortheend = new Collection<TreeNode>();

            // Layout is suspended while nodes are added and resumed at the end.
            this.SuspendLayout();

            if (m_MyProject != null)
            {
                TreeNode root = null;

                // The root is keyed by the project's Key, so calling this again reuses the same
                // root.
                if (!this.Nodes.ContainsKey(m_MyProject.Key))
                {
                    root = new TreeNode();

                    waitfortheend.Add(root);

                    root.Name = m_MyProject.Key;
                    root.Tag = m_MyProject;
                    root.ImageKey = root.SelectedImageKey = "eco";

                    this.Nodes.Add(root);
                }
                else
                {
                    root = this.Nodes[m_MyProject.Key];
                }
                root.Text = instance.TrainingsDescriptor + " " + m_MyProject.ToString();

                // Group folders are looked up under this.Nodes[0], which is the project root while
                // it is the first top-level node. Deleted groups get no node, but an existing one
                // is not removed.
                foreach (DriverGroup group in m_MyProject.DriverGroups)
                {
                    if (!group.IsDeleted)
                    {
                        TreeNode node = null;

                        if (!this.Nodes[0].Nodes.ContainsKey(group.Key))
                        {
                            node = new TreeNode();
                            waitfortheend.Add(node);
                            node.Name = group.Key;
                            node.Text = group.GroupName;
                            node.Tag = group;
                            node.ImageKey = node.SelectedImageKey = "driver_folder";
                            root.Nodes.Add(node);
                        }
                        else
                        {
                            node = this.Nodes[0].Nodes[group.Key];
                        }
                        node.Text = group.GroupName;
                    }
                }

                // Each live trip goes under its trainee's node; trips without a trainee, or whose
                // trainee is deleted, go into the "trips" folder. A trainee whose group node is
                // missing leaves node null, so that trip is not shown.
                foreach (TripInformation trip in m_MyProject.TripCollection)
                {
                    TreeNode node = null;
                    TreeNode mynode = null;

                    if ((!trip.IsDeleted))
                    {
                        // A trainee in a group is placed under that group's node; a trainee
                        // without a group goes directly under the root.
                        if (trip.Trainee != null && (!trip.Trainee.IsDeleted))
                        {
                            if (trip.Trainee.Group != null)
                            {
                                if (root.Nodes.ContainsKey(trip.Trainee.Group.Key))
                                {
                                    TreeNode grp = root.Nodes[trip.Trainee.Group.Key];

                                    if (!grp.Nodes.ContainsKey(trip.Trainee.Key))
                                    {
                                        mynode = new TreeNode();
                                        waitfortheend.Add(mynode);
                                        grp.Nodes.Add(mynode);
                                    }
                                    else
                                    {
                                        mynode = grp.Nodes[trip.Trainee.Key];
                                    }
                                }
                            }
                            else
                            {
                                if (!root.Nodes.ContainsKey(trip.Trainee.Key))
                                {
                                    mynode = new TreeNode();
                                    waitfortheend.Add(mynode);
                                    root.Nodes.Add(mynode);
                                }
                                else
                                {
                                    mynode = root.Nodes[trip.Trainee.Key];
                                }
                            }
                            if (mynode != null)
                            {
                                mynode.Name = trip.Trainee.Key;
                                mynode.Tag = trip.Trainee;
                                mynode.ImageKey = mynode.SelectedImageKey = "trainee";
                                mynode.Text = instance.DriverDescriptor + " " + trip.Trainee.ToString();
                                node = mynode;
                            }
                        }
                        else if (trip.Trip != null)
                        {
                            // The "trips" folder shows "mergedStrasse" when the trip that creates
                            // it is merged, else "strasseleer"; an existing folder keeps its
                            // image.
                            if (!root.Nodes.ContainsKey("trips"))
                            {
                                node = new TreeNode();
                                waitfortheend.Add(node);
                                node.Name = "trips";
                                node.ImageKey = node.SelectedImageKey = "strasseleer";
                                if (trip.IsMerged)
                                {
                                    node.ImageKey = node.SelectedImageKey = "mergedStrasse";
                                }
                                root.Nodes.Add(node);
                            }
                            else
                            {
                                node = root.Nodes["trips"];
                            }
                            node.Text = instance.TripDescriptor;
                        }
                    }

                    if (node != null)
                    {
                        TreeNode tripnode = null;

                        // The trip node is keyed by the trip's Key under the trainee or folder
                        // node.
                        if (trip.Trip != null)
                        {
                            if (!node.Nodes.ContainsKey(trip.Trip.Key))
                            {
                                tripnode = new TreeNode();
                                waitfortheend.Add(tripnode);
                                tripnode.Name = trip.Trip.Key;
                                tripnode.Tag = trip.Trip;
                                node.Nodes.Add(tripnode);
                            }
                            else
                            {
                                tripnode = node.Nodes[trip.Trip.Key];
                            }
                            tripnode.Text = instance.TripDescriptor + " " + trip.Trip.ToString();

                            // With a trainee: Index 1 gives "street_1" or "mergedStrasse1", Index
                            // 2 gives "street_2" or "mergedStrasse2", any other gives "street" or
                            // "mergedStrasse". Without a trainee, only "street" or "mergedStrasse"
                            // is used.
                            if (trip.Trainee != null)
                            {
                                switch (trip.Index)
                                {
                                    case 1:
                                        tripnode.ImageKey = tripnode.SelectedImageKey = "street_1";
                                        if (trip.IsMerged)
                                        {
                                            tripnode.ImageKey = tripnode.SelectedImageKey = "mergedStrasse1";
                                        }
                                        break;
                                    case 2:
                                        tripnode.ImageKey = tripnode.SelectedImageKey = "street_2";
                                        if (trip.IsMerged)
                                        {
                                            tripnode.ImageKey = tripnode.SelectedImageKey = "mergedStrasse2";
                                        }
                                        break;
                                    default:
                                        tripnode.ImageKey = tripnode.SelectedImageKey = "street";
                                        if (trip.IsMerged)
                                        {
                                            tripnode.ImageKey = tripnode.SelectedImageKey = "mergedStrasse";
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                tripnode.ImageKey = tripnode.SelectedImageKey = "street";
                                if (trip.IsMerged)
                                {
                                    tripnode.ImageKey = tripnode.SelectedImageKey = "mergedStrasse";
                                }
                            }
                        }
                        // Vehicle child of a trip: created when missing, reused when present, and
                        // removed by key when HideVehicleInBrowser is set. The trip node is
                        // expanded whenever it has a live vehicle, even if that vehicle is hidden.
                        if (tripnode != null && trip.Vehicle != null && (!trip.Vehicle.IsDeleted))
                        {
                            TreeNode vehiclenode = null;

                            if ((!tripnode.Nodes.ContainsKey(trip.Vehicle.Key)) && (!m_MyProject.HideVehicleInBrowser))
                            {
                                vehiclenode = new TreeNode();
                                waitfortheend.Add(vehiclenode);
                                tripnode.Nodes.Add(vehiclenode);
                            }
                            else if (m_MyProject.HideVehicleInBrowser)
                            {
                                tripnode.Nodes.RemoveByKey(trip.Vehicle.Key);

                                vehiclenode = null;
                            }
                            else
                            {
                                vehiclenode = tripnode.Nodes[trip.Vehicle.Key];
                            }

                            if (vehiclenode != null)
                            {
                                vehiclenode.Text = instance.VehicleDescriptor + " " + trip.Vehicle.ToString();
                                vehiclenode.Name = trip.Vehicle.Key;
                                vehiclenode.Tag = trip.Vehicle;
                                vehiclenode.ImageKey = vehiclenode.SelectedImageKey = "vehicle";
                            }
                            tripnode.Expand();
                        }

                        // Trainer child of a trip, with the same create, reuse or remove rule
                        // driven by HideTrainerInBrowser.
                        if (tripnode != null && trip.Trainer != null && (!trip.Trainer.IsDeleted))
                        {
                            TreeNode trainernode = null;

                            if ((!tripnode.Nodes.ContainsKey(trip.Trainer.Key)) && (!m_MyProject.HideTrainerInBrowser))
                            {
                                trainernode = new TreeNode();
                                waitfortheend.Add(trainernode);
                                tripnode.Nodes.Add(trainernode);
                            }
                            else if (m_MyProject.HideTrainerInBrowser)
                            {
                                tripnode.Nodes.RemoveByKey(trip.Trainer.Key);

                                trainernode = null;
                            }
                            else
                            {
                                trainernode = tripnode.Nodes[trip.Trainer.Key];
                            }

                            if (trainernode != null)
                            {
                                trainernode.Text = instance.TrainerDescriptor + " " + trip.Trainer.ToString();
                                trainernode.Name = trip.Trainer.Key;
                                trainernode.Tag = trip.Trainer;
                                trainernode.ImageKey = trainernode.SelectedImageKey = "trainer";
                            }
                        }
                    }
                }

                // Adds trainees from Personal.Trainees using the same group-or-root placement, so
                // trainees without trips are shown too. Nodes already created for them by the trip
                // pass are reused.
                foreach (string key in m_MyProject.Personal.Trainees.Keys)
                {
                    Trainee trainee = m_MyProject.Personal.Trainees[key];

                    if (!trainee.IsDeleted)
                    {
                        TreeNode mynode = null;

                        if (trainee.Group != null)
                        {
                            if (root.Nodes.ContainsKey(trainee.Group.Key))
                            {
                                TreeNode grp = root.Nodes[trainee.Group.Key];

                                if (!grp.Nodes.ContainsKey(trainee.Key))
                                {
                                    mynode = new TreeNode();
                                    waitfortheend.Add(mynode);
                                    grp.Nodes.Add(mynode);
                                }
                                else
                                {
                                    mynode = grp.Nodes[trainee.Key];
                                }
                            }
                        }
                        else
                        {
                            if (!root.Nodes.ContainsKey(trainee.Key))
                            {
                                mynode = new TreeNode();
                                waitfortheend.Add(mynode);
                                root.Nodes.Add(mynode);
                            }
                            else
                            {
                                mynode = root.Nodes[trainee.Key];
                            }
                        }
                        if (mynode != null)
                        {
                            mynode.Text = instance.DriverDescriptor + " " + trainee.ToString();
                            mynode.Name = trainee.Key;
                            mynode.Tag = trainee;
                            mynode.ImageKey = mynode.SelectedImageKey = "trainee";
                        }
                    }
                }

                // The "trainer" folder is removed when trainers are hidden; otherwise it is
                // created only once a non-deleted trainer exists, so a project without live
                // trainers gets no folder.
                if (m_MyProject.HideTrainerInBrowser)
                {
                    if (root.Nodes.ContainsKey("trainer"))
                    {
                        root.Nodes.RemoveByKey("trainer");
                    }
                }
                else
                {
                    TreeNode trainerFolder = null;
                    foreach (string key in m_MyProject.Personal.Trainer.Keys)
                    {
                        Trainer trainer = m_MyProject.Personal.Trainer[key];

                        if (!trainer.IsDeleted)
                        {
                            TreeNode mynode = null;

                            if (!root.Nodes.ContainsKey("trainer"))
                            {
                                trainerFolder = new TreeNode();
                                waitfortheend.Add(trainerFolder);
                                trainerFolder.ImageKey = trainerFolder.SelectedImageKey = "trainer";
                                trainerFolder.Name = "trainer";
                                root.Nodes.Add(trainerFolder);
                            }
                            else
                            {
                                trainerFolder = root.Nodes["trainer"];
                            }
                            trainerFolder.Text = instance.TrainerDescriptor;

                            if (!trainerFolder.Nodes.ContainsKey(trainer.Key))
                            {
                                mynode = new TreeNode();
                                waitfortheend.Add(mynode);
                                trainerFolder.Nodes.Add(mynode);
                            }
                            else
                            {
                                mynode = trainerFolder.Nodes[trainer.Key];
                            }
                            mynode.Text = instance.TrainerDescriptor + " " + trainer.ToString();
                            mynode.Name = trainer.Key;
                            mynode.Tag = trainer;
                            mynode.ImageKey = mynode.SelectedImageKey = "trainer";
                        }
                    }
                }

                // The "vehicle" folder follows the same rule as the trainer folder, driven by
                // HideVehicleInBrowser and the project's Vehicles.
                if (m_MyProject.HideVehicleInBrowser)
                {
                    if (root.Nodes.ContainsKey("vehicle"))
                    {
                        root.Nodes.RemoveByKey("vehicle");
                    }
                }
                else
                {
                    TreeNode vehicle = null;
                    foreach (Vehicle veh in m_MyProject.Vehicles)
                    {
                        if (!veh.IsDeleted)
                        {
                            if (!root.Nodes.ContainsKey(("vehicle")))
                            {
                                vehicle = new TreeNode();
                                waitfortheend.Add(vehicle);
                                vehicle.Name = "vehicle";
                                vehicle.ImageKey = vehicle.SelectedImageKey = "vehicle";
                                root.Nodes.Add(vehicle);
                            }
                            else
                            {
                                vehicle = root.Nodes["vehicle"];
                            }
                            vehicle.Text = instance.VehicleDescriptor;

                            TreeNode mynode = null;

                            if (!vehicle.Nodes.ContainsKey(veh.Key))
                            {
                                mynode = new TreeNode();
                                waitfortheend.Add(mynode);
                                vehicle.Nodes.Add(mynode);
                            }
                            else
                            {
                                mynode = vehicle.Nodes[veh.Key];
                            }
                            mynode.Text = instance.VehicleDescriptor + " " + veh.ToString();
                            mynode.Name = veh.Key;
                            mynode.Tag = veh;
                            mynode.ImageKey = mynode.SelectedImageKey = "vehicle";
                        }
                    }
                }

                // Only nodes created in this pass are expanded; reused nodes keep their current
                // state.
                foreach (TreeNode node in waitfortheend)
                {
                    node.Expand();
                }


                // A collapsed root is expanded together with all its descendants; the Project
                // setter then applies any saved states from Settings.ini.
                if (!this.Nodes[0].IsExpanded)
                {
                    this.Nodes[0].ExpandAll();
                }
            }

            // A new sorter is installed on every fill and is used by Sort in AfterDragDrop.
            this.TreeViewNodeSorter = new ProjectTreeViewSorter();

            this.Refresh();
            this.ResumeLayout();
        }

        /// <summary>
        /// Finds the like.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public Collection<TreeNode> FindLike(string text)
        {
            // Returns the trainee, trainer and vehicle nodes below the first top-level node whose
            // names or descriptions start with text; the root itself is not tested.
            Collection<TreeNode> result = new Collection<TreeNode>();

            if (this.Nodes != null && this.Nodes.Count > 0)
            {
                FindLike(this.Nodes[0], text, result);
            }

            return result;
        }

        /// <summary>
        /// Finds the like.
        /// </summary>
        /// <param name="anchor">The anchor.</param>
        /// <param name="text">The text.</param>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        private bool FindLike(TreeNode anchor, string text, Collection<TreeNode> list)
        {
            // Depth-first over every level below the anchor. StartsWith is case-sensitive and
            // culture-sensitive, so "mi" does not match "Miller", and an empty text matches every
            // tested node.
            foreach (TreeNode node in anchor.Nodes)
            {
                if (node.Tag != null && node.Tag is IEcoObject)
                {
                    if (node.Tag is Trainee)
                    {
                        Trainee trainee = (Trainee)node.Tag;

                        // A trainee is tested in both name orders; the Contains checks keep a node
                        // that matches both orders from being added twice.
                        if (trainee.NameFirstLast.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }

                        if (trainee.NameLastFirst.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }
                    }

                    if (node.Tag is Trainer)
                    {
                        Trainer trainer = (Trainer)node.Tag;

                        if (trainer.NameFirstLast.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }

                        if (trainer.NameLastFirst.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }
                    }

                    // Vehicles match on description, manufacturer or model, with the same
                    // duplicate guard.
                    if (node.Tag is Vehicle)
                    {
                        Vehicle vehicle = (Vehicle)node.Tag;

                        if (vehicle.Description.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }

                        if (vehicle.Manufacturer.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }

                        if (vehicle.Model.StartsWith(text))
                        {
                            if (!list.Contains(node))
                            {
                                list.Add(node);
                            }
                        }
                    }
                }
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    FindLike(node, text, list);
                }
            }

            // The result tells whether anything has been collected so far; the public overload
            // ignores it and returns the list.
            return list.Count > 0;
        }

        /// <summary>
        /// Sorts only the direct children of anchor by their Text using NodeComparer; deeper levels
        /// keep their order. The children are removed and re-added in sorted order, and each keeps
        /// its own subtree.
        /// </summary>
        public void Sort(TreeNode anchor)
        {
            ArrayList cell = new ArrayList();

            foreach (TreeNode item in anchor.Nodes)
            {
                cell.Add(item);
            }

            cell.Sort(new NodeComparer());

            TreeNode[] array = new TreeNode[cell.Count];

            cell.CopyTo(array);

            anchor.Nodes.Clear();
            anchor.Nodes.AddRange(array);
        }

        #region Nested type: NodeComparer

        /// <summary>
        /// Orders two objects for Sort(TreeNode).
        /// </summary>
        private class NodeComparer : IComparer
        {
            #region IComparer Members

            // Compares the texts of two tree nodes; null sorts first.
            public int Compare(object x, object y)
            {
                // Two nulls compare equal, and a non-null item sorts after a null one.
                if (x == null && y == null)
                {
                    return 0;
                }
                else if (x != null && y == null)
                {
                    return 1;
                }
                else if (x == null && y != null)
                {
                    return -1;
                }
                else if (x is TreeNode && y is TreeNode)
                {
                    // string.CompareTo compares with the current culture, so the order of node
                    // texts follows that culture's sort rules.
                    return ((TreeNode)x).Text.CompareTo(((TreeNode)y).Text);
                }
                // Items that are not both TreeNodes count as equal and keep no defined relative
                // order.
                return 0;
            }

            #endregion
        }

        #endregion
    }
}
