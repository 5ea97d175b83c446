/*
 * Tests the KLabel, KCheckBox and KImageButton controls and the ScrollListView list. The TextStyle
 * tests set a style and then read back the font, alignment, ellipsis and size the control reports.
 * The list test swaps ListItemCore.Factory for a recording factory, so it can count the item types
 * created, read item positions and see which item each update reaches. It puts the previous
 * factory back in a finally block, so other tests keep the shared one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseUI;
using BaseUI.ScrollView;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    [TestClass]
    public class BaseUITests
    {
        /// <summary>
        /// Fourteen words, too long for one line at an 80 px width, so single-line styles must cut
        /// the text and multi-line styles must wrap it.
        /// </summary>
        private const string LONG_TEXT = "one two three four five six seven eight nine ten eleven twelve thirteen fourteen";

        [TestMethod]
        public void UnderlineStylesUnderlineEveryFontAndNormalTakesItOff()
        {
            var label = new KLabel();
            label.TextStyle = TextStyle.Underline;
            Assert.IsTrue(label.Font.Underline);
            // A font set after the style (as the designers do) is underlined too.
            label.Font = new Font(label.Font.FontFamily, 12F);
            Assert.IsTrue(label.Font.Underline);
            // The new font's size is kept; the style only adds the underline flag to it.
            Assert.AreEqual(12F, label.Font.Size);

            // Normal takes the underline off again, so switching style undoes the previous one
            // rather than only adding to it.
            label.TextStyle = TextStyle.Normal;
            Assert.IsFalse(label.Font.Underline);

            // One style can set both the font and the alignment: LeftUnderLine underlines and also
            // moves the text to TopLeft.
            label.TextStyle = TextStyle.LeftUnderLine;
            Assert.IsTrue(label.Font.Underline);
            Assert.AreEqual(ContentAlignment.TopLeft, label.TextAlign);
        }

        [TestMethod]
        public void AlignmentStylesPlaceTheText()
        {
            var label = new KLabel();
            // BottomRight is set first, so each following style is seen to replace an alignment
            // that differs from its own.
            label.TextAlign = ContentAlignment.BottomRight;
            label.TextStyle = TextStyle.LeftTop;
            Assert.AreEqual(ContentAlignment.TopLeft, label.TextAlign);
            label.TextStyle = TextStyle.LeftBalance;
            Assert.AreEqual(ContentAlignment.MiddleLeft, label.TextAlign);
            label.TextStyle = TextStyle.BetweenBorder;
            Assert.AreEqual(ContentAlignment.MiddleCenter, label.TextAlign);

            // The check box gets one style only, to show that it applies the alignment styles as
            // the label does.
            var checkBox = new KCheckBox();
            checkBox.TextStyle = TextStyle.LeftTop;
            Assert.AreEqual(ContentAlignment.TopLeft, checkBox.TextAlign);
        }

        [TestMethod]
        public void SingleLineCutsWithAnEllipsisAndMultiLineWraps()
        {
            var single = new KLabel { Width = 80, Text = LONG_TEXT };
            single.TextStyle = TextStyle.Single_Line;
            // The height of one line of text in the label's font, the unit that the heights below
            // are compared in.
            int lineHeight = TextRenderer.MeasureText("x", single.Font).Height;
            Assert.IsTrue(single.AutoEllipsis);
            // Even with an empty proposed size the preferred height is exactly one line, so
            // Single_Line does not wrap text wider than 80 px.
            Assert.AreEqual(lineHeight, single.GetPreferredSize(Size.Empty).Height);

            var multi = new KLabel { Width = 80, Text = LONG_TEXT };
            multi.TextStyle = TextStyle.Multi_Line;
            multi.AutoSize = true;
            Assert.IsFalse(multi.AutoEllipsis);
            // The width stays at 80: the multi-line style grows the label downwards, not sideways.
            Assert.AreEqual(80, multi.Width);
            // With a 15 px line, for example, the label must be taller than 30 px, which means at
            // least three lines.
            Assert.IsTrue(multi.Height > 2 * lineHeight, "wraps over several lines at its width: " + multi.Height);

            // No Width is set here. MaximumSize caps the width at 80 px and, with 0, sets no
            // height limit, so auto-sizing must wrap at that cap instead of growing into one long
            // line.
            var bounded = new KLabel { MaximumSize = new Size(80, 0), Text = LONG_TEXT };
            bounded.TextStyle = TextStyle.Multi_Line;
            bounded.AutoSize = true;
            Assert.IsTrue(bounded.Height > 2 * lineHeight, "wraps at its widest: " + bounded.Height);
        }

        [TestMethod]
        public void ImageButtonDrawsItsTextInTheOpaqueShadeOfItsForeColor()
        {
            // The fonts page's "clear completed" button: a transparent ForeColor (white, less its alpha) on blue.
            var button = new KImageButton { Size = new Size(80, 24), BackColor = Color.FromArgb(52, 168, 241), ForeColor = Color.Transparent, Text = "Clear" };
            // The bitmap matches the button's 80 x 24 size, so every pixel it holds belongs to the
            // button.
            var bitmap = new Bitmap(80, 24);
            button.DrawToBitmap(bitmap, new Rectangle(0, 0, 80, 24));
            // Walks every pixel row by row, with x = i % 80 and y = i / 80 (i = 85 is pixel (5,
            // 1)). It passes if any pixel is near white, which the blue background (R 52) cannot
            // give, so the text must have been drawn opaque although its ForeColor is transparent.
            Assert.IsTrue(Enumerable.Range(0, 80 * 24).Select(i => bitmap.GetPixel(i % 80, i / 80)).Any(c => c.R > 200 && c.G > 200 && c.B > 200));
        }

        /// <summary>
        /// Minimal list data keyed by a string. Every entry reports FontUploadItem, so the factory
        /// should be asked for that type once per entry.
        /// </summary>
        private class Entry : IListItemData
        {
            private readonly string key;
            public Entry(string key) { this.key = key; }
            public string getKey() { return key; }
            public ListItemType getListItemType() { return ListItemType.FontUploadItem; }
            public void compose(IListItemData data) { }
            public string toString() { return key; }
        }

        /// <summary>
        /// Records the updates and state refreshes the list passes to it, so the test can tell
        /// which item each call reached.
        /// </summary>
        private class Item : ListItemControl
        {
            public readonly List<UpdateMessage> Messages = new List<UpdateMessage>();
            public int StateRefreshes;
            public Item(IListItemData data) : base(data) { }
            public override void update(UpdateMessage m) { Messages.Add(m); }
            public override void refreshState() { StateRefreshes++; }
        }

        /// <summary>
        /// Hands out 180 x 40 items with 10 px side margins and 5 px top and bottom margins, which
        /// makes each cell 200 x 50. It also records each type it is asked to create.
        /// </summary>
        private class Factory : IListItemFactory
        {
            public readonly List<ListItemType> Types = new List<ListItemType>();
            public ItemLayoutEnv getListItemLayoutEnv(ListItemType type)
            {
                return new ItemLayoutEnv { Size = new Size(180, 40), Margin = new Padding(10, 5, 10, 5) };
            }
            public ListItemControl createListItem(ListItemType type, IListItemData itemData, Action<object> operateDelegate)
            {
                Types.Add(type);
                return new Item(itemData);
            }
            public ListItemOperationType getListItemOperationType(IListItemData item) { return ListItemOperationType.None; }
        }

        [TestMethod]
        public void ListBuildsOneItemPerEntryThroughTheFactoryAndRoutesUpdatesByKey()
        {
            var factory = new Factory();
            // ListItemCore.Factory is static and shared, so the previous value is saved here and
            // put back in finally, even if an assertion throws.
            IListItemFactory saved = ListItemCore.Factory;
            ListItemCore.Factory = factory;
            try
            {
                var view = new ScrollListView { Size = new Size(628, 400) };
                view.InitializeViewEnv(ListItemType.FontUpLoadHistory);
                var data = new Dictionary<string, IListItemData>();
                foreach (string key in new[] { "a", "b", "c", "d" })
                {
                    data.Add(key, new Entry(key));
                }
                view.updateList(data);

                Assert.AreEqual(4, view.Count());
                // There is one create call per entry, each for the entry's own type rather than
                // for the view's FontUpLoadHistory type.
                CollectionAssert.AreEqual(Enumerable.Repeat(ListItemType.FontUploadItem, 4).ToList(), factory.Types);
                List<Item> items = view.listView.Controls.OfType<Item>().ToList();
                CollectionAssert.AreEqual(new[] { "a", "b", "c", "d" }, items.Select(i => i.getKey()).ToList());
                // 200 px cells: three fit in the 600 px list, the fourth starts the next row.
                Assert.AreEqual(new Point(10, 5), items[0].Location);
                // The third cell is still in the first row, at x = 10 + 2 × 200 = 410.
                Assert.AreEqual(new Point(410, 5), items[2].Location);
                // The fourth cell wraps: x goes back to 10 and y becomes 5 + 50 = 55.
                Assert.AreEqual(new Point(10, 55), items[3].Location);
                Assert.AreEqual(new Size(180, 40), items[3].Size);

                // What and Arg take arbitrary values; below, only the message's identity and where
                // it lands are checked.
                var message = new UpdateMessage { What = 1, Arg = 50 };
                view.updateListItem("c", message);
                // The same message object reaches the item keyed c, and it reaches that item once.
                Assert.AreSame(message, items[2].Messages.Single());
                Assert.IsTrue(items.Where(i => i != items[2]).All(i => i.Messages.Count == 0));

                // RefreshDataState calls refreshState once on every item.
                view.RefreshDataState();
                Assert.IsTrue(items.All(i => i.StateRefreshes == 1));

                // New data rebuilds the list: the count follows the new dictionary and the four
                // old items are disposed.
                view.updateList(new Dictionary<string, IListItemData> { { "e", new Entry("e") } });
                Assert.AreEqual(1, view.Count());
                Assert.IsTrue(items.All(i => i.IsDisposed), "the old items are let go");

                // ClearDataSource empties the list without supplying new data.
                view.ClearDataSource();
                Assert.AreEqual(0, view.Count());
            }
            finally
            {
                ListItemCore.Factory = saved;
            }
        }
    }
}
