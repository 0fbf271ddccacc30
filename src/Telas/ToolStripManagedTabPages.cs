/*
 * Binds menu items to groups of tab pages that share one TabControl. Choosing an item replaces the
 * control's pages with that item's group, checks the item and unchecks the previously chosen one.
 * Builder collects item-to-group entries, and build creates the manager, which hooks each item's
 * Click and shows the initial item's group. An optional selector function picks the page to select
 * after a switch. setSelected finds the group that holds a given page and switches to it with that
 * page selected.
 */
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ActivationSoftware.Telas
{
    class ToolStripManagedTabPages
    {
        /// <summary>
        /// One group: its pages in display order, plus an optional function that picks which of
        /// them to select when the group is shown.
        /// </summary>
        private class ToolStripContent
        {
            public List<CustomTabPageAdapter> Tabs { get; private set; }
            public Func<List<CustomTabPageAdapter>, CustomTabPageAdapter> TabPageSelected { get; private set; }

            public ToolStripContent(List<CustomTabPageAdapter> tabs, Func<List<CustomTabPageAdapter>, CustomTabPageAdapter> indexSelection)
            {
                Tabs = tabs;
                TabPageSelected = indexSelection;
            }

        }

        public class Builder
        {
            private Dictionary<ToolStripMenuItem, ToolStripContent> buildDict;
            private TabControl tabControl;
            private ToolStripMenuItem toolStripInitiallySelected;

            /// <summary>
            /// Both arguments are required, and the initial item must also be added through
            /// addEntry before build, or the first switch fails on lookup.
            /// </summary>
            public Builder(TabControl tabControl, ToolStripMenuItem toolStripInitiallySelected)
            {
                buildDict = new Dictionary<ToolStripMenuItem, ToolStripContent>();

                if (tabControl == null || toolStripInitiallySelected == null)
                    throw new ArgumentNullException("Os argumentos não podem ser nulos nesse momento");

                this.tabControl = tabControl;
                this.toolStripInitiallySelected = toolStripInitiallySelected;
            }

            public Builder addEntry(ToolStripMenuItem trigger, List<CustomTabPageAdapter> tabs)
            {
                // Indexer assignment means adding the same trigger again replaces its earlier
                // group instead of throwing. With no selector, this code selects no page
                // explicitly after a switch.
                buildDict[trigger] = new ToolStripContent(tabs, null);
                return this;
            }

            public Builder addEntry(ToolStripMenuItem trigger, List<CustomTabPageAdapter> tabs, Func<List<CustomTabPageAdapter>, CustomTabPageAdapter> indexSelection)
            {
                buildDict[trigger] = new ToolStripContent(tabs, indexSelection);
                return this;
            }

            public ToolStripManagedTabPages build()
            {
                // The builder's dictionary itself is passed on, so entries added to the builder
                // after build also change the built manager.
                return new ToolStripManagedTabPages(buildDict, tabControl, toolStripInitiallySelected);
            }
        }

        private ToolStripManagedTabPages(Dictionary<ToolStripMenuItem, ToolStripContent> menuItems, TabControl tabControl, ToolStripMenuItem initialToolstrip)
        {
            this.menuItems = menuItems;
            this.tabControl = tabControl;

            // The items are unchecked and hooked first; then the initial group is shown and its
            // item checked, leaving exactly one item checked.
            initMenuItems();
            updateTabPages(initialToolstrip);
        }

        private void updateTabPages(ToolStripMenuItem toolStrip)
        {
            updateTabPages(toolStrip, null);
        }

        /// <summary>
        /// Selection precedence: the requested page if it belongs to this group, otherwise the
        /// group's selector, otherwise none. For example, if setSelected passes page B of group [A,
        /// B], B is selected even when the selector would pick A.
        /// </summary>
        private void updateTabPages(ToolStripMenuItem toolStrip, CustomTabPageAdapter adapterToBeSelected)
        {
            // Null only on the first call, from the constructor.
            if (lastSelected != null)
                lastSelected.Checked = false;

            // An item that was never registered throws KeyNotFoundException here.
            ToolStripContent content = menuItems[toolStrip];
            toolStrip.Checked = true;

            // Clearing and re-adding makes the visible pages exactly this group. The page objects
            // remain in the dictionary and are reused on the next switch.
            // No page selected while they are removed: under Mono, removing the page that holds
            // the focus re-enters the TabControl and reads the stale selected index.
            tabControl.SelectedIndex = -1;
            tabControl.Controls.Clear();
            tabControl.Controls.AddRange(menuItems[toolStrip].Tabs.ToArray());

            if (adapterToBeSelected != null && content.Tabs.Contains(adapterToBeSelected))  
                tabControl.SelectedTab = adapterToBeSelected;
            else if (content.TabPageSelected != null)            
                tabControl.SelectedTab = content.TabPageSelected(content.Tabs);            
            

            lastSelected = toolStrip;
        }

        private void initMenuItems()
        {
            foreach (KeyValuePair<ToolStripMenuItem, ToolStripContent> menu in menuItems)
            {
                menu.Key.Checked = false;
                // Turning off CheckOnClick means Checked changes only in updateTabPages, which
                // keeps the mark on one item.
                menu.Key.CheckOnClick = false;
                menu.Key.Click += menuItem_Click;
            }
        }

        private void menuItem_Click(object sender, System.EventArgs e)
        {
            // Every hooked sender is a registered ToolStripMenuItem, so the cast finds its group.
            updateTabPages(sender as ToolStripMenuItem);
        }

        /// <summary>
        /// A page that is in no group changes nothing. A page in several groups switches once for
        /// each match, so the last matching group in dictionary order ends up shown.
        /// </summary>
        public void setSelected(CustomTabPageAdapter tabPage)
        {
            foreach (KeyValuePair<ToolStripMenuItem, ToolStripContent> menu in menuItems)
                foreach (CustomTabPageAdapter adapter in menu.Value.Tabs)
                    if (adapter == tabPage)
                        updateTabPages(menu.Key, tabPage);
        }

        /// <summary>
        /// The item currently checked, which is unchecked on the next switch.
        /// </summary>
        private ToolStripMenuItem lastSelected;
        private Dictionary<ToolStripMenuItem, ToolStripContent> menuItems;
        private TabControl tabControl;
    }
}
