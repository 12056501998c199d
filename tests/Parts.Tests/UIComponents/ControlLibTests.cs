using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Collector;
using ControlLib;
using RalreRio;
using Xunit;

namespace Parts.Tests.UIComponents
{
    public class ControlLibTests
    {
        [Fact]
        public void IPTextBoxTakesAnAddressTypedAcrossItsFourBoxes()
        {
            var ip = new IPTextBox();
            using (var form = UiDriver.Host(ip))
            {
                ip.Focus();
                Application.DoEvents();
                UiDriver.Type(form, "172.16.31.20");
                Assert.Equal("172.16.31.20", ip.IPText);
                Assert.True(ip.IsValid());

                ip.IPText = "10.0.0.7";
                var boxes = ip.Controls[0].Controls.OfType<TextBox>().OrderBy(b => b.Left).Select(b => b.Text);
                Assert.Equal(new[] { "10", "0", "0", "7" }, boxes);
            }
        }

        [Fact]
        public void CoordTextBoxGivesDecimalDegreesBackInDDForm()
        {
            // The patterns, separators and hemisphere letters sit in a hidden string table that returns no
            // text, so only the plain decimal-degree form is left: the number is written without a letter.
            var latitude = new CoordTextBox { IsLatitude = true, InputMode = CoordinateUnitFormat.DD };
            var longitude = new CoordTextBox { IsLatitude = false, InputMode = CoordinateUnitFormat.DD };
            using (var form = UiDriver.Host(latitude))
            {
                form.Controls.Add(longitude);
                latitude.Value = 30.5083333333;
                longitude.Value = 114.2541666666;
                Assert.Equal(30.508333, latitude.Value, 6);
                Assert.Equal(114.254166, longitude.Value, 6);
            }
        }

        [Fact]
        public void CoordTextBoxKeepsItsDigitsOnDeleteAndTellsOfItsChanges()
        {
            var latitude = new CoordTextBox { IsLatitude = true, InputMode = CoordinateUnitFormat.DD };
            int changes = 0;
            latitude.TextChanged += (s, e) => changes++;
            using (UiDriver.Host(latitude))
            {
                latitude.Value = 30.5083333333;
                Assert.Equal(1, changes);

                // Delete would take a digit out of the fixed-width text, and the value read at fixed places.
                latitude.SelectionStart = 0;
                UiDriver.Key(latitude, Keys.Delete);
                Assert.Equal(30.508333, latitude.Value, 6);
            }
        }

        [Fact]
        public void ListViewExReportsScrollMessages()
        {
            var list = new ListViewEx();
            int horizontal = 0, vertical = 0;
            list.HScroll += (s, e) => horizontal++;
            list.VScroll += (s, e) => vertical++;
            using (UiDriver.Host(list))
            {
                UiDriver.Send(list, UiDriver.WM_VSCROLL, 1);
                UiDriver.Send(list, UiDriver.WM_VSCROLL, 1);
                UiDriver.Send(list, UiDriver.WM_HSCROLL, 1);
            }
            Assert.Equal(1, horizontal);
            Assert.Equal(2, vertical);
        }

        [Fact]
        public void FileSystemTreeViewLoadsAFolderWhenItIsFirstExpanded()
        {
            string root = Path.Combine(Path.GetTempPath(), "fstv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Lines", "2024"));
            File.WriteAllText(Path.Combine(root, "Lines", "L1.txt"), "");
            File.WriteAllText(Path.Combine(root, "Lines", "L1.bak"), "");
            try
            {
                var tree = new FileSystemTreeView { FilterExtension = new Regex(@"^\.txt$") };
                using (UiDriver.Host(tree))
                {
                    Assert.True(tree.Load(root));
                    var lines = (DirectoryNode)tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
                    Assert.Equal("Lines", lines.Text);
                    Assert.False(lines.Loaded);
                    Assert.IsType<FakeChildNode>(lines.Nodes.Cast<TreeNode>().Single());

                    lines.Expand();
                    Assert.True(lines.Loaded);
                    Assert.Equal(new[] { "2024", "L1.txt" }, lines.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(FileSystemTreeView.OpenFolderImageIndex, lines.ImageIndex);

                    lines.Collapse();
                    lines.Expand();
                    Assert.Equal(2, lines.Nodes.Count);
                    Assert.Equal(4, tree.ImageList.Images.Count);
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void EditLabelEditsItsTextInPlaceOnDoubleClick()
        {
            var label = new EditLabel { Text = "Line 1", Size = new Size(120, 20) };
            using (var form = UiDriver.Host(label))
            {
                var box = label.Controls.OfType<TextBox>().Single();
                Assert.False(box.Visible);

                UiDriver.DoubleClick(label, 5, 5);
                Assert.True(box.Visible);
                Assert.Equal("Line 1", box.Text);

                box.SelectAll();
                UiDriver.Type(form, "Line 7");
                UiDriver.Key(box, Keys.Return);
                Assert.False(box.Visible);
                Assert.Equal("Line 7", label.Text);
            }
        }

        [Fact]
        public void ImagePickerPicksTheImageUnderTheMouse()
        {
            var picker = new ImagePicker { Size = new Size(108, 72) };
            for (int i = 0; i < 5; i++)
                picker.Add(new Bitmap(36, 36));
            using (UiDriver.Host(picker))
            {
                Assert.Equal(-1, picker.Index);
                UiDriver.Click(picker, 40, 40);
                Assert.Equal(4, picker.Index);
                UiDriver.Click(picker, 80, 10);
                Assert.Equal(2, picker.Index);
            }
        }

        [Fact]
        public void ColoredCheckBoxDrawsItsBoxAndMarkInItsColours()
        {
            var box = new ColoredCheckBox { Text = "Depth", Size = new Size(100, 20), CheckColor = Color.Red, CheckBGColor = Color.Yellow, Checked = true };
            using (UiDriver.Host(box))
            using (var bitmap = new Bitmap(box.Width, box.Height))
            {
                box.DrawToBitmap(bitmap, new Rectangle(Point.Empty, box.Size));
                // The 12-pixel square sits at x 1, centred: y 4 for a height of 20.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(1, 4).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(11, 13).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(6, 11).ToArgb());
            }
        }
    }
}
