/*
 * Abstract base for right-click menus that share one ContextMenuStrip. ShowMenu has the subclass
 * fill the strip in InitializeMenu and then shows it at a screen point. Items added through
 * AddItem send their Click to Item_Click, which turns the item's Tag into a context code and
 * passes it to the subclass's MenuItemClick. Subclasses report their results through Invalidate
 * and SelChanged, which raise InvalidateNeeded and SelectionChanged for whoever owns the menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layout;

namespace TrackPLAN.BusinessComponents.Context
{
	internal abstract class ContextBusComp
	{
		/// <summary>
		/// Module that subclasses call to carry out menu commands.
		/// </summary>
		internal ModuleBusComp _module;
		/// <summary>
		/// Zoom level captured at construction and passed on to module calls, so a menu acts at the
		/// zoom it was opened with.
		/// </summary>
		protected float _zoomLevel;
		private ContextMenuStrip _contextMenu;

		#region Event "InvalidateNeeded".

		/// <summary>
		/// Private backing event; the public accessors below only forward subscriptions to it.
		/// </summary>
		private event RegionEventHandler InvalidateNeededEvent;

		public event RegionEventHandler InvalidateNeeded
		{
			add { InvalidateNeededEvent += value; }
			remove { InvalidateNeededEvent -= value; }
		}
		
		#endregion
		#region Event "SelectionChanged".

		private event EventHandler SelectionChangedEvent;
		
		public event EventHandler SelectionChanged
		{
			add { SelectionChangedEvent += value; }
			remove { SelectionChangedEvent -= value; }
		}
		
		#endregion

		#region Constructor.

		public ContextBusComp(ModuleBusComp module, float zoomLevel)
		{
			_module = module;
			_zoomLevel = zoomLevel;
			_contextMenu = new ContextMenuStrip();
		}
		
		#endregion

		#region Method "ShowMenu".

		public void ShowMenu(Point screenPoint)
		{
			// The subclass must add its items before Show is called, or the strip has nothing to
			// display.
			InitializeMenu();
			_contextMenu.Show(screenPoint);
		}

		#endregion

		#region Abstract method "InitializeMenu".

		protected abstract void InitializeMenu();

		#endregion
		#region Abstract method "MenuItemClick".

		protected abstract void MenuItemClick(string contextName, ToolStripItem menuItem);

		#endregion

		#region Method "AddItem".
		/// <summary>
		/// Sets no Tag, so a click on this item reaches MenuItemClick with an empty code.
		/// </summary>
		protected void AddItem(string text)
		{
			ToolStripItem tSI = _contextMenu.Items.Add(text);
			tSI.Click += Item_Click;
		}

		protected void AddItem(ToolStripItem value)
		{
			_contextMenu.Items.Add(value);
			value.Click += Item_Click;
		}

		/// <summary>
		/// Looks up the display text by bag and context name, and stores contextName in Tag so
		/// Item_Click can hand it back as the code; the cast holds because adding plain text to a
		/// context menu strip creates a ToolStripMenuItem.
		/// </summary>
		protected ToolStripMenuItem AddItem(string bagName, string contextName, bool enabled, bool visible)
		{
			string txt = String.Empty;
			InterfaceHelper.GetContextStrings(bagName, contextName, out txt);

			ToolStripMenuItem tSI = (ToolStripMenuItem)_contextMenu.Items.Add(txt);
			tSI.Enabled = enabled;
			tSI.Visible = visible;
			tSI.Tag = contextName;
			tSI.Click += Item_Click;
			return tSI;
		}
		
		protected void AddSeparator()
		{
			// A "-" text makes the strip add a separator rather than a clickable entry.
			_contextMenu.Items.Add("-");
		}
		
		#endregion

		#region Method "Invalidate".

		protected void Invalidate(Region region)
		{
			InvalidateNeededEvent(this, new RegionEventArgs(region));
		}

		#endregion
		#region Method "SelChanged".

		protected void SelChanged()
		{
			SelectionChangedEvent(this, EventArgs.Empty);
		}

		#endregion

		#region Method "Item_Click".

		/// <summary>
		/// Only a non-empty string Tag counts as a code; any other Tag, such as a Layer object,
		/// gives an empty code that matches no case in a subclass switch.
		/// </summary>
		private void Item_Click(object sender, EventArgs e)
		{
			ToolStripItem tSI = (ToolStripItem)sender;
			string itemCode = String.Empty;
			if ((tSI.Tag is String) && !String.IsNullOrEmpty(tSI.Tag.ToString()))
			{
				itemCode = tSI.Tag.ToString();
			}

			MenuItemClick(itemCode, (ToolStripItem)sender);
		}
		
		#endregion
	}
}
