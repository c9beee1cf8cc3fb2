using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using Xunit;

namespace Tests
{
    public class PowerPacksTests
    {
        public class Record
        {
            public string Name { get; set; }
            public int Qty { get; set; }
        }

        private static List<Record> ThreeRecords()
        {
            return new List<Record>
            {
                new Record { Name = "a", Qty = 1 },
                new Record { Name = "b", Qty = 2 },
                new Record { Name = "c", Qty = 3 },
            };
        }

        /// <summary>A shown form holding a repeater whose template has a name box and a quantity box.</summary>
        private static DataRepeater ShowRepeater(Form form, object records)
        {
            var repeater = new DataRepeater { Dock = DockStyle.Fill };
            repeater.ItemTemplate.Size = new System.Drawing.Size(300, 50);
            var name = new TextBox { Left = 20 };
            var qty = new TextBox { Left = 20, Top = 25 };
            repeater.ItemTemplate.Controls.Add(name);
            repeater.ItemTemplate.Controls.Add(qty);
            name.DataBindings.Add("Text", records, "Name");
            qty.DataBindings.Add("Text", records, "Qty");
            form.Controls.Add(repeater);
            repeater.DataSource = records;
            form.Show();
            Application.DoEvents();
            return repeater;
        }

        private static string[] Shown(DataRepeater repeater)
        {
            return repeater.Controls.Cast<DataRepeaterItem>()
                .Select(item => item.ItemIndex + ":" + item.Controls[0].Text + "," + item.Controls[1].Text).ToArray();
        }

        [Fact]
        public void BoundRepeaterShowsOneItemPerRecordAndReportsMoveAndDelete()
        {
            var records = ThreeRecords();
            using (var form = new Form())
            {
                var repeater = ShowRepeater(form, records);
                // The items' non-client painting finds no user32 under Mono; the form stays up.
                Assert.True(form.Visible);
                Assert.Equal(new[] { "0:a,1", "1:b,2", "2:c,3" }, Shown(repeater));
                Assert.Equal(0, repeater.CurrentItemIndex);

                var items = repeater.Controls.Cast<DataRepeaterItem>().ToArray();
                // The item header (15 wide) and the separator (1 high) lie outside the client area.
                Assert.Equal(new System.Drawing.Size(285, 49), items[0].ClientSize);
                var changed = new List<DataRepeaterItem>();
                repeater.CurrentDataRepeaterItemChanged += (s, e) => changed.Add(e.DataRepeaterItem);
                repeater.CurrentItemIndex = 2;
                // Focus entering an item makes it current too.
                Assert.True(items[1].Controls[0].Focus());
                Assert.True(items[0].Controls[0].Focus());
                Assert.Equal(new[] { items[2], items[1], items[0] }, changed);
                Assert.Same(items[0], repeater.CurrentItem);
                Assert.True(items[0].IsCurrent);
                Assert.False(items[2].IsCurrent);

                var events = new List<string>();
                repeater.RemovingDataRepeaterItems += (s, e) => events.Add("removing " + e.ItemIndex + "/" + e.ItemCount);
                repeater.DataRepeaterItemRemoved += (s, e) => events.Add("item " + e.DataRepeaterItem.Controls[0].Text);
                repeater.RemovedDataRepeaterItems += (s, e) => events.Add("removed " + e.ItemIndex + "/" + e.ItemCount);
                repeater.RemoveAt(0);
                Assert.Equal(new[] { "removing 0/1", "item a", "removed 0/1" }, events);
                Assert.Equal(new[] { "b", "c" }, records.Select(r => r.Name));
                Assert.Equal(new[] { "0:b,2", "1:c,3" }, Shown(repeater));
                // The item that followed the deleted current one is current now.
                Assert.Equal("b", repeater.CurrentItem.Controls[0].Text);
                Assert.Equal(items[1], changed.Last());

                // Deleting the current last item makes the one before it current.
                repeater.CurrentItemIndex = 1;
                repeater.RemoveAt(1);
                Assert.Equal(new[] { "0:b,2" }, Shown(repeater));
                Assert.Same(items[1], repeater.CurrentItem);
                form.Close();
            }
        }

        [Fact]
        public void EditsReachOnlyTheCurrentRecordAndBadValuesRaiseDataError()
        {
            var records = ThreeRecords();
            using (var form = new Form())
            {
                var repeater = ShowRepeater(form, records);
                var errors = new List<DataRepeaterDataErrorEventArgs>();
                repeater.DataError += (s, e) => errors.Add(e);
                var items = repeater.Controls.Cast<DataRepeaterItem>().ToArray();
                repeater.CurrentItemIndex = 1;

                items[1].Controls[1].Text = "42";
                items[0].Controls[1].Text = "7";
                Assert.Equal(new[] { 1, 42, 3 }, records.Select(r => r.Qty));

                items[1].Controls[1].Text = "many";
                Assert.Equal(42, records[1].Qty);
                var error = Assert.Single(errors);
                Assert.Same(items[1], error.DataRepeaterItem);
                Assert.Equal("Text", error.PropertyName);

                // A bad value typed into the focused box keeps the focus there when the user leaves.
                Assert.True(items[1].Controls[1].Focus());
                items[1].Controls[1].Text = "lots";
                Assert.False(items[1].Controls[0].Focus());
                Assert.True(items[1].Controls[1].Focused);
                form.Close();
            }
        }

        [Fact]
        public void ItemsFollowAChangingListAndACancelledRemovalKeepsTheRecord()
        {
            var records = new BindingList<Record>(ThreeRecords());
            using (var form = new Form())
            {
                var repeater = ShowRepeater(form, records);
                records.Add(new Record { Name = "d", Qty = 4 });
                records.RemoveAt(0);
                records[0].Name = "B";
                records.ResetItem(0);
                Assert.Equal(new[] { "0:B,2", "1:c,3", "2:d,4" }, Shown(repeater));

                repeater.RemovingDataRepeaterItems += (s, e) => e.Cancel = true;
                repeater.RemoveAt(0);
                Assert.Equal(3, records.Count);
                Assert.Equal(3, repeater.Controls.Count);
                form.Close();
            }
        }
    }
}
