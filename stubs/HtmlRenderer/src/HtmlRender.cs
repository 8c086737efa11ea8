// Stand-in for the HtmlRenderer library (TheArtOfDev.HtmlRenderer.WinForms: HtmlPanel, HtmlRender),
// which no package registry serves here. It is not a renderer: HtmlAgilityPack parses the page and
// its text is drawn line by line (headings and header cells bold, table rows as columns, <hr> as a
// rule). Only the members that AlbeVio calls exist.
namespace TheArtOfDev.HtmlRenderer.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;
    using HtmlAgilityPack;

    /// <summary>Measures an HTML page and draws its text onto an image.</summary>
    public static class HtmlRender
    {
        /// <summary>
        /// Size of the page's text as RenderToImage draws it, in whole pixels; never smaller than 1x1.
        /// It is measured on an image's graphics, not on <paramref name="g"/>: a printer's graphics measures
        /// text smaller than the image is drawn, and the last rows would be cut off.
        /// </summary>
        public static SizeF Measure(Graphics g, string html, float maxWidth = 0)
        {
            using (Bitmap image = new Bitmap(1, 1))
            using (Graphics imageGraphics = Graphics.FromImage(image))
            {
                return HtmlTextLayout.Parse(html).Measure(imageGraphics, maxWidth);
            }
        }

        /// <summary>An image of exactly <paramref name="size"/>, filled with the background, the page's text drawn from 0,0.</summary>
        public static Image RenderToImage(string html, Size size, Color backgroundColor = default(Color))
        {
            Bitmap image = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(backgroundColor.IsEmpty ? Color.White : backgroundColor);
                HtmlTextLayout.Parse(html).Draw(g, PointF.Empty, image.Width);
            }
            return image;
        }
    }

    /// <summary>The page as lines of text: a line is a paragraph, or a table row of cells.</summary>
    internal class HtmlTextLayout
    {
        private const float Padding = 6f;

        private class Line
        {
            public List<string> Cells = new List<string>();
            public bool Bold;
            public float Scale = 1f;
            public bool Rule;
        }

        private readonly List<Line> m_Lines = new List<Line>();
        private StringBuilder m_Text = new StringBuilder();
        private bool m_Bold;
        private float m_Scale = 1f;

        private static readonly HashSet<string> Blocks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "ul", "ol", "table", "tbody", "thead", "tfoot", "center", "body", "form", "blockquote", "pre", "dl", "dt", "dd" };

        public static HtmlTextLayout Parse(string html)
        {
            HtmlTextLayout layout = new HtmlTextLayout();
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html ?? "");
            layout.Walk(doc.DocumentNode);
            layout.Flush();
            return layout;
        }

        private void Walk(HtmlNode node)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                {
                    m_Text.Append(HtmlEntity.DeEntitize(child.InnerText));
                    continue;
                }
                if (child.NodeType != HtmlNodeType.Element)
                    continue;
                string name = child.Name.ToLowerInvariant();
                if (name == "head" || name == "style" || name == "script" || name == "title")
                    continue;
                if (name == "br")
                {
                    Flush();
                    continue;
                }
                if (name == "hr")
                {
                    Flush();
                    m_Lines.Add(new Line { Rule = true });
                    continue;
                }
                if (name == "tr" && child.SelectSingleNode(".//table") == null)
                {
                    Flush();
                    Line row = new Line { Bold = m_Bold, Scale = m_Scale };
                    foreach (HtmlNode cell in child.ChildNodes)
                    {
                        if (cell.Name == "td" || cell.Name == "th")
                        {
                            row.Cells.Add(Clean(HtmlEntity.DeEntitize(cell.InnerText)));
                            row.Bold |= cell.Name == "th";
                        }
                    }
                    if (row.Cells.Exists(c => c.Length > 0))
                        m_Lines.Add(row);
                    continue;
                }
                bool block = Blocks.Contains(name) || name == "tr" || name == "td" || name == "th";
                bool oldBold = m_Bold;
                float oldScale = m_Scale;
                if (block)
                    Flush();
                if (name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]))
                {
                    m_Bold = true;
                    m_Scale = Math.Max(1f, 2f - (name[1] - '1') * 0.2f);
                }
                else if (name == "b" || name == "strong" || name == "th")
                    m_Bold = true;
                Walk(child);
                if (block)
                    Flush();
                m_Bold = oldBold;
                m_Scale = oldScale;
            }
        }

        private void Flush()
        {
            string text = Clean(m_Text.ToString());
            m_Text = new StringBuilder();
            if (text.Length == 0)
                return;
            Line line = new Line { Bold = m_Bold, Scale = m_Scale };
            line.Cells.Add(text);
            m_Lines.Add(line);
        }

        private static string Clean(string text)
        {
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        private static Font FontOf(Line line)
        {
            return new Font(FontFamily.GenericSansSerif, 10f * line.Scale, line.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
        }

        /// <summary>Natural width (no wrapping) unless maxWidth is given, and the height at that width, both rounded up.</summary>
        public SizeF Measure(Graphics g, float maxWidth)
        {
            float width = 0;
            foreach (Line line in m_Lines)
            {
                using (Font font = FontOf(line))
                {
                    float widest = 0;
                    foreach (string cell in line.Cells)
                        widest = Math.Max(widest, g.MeasureString(cell, font).Width);
                    width = Math.Max(width, line.Cells.Count * (widest + Padding) + Padding);
                }
            }
            if (maxWidth > 0 && width > maxWidth)
                width = maxWidth;
            width = (float)Math.Ceiling(width);
            float height = (float)Math.Ceiling(Draw(g, PointF.Empty, width, false));
            return new SizeF(Math.Max(1f, width), Math.Max(1f, height));
        }

        /// <summary>Draws the lines within the width from the origin; returns the height used.</summary>
        public float Draw(Graphics g, PointF origin, float width, bool paint = true)
        {
            float y = Padding;
            using (Brush brush = new SolidBrush(Color.Black))
            using (Pen pen = new Pen(Color.Gray))
            {
                foreach (Line line in m_Lines)
                {
                    if (line.Rule)
                    {
                        if (paint)
                            g.DrawLine(pen, origin.X + Padding, origin.Y + y + 4, origin.X + width - Padding, origin.Y + y + 4);
                        y += 9;
                        continue;
                    }
                    using (Font font = FontOf(line))
                    {
                        float column = Math.Max(1f, (width - Padding) / line.Cells.Count);
                        float rowHeight = font.GetHeight(g);
                        for (int i = 0; i < line.Cells.Count; i++)
                        {
                            SizeF cell = g.MeasureString(line.Cells[i], font, (int)Math.Max(1f, column - Padding));
                            rowHeight = Math.Max(rowHeight, cell.Height);
                        }
                        if (paint)
                        {
                            for (int i = 0; i < line.Cells.Count; i++)
                            {
                                RectangleF rect = new RectangleF(origin.X + Padding + i * column, origin.Y + y, Math.Max(1f, column - Padding), rowHeight);
                                g.DrawString(line.Cells[i], font, brush, rect);
                            }
                        }
                        y += rowHeight + 2;
                    }
                }
            }
            return y + Padding;
        }
    }
}
