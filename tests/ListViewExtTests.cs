/*
 * Tests ListViewExt against a real ListView hosted on a shown form, which is rebuilt for each test
 * and disposed after it. Each test reads the view's own collections to check columns, rows, tags,
 * groups, sorting and removal, and for bad rows checks that nothing is added.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dstlbxfunctions.Tests
{
    public class ListViewExtTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly ListView view = new ListView { View = View.Details, Width = 300 };
        private readonly ListViewExt ext;

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with an empty view, 300 wide,
        /// on its own form.
        /// </summary>
        public ListViewExtTests()
        {
            form.Controls.Add(view);
            form.Show();
            ext = new ListViewExt(view);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the view it holds.
            form.Dispose();
        }

        private static string[] Texts(ListView.ListViewItemCollection items)
        {
            return items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void AddColumnsSplitsWidth()
        {
            ext.AddColumns(new[] { "a", "b", "c" });
            Assert.Equal(new[] { "a", "b", "c" }, view.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            // A width of 300 split over three columns gives 100 each.
            Assert.All(view.Columns.Cast<ColumnHeader>(), c => Assert.Equal(100, c.Width));
        }

        [Fact]
        public void AddItemsAddsRows()
        {
            ext.AddColumns(new[] { "a", "b" });
            ext.AddGroup("G", null);
            ext.AddItems(new[] { new[] { "1", "x" } });
            ext.AddItems(new[] { new[] { "2", "y" } }, "t");
            ListViewItem[] grouped = ext.AddItems(new[] { new[] { "3", "z" } }, "u", "G");
            // A group name that matches no group leaves the row ungrouped instead of failing.
            ListViewItem[] ungrouped = ext.AddItems(new[] { new[] { "4", "w" } }, null, "none");
            Assert.Equal(new[] { "1", "2", "3", "4" }, Texts(view.Items));
            Assert.Equal("y", view.Items[1].SubItems[1].Text);
            Assert.Equal("t", view.Items[1].Tag);
            // Groups are keyed by the name given to AddGroup.
            Assert.Same(view.Groups["G"], grouped[0].Group);
            Assert.Equal("u", grouped[0].Tag);
            Assert.Null(ungrouped[0].Group);
        }

        [Fact]
        public void AddItemsRejectsRowNotMatchingColumns()
        {
            ext.AddColumns(new[] { "a", "b" });
            Assert.Throws<ArgumentOutOfRangeException>(() => ext.AddItems(new[] { new[] { "1" } }));
            Assert.Throws<ArgumentOutOfRangeException>(() => ext.AddItems(new[] { new[] { "1", "2", "3" } }, "t"));
            Assert.Throws<ArgumentOutOfRangeException>(() => ext.AddItems(new[] { new[] { "1" } }, "t", "G"));
            // Any row whose cell count differs from the column count, short or long, throws, and
            // nothing is added.
            Assert.Empty(view.Items);
        }

        [Fact]
        public void GroupsAreAddedFoundAndRenamed()
        {
            ext.AddGroup("A", "tagA");
            ext.AddGroup("B", null);
            Assert.Equal("A", ext.SearchGroup("A"));
            // SearchGroup matches either header or tag and returns "A" for both, or null when
            // nothing matches.
            Assert.Equal("A", ext.SearchGroup("tagA"));
            Assert.Null(ext.SearchGroup("C"));
            // The group is found by its tag; the rename changes both header and name and replaces
            // the tag, without adding a group.
            ext.AddOrUpdateGroup("tagA", "Renamed", "newTag");
            Assert.Equal(2, view.Groups.Count);
            Assert.Equal("Renamed", view.Groups[0].Header);
            Assert.Equal("Renamed", view.Groups[0].Name);
            Assert.Equal("newTag", view.Groups[0].Tag);
        }

        [Fact]
        public void AddOrUpdateGroupAddsMissingGroupAndSearchRejectsEmptyId()
        {
            ext.AddOrUpdateGroup("New", "Other", "t");
            // With no group matching "New", a group is added whose header is "New", not "Other".
            Assert.Equal("New", view.Groups[0].Header);
            Assert.Equal("t", view.Groups[0].Tag);
            Assert.Throws<ArgumentNullException>(() => ext.SearchGroup(""));
        }

        [Fact]
        public void AddItemsToGroupMovesRows()
        {
            ext.AddColumns(new[] { "a" });
            ext.AddGroup("G", "g");
            ListViewItem[] rows = ext.AddItems(new[] { new[] { "1" }, new[] { "2" } });
            ext.AddItemsToGroup(new[] { rows[1] }, "g");
            // Rows can be moved by group tag; an unknown id leaves the row's group unset.
            ext.AddItemsToGroup(new[] { rows[0] }, "none");
            Assert.Same(view.Groups["G"], rows[1].Group);
            Assert.Null(rows[0].Group);
        }

        [Fact]
        public void RemoveSelectedItemsRemovesRows()
        {
            ext.AddColumns(new[] { "a" });
            ListViewItem[] rows = ext.AddItems(new[] { new[] { "1" }, new[] { "2" }, new[] { "3" } });
            rows[0].Selected = true;
            rows[1].Selected = true;
            ext.RemoveSelectedItems();
            // Only the unselected third row remains.
            Assert.Equal(new[] { "3" }, Texts(view.Items));
        }

        [Fact]
        public void ComparerSortsByColumnText()
        {
            ext.AddColumns(new[] { "a", "b" });
            ext.AddItems(new[] { new[] { "1", "c" }, new[] { "2", "a" }, new[] { "3", "b" } });
            view.ListViewItemSorter = new ListViewItemComparer(1);
            // Sorting on column 1 orders rows by second-cell text a, b, c, so they come out 2, 3,
            // 1.
            Assert.Equal(new[] { "2", "3", "1" }, Texts(view.Items));
        }

        [Fact]
        public void ComparerRejectsNull()
        {
            var comparer = new ListViewItemComparer();
            Assert.Throws<ArgumentNullException>(() => comparer.Compare(null, new ListViewItem("a")));
            // Null is rejected on either side rather than being ordered first or last.
            Assert.Throws<ArgumentNullException>(() => comparer.Compare(new ListViewItem("a"), null));
        }
    }
}
