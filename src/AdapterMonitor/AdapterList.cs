using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Pritebex.DCWlan;
using DCAppLib;

namespace AdapterMonitor
{
    /// <summary>
    /// Raised when the list's view changes.
    /// </summary>
    public delegate void ViewChangeEventHandler(object sender, EXView view);

    /// <summary>
    /// The adapter list: a row per AdapterIcon, its own view menu, and the view and column widths
    /// kept in the current user's registry.
    /// </summary>
    public class AdapterList : ListView
    {
        /// <summary>
        /// The list's right-click menu when no row is selected.
        /// </summary>
        private ContextMenuStrip _viewMenu;

        /// <summary>
        /// The registry key name of the settings; nothing is written before LoadColumnSettings
        /// names it, so the designer's and the form's start-up view don't overwrite them.
        /// </summary>
        private string _settingsName;

        private int _controlPadding;

        public event ViewChangeEventHandler ViewChange;

        #region Properties

        public int ControlPadding
        {
            get { return _controlPadding; }
            set { _controlPadding = value; }
        }

        /// <summary>
        /// The list's view; EXView follows the values of View.
        /// </summary>
        public EXView ExView
        {
            get { return (EXView)View; }
            set
            {
                View = (View)value;
                ViewChange?.Invoke(this, value);
                SaveSettings();
            }
        }

        #endregion

        public void InitList(IContainer components, ref ImageList largeImageList, ref ImageList smallImageList)
        {
            LargeImageList = largeImageList;
            SmallImageList = smallImageList;
            _viewMenu = new ContextMenuStrip(components);
        }

        /// <summary>
        /// Makes one column per name, in ColHeaderId order.
        /// </summary>
        public void SetColumns(string[] names)
        {
            foreach (string name in names)
            {
                Columns.Add(name, 120);
            }
        }

        #region Rows

        public void AddRow(AdapterIcon icon)
        {
            ListViewItem item = new ListViewItem(new string[] { icon.Adapter.name, icon.ConnectionStatus, icon.SignalStrength, icon.Mode, icon.RadioState },
                                                 GetImageIndex(icon));
            item.Tag = icon;
            Items.Add(item);
        }

        /// <summary>
        /// Removes the row of the adapter with that guid.
        /// </summary>
        public void RemoveRow(DCAdapter adapter)
        {
            ListViewItem item = FindRow(icon => icon.Adapter.guid == adapter.guid);
            if (item != null)
            {
                Items.Remove(item);
            }
        }

        public void UpdateField(AdapterIcon icon, ColHeaderId column, string text)
        {
            ListViewItem item = FindRow(rowIcon => rowIcon == icon);
            if (item != null)
            {
                item.SubItems[(int)column].Text = text;
            }
        }

        private ListViewItem FindRow(Predicate<AdapterIcon> match)
        {
            foreach (ListViewItem item in Items)
            {
                if (match((AdapterIcon)item.Tag))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The selected row, or null.
        /// </summary>
        public ListViewItem GetCurrentSelectedItem()
        {
            return SelectedItems.Count > 0 ? SelectedItems[0] : null;
        }

        /// <summary>
        /// The row's picture in both image lists: 0 for USB, 1 for CardBus.
        /// </summary>
        public int GetImageIndex(AdapterIcon icon)
        {
            return icon.Adapter.busType == DCBusType.DCBus_CardBus ? 1 : 0;
        }

        public int GetBiggestAdapterNameLength()
        {
            int biggest = 0;
            foreach (ListViewItem item in Items)
            {
                biggest = Math.Max(biggest, item.Text.Length);
            }
            return biggest;
        }

        #endregion

        #region Menus

        /// <summary>
        /// Shows a menu at the mouse.
        /// </summary>
        public void ShowContextMenu(ContextMenuStrip menu)
        {
            menu.Show(this, PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Adds a submenu to the list's own menu; its items get the handler as Click.
        /// </summary>
        /// <returns>The submenu's id for AddItemToSubMenu</returns>
        public int AddSubMenu(string text, bool separatorBefore, EventHandler handler)
        {
            if (separatorBefore)
            {
                _viewMenu.Items.Add(new ToolStripSeparator());
            }
            ToolStripMenuItem subMenu = new ToolStripMenuItem(text);
            subMenu.Tag = handler;
            return _viewMenu.Items.Add(subMenu);
        }

        public void AddItemToSubMenu(int subMenuId, EXView view, string text)
        {
            ToolStripMenuItem subMenu = (ToolStripMenuItem)_viewMenu.Items[subMenuId];
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Tag = view;
            item.Click += (EventHandler)subMenu.Tag;
            subMenu.DropDownItems.Add(item);
        }

        /// <summary>
        /// Shows the list's own menu with the current view checked.
        /// </summary>
        public void BuildViewManageMenu()
        {
            foreach (ToolStripMenuItem item in ViewItems())
            {
                item.Checked = (EXView)item.Tag == ExView;
            }
            ShowContextMenu(_viewMenu);
        }

        /// <summary>
        /// Sets the view whose item in the list's own menu has that text.
        /// </summary>
        public void SetListViewViewStyle(string text)
        {
            foreach (ToolStripMenuItem item in ViewItems())
            {
                if (item.Text == text)
                {
                    ExView = (EXView)item.Tag;
                }
            }
        }

        private List<ToolStripMenuItem> ViewItems()
        {
            List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();
            foreach (ToolStripItem subMenu in _viewMenu.Items)
            {
                if (subMenu is ToolStripMenuItem)
                {
                    foreach (ToolStripItem item in ((ToolStripMenuItem)subMenu).DropDownItems)
                    {
                        items.Add((ToolStripMenuItem)item);
                    }
                }
            }
            return items;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Brings back the view and the column widths kept under the given name, and keeps them
        /// there from now on.
        /// </summary>
        public void LoadColumnSettings(string name)
        {
            _settingsName = name;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey()))
            {
                if (key == null)
                {
                    return;
                }
                // All values are read first, since setting one width writes all of them back.
                int[] widths = new int[Columns.Count];
                for (int i = 0; i < widths.Length; i++)
                {
                    widths[i] = (int)key.GetValue("Column" + i, Columns[i].Width);
                }
                EXView view = (EXView)(int)key.GetValue("View", (int)ExView);
                for (int i = 0; i < widths.Length; i++)
                {
                    Columns[i].Width = widths[i];
                }
                ExView = view;
            }
        }

        private string SettingsKey()
        {
            return "Software\\" + CustomizeLib.CompanyNameShort("Pritebex") + "\\" + _settingsName;
        }

        private void SaveSettings()
        {
            if (_settingsName == null)
            {
                return;
            }
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey()))
                {
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        key.SetValue("Column" + i, Columns[i].Width);
                    }
                    key.SetValue("View", (int)ExView);
                }
            }
            catch (Exception e)
            {
                DCTrace.TRACE(e);
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            SaveSettings();
        }

        #endregion
    }
}
