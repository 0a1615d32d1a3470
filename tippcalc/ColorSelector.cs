/*
 * Paints a ComboBox whose DataSource is a List<bajnoksaglist>, showing each entry's kep image
 * beside its megnevezes text. OnPaint draws the closed box as a button, and OnDrawItem draws each
 * dropdown row, both indexing the same list.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Newtonsoft.Json;

namespace tippcalc
{
    class ColorSelector : ComboBox
    {
        public ColorSelector()
            : base()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // UserPaint sends painting of the closed control to OnPaint, and Opaque skips the
            // background paint, since the button covers the whole area.
            this.SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The rectangle extends one pixel past each edge, so a 100×21 client area is drawn
                // as 102×23 starting at (-1,-1).
                if (this.DroppedDown == true)
                    ButtonRenderer.DrawButton(e.Graphics,
                        new Rectangle(ClientRectangle.X - 1, ClientRectangle.Y - 1, ClientRectangle.Width + 2, ClientRectangle.Height + 2),
                        System.Windows.Forms.VisualStyles.PushButtonState.Pressed);
                else
                    ButtonRenderer.DrawButton(e.Graphics,
                        new Rectangle(ClientRectangle.X - 1, ClientRectangle.Y - 1, ClientRectangle.Width + 2, ClientRectangle.Height + 2),
                        System.Windows.Forms.VisualStyles.PushButtonState.Normal);
                // With SelectedIndex -1 or a null DataSource this throws, and the empty catch
                // leaves only the button painted.
                var item = ((List<bajnoksaglist>)DataSource)[this.SelectedIndex];
                if (item.kep != null)
                    e.Graphics.DrawImage(item.kep, 3, 3);
                e.Graphics.DrawString(item.megnevezes, this.Font, Brushes.Black, 19, 5);
                base.OnPaint(e);
            }
            catch
            {
            }
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 arrives when the list is empty, and rows are drawn only while the list is
            // open.
            if (this.DroppedDown == true && e.Index >= 0)
            {
                e.DrawBackground();
                e.DrawFocusRectangle();
                var item = ((List<bajnoksaglist>)DataSource)[e.Index];
                if (item.kep != null)
                    e.Graphics.DrawImage(item.kep, e.Bounds.Left, e.Bounds.Top);
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(item.megnevezes, e.Font, brush, e.Bounds.Left + 16, e.Bounds.Top + 2);
                base.OnDrawItem(e);
            }
        }
    }
}
