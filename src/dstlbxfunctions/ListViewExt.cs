/*
 * Wraps a WinForms ListView so callers, including COM clients, can manage its groups, columns and
 * rows through plain string arrays. SearchGroup locates a group by header, tag or name and returns
 * the group's name. AddOrUpdateGroup, AddItemsToGroup and the grouped AddItems overload use that
 * name as the key into the control's group collection. Bulk changes sit between BeginUpdate and
 * EndUpdate so the control does not repaint after each change. ListViewItemComparer orders items
 * by the text of one column and can be assigned as the control's item sorter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace dstlbxfunctions
{
    [Guid("0F578402-DC8E-4548-8E99-75B54458A188")]
    [ComVisible(true)]
    public class ListViewExt
    {
        /// <summary>
        /// This is the wrapped control; every method reads and changes it directly, so assigning a
        /// different list view redirects all later calls to it.
        /// </summary>
        public ListView ListViewOp { get; set; }
        public ListViewExt(ListView lst)
        {
            // A null control is rejected here, so the methods below use ListViewOp without null
            // checks.
            ListViewOp = lst ?? throw new ArgumentNullException(nameof(lst));
        }
        /// <summary>
        /// Search for an existing group in the list view, coincidences compare
        /// header, tag and name for an occurence, otherwhise return null
        /// </summary>
        public string SearchGroup(string id)
        {
            // A null or empty id throws, and this also applies to every method that passes its own
            // id through here.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }
            // Groups are checked in collection order and the first match wins, so when two groups
            // share a header or tag the earlier one is returned.
            foreach (ListViewGroup g in ListViewOp.Groups)
            {
                // Tag is cast to string, so group tags are expected to be strings, as AddGroup and
                // AddOrUpdateGroup set them.
                if (g.Header == id || (string)g.Tag == id || g.Name==id)
                {
                    // The name is returned rather than the header because callers use it as the
                    // key into ListViewOp.Groups.
                    return g.Name;
                }

            }
            return null;
        }
        /// <summary>
        /// Add a new group into listview
        /// </summary>
        public void AddGroup(string id, string tag)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("message", nameof(id));
            }
            // The id is used as both key and header, so SearchGroup can later find the group by
            // either one.
            ListViewGroup lvg = new ListViewGroup(id, id);
            if (!string.IsNullOrEmpty(tag)) {
                lvg.Tag = tag;
            }
            
            // There is no duplicate check, so calling this twice with the same id adds two groups.
            ListViewOp.BeginUpdate();
            ListViewOp.Groups.Add(lvg);
            ListViewOp.EndUpdate();

        }
        /// <summary>
        /// Add or update an existing group
        /// </summary>
        /// <param name="id">Search key</param>
        /// <param name="newID">New key or tag</param>
        /// <param name="tag">Tag value for some kind of operation</param>

        public void AddOrUpdateGroup(string id, string newID, string tag)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("message", nameof(id));
            }
            if (string.IsNullOrEmpty(newID))
            {
                throw new ArgumentException("message", nameof(newID));
            }
            // Example: a group with header Old is found with id Old; after the update its header
            // and its name are both newID, so later searches must use newID or its tag.
            string searchID = SearchGroup(id);
            if (searchID != null)
            {

                ListViewOp.BeginUpdate();
                ListViewOp.Groups[searchID].Header = newID;
                
                // An empty tag leaves the existing tag unchanged instead of clearing it.
                if (!string.IsNullOrEmpty(tag))
                {
                    ListViewOp.Groups[searchID].Tag = tag;
                }
                // Name is changed after Header and Tag because searchID, the old name, is the
                // lookup key for those earlier lines; once the group is renamed, Groups[searchID]
                // no longer finds it.
                ListViewOp.Groups[searchID].Name = newID;
                ListViewOp.EndUpdate();
            }
            else
            {

                // With no match, the group is created under id, not newID.
                ListViewGroup lvg = new ListViewGroup(id, id);
                if (!string.IsNullOrEmpty(tag))
                {
                    lvg.Tag = tag;
                }
                ListViewOp.BeginUpdate();
                ListViewOp.Groups.Add(lvg);
                ListViewOp.EndUpdate();
            }




        }
        /// <summary>
        /// Insert a collection or individual item in a group
        /// </summary>
        public void AddItemsToGroup(ListViewItem[] items, string id)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("message", nameof(id));
            }
            // If no group matches, the items are not added anywhere.
            string searchID = SearchGroup(id);
            if(searchID != null)
            { 
            ListViewOp.Groups[searchID].Items.AddRange(items);
            // The whole list is sorted again after the insert, using the control's Sorting setting
            // or its item sorter.
            ListViewOp.Sort();
            }
        }
        /// <summary>
        /// Add items in listview independently of groups
        /// </summary>
        public ListViewItem[] AddItems(string[][] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }
            // Only the first row's length is compared with the column count, and an empty outer
            // array throws here when items[0] is read.
            if (ListViewOp.Columns.Count != items[0].Length)
            {
                throw new ArgumentOutOfRangeException(nameof(items), "Subitems Count not equal to List Columns");
            }
            List<ListViewItem> lvis = new List<ListViewItem>();
            foreach (string[] item in items)
            {
                // Each inner array becomes one row: element 0 is the item text and the remaining
                // elements are subitems.
                lvis.Add(new ListViewItem(item));
            }
            ListViewOp.BeginUpdate();
            ListViewOp.Items.AddRange(lvis.ToArray());
            // Columns are resized to fit the new content while repainting is still suspended.
            ListViewOp.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
           
            ListViewOp.EndUpdate();
            // The returned items are the same objects now held by the control, so callers can
            // change them afterwards.
            return lvis.ToArray();
        }
        /// <summary>
        /// Add items in listview with a global tag
        /// </summary>
        public ListViewItem[] AddItems(string[][] items, string tag)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }
            if (string.IsNullOrEmpty(tag))
            {
                throw new ArgumentException("message", nameof(tag));
            }

            if (ListViewOp.Columns.Count != items[0].Length)
            {
                throw new ArgumentOutOfRangeException(nameof(items), "Subitems count not equal to List Columns");
            }
            List<ListViewItem> lvis = new List<ListViewItem>();
            foreach (string[] item in items)
            {
                lvis.Add(new ListViewItem(item) { Tag = tag });
            }
            ListViewOp.BeginUpdate();
            ListViewOp.Items.AddRange(lvis.ToArray());
            ListViewOp.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            ListViewOp.EndUpdate();
            return lvis.ToArray();
        }
    /// <summary>
    /// Add items in list view with a tag, into the given group when it exists
    /// </summary>
    public ListViewItem[] AddItems(string [][] items, string tag, string groupID)
    {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }
           
            if (ListViewOp.Columns.Count != items[0].Length)
            {
                throw new ArgumentOutOfRangeException(nameof(items), "Subitems count not equal to List Columns");
            }
            List<ListViewItem> lvis = new List<ListViewItem>();
            // SearchGroup throws on a null or empty groupID, so this overload needs a non-empty
            // id, although an id with no matching group falls back to ungrouped rows.
            string searchid = SearchGroup(groupID);
            if (searchid != null)
            {
                foreach (string[] item in items)
                {
                    // Passing the group to the constructor places each row in that group when it
                    // is added to Items.
                    lvis.Add(new ListViewItem(item, ListViewOp.Groups[searchid]) { Tag = tag });
                }
             
            }
            else
            {
                foreach (string[] item in items)
                {
                    lvis.Add(new ListViewItem(item) { Tag = tag });
                }
            }
            ListViewOp.BeginUpdate();
            ListViewOp.Items.AddRange(lvis.ToArray());
            ListViewOp.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            ListViewOp.EndUpdate();
            return lvis.ToArray();
    }
        /// <summary>
        /// Add listview Columns
        /// </summary>
        public void AddColumns(string[] headers,bool autosize=false)
        {
            if (headers == null)
            {
                throw new ArgumentNullException(nameof(headers));
            }
            // Without autosize, the control width is split evenly: a 600-pixel list with 3 headers
            // gives each column 200. With autosize, -2 tells WinForms to size each column to its
            // header text.
            int width = (autosize==false ? (ListViewOp.Width / headers.Length) : -2);
            ListViewOp.BeginUpdate();
            for (int i=0; i<=headers.Length-1;i++)
            {
                ColumnHeader ch1 = new ColumnHeader();
                ch1.Text = headers[i];
                ch1.Width = width;
                ch1.TextAlign = HorizontalAlignment.Left;
                ListViewOp.Columns.Add(ch1);
            }
            ListViewOp.EndUpdate();
        }
        /// <summary>
        /// Remove selected rows in list view
        /// </summary>
        public void RemoveSelectedItems()
        {
            // Nothing happens when no rows are selected.
            if (ListViewOp.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi1 in ListViewOp.SelectedItems)
                {
                    ListViewOp.Items.Remove(lvi1);
                }
            }
        }
    }
    /// <summary>
    /// Compare ListView items by the text of a column
    /// </summary>
    [Guid("50B7B8C2-FCBA-4FEA-9780-F6D5C6F7BCC5")]
    [ComVisible(true)]
    public class ListViewItemComparer : IComparer
    {
        /// <summary>
        /// Property to store column index
        /// </summary>
        public int Columns { get; set; }
        /// <summary>
        /// Default constructor
        /// </summary>
        public ListViewItemComparer() : this(0) { }
        /// <summary>
        /// Use a contructor to manage column index
        /// </summary>
        public ListViewItemComparer(int column)
        {
            // The index selects SubItems[Columns], where 0 is the item's own text; it must be
            // lower than the subitem count of every item compared.
            Columns = column;
            
        }
        /// <summary>
        /// Compare two ListViewItem objects by the text of the stored column,
        /// implementation of IComparer Interface
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null)
            {
                throw new ArgumentNullException(nameof(x));
            }
            if (y == null)
            {
                throw new ArgumentNullException(nameof(y));
            }
            // The culture-sensitive String.Compare returns a negative, zero or positive value, so
            // rows sort in ascending order of text; numbers compare as text, which puts 10 before
            // 9.
            return String.Compare(((ListViewItem)x).SubItems[Columns].Text,
            ((ListViewItem)y).SubItems[Columns].Text);
        } 
    }
  
}
