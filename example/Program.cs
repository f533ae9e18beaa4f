/*
 * Drives a details-mode ListView on a shown form through ListViewExt: it adds three columns, two
 * groups and five rows, then regroups, sorts and removes rows, printing the view after each stage.
 * It then prints sample ExtMath results and round-trips a line of text through a temp file with
 * FileIO.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace dstlbxfunctions.Example
{
    /// <summary>
    /// A calling program's part: a ListView on a form, driven through the library
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Joins the text of each row, which is its first-column value, in the collection's current
        /// order.
        /// </summary>
        private static string Rows(ListView.ListViewItemCollection items)
        {
            return string.Join(", ", items.Cast<ListViewItem>().Select(i => i.Text));
        }

        private static void Main()
        {
            var form = new Form();
            var view = new ListView { View = View.Details, Width = 300 };
            form.Controls.Add(view);
            form.Show();

            var ext = new ListViewExt(view);
            ext.AddColumns(new[] { "Name", "Kind", "Count" });
            ext.AddGroup("Fruit", "food");
            ext.AddGroup("Tools", null);
            // Pear and apple go into Fruit with the tag stock; saw and hammer get the tag but no
            // group, and box gets neither.
            ext.AddItems(new[] { new[] { "pear", "fruit", "3" }, new[] { "apple", "fruit", "5" } }, "stock", "Fruit");
            ListViewItem[] tools = ext.AddItems(new[] { new[] { "saw", "tool", "1" }, new[] { "hammer", "tool", "2" } }, "stock");
            ext.AddItems(new[] { new[] { "box", "misc", "4" } });

            // The group is found by its tag, so found is "Fruit", and the next call renames that
            // group to Fresh fruit.
            string found = ext.SearchGroup("food");
            ext.AddOrUpdateGroup(found, "Fresh fruit", null);
            // Moves hammer into Tools, while saw stays ungrouped.
            ext.AddItemsToGroup(new[] { tools[1] }, "Tools");

            Console.WriteLine("columns: " + string.Join(", ", view.Columns.Cast<ColumnHeader>().Select(c => c.Text)));
            foreach (ListViewGroup g in view.Groups)
            {
                Console.WriteLine("group: " + g.Header + ", tag " + (g.Tag ?? "none") + ", rows " + Rows(g.Items));
            }

            // Assigning a sorter re-sorts the rows at once by first-column text, giving apple,
            // box, hammer, pear, saw.
            view.ListViewItemSorter = new ListViewItemComparer(0);
            Console.WriteLine("sorted: " + Rows(view.Items));

            // After sorting, indexes 0 and 1 are apple and box, so hammer, pear and saw are left.
            view.Items[0].Selected = true;
            view.Items[1].Selected = true;
            ext.RemoveSelectedItems();
            Console.WriteLine("left: " + Rows(view.Items));

            Console.WriteLine("math: ClampFlt(3.5) = " + ExtMath.ClampFlt(3.5f)
                + ", Clamp(15, 10, 0) = " + ExtMath.Clamp(15, 10, 0)
                + ", SignOpposite(-2, 3) = " + ExtMath.SignOpposite(-2f, 3f)
                + ", MaxOfThree(1, 7, 4) = " + ExtMath.MaxOfThree(1f, 7f, 4f)
                + ", IsRealDivision(5, 0) = " + ExtMath.IsRealDivision(5f, 0f)
                + ", IsClose(0.000001, 5) = " + ExtMath.IsClose(0.000001f, 5.0)
                + ", IsCloseTF(0.5, 2) = " + ExtMath.IsCloseTF(0.5, 2.0)
                + ", RoundNumber(3.14159, 2) = " + ExtMath.RoundNumber(3.14159f, 2));

            string path = Path.Combine(Path.GetTempPath(), "dstlbxfunctions-example.txt");
            FileIO.WriteFile("Hello from dstlbxfunctions", path);
            Console.WriteLine("read back: " + FileIO.ReadFile(path));

            form.Close();
        }
    }
}
