/*
 * Holds a graph's drawing options (main and sub axis pens, fill colors and a peak cut-off) and
 * opens the form that shows the graph. LoadSettings fills these fields from the registry through
 * the AlbeVioBase instance. It falls back to built-in pens and colors for any list the registry
 * leaves empty. GetForm(Parent) creates the graph form, points it back at this object and places
 * it in the given MDI parent.
 */
using System;
using System.Drawing;
using PribeVo.TaldaNo;
using System.Windows.Forms;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoGraph;
using FillColorSelector;
using LineSelector;

namespace PribeVo.eco.EcoGraph
{
	public class Graph : EcoObject, IEcoOption
	{
		#region IEcoOption Members
	
		/// <summary>
		/// These start as empty arrays rather than null, so the Length checks at the end of
		/// LoadSettings hold when the registry has no color entries.
		/// </summary>
		private Pen[] m_MainAxisPens = new Pen[0];
		private Pen[] m_SubAxisPens = new Pen[0];
		private Color[] m_FillColors = new Color[0];
		private bool m_CutPeeks = true;
		private int m_MaxPeek = 50;
		private String m_Text = "";
		public Pen[] MainAxisPens
		{
			get { return m_MainAxisPens; }
			set { m_MainAxisPens = value; }
		}
		public Pen[] SubAxisPens
		{
			get { return m_SubAxisPens; }
			set { m_SubAxisPens = value; }
		}
		public Color[] FillColors
		{
			get { return m_FillColors; }
			set { m_FillColors = value; }
		}
		public bool CutPeeks
		{
			get { return m_CutPeeks; }
			set { m_CutPeeks = value; }
		}
		public int MaxPeek
		{
			get { return m_MaxPeek; }
			set { m_MaxPeek = value; }
		}
		public static Control GetOptionControl()
		{
			return new GraphOptions();
		}

		public override Form GetForm()
		{
			return new GraphForm();
		}
		public override Form GetForm(Form Parent)
		{
			// The cast holds because GetForm() returns a GraphForm, unless a subclass overrides it
			// with another form type.
			GraphForm m_GraphForm = (GraphForm) GetForm();

			m_GraphForm.Graph = this;
			m_GraphForm.MdiParent = Parent;

			return m_GraphForm;
		}
		public String Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
		public void SaveSettings() 
		{
		}

		public void LoadSettings()
		{
			AlbeVioBase oBase = AlbeVioBase.GetInstance();
			// The flag is stored as text, so a stored value other than "true" or "false" makes
			// Boolean.Parse throw.
			m_CutPeeks = Boolean.Parse((String) oBase.GetRegistryValue(@"Graph\Output", "HideConsumePeek", "true"));
			m_MaxPeek = (int) oBase.GetRegistryValue(@"Graph\Output", "MaxConsumePeek", 50);

			// A stored zero is treated as unset and replaced by the same default of 50.
			m_MaxPeek = m_MaxPeek == 0 ? 50 : m_MaxPeek;

			string[] sNames = oBase.GetRegistryNames(@"Graph\Colors");
			// The first pass counts names by prefix to size the three arrays, and the second fills
			// them. Both passes test the prefixes in the same order, so each name lands in at most
			// one array and the indexes stay within the counted sizes. For names Color1, Color2
			// and MainLine1, the arrays get lengths 2, 1 and 0.
			if(sNames.Length != 0)
			{
				int iColorIndex = 0, iMainIndex = 0, iSubIndex = 0;
				
				foreach(String sName in sNames)
				{
					if(sName.StartsWith("Color"))
						iColorIndex++;
					else if(sName.StartsWith("MainLine"))
						iMainIndex++;
					else if(sName.StartsWith("SubLine"))
						iSubIndex++;
				}

				m_FillColors = new Color[iColorIndex];
				m_MainAxisPens = new Pen[iMainIndex];
				m_SubAxisPens = new Pen[iSubIndex];
				
				iSubIndex = iMainIndex = iColorIndex = 0;
				foreach(String sName in sNames)
				{
					if(sName.StartsWith("Color"))
					{
						FillColorSelect oFill = FillColorSelect.FromString((String) 
							oBase.GetRegistryValue(@"Graph\Colors", sName, @"{R=0;G=0;B=0}"));
						m_FillColors[iColorIndex++] = oFill.Color;
					}
					else if(sName.StartsWith("MainLine"))
					{
						LineSelect oLine = LineSelect.FromString((String) 
							oBase.GetRegistryValue(@"Graph\Colors", sName, @"{R=0;G=0;B=0;Solid;1}"));
						
						m_MainAxisPens[iMainIndex++] = oLine.Pen;
					}
					else if(sName.StartsWith("SubLine"))
					{
						LineSelect oLine = LineSelect.FromString((String) 
							oBase.GetRegistryValue(@"Graph\Colors", sName, @"{R=0;G=0;B=0;Solid;1}"));

						m_SubAxisPens[iSubIndex++] = oLine.Pen;
					}
				}
			}

			// Any list still empty, because no names matched its prefix, gets built-in defaults.
			// In the example above, only the sub axis pens fall back.
			if(m_MainAxisPens.Length == 0)
			{
				m_MainAxisPens = new Pen[] { new Pen(Color.DarkBlue, 1), new Pen(Color.DarkGreen, 1), new Pen(Color.DarkRed, 1), new Pen(Color.DarkGray, 1)};
			}
			if(m_SubAxisPens.Length == 0)
			{
				// These use the same four colors as the main axis defaults but drawn dotted.
				m_SubAxisPens = new Pen[] { new Pen(Color.DarkBlue, 1), new Pen(Color.DarkGreen, 1), new Pen(Color.DarkRed, 1), new Pen(Color.DarkGray, 1)};
				m_SubAxisPens[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				m_SubAxisPens[1].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				m_SubAxisPens[2].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				m_SubAxisPens[3].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			}
			if(m_FillColors.Length == 0)
			{
				m_FillColors = new Color[] {Color.Red, 
											  Color.LightBlue, 
											  Color.Green, 
											  Color.LightCoral, 
											  Color.Yellow, 
											  Color.LightGreen, 
											  Color.Bisque, 
											  Color.DarkRed, 
											  Color.DarkGreen, 
											  Color.Blue};
			}
		}

		#endregion
	}
}
