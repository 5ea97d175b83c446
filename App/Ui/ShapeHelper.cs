/*
 * Static helpers that shape controls and draw outlines. ResetRegion and ClearRegion match
 * event-handler form but ignore their EventArgs: the first clips the control to a shape with all
 * four corners rounded, the second only the top two. DrawBorder draws a plain rectangle outline,
 * and DrawRoundedBorder draws a rounded outline that matches CreateRoundedPath. All shapes use
 * 10×10 arc boxes, a corner radius of 5.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Ui
{
	internal class ShapeHelper
	{
		public ShapeHelper()
		{
		}

		/// <summary>
		/// Needs to run again whenever the control's size changes, because the region is built from
		/// the current Width and Height.
		/// </summary>
		public static void ResetRegion(EventArgs args, Control control)
		{
			control.Region = null;
			ShapeHelper.ApplyRoundedRegion(control);
		}

		public static void DrawBorder(Control control, Graphics graphics, Color color, int width)
		{
			graphics.DrawRectangle(new Pen(new SolidBrush(color), (float)width), control.ClientRectangle);
		}

		/// <summary>
		/// Four straight edges stop radius/2 = 5 pixels short of each corner, where the four 10×10
		/// arcs join them. For a 100×50 control the top edge runs from (5,0) to (95,0).
		/// </summary>
		public static void DrawRoundedBorder(Control control, Graphics graphics)
		{
			int radius = 10;
			Rectangle rectangle = new Rectangle(0, 0, control.Width, control.Height);
			Pen pen = MainForm.BorderPen;
			// This sets LineJoin on the shared static pen, so the change stays for every later use
			// of MainForm.BorderPen. SmoothingMode is also left set on the Graphics it is given.
			pen.LineJoin = LineJoin.Round;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.DrawLine(pen, new Point(rectangle.Left + radius / 2, rectangle.Top), new Point(rectangle.Right - radius / 2, rectangle.Top));
			graphics.DrawLine(pen, new Point(rectangle.Left, rectangle.Top + radius / 2), new Point(rectangle.Left, rectangle.Bottom - radius / 2));
			graphics.DrawLine(pen, new Point(rectangle.Right, rectangle.Bottom - radius / 2), new Point(rectangle.Right, rectangle.Top + radius / 2));
			graphics.DrawLine(pen, new Point(rectangle.Right - radius / 2, rectangle.Bottom), new Point(rectangle.Left + radius / 2, rectangle.Bottom));
			Rectangle corner = new Rectangle(rectangle.Location, new Size(radius, radius));
			graphics.DrawArc(pen, corner, 180f, 90f);
			corner.X = rectangle.Right - radius;
			graphics.DrawArc(pen, corner, 270f, 90f);
			corner.Y = rectangle.Bottom - radius;
			graphics.DrawArc(pen, corner, 0f, 90f);
			corner.X = rectangle.Left;
			graphics.DrawArc(pen, corner, 90f, 90f);
		}

		private static void ApplyRoundedRegion(Control control)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			Rectangle rectangle = new Rectangle(0, 0, control.Width, control.Height);
			graphicsPath = ShapeHelper.CreateRoundedPath(rectangle);
			control.Region = new System.Drawing.Region(graphicsPath);
		}

		/// <summary>
		/// The arcs go clockwise from the top-left: 180–270, 270–360, 0–90, 90–180 degrees.
		/// GraphicsPath joins consecutive arcs with straight lines, and CloseFigure joins the last
		/// arc to the first. For 100×50 the boxes sit at (0,0), (90,0), (90,40) and (0,40).
		/// </summary>
		private static GraphicsPath CreateRoundedPath(Rectangle bounds)
		{
			int radius = 10;
			Rectangle location = new Rectangle(bounds.Location, new Size(radius, radius));
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddArc(location, 180f, 90f);
			location.X = bounds.Right - radius;
			graphicsPath.AddArc(location, 270f, 90f);
			location.Y = bounds.Bottom - radius;
			graphicsPath.AddArc(location, 0f, 90f);
			location.X = bounds.Left;
			graphicsPath.AddArc(location, 90f, 90f);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		private static void ApplyTopRoundedRegion(Control control)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			Rectangle rectangle = new Rectangle(0, 0, control.Width, control.Height);
			graphicsPath = ShapeHelper.CreateTopRoundedPath(rectangle);
			control.Region = new System.Drawing.Region(graphicsPath);
		}

		/// <summary>
		/// Only the top corners get arcs; straight lines then run down the right side and across
		/// the bottom, and CloseFigure runs back up the left side.
		/// </summary>
		private static GraphicsPath CreateTopRoundedPath(Rectangle bounds)
		{
			int radius = 10;
			Rectangle location = new Rectangle(bounds.Location, new Size(radius, radius));
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddArc(location, 180f, 90f);
			location.X = bounds.Right - radius;
			graphicsPath.AddArc(location, 270f, 90f);
			graphicsPath.AddLine(new Point(bounds.Right, bounds.Top + radius), new Point(bounds.Right, bounds.Bottom));
			graphicsPath.AddLine(new Point(bounds.Right, bounds.Bottom), new Point(bounds.Left, bounds.Bottom));
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		public static void ClearRegion(EventArgs args, Control control)
		{
			control.Region = null;
			ShapeHelper.ApplyTopRoundedRegion(control);
		}
	}
}
