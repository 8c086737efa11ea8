using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace PribeVo.DravoTix
{
	/// <summary>
	/// TreeView with multi-selection and drag and drop support
	/// </summary>
	public class TreeViewEx : TreeView
	{
        #region public Methods

        /// <summary>
        /// Defines if selection should be avoided outside of the current level
        /// </summary>
        public bool PreventSelectionOutsideOfLevel
        {
            get { return m_bPreventSelectionOutsideOfLevel; }
            set
            {
                m_bPreventSelectionOutsideOfLevel = value;
                // Only siblings of the first selected node survive; the list is walked with i--
                // after each removal so the element shifted into slot i is still checked.
                if (value && m_SelectedNodes.Count > 0)
                {
                    TreeNode CurrentParentNode = m_SelectedNodes[0];
                    for (int i = 1; i < m_SelectedNodes.Count; i++)
                    {
                        TreeNode n = m_SelectedNodes[i];
                        if (n.Parent != CurrentParentNode.Parent)
                        {
                            m_SelectedNodes.RemoveAt(i);
                            i--;
                        }
                    }
                }
                // Refresh runs even when the flag is cleared, so the control repaints after every
                // assignment.
                this.Refresh();
            }
        }
        private bool m_bPreventSelectionOutsideOfLevel = false;

        /// <summary>
        /// Holds the multiple Nodes that are selected currently.
        /// </summary>
        public Collection<TreeNode> SelectedNodes
        {
            get
            {
                return m_SelectedNodes;
            }
            set
            {
                m_SelectedNodes = value;
            }
        }
        /// <summary>
        /// Replacing this collection through the setter swaps the list every handler reads; the
        /// events hand out this same instance, not a copy.
        /// </summary>
        private Collection<TreeNode> m_SelectedNodes = new Collection<TreeNode>();

        #endregion public Methods

        #region public Events

        public event TreeNodeExSelectedNodesEventHandler SelectedNodesChanged;
		public event ItemDragDataEventHandler BeforeDoDragDrop;
        public event TreeNodeDropOperationEventHandler BeforeDragDrop;
        public event DragEventHandler AfterDragDrop;

        #endregion public Events
        #region private members
        private TreeNode m_MyFirstClickedNode = null;
		private TreeNode m_MyDraggedNode = null;
		private TreeNode m_MyDropNode = null;
        public TreeNode DraggedNode
        {
            get { return m_MyDraggedNode; }
        }
        public TreeNode CurrentDropNode
        {
            get { return m_MyDropNode; }
        }
        private TreeNode m_MyTempNode = null;
		private ImageList m_MyImageList = new ImageList();
		private Timer m_MyDragTimer = new Timer();
		/// <summary>
		/// Set on KeyDown and cleared on KeyUp only, so a modifier released while focus is
		/// elsewhere stays set until the next key event here.
		/// </summary>
		private bool m_CtrlMode = false; //Id the ctrl key being pressed in addition i.e multi-select
		private bool m_ShiftMode = false; //Id the shift key being pressed in addition i.e contiguous
        private bool m_CancelBeforeSelect = false;
        /// <summary>
        /// Set when the parent form loses activation so the first BeforeSelect after reactivation
        /// is cancelled, keeping the reactivating click from wiping a multi-selection.
        /// </summary>
        private bool m_WasDeactivated = false;
        #endregion private members
		#region Constructor

        /// <summary>
        /// Event data for SelectedNodesChanged; the nodes it carries are the control's live list,
        /// so handlers that change it change the selection.
        /// </summary>
        public class TreeNodeSelectedNodesEventArgs : EventArgs
        {
            #region public members
            public Collection<TreeNode> SelectedNodes
            {
                get
                {
                    return m_SelectedNodes;
                }
                set
                {
                    m_SelectedNodes = value;
                }
            }
            #endregion public members
            #region private members
            private Collection<TreeNode> m_SelectedNodes = null;
            #endregion private members

            public TreeNodeSelectedNodesEventArgs()
                : base()
            {
                m_SelectedNodes = new Collection<TreeNode>();
            }
            public TreeNodeSelectedNodesEventArgs(Collection<TreeNode> SelectedNodes)
                : this()
            {
                m_SelectedNodes = SelectedNodes;
            }
        }
        /// <summary>
		/// To store a collection of TreeNodes - useful for Multi-select
		/// </summary>
		public TreeViewEx()
			: base()
		{
			// Auto-scroll tick every 200 ms while a drag is over the control.
			m_MyDragTimer.Interval = 200;
			m_MyDragTimer.Tick += new EventHandler(m_MyDragTimer_Tick);
            this.ParentChanged += new EventHandler(TreeViewEx_ParentChanged);
            this.Enter += new EventHandler(TreeViewEx_Enter);
			this.Leave += new EventHandler(TreeViewEx_Leave);

            // Needed for the drag handlers below to receive DragEnter, DragOver and DragDrop.
            this.AllowDrop = true;
            this.ItemDrag += new ItemDragEventHandler(TreeViewEx_ItemDrag);
            this.DragOver += new DragEventHandler(TreeViewEx_DragOver);
            this.DragDrop += new DragEventHandler(TreeViewEx_DragDrop);
            this.GiveFeedback += new GiveFeedbackEventHandler(TreeViewEx_GiveFeedback);
            this.DragEnter += new DragEventHandler(TreeViewEx_DragEnter);
            this.DragLeave += new EventHandler(TreeViewEx_DragLeave);
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewEx_NodeMouseClick);

            this.BeforeSelect += new TreeViewCancelEventHandler(TreeViewEx_BeforeSelect);
			this.AfterSelect += new TreeViewEventHandler(TreeViewEx_AfterSelect);
            this.KeyDown += new KeyEventHandler(TreeViewEx_KeyDown);
            this.KeyUp += new KeyEventHandler(TreeViewEx_KeyUp);
            this.MouseDown += new MouseEventHandler(TreeViewEx_MouseDown);
            this.MouseUp += new MouseEventHandler(TreeViewEx_MouseUp);
        }
		#endregion Constructor

        /// <summary>
        /// Only a Form parent is hooked, so inside a panel or other container the activation
        /// handlers never run and m_WasDeactivated stays false.
        /// </summary>
        private void TreeViewEx_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                if (Parent is Form)
                {
                    ((Form)Parent).Deactivate += new EventHandler(TreeViewEx_ParentDeactivate);
                    ((Form)Parent).Activated += new EventHandler(TreeViewEx_ParentActivated);
                }
            }
        }
        /// <summary>
        /// Repainting is only done while focused, so an unfocused tree keeps its inactive colours
        /// when the form comes back.
        /// </summary>
        private void TreeViewEx_ParentActivated(object sender, EventArgs e)
        {
            if (Focused && Nodes.Count > 0)
                PaintSelectedNodes(Nodes[0], true);
        }
        private void TreeViewEx_ParentDeactivate(object sender, EventArgs e)
        {
            m_WasDeactivated = true;
            if (Nodes.Count > 0)
                PaintSelectedNodes(Nodes[0], false);
        }
        /// <summary>
        /// Clicking the node that is already SelectedNode raises no BeforeSelect, so toggling it
        /// off has to happen here: it is dropped from the list, and without Ctrl its whole subtree
        /// goes too.
        /// </summary>
        private void TreeViewEx_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode clickedNode = this.GetNodeAt(e.X, e.Y);
            if (clickedNode != null)
            {
                if (clickedNode == SelectedNode)
                {
                    if (m_SelectedNodes.Contains(clickedNode))
                    {
                        // Makes the BeforeSelect that follows in Ctrl mode cancel itself instead
                        // of adding the node back.
                        m_CancelBeforeSelect = m_CtrlMode;
                        m_SelectedNodes.Remove(clickedNode);
                        if (!m_CtrlMode)
                        {
                            if (clickedNode.FirstNode != null)
                            {
                                RemoveChildFromSelectedNode(clickedNode.FirstNode);
                            }
                        }

                        if (Nodes.Count > 0)
                            PaintSelectedNodes(Nodes[0], true);
                        if (SelectedNodesChanged != null)
                        {
                            TreeNodeSelectedNodesEventArgs tnsnea = new TreeNodeSelectedNodesEventArgs();
                            tnsnea.SelectedNodes = this.SelectedNodes;
                            SelectedNodesChanged(this, tnsnea);
                        }
                    }
                    // Clearing SelectedNode means the next click on this node raises BeforeSelect
                    // again.
                    SelectedNode = null;
                }
            }
        }
        private void TreeViewEx_MouseUp(object sender, MouseEventArgs e)
        {
            // A press without a drag leaves no dragged node behind, so AfterSelect and
            // BeforeSelect go back to handling selection.
            m_MyDraggedNode = null;
        }
        /// <summary>
        /// Refresh the tree, to show which nodes were selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewEx_Leave(object sender, EventArgs e)
		{
            m_MyFirstClickedNode = null;
            if (Nodes.Count > 0)
                PaintSelectedNodes(Nodes[0], false);
		}
        /// <summary>
        /// Remove the child from the multi-select list - used when Ctrl Key selection used
        /// </summary>
        /// <param name="firstChild">Child Node</param>
        private void RemoveChildFromSelectedNode(TreeNode firstChild)
        {
            if (firstChild == null) return;
            if (m_SelectedNodes.Contains(firstChild))
                m_SelectedNodes.Remove(firstChild);
            if (firstChild.FirstNode != null)
                RemoveChildFromSelectedNode(firstChild.FirstNode);
            if (firstChild.NextNode != null)
                RemoveChildFromSelectedNode(firstChild.NextNode);
        }
        /// <summary>
        /// Add the child to the multi-select list - used when Ctrl Key selection used.
        /// Required when parent node is retained selected and user de-selects the parent. 
        /// </summary>
        /// <param name="firstChild">Child Node</param>
        private void AddChildFromSelectedNode(TreeNode firstChild)
        {
            if (firstChild == null) return;
            if (!m_SelectedNodes.Contains(firstChild))
                m_SelectedNodes.Add(firstChild);
            if (firstChild.FirstNode != null)
                AddChildFromSelectedNode(firstChild.FirstNode);
            if (firstChild.NextNode != null)
                AddChildFromSelectedNode(firstChild.NextNode);
        }

        /// <summary>
        /// Recursively refresh the backgroud  forecolor to highlight selected nodes.
        /// </summary>
        /// <param name="anchor"></param>
        /// <param name="active"></param>
        private void PaintSelectedNodes(TreeNode anchor, bool active)
        {
            if (anchor != null)
            {
                if (m_SelectedNodes.Contains(anchor))
                {
                    if (active)
                    {
                        anchor.BackColor = SystemColors.Highlight;
                        anchor.ForeColor = SystemColors.HighlightText;
                    }
                    else
                    {
                        anchor.BackColor = SystemColors.InactiveCaption;
                        anchor.ForeColor = SystemColors.InactiveCaptionText;
                    }

                }
                else
                {
                    //If the node is not contained in the Collection make the color standar
                    anchor.BackColor = BackColor;
                    anchor.ForeColor = ForeColor;
                }
                if (anchor.FirstNode != null)
                    PaintSelectedNodes(anchor.FirstNode, active);
                if (anchor.NextNode != null)
                    PaintSelectedNodes(anchor.NextNode, active);
            }
        }
        /// <summary>
        /// Refresh the tree, to show which nodes were selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewEx_Enter(object sender, System.EventArgs e)
		{
            if (Nodes.Count > 0)
                PaintSelectedNodes(Nodes[0], true);
		}
		/// <summary>
		/// Releasing a modifier while the other is still held keeps that one; Ctrl wins when both
		/// are reported.
		/// </summary>
		private void TreeViewEx_KeyUp(object sender, KeyEventArgs e)
		{
			m_CtrlMode = m_ShiftMode = false;
			if (e.Control)
				m_CtrlMode = true;
			else if (e.Shift)
				m_ShiftMode = true;
		}
		private void TreeViewEx_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
				m_CtrlMode = true;
			else if (e.Shift)
				m_ShiftMode = true;
		}

		/// <summary>
		/// Change the color of the node to show it as being selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Setting SelectedNode while dragging raises this event, so selection handling is
			// skipped then.
			if (m_MyDraggedNode == null)
			{
                if (m_CtrlMode && SelectedNode == null)
				{
					//Do nothing as ctrl key is being pressed and the node has already been removed from the collection
				}
                else
                {
                    if (!m_SelectedNodes.Contains(SelectedNode))
                    {
                        SelectedNode = null;
                    }
                }
                if (Nodes.Count > 0)
                        PaintSelectedNodes(Nodes[0], true);

                if (SelectedNodesChanged != null)
                {
                    TreeNodeSelectedNodesEventArgs tnsnea = new TreeNodeSelectedNodesEventArgs();
                    tnsnea.SelectedNodes = this.SelectedNodes;
                    SelectedNodesChanged(this, tnsnea);
                }
			}
		}
		/// <summary>
		/// If shift is being pressed i.e contiguous selection, then select the nodes
		/// Else if ctrl is being pressed append to the list or remove from the list as the case may be
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
            if (m_MyDraggedNode == null)
            {
                if (m_WasDeactivated)
                {
                    m_WasDeactivated = false;
                    e.Cancel = true;
                }
                else if (m_CancelBeforeSelect && m_CtrlMode)
                {
                    e.Cancel = true;
                    m_CancelBeforeSelect = false;
                }
                else if (e.Node != null)
                {
                    if (!m_ShiftMode && !m_CtrlMode)
                        m_MyFirstClickedNode = e.Node;
                    if (!m_ShiftMode)
                    {
                        if (!m_CtrlMode)
                            SelectedNodes.Clear();
                        else
                        {
                            // Ctrl-clicking the only selected node empties the list, and the
                            // Contains check below then adds it back as the sole entry.
                            if (m_SelectedNodes.Count == 1 && e.Node == SelectedNode)
                                SelectedNodes.Clear();
                        }
                        if (!m_SelectedNodes.Contains(e.Node))
                        {
                            this.SelectedNodes.Add(e.Node);
                        }
                        else
                        {
                            this.SelectedNodes.Remove(e.Node);
                            // Deselecting a child also drops its parent, so a parent is not left
                            // marked while part of its subtree is off.
                            if (e.Node.Parent != null && m_SelectedNodes.Contains(e.Node.Parent))
                            {
                                m_SelectedNodes.Remove(e.Node.Parent);
                            }
                            SelectedNode = null;
                        }
                    }
                    else
                    {
                        if (m_MyFirstClickedNode == null)
                            m_MyFirstClickedNode = SelectedNode;
                        // shift is pressed, check if nodes belongs to same parent
                        if (SelectedNode != null && e.Node.Parent == SelectedNode.Parent)
                        {
                            // nodes have same parent, select all nodes in between
                            this.m_SelectedNodes.Clear();

                            // Root-level nodes have no parent, so their siblings are the control's
                            // own Nodes collection.
                            TreeNodeCollection nodeSibblings = (e.Node.Parent != null ? e.Node.Parent.Nodes : this.Nodes);

                            // The range is inclusive and ordered by index, e.g. anchor at 5 and
                            // click at 2 selects indices 2 to 5.
                            int start = m_MyFirstClickedNode.Index;
                            int end = e.Node.Index;

                            if (m_MyFirstClickedNode.Index > e.Node.Index)
                            {
                                start = e.Node.Index;
                                end = m_MyFirstClickedNode.Index;
                            }
                            for (int i = start; i <= end; i++)
                            {
                                this.m_SelectedNodes.Add(nodeSibblings[i]);
                            }
                        }
                        else
                        {
                            // nodes do not have same parent, cancel selection
                            e.Cancel = true;
                        }
                    }
                }
            }
		}
		/// <summary>
		/// If the user has clicked a node, then set the m_MyFirstClickedNode. This is required when multi node selection is being done using
		/// the shift button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (!m_ShiftMode)
				m_MyFirstClickedNode = e.Node;
		}
		/// <summary>
		/// Hide the drag image when it is dragged out of the control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_DragLeave(object sender, EventArgs e)
		{
			DragHelper.ImageList_DragLeave(this.Handle);
			m_MyDragTimer.Enabled = false;
		}
		/// <summary>
		/// Need to show the drag image when the drag enters the control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_DragEnter(object sender, DragEventArgs e)
		{
			// Only a line of this control's bounds is subtracted from the screen point, not its
			// screen position.
			DragHelper.ImageList_DragEnter(this.Handle, e.X - this.Left, e.Y - this.Top);
			m_MyDragTimer.Enabled = true;
		}
		/// <summary>
		/// If the drop node is not the dragged node, then
		/// If the effect is Move the dragged node is moved to the drop node
		/// Else a copy of the dragged node is added to the drop node
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_DragDrop(object sender, DragEventArgs e)
		{
			bool bCancelEvent = false;
			DragHelper.ImageList_DragLeave(this.Handle);

			TreeNode dropNode = this.GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));
			m_MyDropNode = dropNode;
            // A handler returning true skips the built-in move or copy; AfterDragDrop and the
            // cleanup below still run.
            if (BeforeDragDrop != null)
                bCancelEvent = BeforeDragDrop(this, e);
            if (!bCancelEvent)
			{
                if (m_MyDraggedNode != null && m_MyDraggedNode != dropNode)
                {
                    // Any effect other than Move copies, and Clone copies the subtree as well.
                    if (e.Effect == DragDropEffects.Move)
                    {
                        // A node has to leave its old collection before it can be added under the
                        // drop node.
                        if (m_MyDraggedNode.Parent == null)
                        {
                            Nodes.Remove(m_MyDraggedNode);
                        }
                        else
                        {
                            m_MyDraggedNode.Parent.Nodes.Remove(m_MyDraggedNode);
                        }
                        // dropNode is null when released over empty space; GiveFeedback and
                        // DragOver set None there, but this line relies on that.
                        dropNode.Nodes.Add(m_MyDraggedNode);
                    }
                    else
                    {
                        //Clone the node and add it to the treeview
                        m_MyDraggedNode = (TreeNode)m_MyDraggedNode.Clone();
                        dropNode.Nodes.Add(m_MyDraggedNode);
                    }

                    m_MyDraggedNode.EnsureVisible();
                    m_MyDragTimer.Enabled = false;

                    //Clear currently selected nodes and add this one
                    m_SelectedNodes.Clear();
                    m_SelectedNodes.Add(m_MyDraggedNode);

                    if (SelectedNodesChanged != null)
                        SelectedNodesChanged(this, new TreeNodeSelectedNodesEventArgs(m_SelectedNodes));

                    this.SelectedNode = m_MyDraggedNode;
                    this.Refresh();
                }
			}

            if (AfterDragDrop != null)
                AfterDragDrop(this, e);

            // Drop resets every flag so the next selection click is not cancelled by state left
            // from the drag.
            m_CancelBeforeSelect = false;
            m_WasDeactivated = false;
            m_MyDragTimer.Enabled = false;

            // Throws on an empty tree, unlike the handlers that check Nodes.Count.
            PaintSelectedNodes(Nodes[0], true);

            this.m_MyDraggedNode = null;
            this.m_MyDropNode = null;
		}
		/// <summary>
		/// Helper function to make the drag image dropable
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			if (e.Effect == DragDropEffects.Move)
			{
				e.UseDefaultCursors = false;
				this.Cursor = Cursors.Default;
			}
			else
				e.UseDefaultCursors = true;
		}
		/// <summary>
		/// Show drag image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_DragOver(object sender, DragEventArgs e)
		{
            // Converted relative to the parent and then offset by Left/Top so the image lands in
            // this control's coordinates.
            Point dragOverPoint = this.Parent.PointToClient(new Point(e.X, e.Y));
            //show Dragging the current selection
			DragHelper.ImageList_DragMove(dragOverPoint.X - this.Left, dragOverPoint.Y - this.Top);

			TreeNode targetNode = this.GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));
            if (targetNode == null)
            {
                //If no node i.e dead area then set effect to none
                e.Effect = DragDropEffects.None;
            }
            else
            {
                m_MyDropNode = targetNode;
                //else set effect for move
                e.Effect = DragDropEffects.Move;

                if (m_MyTempNode != targetNode)
                {

                    // The drag image is hidden while selection changes so the repaint does not
                    // leave parts of it behind.
                    DragHelper.ImageList_DragShowNolock(false);
                    this.SelectedNode = targetNode; //To prevent the dragged node from scrolling out of focus
                    DragHelper.ImageList_DragShowNolock(true);

                    m_MyTempNode = targetNode;
                }

                //User cannot drop the dragged node on one of its sub-node
                for (TreeNode tn = targetNode; tn.Parent != null; tn = tn.Parent)
                    if (tn.Parent == m_MyDraggedNode)
                        e.Effect = DragDropEffects.None;
                //Cannot drop node on itsel
                if (m_MyDraggedNode == targetNode)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
		}
		/// <summary>
		/// Begin the drag operation
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeViewEx_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Dragging always drops the multi-selection; only the single grabbed node is moved or
			// copied.
			m_SelectedNodes.Clear();
			PaintSelectedNodes(this.Nodes[0], false);

			m_MyDraggedNode = (TreeNode)e.Item;
			this.SelectedNode = m_MyDraggedNode;
			m_MyImageList.Images.Clear();
			int iWidth = m_MyDraggedNode.Bounds.Size.Width;
			// Width is capped so width plus indent is at most 256, e.g. Indent 19 and node width
			// 300 gives 237 plus 19.
			if (iWidth + this.Indent > 256)
				iWidth = 256 - this.Indent;
			m_MyImageList.ImageSize = new Size(iWidth + this.Indent, m_MyDraggedNode.Bounds.Height);
			Bitmap bitmap = new Bitmap(m_MyDraggedNode.Bounds.Width + this.Indent,
				m_MyDraggedNode.Bounds.Height);
			Graphics g = Graphics.FromImage(bitmap);
			// ImageIndex is greater than -1 inside this branch, so the conditional fallback to 0
			// is never taken.
			if (m_MyDraggedNode.ImageIndex > -1)
			{
                int index = m_MyDraggedNode.ImageIndex >= 0 ? m_MyDraggedNode.ImageIndex : 0;
				g.DrawImage(ImageList.Images[index], 0, 0);
			}
            else if (m_MyDraggedNode.ImageKey.Length > 0)
            {
                // A missing key in the image list is skipped and the text is drawn without an
                // icon.
                try
                {
                    g.DrawImage(ImageList.Images[m_MyDraggedNode.ImageKey], 0, 0);
                }
                catch (Exception) { }
            }
			g.DrawString(m_MyDraggedNode.Text, this.Font,
				new SolidBrush(this.ForeColor),
				this.Indent, 1.0f);
			m_MyImageList.Images.Add(bitmap);

			Point p = this.PointToClient(Control.MousePosition);
			// Hotspot offset of the cursor inside the image; the image starts Indent pixels left
			// of the node text.
			int dx = p.X + this.Indent - m_MyDraggedNode.Bounds.Left;
			int dy = p.Y - m_MyDraggedNode.Bounds.Top;

			// DoDragDrop blocks until the drop finishes, so EndDrag runs after DragDrop has
			// already completed.
			if (DragHelper.ImageList_BeginDrag(m_MyImageList.Handle, 0, dx, dy))
			{
                DataObject dataObject = null;
                if (this.BeforeDoDragDrop != null)
                    dataObject = this.BeforeDoDragDrop(this, e);

                // Without a BeforeDoDragDrop handler the bitmap itself is the payload.
                if (dataObject == null)
				this.DoDragDrop(bitmap, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link);
                else
                    this.DoDragDrop(dataObject, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link);

				DragHelper.ImageList_EndDrag();
			}
		}
		/// <summary>
		/// This is used to Scroll (Up and Down) while dragging the image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_MyDragTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				Point p = this.PointToClient(Control.MousePosition);
				TreeNode myNode = this.GetNodeAt(p);
				if (myNode == null)
					return;
				// Within 30 pixels of the top or bottom edge, the neighbouring visible node is
				// scrolled into view each tick.
				if (p.Y < 30)
				{
					if (myNode.PrevVisibleNode != null)
					{
						myNode = myNode.PrevVisibleNode;
						DragHelper.ImageList_DragShowNolock(false);
						myNode.EnsureVisible();
						this.Refresh();
						DragHelper.ImageList_DragShowNolock(true);
					}
				}
				else if (p.Y > this.Size.Height - 30)
				{
					if (myNode.NextVisibleNode != null)
					{
						myNode = myNode.NextVisibleNode;
						DragHelper.ImageList_DragShowNolock(false);
						myNode.EnsureVisible();
						this.Refresh();
						DragHelper.ImageList_DragShowNolock(true);
					}
				}
			}
			catch (Exception)
			{
				//do nothing
			}
		}

        public delegate DataObject ItemDragDataEventHandler(object sender, ItemDragEventArgs e);
        /// <summary>
        /// Returning true cancels the built-in drop handling.
        /// </summary>
        public delegate bool TreeNodeDropOperationEventHandler(object sender, DragEventArgs e);
        public delegate void TreeNodeExSelectedNodesEventHandler(object sender, TreeNodeSelectedNodesEventArgs e);
	}
}
