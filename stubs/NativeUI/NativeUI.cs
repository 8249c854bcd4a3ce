// Stand-in for the NativeUI menu library, which runs only inside the game: only what
// MenuController.cs calls. Each tick ProcessMenus reads the frame's keys from the game stand-in and
// draws the visible menu as text on the console.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;

namespace NativeUI
{
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);
    public delegate void CheckboxChangeEvent(UIMenu sender, UIMenuCheckboxItem checkboxItem, bool Checked);
    public delegate void ItemListEvent(UIMenu sender, UIMenuListItem listItem, int newIndex);

    public class MenuPool
    {
        readonly List<UIMenu> menus = new List<UIMenu>();

        public void Add(UIMenu menu) { menus.Add(menu); }

        public void ProcessMenus()
        {
            UIMenu menu = menus.Find(m => m.Visible);
            if (menu == null)
                return;
            menu.ProcessControl();
            menu = menus.Find(m => m.Visible);
            if (menu != null)
                menu.Draw();
        }
    }

    public class UIMenu
    {
        readonly List<UIMenuItem> items = new List<UIMenuItem>();
        readonly Dictionary<UIMenuItem, UIMenu> children = new Dictionary<UIMenuItem, UIMenu>();
        readonly string title, subtitle;
        UIMenu parent;
        int current;

        public UIMenu(string title, string subtitle)
        {
            this.title = title;
            this.subtitle = subtitle;
        }

        public bool Visible { get; set; }

        public event ItemSelectEvent OnItemSelect;
#pragma warning disable 67 // the stand-in has no checkbox or list items to raise these
        public event CheckboxChangeEvent OnCheckboxChange;
        public event ItemListEvent OnListChange;
#pragma warning restore 67

        public void AddItem(UIMenuItem item) { items.Add(item); }

        public void RefreshIndex() { current = 0; }

        public void BindMenuToItem(UIMenu menuToBind, UIMenuItem itemToBindTo)
        {
            menuToBind.parent = this;
            children[itemToBindTo] = menuToBind;
        }

        internal void ProcessControl()
        {
            if (Game.PressedKeys.Contains(Keys.Up))
                current = (current + items.Count - 1) % items.Count;
            if (Game.PressedKeys.Contains(Keys.Down))
                current = (current + 1) % items.Count;
            if (Game.PressedKeys.Contains(Keys.Enter))
            {
                UIMenuItem item = items[current];
                OnItemSelect?.Invoke(this, item, current);
                UIMenu child;
                if (children.TryGetValue(item, out child))
                {
                    Visible = false;
                    child.Visible = true;
                }
            }
            if (Game.PressedKeys.Contains(Keys.Back))
            {
                Visible = false;
                if (parent != null)
                    parent.Visible = true;
            }
        }

        internal void Draw()
        {
            Console.WriteLine("== " + title + " ==");
            Console.WriteLine(subtitle);
            for (int i = 0; i < items.Count; i++)
                Console.WriteLine((i == current ? "> " : "  ") + items[i].Text);
        }
    }

    public class UIMenuItem
    {
        /// <summary>
        /// The description is dropped here, unlike NativeUI, which keeps it as the item's
        /// Description.
        /// </summary>
        public UIMenuItem(string text, string description = null)
        {
            Text = text;
        }

        public string Text { get; }
    }

    /// <summary>
    /// An empty class that is not a UIMenuItem, unlike NativeUI, where the list item derives from
    /// UIMenuItem and holds its list and index.
    /// </summary>
    public class UIMenuListItem { }

    /// <summary>
    /// Likewise empty here, whereas NativeUI's checkbox item is a UIMenuItem carrying a Checked
    /// state.
    /// </summary>
    public class UIMenuCheckboxItem { }
}
