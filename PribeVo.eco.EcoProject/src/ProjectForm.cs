/*
 * Shows a Project as a tree in tvProjectBrowser and lets the user edit, add, delete, export and
 * compare the project's trainees, trainers, vehicles, trips and driver groups. When the selection
 * changes, the tree object's editor control is loaded into pnlContent, or a TripCompareControl
 * when two trips are selected. btnAcceptUserControl writes the editor's result back into the
 * objects the tree nodes hold. Mouse clicks on nodes switch the toolbar and context menu items on
 * or off by node type. Each change sets m_MyProject.IsChanged, and the overridden Refresh then
 * refills the tree and the search box's auto-complete list. Most handlers dereference m_MyProject,
 * so a project must be assigned through Project or BaseObject before the form is used.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

using System.Windows.Forms;
using System.Drawing;

using PribeVo.TaldaNo;
using PribeVo.eco.EcoDataLib;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoTrip;

namespace PribeVo.eco.EcoProject {
	public partial class ProjectForm : Form, IEcoObjectForm {


		/// <summary>
		/// These three events pass this form as sender and an empty EventArgs, so a handler has to
		/// read the selection back through SelectedTrip, SelectedNodes or the GetSelected methods
		/// to know what to show.
		/// </summary>
		public event EventHandler ShowResult;
		public event EventHandler ShowReplay;
		public event EventHandler ShowGraph;

		/// <summary>
		/// True while the right-hand editor panel and the splitter are visible. It is toggled by
		/// tsbShowInfoContent and stored in the registry as "ShowContent" when the form closes.
		/// </summary>
		private bool m_bShowContent = true;
		/// <summary>
		/// The trip most recently clicked or opened in the editor. The Ctrl+1 and Ctrl+2 shortcuts
		/// in tvProjectBrowser_KeyUp act on it, not on the current tree selection.
		/// </summary>
		private Trip m_SelectedTrip = null;
		/// <summary>
		/// Form width saved just before the form shrinks to the tree's width. It is restored when
		/// the panel is shown again and before closing, so the saved window state holds the full
		/// width.
		/// </summary>
		private int m_prevWidth;

		public Trip SelectedTrip {
			get { return m_SelectedTrip; }
		}

		/// <summary>
		/// The tree's multi-selection. GetSelectedTrips also allows for it being null.
		/// </summary>
		public Collection<TreeNode> SelectedNodes {
			get {return tvProjectBrowser.SelectedNodes;}
		}

		private Project m_MyProject;
        /// <summary>
        /// The setter only runs when a different project is assigned. It wires up progress
        /// reporting, writes the title, copies the two hide flags into the toolbar and hands the
        /// project to the tree view.
        /// </summary>
        public Project Project {
            get { return m_MyProject; }
            internal set {
                if (m_MyProject != value) {
                    m_MyProject = value;
                    m_MyProject.Progress += new EcoFile.ProgressEventHandler(m_MyProject_Progress);
                    if (m_MyProject != null) {
                        AlbeVioBase b = AlbeVioBase.GetInstance();

						// The title reads as the training descriptor, the project name and the
						// location in parentheses, for example "T Name (Place)".
						this.Text = b.TrainingsDescriptor + " " + m_MyProject.Name + " (" + m_MyProject.Location + ")";

                        // Setting Checked from code does not raise Click, so this only syncs the
                        // buttons and does not re-run tsbShowTrainer_Click or
                        // tsbShowVehicles_Click.
                        tsbHideTrainer.Checked = m_MyProject.HideTrainerInBrowser;
						tsbHideVehicles.Checked = m_MyProject.HideVehicleInBrowser;

                        tvProjectBrowser.Project = m_MyProject;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the project's file progress in the status bar. The bar appears at 0 percent and
        /// disappears at 100 percent, and it stays as it is for values in between. The Value is set
        /// first, so it must lie within the bar's range, which is 0 to 100 by default.
        /// </summary>
        private void m_MyProject_Progress(object sender, EcoFile.ProgressEventArgs e) {
            tspgProgress.Value = e.Percent;
            if (e.Percent == 0) tspgProgress.Visible = true;
            if (e.Percent == 100) tspgProgress.Visible = false;
        }

        #region Konstruktoren

        public ProjectForm() {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Returns the trainees held by the selected nodes. If no trainee node is selected, it
        /// falls back to every distinct trainee that owns a trip in the project.
        /// </summary>
        public List<Trainee> GetSelectedTrainees() {
            List<Trainee> trainees = new List<Trainee>();		

            foreach (TreeNode node in tvProjectBrowser.SelectedNodes) {
                if (node.Tag is Trainee) trainees.Add((Trainee)node.Tag);
            }

            if (trainees.Count == 0) {
                foreach (TripInformation tripInfo in m_MyProject.TripCollection) {
                    // Contains compares references, so each trainee object is added once even when
                    // it owns several trips.
                    if (!trainees.Contains(tripInfo.Trainee)) trainees.Add(tripInfo.Trainee);
                }
            }

            return trainees;
        }

        /// <summary>
        /// Collects TripInformation entries for the selection. A Trip node adds its own entry and a
        /// Trainee node adds every trip of that trainee. The result is sorted before it is
        /// returned.
        /// </summary>
        public TripInformationCollection GetSelectedTrips() {
            TripInformationCollection trips = new TripInformationCollection();

            Collection<TreeNode> nodes = tvProjectBrowser.SelectedNodes;

            // Without a multi-selection, the whole tree is walked from the first root node and
            // only the TreeView's single selected node can count.
            if (nodes == null) {
                trips = RecursiveSelectedTrips(((TreeView)tvProjectBrowser).Nodes[0], trips);
            }
            else if (nodes != null) {
                foreach (TreeNode node in nodes) {
                    if (node.Tag is Trip) {
                        trips.Add(m_MyProject.TripCollection.FindByTrip((Trip)node.Tag));
                    }
                    else if (node.Tag is Trainee) {
                        foreach (TripInformation tripInfo in m_MyProject.TripCollection.FindByTrainee((Trainee)node.Tag)) {
                            trips.Add(tripInfo);
                        }
                    }
                }
            }
			trips.Sort();
            return trips;
        }

        /// <summary>
        /// A pre-order walk that goes through the first child and then the next sibling, so
        /// starting at the root it reaches every node. TreeNode.IsSelected is only true for the
        /// TreeView's SelectedNode, so this path adds at most one trip. The recursion goes one
        /// level deeper for each sibling as well as for each child.
        /// </summary>
        private TripInformationCollection RecursiveSelectedTrips(TreeNode anchor, TripInformationCollection trips) {            
            if (anchor.Tag is Trip && anchor.IsSelected) {
                trips.Add(m_MyProject.TripCollection.FindByTrip((Trip)anchor.Tag));
            }
			
			if (anchor.Nodes != null && anchor.Nodes.Count > 0) {
                trips = RecursiveSelectedTrips(anchor.Nodes[0], trips);
            }
			
			if (anchor.NextNode != null) {
                trips = RecursiveSelectedTrips(anchor.NextNode, trips);
            }

            return trips;
        }

		/// <summary>
		/// Adds one child node per trip under anchorNode, named "trip", then the header serial, "_"
		/// and the begin time as fourteen digits. For serial 42 the name starts "trip42_". A trip
		/// whose name already exists under the anchor is skipped, so calling this again does not
		/// create duplicates.
		/// </summary>
		private void CreateTripNodes(Trip[] ecoFiles, TreeNode anchorNode) {
			foreach (Trip ecoFile in ecoFiles) {
				string keyName = "trip" + ecoFile.Header.Serial.ToString() + "_" + ecoFile.Header.TripBegin.ToString("yyyyMMddhhmmss");
                if (!anchorNode.Nodes.ContainsKey(keyName)) {
                    TreeNode node = new TreeNode();
					node.Name = keyName;
					node.Text = ecoFile.Header.TripBegin.ToString();
					node.Tag = ecoFile;
					anchorNode.Nodes.Add(node);
                }
			}
		}

		/// <summary>
		/// Sets which toolbar buttons are enabled from the type of the node under the cursor. On a
		/// right click it also sets the context menu items, selects that node and opens tvcmMain.
		/// The type checks are separate ifs rather than an else chain, so every matching branch
		/// runs in order.
		/// </summary>
		private void tvProjectBrowser_MouseClick(object sender, MouseEventArgs e) {
			TreeViewHitTestInfo hitTest = ((TreeView)tvProjectBrowser).HitTest(e.X, e.Y);
			Boolean showMenu = false;
			int x = e.X;
			int y = e.Y;

			pnlContent.Tag = null;

			if (hitTest.Node != null) {
					if (hitTest.Node.Tag is IEcoObject) {
						String statusText = "";

						// The root project node is recognised by its Name matching the project
						// key, not by its Tag type.
						if (hitTest.Node.Name == m_MyProject.Key) {
							tsbAddDriver.Enabled = true;
							tsbAddTrainer.Enabled = true;
							tsbAddVehicle.Enabled = true;
							tsbSetFirstTrip.Enabled = false;
							tsbSetSecondTrip.Enabled = false;
							tsbSaveConfig.Enabled = false;
							tsbDelete.Enabled = false;
							tsbExport.Enabled = true;

							// The button value is a flag set, so the right button is tested by
							// masking.
							if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
								tvcmFirstTrip.Enabled = false;
								tvcmSecondTrip.Enabled = false;
								cmiAddDriver.Enabled = true;
								cmiAddTrainer.Enabled = true;
								cmiAddVehicle.Enabled = true;
								cmiSaveDriverIDN.Enabled = true;
								cmiShowCertificate.Enabled = true;
								cmiShowGraph.Enabled = false;
								cmiExport.Enabled = true;
								cmiExportDAT.Enabled = false;
								((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
								showMenu = true;
							}
						}

						// A trip's parent decides how it is treated. Under a trainee it can be
						// marked as first or second trip and given a trainer or vehicle. Under the
						// "trips" container, which holds trips with no trainee, only delete and
						// export stay enabled on the toolbar.
						if (hitTest.Node.Tag is Trip) {
							m_SelectedTrip = (Trip)hitTest.Node.Tag;
							if (hitTest.Node.Parent.Name != "trips") {
								statusText = Ressources.EcoProject.TripDragInfo;
								tsbAddDriver.Enabled = false;
								tsbAddTrainer.Enabled = true;
								tsbAddVehicle.Enabled = true;
								tsbSetFirstTrip.Enabled = true;
								tsbSetSecondTrip.Enabled = true;
								tsbSaveConfig.Enabled = true;
								tsbDelete.Enabled = true;
								tsbExport.Enabled = true;
								if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
									tvcmFirstTrip.Enabled = true;
									tvcmSecondTrip.Enabled = true;
									cmiAddDriver.Enabled = false;
									cmiAddTrainer.Enabled = true;
									cmiAddVehicle.Enabled = true;
									cmiSaveDriverIDN.Enabled = false;
									cmiShowCertificate.Enabled = false;
									cmiShowGraph.Enabled = true;
									cmiExport.Enabled = true;
									cmiExportDAT.Enabled = true;
									cmiExportCSV.Enabled = true;
									cmiExportExcelCSV.Enabled = true;
									((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
									showMenu = true;
								}
							}
							else {
								tsbAddDriver.Enabled = false;
								tsbAddTrainer.Enabled = false;
								tsbAddVehicle.Enabled = false;
								tsbSetFirstTrip.Enabled = false;
								tsbSetSecondTrip.Enabled = false;
								tsbSaveConfig.Enabled = false;
								tsbDelete.Enabled = true;
								tsbExport.Enabled = true;
								if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
									tvcmFirstTrip.Enabled = false;
									tvcmSecondTrip.Enabled = false;
									cmiAddDriver.Enabled = true;
									cmiAddTrainer.Enabled = true;
									cmiAddVehicle.Enabled = true;
									cmiSaveDriverIDN.Enabled = false;
									cmiShowCertificate.Enabled = false;
									cmiShowGraph.Enabled = true;
									cmiExport.Enabled = true;
									cmiExportDAT.Enabled = true;
									cmiExportCSV.Enabled = true;
									cmiExportExcelCSV.Enabled = true;
									((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
									showMenu = true;
								}
							}
						}

						// Clicking a trainer makes it the project's CurrentTrainer, even on a
						// plain left click.
						if (hitTest.Node.Tag is Trainer) {
							m_MyProject.CurrentTrainer = (Trainer)hitTest.Node.Tag;
							statusText = Ressources.EcoProject.TrainerDragInfo;
							tsbAddDriver.Enabled = false;
							tsbAddTrainer.Enabled = true;
							tsbAddVehicle.Enabled = false;
							tsbSetFirstTrip.Enabled = false;
							tsbSetSecondTrip.Enabled = false;
							tsbSaveConfig.Enabled = true;
							tsbDelete.Enabled = true;
							tsbExport.Enabled = false;
							if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
								tvcmFirstTrip.Enabled = false;
								tvcmSecondTrip.Enabled = false;
								cmiAddDriver.Enabled = false;
								cmiAddTrainer.Enabled = true;
								cmiAddVehicle.Enabled = false;
								cmiSaveDriverIDN.Enabled = true;
								cmiShowCertificate.Enabled = true;
								cmiShowGraph.Enabled = false;
								cmiExport.Enabled = false;
								((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
								showMenu = true;
							}
						}

						// Certificate and graph are only enabled when the trainee node has child
						// nodes, that is, trips. These two items are set on every click on a
						// trainee, not only on right clicks.
						if (hitTest.Node.Tag is Trainee) {
							m_MyProject.CurrentDriver = (Trainee)hitTest.Node.Tag;
							if (hitTest.Node.Nodes.Count == 0) {
								cmiShowCertificate.Enabled = false;
								cmiShowGraph.Enabled = false;
							}
							else {
								cmiShowCertificate.Enabled = true;
								cmiShowGraph.Enabled = true;
							}

							tsbAddDriver.Enabled = true;
							tsbAddTrainer.Enabled = true;
							tsbAddVehicle.Enabled = true;
							tsbSetFirstTrip.Enabled = false;
							tsbSetSecondTrip.Enabled = false;
							tsbSaveConfig.Enabled = true;
							tsbDelete.Enabled = true;
							tsbExport.Enabled = true;
							if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
								tvcmFirstTrip.Enabled = false;
								tvcmSecondTrip.Enabled = false;
								cmiAddDriver.Enabled = false;
								cmiAddTrainer.Enabled = true;
								cmiAddVehicle.Enabled = true;
								cmiSaveDriverIDN.Enabled = true;
								cmiExport.Enabled = true;
								cmiExportDAT.Enabled = false;
								cmiExportCSV.Enabled = true;
								((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
								showMenu = true;
							}
						}

						if (hitTest.Node.Tag is Vehicle) {
							tsbAddDriver.Enabled = false;
							tsbAddTrainer.Enabled = false;
							tsbAddVehicle.Enabled = true;
							tsbSetFirstTrip.Enabled = false;
							tsbSetSecondTrip.Enabled = false;
							tsbSaveConfig.Enabled = false;
							tsbDelete.Enabled = true;
							tsbExport.Enabled = false;
							if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
								tvcmFirstTrip.Enabled = false;
								tvcmSecondTrip.Enabled = false;
								cmiAddDriver.Enabled = false;
								cmiAddTrainer.Enabled = false;
								cmiAddVehicle.Enabled = true;
								cmiSaveDriverIDN.Enabled = false;
								cmiShowCertificate.Enabled = false;
								cmiShowGraph.Enabled = false;
								cmiExport.Enabled = false;
								((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
								showMenu = true;
							}
						}

						// statusText is only filled for trip and trainer nodes, so clicking any
						// other object clears the previous hint. Update and Refresh force the
						// status strip to repaint at once.
						ssLabel.Text = statusText;
						ssLabel.Invalidate();
						ssProjectForm.Update();
						ssProjectForm.Refresh();
					}
					else {
						// Container nodes such as "trainer" and "vehicle" carry no Tag and are
						// recognised by Name.
						if (hitTest.Node.Tag == null) {
							if (hitTest.Node.Name == "trainer") {
								tsbAddDriver.Enabled = false;
								tsbAddTrainer.Enabled = true;
								tsbAddVehicle.Enabled = false;
								tsbSetFirstTrip.Enabled = false;
								tsbSetSecondTrip.Enabled = false;
								tsbSaveConfig.Enabled = true;
								tsbDelete.Enabled = false;
								tsbExport.Enabled = false;
								if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
									tvcmFirstTrip.Enabled = false;
									tvcmSecondTrip.Enabled = false;
									cmiAddDriver.Enabled = false;
									cmiAddTrainer.Enabled = true;
									cmiAddVehicle.Enabled = false;
									cmiSaveDriverIDN.Enabled = true;
									cmiShowCertificate.Enabled = false;
									cmiShowGraph.Enabled = false;
									cmiExport.Enabled = false;
									((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
									showMenu = true;
								}
							}

							if (hitTest.Node.Name == "vehicle") {
								tsbAddDriver.Enabled = false;
								tsbAddTrainer.Enabled = false;
								tsbAddVehicle.Enabled = true;
								tsbSetFirstTrip.Enabled = false;
								tsbSetSecondTrip.Enabled = false;
								tsbSaveConfig.Enabled = false;
								tsbDelete.Enabled = false;
								tsbExport.Enabled = false;
								if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
									tvcmFirstTrip.Enabled = false;
									tvcmSecondTrip.Enabled = false;
									cmiAddDriver.Enabled = false;
									cmiAddTrainer.Enabled = false;
									cmiAddVehicle.Enabled = true;
									cmiSaveDriverIDN.Enabled = false;
									cmiShowCertificate.Enabled = false;
									cmiShowGraph.Enabled = false;
									cmiExport.Enabled = false;
									((TreeView)tvProjectBrowser).SelectedNode = hitTest.Node;
									showMenu = true;
								}
							}
						}
						// These three lines run after the container branches and overwrite their
						// add-button settings. For example, clicking the "trips" node enables only
						// Add driver, and clicking "vehicle" enables only Add vehicle.
						tsbAddDriver.Enabled = (hitTest.Node.Name == "trips");
						tsbAddTrainer.Enabled = (hitTest.Node.Name == "trainer");
						tsbAddVehicle.Enabled = (hitTest.Node.Name == "vehicle");
					}
					// The menu is attached to the tree only when a branch prepared it for a right
					// click.
					if (showMenu) ((Control)tvProjectBrowser).ContextMenuStrip = tvcmMain;
			}

			// showMenu stays false for left clicks and for clicks outside any node, so the menu
			// opens only after a right click that a branch handled.
			if (showMenu) tvcmMain.Show(new Point(x,y));
		}

		/// <summary>
		/// Fills pnlContent for the selection. It uses the TreeView's SelectedNode, or else the
		/// first node of the multi-selection, and returns without change when neither exists.
		/// pnlContent.Tag ends up holding the node being edited or compared, or null, in which case
		/// the panel is cleared.
		/// </summary>
		private void tvProjectBrowser_SelectedNodesChanged(object sender, PribeVo.DravoTix.TreeViewEx.TreeNodeSelectedNodesEventArgs e) {
			AlbeVioBase b = AlbeVioBase.GetInstance();

			TreeNode selected = ((TreeView)tvProjectBrowser).SelectedNode;

			if (selected == null) {
				if (tvProjectBrowser.SelectedNodes.Count > 0) {
					selected = tvProjectBrowser.SelectedNodes[0];
				}
				else {
					return;
				}
			}

			pnlContent.Tag = null;

			// Only objects that are both IEcoObject and IEcoControl can provide an editor.
			// Selecting any other node leaves pnlContent.Tag null, and the panel is emptied at the
			// end.
			if (selected.Tag is IEcoObject && selected.Tag is IEcoControl) {
				pnlContent.Controls.Clear();

				Control openUserControl = ((IEcoControl)selected.Tag).GetControl();

				// Each editor reports input changes so the accept button can be enabled or
				// disabled as the user types.
				if (openUserControl is IEcoUserControl) {
					((IEcoUserControl)openUserControl).InputChanged += new EventHandler(EcoUserControl_InputChanged);

					((IEcoUserControl)openUserControl).BaseObject = (IEcoObject)selected.Tag;
					// A trip editor needs the trip's vehicle and the project's and application's
					// unit and format settings. It also reports a changed start time back to
					// ProjectForm_DateTimeChanged.
					if (openUserControl is TripControl) {
						((TripControl)openUserControl).DateTimeChanged += new TripControl.DateTimeChangedEventHandler(ProjectForm_DateTimeChanged);
                        m_SelectedTrip = (Trip)selected.Tag;
                        TripInformation tripInfo = m_MyProject.TripCollection.FindByTrip(m_SelectedTrip);
                        ((TripControl)openUserControl).Vehicle = tripInfo.Vehicle;
                        ((TripControl)openUserControl).OutputGallons = m_MyProject.OutputGallons;
						((TripControl)openUserControl).OutputMiles = m_MyProject.OutputMiles;
                        ((TripControl)openUserControl).OutputAverageConsume = m_MyProject.OutputAverageConsume;
						((TripControl)openUserControl).TimeFormat = m_MyProject.TimeFormat;
						((TripControl)openUserControl).OutputPrecision = m_MyProject.Precision;
                        ((TripControl)openUserControl).OutputMorePrecision = m_MyProject.MorePrecision;
                        ((TripControl)openUserControl).WeightFactor = b.WeightFactor;
                        ((TripControl)openUserControl).WeightUnit = b.WeightUnit;
					}

					// Fill is the default here and becomes Top below when a compare view shares
					// the panel.
					openUserControl.Dock = DockStyle.Fill;
				}

				// Two or more selected trips, for example a trainee node with three trips, switch
				// the panel to a comparison of the first two entries after Sort(true, false). A
				// trip editor is dropped in that case, and any other editor, such as the
				// trainee's, is kept above the comparison.
				TripInformationCollection trips = GetSelectedTrips();

				if ((trips.Count >= 2) && trips[0].Trip != null && trips[1].Trip != null) {
					if (openUserControl is TripControl) openUserControl = null;
					
					if (openUserControl != null) openUserControl.Dock = DockStyle.Top;

					trips.Sort(true, false);

					Control userControl = new TripCompareControl();
					((IEcoUserControl)userControl).BaseObject = m_MyProject;

					((TripCompareControl)userControl).FirstTrip = trips[0];
					((TripCompareControl)userControl).SecondTrip = trips[1];
					((TripCompareControl)userControl).InitDataSet();
					userControl.Dock = DockStyle.Fill;
					
					// Docking is laid out from the back of the z-order. Bringing the Fill control
					// to the front lets it take only the space left over by the Top-docked editor
					// added below.
					pnlContent.Controls.Add(userControl);
					userControl.BringToFront();
					// Records which node the panel belongs to. acceptButton_Click and
					// ProjectForm_DateTimeChanged read it, and the null test at the end uses it.
					pnlContent.Tag = selected;
				}

				// The accept button carries the editor in its Tag so acceptButton_Click can call
				// Accept on it. The button starts enabled only if the editor's current input
				// already validates.
				if (openUserControl != null) {					
					pnlContent.Controls.Add(openUserControl);
					btnAcceptUserControl.Visible = true;					
					btnAcceptUserControl.Tag = openUserControl;

					if (!((IEcoUserControl)openUserControl).Validate()) {
						btnAcceptUserControl.Enabled = false;
					}
					else {
						btnAcceptUserControl.Enabled = true;
					}
					pnlContent.Tag = selected;
				}
			}

			if (pnlContent.Tag == null) {
				pnlContent.Controls.Clear();
				pnlContent.Refresh();
			}
		}

		/// <summary>
		/// Called by TripControl with the edited Trip itself as sender. The header and the change
		/// flags on the trip, its TripInformation and the project are only updated when the time
		/// really differs. The node label is refreshed either way.
		/// </summary>
		private void ProjectForm_DateTimeChanged(object sender, TripControl.DateTimeChangedEventArgs e) {
			if (sender is Trip) {
				AlbeVioBase b = AlbeVioBase.GetInstance();
				TripInformation tripInformation = m_MyProject.TripCollection.FindByTrip((Trip)sender);
					if (((Trip)sender).Header.TripBegin != e.NewDateTime) {
					((Trip)sender).Header.TripBegin = e.NewDateTime;
					((Trip)sender).IsChanged = true;
					((Trip)sender).IsStartTimeChanged = true;
					tripInformation.IsChanged = true;
					m_MyProject.IsChanged = true;
				}

				// The node is looked up by the trip's Key. If no node has that name, the first
				// selected node is used, or else the node stored in pnlContent.Tag.
				TreeNode[] foundNodes = ((TreeView)tvProjectBrowser).Nodes.Find(((Trip)sender).Key, true);

                if (foundNodes.Length == 0) {
                    if (tvProjectBrowser.SelectedNodes.Count > 0) {
                        foundNodes = new TreeNode[1] { tvProjectBrowser.SelectedNodes[0] };
                    }
                    else if (pnlContent.Tag != null && pnlContent.Tag is TreeNode) {
                        foundNodes = new TreeNode[1] { (TreeNode)pnlContent.Tag };
                    }
                }

				if (foundNodes.Length > 0) {
					// The label becomes the trip descriptor, a space and the trip's ToString,
					// which shows the new time.
					foundNodes[0].Text = b.TripDescriptor + " " + ((Trip)sender).ToString();
				}
			}
		}

		/// <summary>
		/// Applies the editor in the button's Tag to the node in pnlContent.Tag. BaseObject is read
		/// before and after Accept. If Accept swapped in a different object, the result decides
		/// whether only one trip link changes or the shared object changes. Afterwards every node
		/// holding the affected object is relabelled, and the form and MDI parent titles are
		/// rewritten.
		/// </summary>
		private void acceptButton_Click(object sender, EventArgs e) {
			AlbeVioBase b = AlbeVioBase.GetInstance();

			if (sender is Button && ((Button)sender).Tag != null) {
				TreeNode selectedNode = (TreeNode)pnlContent.Tag;
				if (selectedNode != null) {
					Boolean wasChanged = false;
					String displayText = "";

					IEcoObject realObject = ((IEcoUserControl)((Button)sender).Tag).BaseObject;
					((IEcoUserControl)((Button)sender).Tag).Accept();
					IEcoObject editedObject = ((IEcoUserControl)((Button)sender).Tag).BaseObject;

					// Only a trainer or vehicle node under a trip, whose editor produced a new
					// instance, triggers the question. Answering No keeps the shared object as it
					// is and ties the new instance to this one trip.
					if (selectedNode.Parent != null && selectedNode.Parent.Tag is Trip && realObject != editedObject) {
						if (MessageBox.Show(this,
										string.Format(Ressources.EcoProject.Accept4All, editedObject.ToString(), realObject.ToString()),
										Ressources.EcoProject.QuestionCaption,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question
									) == DialogResult.No) {
							// With No, this node and only this trip's TripInformation point to the
							// new instance. The new instance is also added to the project's
							// trainer dictionary or vehicle list if it is not there yet, so the
							// project keeps it.
							selectedNode.Tag = editedObject;
							selectedNode.Text = editedObject.ToString();
							selectedNode.Name = editedObject.Key;

							TripInformation tripInfo = m_MyProject.TripCollection.FindByTrip((Trip)selectedNode.Parent.Tag);
							if (tripInfo != null) {
								if (editedObject is Trainer) {
									tripInfo.Trainer = (Trainer)editedObject;
									if (!m_MyProject.Personal.Trainer.ContainsKey(((Trainer)editedObject).Key)) {
										m_MyProject.Personal.Trainer.Add(((Trainer)editedObject).Key, (Trainer)editedObject);
									}
								}
								else if (editedObject is Vehicle) {
									tripInfo.Vehicle = (Vehicle)editedObject;
									if (!m_MyProject.Vehicles.Contains((Vehicle)editedObject)) {
										m_MyProject.Vehicles.Add((Vehicle)editedObject);
									}
								}
							}
						}
						else {
							// With Yes, the edited values are copied field by field into the
							// shared object, so every trip and node referring to it shows the
							// change.
							wasChanged = true;
						}
					}
					else {
						wasChanged = true;
					}

					// Only the fields listed below are copied, for Trainee, Trainer, Vehicle and
					// DriverGroup. Other types, such as Project, get no copy here.
					if (wasChanged) {
						if (editedObject is Trainee) {
							((Trainee)selectedNode.Tag).Forename = ((Trainee)editedObject).Forename;
							((Trainee)selectedNode.Tag).Lastname = ((Trainee)editedObject).Lastname;
							m_MyProject.IsChanged = true;
						}

						if (editedObject is Trainer) {
							((Trainer)selectedNode.Tag).Forename = ((Trainer)editedObject).Forename;
							((Trainer)selectedNode.Tag).Lastname = ((Trainer)editedObject).Lastname;
							((Trainer)selectedNode.Tag).IsBoss = ((Trainer)editedObject).IsBoss;
							m_MyProject.IsChanged = true;
						}

						if (editedObject is Vehicle) {
							((Vehicle)selectedNode.Tag).Description = ((Vehicle)editedObject).Description;
							((Vehicle)selectedNode.Tag).Manufacturer = ((Vehicle)editedObject).Manufacturer;
							((Vehicle)selectedNode.Tag).Model = ((Vehicle)editedObject).Model;
							((Vehicle)selectedNode.Tag).FuelType = ((Vehicle)editedObject).FuelType;
							((Vehicle)selectedNode.Tag).GasType = ((Vehicle)editedObject).GasType;
							m_MyProject.IsChanged = true;
						}

						if (editedObject is DriverGroup) {
							((DriverGroup)selectedNode.Tag).GroupName = ((DriverGroup)editedObject).GroupName;
							m_MyProject.IsChanged = true;
						}

						// After copying, the node's original object is the one to relabel,
						// wherever it appears in the tree.
						realObject = (IEcoObject)selectedNode.Tag;
					}
					else {
						// In the No case the new instance is relabelled, and only the node just
						// retagged holds it.
						realObject = editedObject;
					}

					// The label is the type's descriptor followed by ToString. A trainee with
					// descriptor "D" and name text "N" gets "D N". A driver group gets no prefix.
					if (realObject is Trainee) {
						displayText = b.DriverDescriptor + " ";
					}
					else if (realObject is Trainer) {
						displayText = b.TrainerDescriptor + " ";
					}
					else if (realObject is Vehicle) {
						displayText = b.VehicleDescriptor + " ";
					}
					else if (realObject is Project) {
						displayText = b.TrainingsDescriptor + " ";
					}
					else if (realObject is DriverGroup) {
						displayText = "";
					}

					displayText = displayText + (realObject).ToString();
					// This compares with the label from before the change, so a renamed object
					// marks the project as changed.
					if (selectedNode.Text != displayText) m_MyProject.IsChanged = true;
					RecursiveChangeNode(((TreeView)tvProjectBrowser).Nodes[0], realObject, displayText);
					this.Text = b.TrainingsDescriptor + " " + m_MyProject.Name + " (" + m_MyProject.Location + ")";
					if (MdiParent != null) {
						MdiParent.Text = Application.ProductName + ": " + m_MyProject.Name;
					}
				}

				Refresh();
			}
		}

		/// <summary>
		/// Relabels and renames every node whose Tag is the same object reference. The walk is
		/// pre-order through the first child and then the next sibling, starting from the node
		/// passed in.
		/// </summary>
		private void RecursiveChangeNode(TreeNode anchor , IEcoObject tagObject, String newText) {
			if (anchor.Tag == tagObject) {
				anchor.Text = newText;
				anchor.Name = tagObject.Key;
			}

			if (anchor.FirstNode != null) {
				RecursiveChangeNode(anchor.FirstNode, tagObject, newText);
			}

			if (anchor.NextNode != null) {
				RecursiveChangeNode(anchor.NextNode, tagObject, newText);
			}
		}

		/// <summary>
		/// Re-validates on each input change, so the accept button is only enabled while the
		/// editor's input is valid.
		/// </summary>
		private void EcoUserControl_InputChanged(object sender, EventArgs e) {
			if (sender is IEcoUserControl) {
				btnAcceptUserControl.Enabled = ((IEcoUserControl)sender).Validate();
			}
		}

		/// <summary>
		/// Returns the first node, in pre-order, whose Tag is the same reference as search. It
		/// checks the children before later siblings and returns null if nothing matches.
		/// </summary>
		private TreeNode FindNodeByTag(TreeNode start, object search) {
			TreeNode result = null;

			if (start.Tag == search) return start;

			if (start.FirstNode != null) {
				result = FindNodeByTag(start.FirstNode, search);
			}

			if (result == null && start.NextNode != null) {
				result = FindNodeByTag(start.NextNode, search);
			}

			return result;
		}

		/// <summary>
		/// Saves the layout and the tree state, then closes the project. The full width is put back
		/// first, so a collapsed form is not remembered at tree width.
		/// </summary>
		private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e) {
            AlbeVioBase b = AlbeVioBase.GetInstance();

			if (!m_bShowContent) {
				this.Width = m_prevWidth;
			}

			b.SaveWindowState("Project", this);
			Microsoft.Win32.RegistryValueKind kind = Microsoft.Win32.RegistryValueKind.String;
			
			// The registry values are stored as strings. Load reads them back with
			// Convert.ToBoolean and Convert.ToInt32.
			b.SetRegistryValue("Project", "ShowContent", m_bShowContent.ToString(), kind);
			b.SetRegistryValue("Project", "Splitter", splitProjectForm.Left.ToString(), kind);

            Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
            // Each expandable node's Name is written as "Name=True" or "Name=False" to the
            // "Treeview" section of Settings.ini in the project's base directory.
            getNodeStates(((TreeView)tvProjectBrowser).Nodes[0], dictionary);

            string[] settings = new string[dictionary.Count];
            int i=0;

            foreach (KeyValuePair<string, bool> entry in dictionary) {
                settings[i++] = entry.Key + "=" + entry.Value.ToString();
            }
            PribeVo.DravoTix.Profiler.WriteSection("Treeview", settings, m_MyProject.BaseDirectory + "Settings.ini");
            m_MyProject.Close();

		}

        /// <summary>
        /// Records the expanded state only for nodes that have children, keyed by node Name.
        /// Dictionary.Add throws ArgumentException if two such nodes share a Name.
        /// </summary>
        private void getNodeStates(TreeNode treenode, Dictionary<string, bool> dictionary) {
            if (treenode.Nodes != null && treenode.Nodes.Count>0) {
              dictionary.Add(treenode.Name, treenode.IsExpanded);
              getNodeStates(treenode.Nodes[0], dictionary);
            }
            if (treenode.NextNode != null) {
                getNodeStates(treenode.NextNode, dictionary);
            }
        }

        /// <summary>
        /// Marks the selected trip as first (1) or second (2) trip. The index comes from the
        /// sending item's Name, and an unknown sender gives 0. SetTripIndex returns the trip that
        /// held that index before. If trip B is marked first while trip A was first, A's node icon
        /// goes back to "street" and B's becomes "street_1".
        /// </summary>
        void setTripIndex_Click(object sender, EventArgs e) {
            int tripIndex = 0;
            if (sender is ToolStripMenuItem) {
                if (((ToolStripMenuItem)sender).Name == "tvcmFirstTrip") tripIndex = 1;
                if (((ToolStripMenuItem)sender).Name == "tvcmSecondTrip") tripIndex = 2;
            }
            else if (sender is ToolStripButton) {
                if (((ToolStripButton)sender).Name == "tsbSetFirstTrip") tripIndex = 1;
                if (((ToolStripButton)sender).Name == "tsbSetSecondTrip") tripIndex = 2;
            }

			if (((TreeView)tvProjectBrowser).SelectedNode != null && ((TreeView)tvProjectBrowser).SelectedNode.Tag is Trip) {
                Trip old = m_MyProject.TripCollection.SetTripIndex((Trip)((TreeView)tvProjectBrowser).SelectedNode.Tag, tripIndex);
                ((TreeView)tvProjectBrowser).SelectedNode.ImageKey = ((TreeView)tvProjectBrowser).SelectedNode.SelectedImageKey = "street_" + tripIndex.ToString();
				m_MyProject.IsChanged = true;

				if (old != null) {
					TreeNode[] oldNodes = ((TreeView)tvProjectBrowser).Nodes.Find(old.Key, true);
                    // catch for temporate fix because of indexoverflow
                    try {
                        oldNodes[0].ImageKey = oldNodes[0].SelectedImageKey = "street";
                    }
                    catch { }
				}
				Refresh();
			}
		}

        /// <summary>
        /// Writes "driver.idn" for the selected people and is also wired to tsbSaveConfig. If
        /// several trainees or trainers are selected, the last one of each type in SelectedNodes is
        /// used. Either one may be null, but not both.
        /// </summary>
        void cmiSaveDriverIDN_Click(object sender, EventArgs e) {
			if (((TreeView)tvProjectBrowser).SelectedNode != null) {
				Trainee foundTrainee = null;
				Trainer foundTrainer = null;

				foreach (TreeNode tagNode in tvProjectBrowser.SelectedNodes) {
					if (tagNode.Tag is Trainee) foundTrainee = (Trainee)tagNode.Tag;
					if (tagNode.Tag is Trainer) foundTrainer = (Trainer)tagNode.Tag;
				}

                // Resource strings are read in the current UI culture, so the messages below
                // follow the language the user chose.
                EcoProject.Ressources.EcoProject.Culture = Thread.CurrentThread.CurrentUICulture;

                if (foundTrainee != null || foundTrainer != null) {
                    if (m_MyProject.SaveDriverFile("driver.idn", foundTrainee, foundTrainer)) {
                        MessageBox.Show(this,
                            EcoProject.Ressources.EcoProject.DriverWritten,
                            EcoProject.Ressources.EcoProject.HintCaption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else {
                        MessageBox.Show(this,
                            EcoProject.Ressources.EcoProject.DriverWriteError,
                            EcoProject.Ressources.EcoProject.ErrorCaption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                else if (foundTrainee == null && foundTrainer == null) {
                    MessageBox.Show(this,
                        EcoProject.Ressources.EcoProject.SelectPerson,
                        EcoProject.Ressources.EcoProject.HintCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
			}
		}

		/// <summary>
		/// Repaints first. The tree is only refilled while the project is flagged as changed. The
		/// search box's suggestion list is always rebuilt: two name orders per trainee and trainer,
		/// and description, manufacturer and model per vehicle.
		/// </summary>
		public override void Refresh() {
			base.Refresh();
            if (m_MyProject.IsChanged) {
                tvProjectBrowser.FillTreeView();
            }
			
			tscbSearchBox.AutoCompleteCustomSource.Clear();

			foreach (KeyValuePair<string, Trainee> trainee in m_MyProject.Personal.Trainees) {
				tscbSearchBox.AutoCompleteCustomSource.Add(trainee.Value.NameFirstLast);
				tscbSearchBox.AutoCompleteCustomSource.Add(trainee.Value.NameLastFirst);
			}
			foreach (KeyValuePair<string, Trainer> trainer in m_MyProject.Personal.Trainer) {
				tscbSearchBox.AutoCompleteCustomSource.Add(trainer.Value.NameFirstLast);
				tscbSearchBox.AutoCompleteCustomSource.Add(trainer.Value.NameLastFirst);
			}
			foreach (Vehicle vehicle in m_MyProject.Vehicles) {
				tscbSearchBox.AutoCompleteCustomSource.Add(vehicle.Description);
				tscbSearchBox.AutoCompleteCustomSource.Add(vehicle.Manufacturer);
				tscbSearchBox.AutoCompleteCustomSource.Add(vehicle.Model);
			}
		}

        /// <summary>
        /// Implements IEcoObjectForm. The setter casts to Project, so any other IEcoObject throws
        /// InvalidCastException.
        /// </summary>
        public PribeVo.TaldaNo.IEcoObject BaseObject {
            get { return this.Project; }
            set {
                this.Project = (Project)value; 
                tvProjectBrowser.Project = this.Project;
            }
        }

        /// <summary>
        /// Switches the thread's UI culture to the application language and reapplies the localized
        /// resources to the controls and the context menu. It then passes the change to an open
        /// editor and refreshes.
        /// </summary>
        public void SetLanguage() {
            CultureInfo newLanguageCulture = new System.Globalization.CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = newLanguageCulture;
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));

            PribeVo.DravoTix.WindowManager.SetNewLanguage(this.Controls, resources, newLanguageCulture);
            PribeVo.DravoTix.WindowManager.SetNewLanguage(tvcmMain.Items, resources, newLanguageCulture);

			if (pnlContent.Controls.Count > 0 && (pnlContent.Controls[0]) is IEcoUserControl) {
				((IEcoUserControl)pnlContent.Controls[0]).SetLanguage();
			}

			// pnlContent.Tag is only non-null while an editor or comparison belongs to a node, and
			// then the accept button must stay visible.
			if (pnlContent.Tag != null) {
				btnAcceptUserControl.Visible = true;
			}
			Refresh();
		}

		/// <summary>
		/// With CheckOnClick the button has already flipped Checked before Click is raised, so the
		/// new state is stored. Checked means vehicles are hidden in the browser.
		/// </summary>
		private void tsbShowVehicles_Click(object sender, EventArgs e) {
            if (m_MyProject != null) {
              m_MyProject.HideVehicleInBrowser = tsbHideVehicles.Checked;
              m_MyProject.IsChanged = true;
            }
			Refresh();
		}

		/// <summary>
		/// The trainer toggle works the same way: Checked means trainers are hidden. The project is
		/// flagged as changed so Refresh refills the tree.
		/// </summary>
		private void tsbShowTrainer_Click(object sender, EventArgs e) {
            if (m_MyProject != null) {
              m_MyProject.HideTrainerInBrowser = tsbHideTrainer.Checked;
              m_MyProject.IsChanged = true;
            }
			Refresh();
		}

		/// <summary>
		/// Restores the window, the panel visibility (defaulting to shown) and the splitter
		/// position from the registry. The stored value is only used if present, otherwise the
		/// current splitter position is kept.
		/// </summary>
		private void ProjectForm_Load(object sender, EventArgs e) {
            AlbeVioBase b = AlbeVioBase.GetInstance();

			b.LoadWindowState("Project", this);

			m_bShowContent = Convert.ToBoolean(b.GetRegistryValue("Project", "ShowContent", "true"));
			ShowHideContent();

			splitProjectForm.Left = Convert.ToInt32(b.GetRegistryValue("Project", "Splitter", splitProjectForm.Left.ToString()));
			((Control)tvProjectBrowser).Width = splitProjectForm.Left;
		}

		/// <summary>
		/// KeyPreview is set, so the form sees these keys before the focused control does.
		/// </summary>
		private void ProjectForm_KeyUp(object sender, KeyEventArgs e) {			
			// Masking keeps only the three modifier bits. The dialog opens only when Ctrl, Shift
			// and Alt are all held together with M, and it receives the TripInformation of every
			// selected trip node.
			if ((e.Modifiers & (Keys.Control | Keys.Shift | Keys.Alt)) == (Keys.Shift | Keys.Control | Keys.Alt) && e.KeyCode == Keys.M) {
				ProjectManipulatorForm f = new ProjectManipulatorForm();
				TripInformationCollection t = new TripInformationCollection();

				foreach (TreeNode n in tvProjectBrowser.SelectedNodes) {
					if (n.Tag is IEcoObject && n.Tag is Trip) {
						t.Add(m_MyProject.TripCollection.FindByTrip((Trip)n.Tag));
					}
				}
				
				f.Trips = t;				
				f.ShowDialog(this);
			}
            // Delete only acts while the tree has focus, so pressing Delete in an editor field
            // does not remove a node.
            if (this.ActiveControl.Name == "tvProjectBrowser" && e.KeyCode == Keys.Delete) {
                DeleteNode(((TreeView)tvProjectBrowser).SelectedNode);
            }
		}

		/// <summary>
		/// Exports the selected trip's data to a single .dat file. The file name is proposed from
		/// the trip's text file name.
		/// </summary>
		private void cmiExportDAT_Click(object sender, EventArgs e) {
			if (((TreeView)tvProjectBrowser).SelectedNode != null && ((TreeView)tvProjectBrowser).SelectedNode.Tag is Trip) {
				TripInformation tir = m_MyProject.TripCollection.FindByTrip((Trip)((TreeView)tvProjectBrowser).SelectedNode.Tag);
				if (tir != null) {
					AlbeVioBase b = AlbeVioBase.GetInstance();
					// An empty language setting falls back to "de".
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(b.Language == "" ? "de" : b.Language);
					SaveFileDialog f = new SaveFileDialog();
					f.AddExtension = true;
					f.DefaultExt = ".dat";
					// AutoUpgradeEnabled is set through reflection. Where SaveFileDialog has no
					// such property, GetProperty returns null and the step is skipped.
					System.Reflection.PropertyInfo pi = typeof(SaveFileDialog).GetProperty("AutoUpgradeEnabled");
					if (pi != null) { pi.SetValue(f, true, null); }
					f.FileName = tir.GetTextFilename();
					f.Filter = "MDSeco V1 DAT-Format *.dat|*.dat";
					f.FilterIndex = 0;
					f.Title = "Export";

					if (f.ShowDialog(this) == DialogResult.OK) {
						tir.Export2Dat(f.FileName);
					}
				}
			}
		}


        /// <summary>
        /// Exports the trips of the selected trainee, trip or project to CSV. The sending item's
        /// Name chooses "Complete" or "Result" content and the preset filter: Excel items preselect
        /// filter 2, text items filter 1.
        /// </summary>
        private void cmiExportCSV_Click(object sender, EventArgs e) {
			if (((TreeView)tvProjectBrowser).SelectedNode != null) {
				TripInformation[] tir = null;
				if (((TreeView)tvProjectBrowser).SelectedNode.Tag is Trainee) {
					tir = m_MyProject.TripCollection.FindByTrainee((Trainee)((TreeView)tvProjectBrowser).SelectedNode.Tag);
				}
				else if (((TreeView)tvProjectBrowser).SelectedNode.Tag is Trip) {
					TripInformation ti = m_MyProject.TripCollection.FindByTrip((Trip)((TreeView)tvProjectBrowser).SelectedNode.Tag);
					if (ti != null) {
						tir = new TripInformation[]{ti};
					}
				}
				else if (((TreeView)tvProjectBrowser).SelectedNode.Tag is Project) {
					// For a project node, every TripInformation in its collection is copied into
					// an array of matching length.
					tir = new TripInformation[((Project)((TreeView)tvProjectBrowser).SelectedNode.Tag).TripCollection.Count];
					((Project)((TreeView)tvProjectBrowser).SelectedNode.Tag).TripCollection.CopyTo(tir, 0);
				}
				

				if (tir != null && tir.Length > 0) {
					AlbeVioBase b = AlbeVioBase.GetInstance();
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(b.Language == "" ? "de" : b.Language);
					SaveFileDialog f = new SaveFileDialog();
					f.AddExtension = true;
					f.DefaultExt = ".csv";
					System.Reflection.PropertyInfo pi = typeof(SaveFileDialog).GetProperty("AutoUpgradeEnabled");
					if (pi != null) { pi.SetValue(f, true, null); }
					// The resource filter string needs at least two entries, because FilterIndex 2
					// is used for the Excel format.
					f.Filter = Ressources.EcoProject.DialogFilter;

					string subItemName = ((ToolStripDropDownItem)sender).Name;

					if (sender is ToolStripDropDownItem && 
						(
							subItemName == "tsmiExportCSVExcelComplete" || 
							subItemName == "tsmiExportCSVExcelResult" ||
							subItemName == "cmiExportCSVExcelComplete" ||
							subItemName == "cmiExportCSVExcelResult"
						)
					) {
						f.FilterIndex = 2;
					}
					else {
						f.FilterIndex = 1;
					}

					f.Title = "Export";

					if (f.ShowDialog(this) == DialogResult.OK) {
						// The filter the user ends up with decides the separator, not the menu
						// item. Filter 2 always uses ";". Under filter 1, "Complete" uses ";" and
						// "Result" uses ",". A text "Result" export switched to filter 2 is
						// therefore written with ";".
						if (f.FilterIndex == 2) {
							if (subItemName == "tsmiExportCSVExcelComplete" || 
								subItemName == "cmiExportCSVExcelComplete") {
								TripInformation.ExportTripComplete(f.FileName, tir, ";");
							}
							else {
								TripInformation.ExportTripInformationArray(f.FileName, tir, ";");
							}
						}
						else {
							if (subItemName == "tsmiExportCSVComplete" || 
								subItemName == "cmiExportCSVComplete") {
								TripInformation.ExportTripComplete(f.FileName, tir, ";");
							}
							else {
								TripInformation.ExportTripInformationArray(f.FileName, tir, ",");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Warns that a person with this name, and so with this key, is already in the project.
		/// </summary>
		private void ShowNameExists(Person person) {
			// The resource culture is set to the current UI culture before the text is read, so
			// the warning matches the chosen language.
			EcoProject.Ressources.EcoProject.Culture = Thread.CurrentThread.CurrentUICulture;
			MessageBox.Show(this,
				string.Format(EcoProject.Ressources.EcoProject.NameExists, person.NameFirstLast),
				EcoProject.Ressources.EcoProject.WarningCaption,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning
			);
		}

		/// <summary>
		/// Adds a trainee from the project's trainee form. A duplicate key shows the warning and
		/// opens the same form again. A form shown with ShowDialog is hidden, not disposed, on
		/// close, so the user's entries are still there to correct. Cancel ends the loop.
		/// </summary>
		private void tsbAddDriver_Click(object sender, EventArgs e) {
			Form f = m_MyProject.GetTraineeForm();
			Boolean keepTrying;

			do {
				keepTrying = false;
				if (f.ShowDialog(this) == DialogResult.OK && ((IEcoObjectForm)f).BaseObject != null) {
					Trainee t = (Trainee)((IEcoObjectForm)f).BaseObject;

					if (m_MyProject.Personal.Trainees.ContainsKey(t.Key)) {
						ShowNameExists(t);
						keepTrying = true;
					}
					else {
						m_MyProject.Personal.Trainees.Add(t.Key, t);
						m_MyProject.IsChanged = true;
						keepTrying = false;
						Refresh();
					}
				}
			} while (keepTrying);
		}

		/// <summary>
		/// Unlike the driver case, a duplicate trainer key is refused once and the form is not
		/// reopened.
		/// </summary>
		private void tsbAddTrainer_Click(object sender, EventArgs e) {
			Form f = m_MyProject.GetTrainerForm();
			if (f.ShowDialog(this) == DialogResult.OK && ((IEcoObjectForm)f).BaseObject != null) {
				Trainer t = (Trainer)((IEcoObjectForm)f).BaseObject;
				// A trainer whose key already exists is refused with a warning.
				if (m_MyProject.Personal.Trainer.ContainsKey(t.Key)) {
					ShowNameExists(t);
					return;
				}
				m_MyProject.Personal.Trainer.Add(t.Key, t);
				
				m_MyProject.IsChanged = true;
				Refresh();
			}
		}

		/// <summary>
		/// Vehicles have no duplicate check, so every confirmed form adds a new entry to the list.
		/// </summary>
		private void tsbAddVehicle_Click(object sender, EventArgs e) {
			Form f = m_MyProject.GetVehicleForm();
			if (f.ShowDialog(this) == DialogResult.OK && ((IEcoObjectForm)f).BaseObject != null) {
				Vehicle v = (Vehicle)((IEcoObjectForm)f).BaseObject;
				m_MyProject.Vehicles.Add(v);
				
				m_MyProject.IsChanged = true;
				Refresh();
			}
		}

        /// <summary>
        /// Adds a new group with default values. The user can rename it later with F2 in the tree.
        /// </summary>
        private void tsbDriverGroup_Click(object sender, EventArgs e) {
            DriverGroup newGroup = new DriverGroup();
            m_MyProject.DriverGroups.Add(newGroup);

            m_MyProject.IsChanged = true;
            Refresh();
        }

        /// <summary>
        /// Removes each node in the subtree and siblings whose Tag is the same reference. Siblings
        /// are visited before children. Once a node is removed, the walk stops there, so that
        /// node's children and later siblings are not visited.
        /// </summary>
        private void RecurseDeleteFromTreeView(TreeNode node, object deleteableObject) {
            if (node.Tag == deleteableObject) {node.Remove(); node = null; }
            if (node != null && node.NextNode != null) { RecurseDeleteFromTreeView(node.NextNode, deleteableObject); }
            if (node != null &&  node.FirstNode != null) { RecurseDeleteFromTreeView(node.FirstNode, deleteableObject); }
        }

		private void cmiShowGraph_Click(object sender, EventArgs e) {
			// The null checks skip raising an event that has no subscribers.
			if (ShowGraph != null) ShowGraph.Invoke(this, new EventArgs());
		}

		private void cmiShowCertificate_Click(object sender, EventArgs e) {
			if (ShowResult != null) ShowResult.Invoke(this, new EventArgs());
		}

		private void cmiShowReplay_Click(object sender, EventArgs e) {
			if (ShowReplay != null) ShowReplay.Invoke(this, new EventArgs());
		}

        /// <summary>
        /// Deletes or detaches the object of one node. A trainer or vehicle under a trip is only
        /// detached from that trip. Pool objects are removed from the project. Every file belonging
        /// to a deleted object is queued in DeletableFiles, and the object is flagged IsDeleted.
        /// </summary>
        private void DeleteNode(TreeNode node) {
            AlbeVioBase b = AlbeVioBase.GetInstance();

			if (node != null) {
                // A node under a trip stands for that trip's trainer or vehicle. Clearing the link
                // on the TripInformation leaves the pool object itself untouched.
                if (node.Parent != null && node.Parent.Tag is Trip) {
                    TripInformation tif = m_MyProject.TripCollection.FindByTrip((Trip)node.Parent.Tag);
					if (tif != null) {
						if (node.Tag is Trainer) {
							tif.Trainer=null;
							m_MyProject.IsChanged = true;
						}
						if (node.Tag is Vehicle) {
							tif.Vehicle=null;
							m_MyProject.IsChanged = true;
						}
					}
					TreeNode modNode = node;
					((TreeView)tvProjectBrowser).Nodes.Remove(modNode);

                    Refresh();
                }
                else {
                    if (node.Tag is Trainee) {
                        Trainee t = (Trainee)node.Tag;
                        TripInformation[] tif = m_MyProject.TripCollection.FindByTrainee(t);
                        // A trainee with trips asks three ways. Yes deletes the trainee together
                        // with all of its trips. No keeps the trips but moves them, with no
                        // trainee, under the "trips" container. Cancel does nothing.
                        if (tif.Length > 0) {
                            DialogResult removeAll = MessageBox.Show(this,
                                                                     string.Format(EcoProject.Ressources.EcoProject.DeleteDriverRequest, node.Text),
                                                                     EcoProject.Ressources.EcoProject.QuestionCaption,
                                                                     MessageBoxButtons.YesNoCancel,
                                                                     MessageBoxIcon.Question);
                            if (removeAll == DialogResult.Yes) {
                                foreach (TripInformation ti in tif) {
                                    if (ti.Trip.Filename.Length>0) m_MyProject.DeletableFiles.Add(ti.Trip.Filename);
                                    if (ti.Filename.Length > 0) m_MyProject.DeletableFiles.Add(ti.Filename);
                                    ti.IsDeleted = true;
                                    m_MyProject.TripCollection.Remove(ti);
                                }
                                if (t.Filename.Length > 0) m_MyProject.DeletableFiles.Add(t.Filename);
                                t.IsDeleted = true;
                                m_MyProject.Personal.Trainees.Remove(t.Key);
                                node.Remove();
                                m_MyProject.IsChanged = true;
                                Refresh();
                            }
                            else if (removeAll == DialogResult.No) {
                                for (int i = 0; i < tif.Length; i++) {
                                    tif[i].Trainee = null;
                                }

                                TreeNode anchor = null;
                                // The "trips" container is created under the root the first time
                                // an orphaned trip needs a place, and is reused after that.
                                if (!((TreeView)tvProjectBrowser).Nodes[0].Nodes.ContainsKey("trips")) {
                                    anchor = new TreeNode();
                                    anchor.Name = "trips";
                                    anchor.ImageKey = anchor.SelectedImageKey = "street";
                                    ((TreeView)tvProjectBrowser).Nodes[0].Nodes.Add(anchor);
                                }
                                else {
                                    anchor = ((TreeView)tvProjectBrowser).Nodes[0].Nodes["trips"];
                                }
                                anchor.Text = b.TripDescriptor;

                                foreach (TreeNode trip in node.Nodes) {
                                    if (trip.Tag is Trip) {
                                        // The trip nodes are cloned because the originals are
                                        // removed along with the trainee node just below.
                                        anchor.Nodes.Add((TreeNode)trip.Clone());
                                    }
                                }
                                anchor.Expand();

                                if (t.Filename.Length > 0) m_MyProject.DeletableFiles.Add(t.Filename);
                                t.IsDeleted = true;
                                m_MyProject.Personal.Trainees.Remove(t.Key);
                                node.Remove();
                                m_MyProject.IsChanged = true;
                                Refresh();
                            }
                        }
                        else {
                            if (MessageBox.Show(this,
                                string.Format(EcoProject.Ressources.EcoProject.SingleDeleteRequest, node.Text),
                                EcoProject.Ressources.EcoProject.QuestionCaption,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK) {
                                    if (t.Filename.Length > 0) m_MyProject.DeletableFiles.Add(t.Filename);
                                    t.IsDeleted = true;
                                    m_MyProject.Personal.Trainees.Remove(t.Key);
                                    m_MyProject.IsChanged = true;
                                    node.Remove();
                                    m_MyProject.CurrentDriver = null;
                                Refresh();
                            }
                        }
                    }

                    // Only a trainer in the trainer pool is deleted outright. It is unlinked from
                    // every trip, and every tree node showing it is removed.
                    if (node.Tag is Trainer && node.Parent.Name == "trainer") {
                        if (MessageBox.Show(this,
                            string.Format(EcoProject.Ressources.EcoProject.SingleDeleteRequest, node.Text),
                            EcoProject.Ressources.EcoProject.QuestionCaption,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question) == DialogResult.OK) {
                                Trainer trn = (Trainer)node.Tag;
                                if (trn.Filename.Length > 0) m_MyProject.DeletableFiles.Add(trn.Filename);
                                trn.IsDeleted = true;
                                m_MyProject.Personal.Trainer.Remove(trn.Key);
                                foreach (TripInformation ti in m_MyProject.TripCollection) {
                                    if (ti.Trainer == trn) ti.Trainer = null;
                                }
                                RecurseDeleteFromTreeView(((TreeView)tvProjectBrowser).Nodes[0], trn);
                                m_MyProject.IsChanged = true;
                                m_MyProject.CurrentTrainer = null;
                                Refresh();
                        }
                    }

                    // A pool vehicle is handled the same way: it is removed from the list, cleared
                    // from every trip and removed from every node.
                    if (node.Tag is Vehicle && node.Parent.Name == "vehicle") {
                        if (MessageBox.Show(this,
                            string.Format(EcoProject.Ressources.EcoProject.SingleDeleteRequest, node.Text),
                            EcoProject.Ressources.EcoProject.QuestionCaption,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question) == DialogResult.OK) {
                                Vehicle veh = (Vehicle)node.Tag;
                                if (veh.Filename.Length > 0) m_MyProject.DeletableFiles.Add(veh.Filename);
                                veh.IsDeleted = true;
                                m_MyProject.Vehicles.Remove(veh);
                                foreach (TripInformation ti in m_MyProject.TripCollection) {
                                    if (ti.Vehicle == veh) ti.Vehicle = null;
                                }
                                RecurseDeleteFromTreeView(((TreeView)tvProjectBrowser).Nodes[0], veh);
                                m_MyProject.IsChanged = true;
                                Refresh();
                        }
                    }

                    // For a trip, Yes deletes the trip and its TripInformation and queues their
                    // files. No only removes the trainee link and the node, so the trip remains in
                    // the project.
                    if (node.Tag is Trip) {
                        DialogResult result = System.Windows.Forms.MessageBox.Show(this,
                                                                         string.Format(EcoProject.Ressources.EcoProject.DeleteRequest, node.Text),
                                                                         EcoProject.Ressources.EcoProject.QuestionCaption,
                                                                         MessageBoxButtons.YesNoCancel,
                                                                         MessageBoxIcon.Question);
                        if (result == DialogResult.Yes) {
                            Trip trp = (Trip)node.Tag;
                            if (trp.Filename.Length > 0) m_MyProject.DeletableFiles.Add(trp.Filename);
                            TripInformation tif = m_MyProject.TripCollection.FindByTrip(trp);
                            if (tif.Filename.Length > 0) m_MyProject.DeletableFiles.Add(tif.Filename);
                            tif.IsDeleted = true;

                            m_MyProject.TripCollection.Remove(tif);

                            node.Remove();
                            m_MyProject.IsChanged = true;
                            Refresh();
                        }
                        else if (result == DialogResult.No) {
                            Trip trp = (Trip)node.Tag;
                            m_MyProject.TripCollection.FindByTrip(trp).Trainee = null;

                            m_MyProject.IsChanged = true;
                            node.Remove();
                            Refresh();
                        }
                    }

                    // Deleting a group always removes the group itself. The question only decides
                    // what happens to its members.
                    if (node.Tag is DriverGroup) {
                        if (((DriverGroup)node.Tag).Trainees.Count > 0) {
                            DialogResult result = MessageBox.Show(this,
                                Ressources.EcoProject.GroupMemberBehaviour,
                                Ressources.EcoProject.QuestionCaption,
                                MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Question);
                            // "Yes" deletes the members from the project and queues their files. "No"
                            // only ungroups them. Cancel skips just this member handling: the group
                            // itself is still deleted by the lines after this block.
                            if (result == DialogResult.Yes) {
                                foreach (Trainee trn in ((DriverGroup)node.Tag).Trainees) {
                                    trn.Group = null;
                                    trn.IsDeleted = true;
                                    m_MyProject.DeletableFiles.Add(trn.Filename);
                                    m_MyProject.Personal.Trainees.Remove(trn.Key);
                                }
                                node.Nodes.Clear();
                            }
                            else if (result == DialogResult.No) {
                                foreach (Trainee trn in ((DriverGroup)node.Tag).Trainees) {
                                    trn.Group = null;
                                }
                            }
                        }

                        ((DriverGroup)node.Tag).IsDeleted = true;
                        ((DriverGroup)node.Tag).Trainees.Clear();
                        m_MyProject.DeletableFiles.Add(((DriverGroup)node.Tag).Filename);
                        m_MyProject.DriverGroups.Remove((DriverGroup)node.Tag);
                        m_MyProject.IsChanged = true;
                        node.Remove();
                        Refresh();

                    }
                }
            }
            // A final repaint runs while anything remains selected.
            if (tvProjectBrowser.SelectedNodes.Count > 0) {
                Refresh();
            }
        }

        /// <summary>
        /// Shared by the context menu item and the toolbar delete button. It acts on the TreeView's
        /// single SelectedNode.
        /// </summary>
        private void cmiDelete_Click(object sender, EventArgs e) {
            if (((TreeView)tvProjectBrowser).SelectedNode != null) {
                DeleteNode(((TreeView)tvProjectBrowser).SelectedNode);
            }
        }

        private void tsbShowInfoContent_Click(object sender, EventArgs e) {
			m_bShowContent = !m_bShowContent;
			ShowHideContent();
		}

		/// <summary>
		/// Lets other code show or hide the editor panel. This goes through the same path as the
		/// toolbar toggle.
		/// </summary>
		public void ShowHideContent(bool ShowOrHide) {
			m_bShowContent = ShowOrHide;
			ShowHideContent();
		}

		/// <summary>
		/// Hiding saves the current width, shrinks the form to the tree's width and lets the tree
		/// fill it. Showing restores the saved width if there is one, docks the tree to the left
		/// again and enforces a minimum width of 400. For example, a 900-wide form with a 250-wide
		/// tree becomes 250 wide and goes back to 900. A form never hidden before keeps its width,
		/// raised to 400 if narrower.
		/// </summary>
		private void ShowHideContent() {
            if (!m_bShowContent) {
                tsbShowInfoContent.Image = Properties.Resources.ToolStripShow;
                pnlRight.Visible= false;
                splitProjectForm.Visible = false;
				m_prevWidth = this.Width;
				this.Width = ((Control)tvProjectBrowser).Width;
                ((Control)tvProjectBrowser).Dock = DockStyle.Fill;
            }
            else {
				tsbShowInfoContent.Image = Properties.Resources.ToolStripHide;
				if (m_prevWidth > 0) this.Width = m_prevWidth;
                ((Control)tvProjectBrowser).Dock = DockStyle.Left;
                pnlRight.Visible= true;
                splitProjectForm.Visible = true;

				if (this.Width < 400) this.Width = 400;
            }
        }

		/// <summary>
		/// After collapsing everything, the first root is expanded again so its top level stays
		/// visible.
		/// </summary>
		private void tsbCollapseAll_Click(object sender, EventArgs e) {
			((TreeView)tvProjectBrowser).CollapseAll();
			if (((TreeView)tvProjectBrowser).Nodes != null && ((TreeView)tvProjectBrowser).Nodes.Count > 0) {
				((TreeView)tvProjectBrowser).Nodes[0].Expand();
			}
		}

		private void tsbExpandAll_Click(object sender, EventArgs e) {
			((TreeView)tvProjectBrowser).ExpandAll();
		}

        /// <summary>
        /// Ctrl+1 and Ctrl+2 mark m_SelectedTrip as first or second trip, like setTripIndex_Click,
        /// but find its node by Key instead of using the selected node. F2 on a driver group starts
        /// renaming it.
        /// </summary>
        private void tvProjectBrowser_KeyUp(object sender, KeyEventArgs e) {
            if ((e.Modifiers & Keys.Control) == Keys.Control || (e.Modifiers & Keys.ControlKey) == Keys.ControlKey) {
                int tripIndex = 0;
                if (e.KeyCode == Keys.D1 && m_SelectedTrip != null) tripIndex = 1;
                if (e.KeyCode == Keys.D2 && m_SelectedTrip != null) tripIndex = 2;
                if (tripIndex != 0) {
                    Trip old = m_MyProject.TripCollection.SetTripIndex(m_SelectedTrip, tripIndex);
                    TreeNode[] foundNodes = ((TreeView)tvProjectBrowser).Nodes.Find(m_SelectedTrip.Key, true);
                    if (foundNodes.Length > 0) foundNodes[0].ImageKey = foundNodes[0].SelectedImageKey = "street_" + tripIndex.ToString();
                    m_MyProject.IsChanged = true;
                    if (old != null) {
                        foundNodes = ((TreeView)tvProjectBrowser).Nodes.Find(old.Key, true);
                        // catch for temporate fix because of indexoverflow
                        try {
                            foundNodes[0].ImageKey = foundNodes[0].SelectedImageKey = "street";
                        }
                        catch { }
                    }
                    Refresh();
                }
            }

            // Label editing is only switched on for this one edit. tvProjectBrowser_AfterLabelEdit
            // turns it off again.
            if (e.KeyCode == Keys.F2 && ((TreeView)tvProjectBrowser).SelectedNode != null && 
										((TreeView)tvProjectBrowser).SelectedNode.Tag is DriverGroup) {
				((TreeView)tvProjectBrowser).LabelEdit = true;
                ((TreeView)tvProjectBrowser).SelectedNode.BeginEdit();
            }
        }

		/// <summary>
		/// Saves a new driver group name. e.Label is null when the edit was cancelled or left
		/// unchanged, and nothing is stored then. An ArgumentException from the name setter shows
		/// the empty-name error and restarts the edit. The early return leaves LabelEdit on for
		/// that retry.
		/// </summary>
		private void tvProjectBrowser_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (e.Node.Tag is DriverGroup) {
                try {
                    if (e.Label != null) {
                        ((DriverGroup)e.Node.Tag).GroupName = e.Label;
                        // If the group's editor is the one shown in the panel, it is bound again
                        // so it displays the new name.
                        if (pnlContent.Controls.Contains(((DriverGroup)e.Node.Tag).GetControl())) {
                            ((DriverGroupControl)pnlContent.Controls[pnlContent.Controls.IndexOf(((DriverGroup)e.Node.Tag).GetControl())]).BaseObject = (IEcoObject)(DriverGroup)e.Node.Tag;
                        }
                        ((DriverGroup)e.Node.Tag).IsChanged = true;
                        m_MyProject.IsChanged = true;
                        e.CancelEdit = false;
                    }
                }
                catch (System.ArgumentException) {
                    EcoProject.Ressources.EcoProject.Culture = Thread.CurrentThread.CurrentUICulture;
                    System.Windows.Forms.MessageBox.Show(this,
                        Ressources.EcoProject.EmptyGroupName,
                        Ressources.EcoProject.ErrorCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                    return;
                }
            }
			((TreeView)tvProjectBrowser).LabelEdit = false;
		}

		private void tscbSearchBox_TextUpdate(object sender, EventArgs e) {

		}

		private void tscbSearchBox_TextChanged(object sender, EventArgs e) {

		}

		/// <summary>
		/// On Enter, the typed text is added once to the drop-down history. The first node FindLike
		/// returns is then selected and scrolled into view. Nothing happens if nothing matches.
		/// </summary>
		private void tscbSearchBox_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				if (!tscbSearchBox.Items.Contains(tscbSearchBox.Text)) {
					tscbSearchBox.Items.Add(tscbSearchBox.Text);
				}

				Collection<TreeNode> foundNodes = tvProjectBrowser.FindLike(tscbSearchBox.Text);
				if (foundNodes.Count > 0) {
					((TreeView)tvProjectBrowser).SelectedNode = foundNodes[0];
					foundNodes[0].EnsureVisible();
				}
			}
		}

		private void druckenToolStripMenuItem_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// The components container owns the image list and the context menu created with it, so
		/// disposing it releases them along with the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
