/*
 * Groups the cached files of one font family into a single list item. AddFont keys each
 * ICacheEntry by its id and keeps two running byte counts (all files, and files whose status is
 * FINISHED) plus the newest create time. compose merges another item with the same key and item
 * type by feeding its fonts back through AddFont, so the counts stay consistent. UploadState turns
 * the two counts into a percentage, and the static helpers compare two entries by their font ids
 * and finished states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseUI.ScrollView;
using Base;
using LocalStorage;

namespace CloudClipApplication.FontRecord.src
{
    public class FontEntry : IListItemData
    {
        
        private string fonFamily;
        private String id;
        private Icon icon;

        private double uploadState;

        /// <summary>
        /// Newest create time among the added fonts, kept by AddFont.
        /// </summary>
        private long createDateTime;
        private ListItemType listItemType;

        public FontEntry()
        {
        }

        private Dictionary<string, ICacheEntry> fonts = new Dictionary<string, ICacheEntry>();

        /// <summary>
        /// Running byte sums kept by AddFont; setting TotalSize or FinishedSize directly replaces
        /// them without touching the dictionary.
        /// </summary>
        private long totalSize;
        private long finishedSize;

        /// <summary>
        /// Fonts are keyed by GetId(). Re-adding a key replaces that font and first takes its size out
        /// of both totals, so the same file is never counted twice.
        /// </summary>
        public void AddFont(ICacheEntry font)
        {
            Check.NotNull(font);
            if (!fonts.ContainsKey(font.GetId()))
            {
                fonts.Add(font.GetId(), font);
            }
            else
            {
                ICacheEntry oldFont = fonts[font.GetId()];
                totalSize -= oldFont.GetSize();
                if (oldFont.GetStatus() == CacheState.FINISHED)
                    finishedSize -= oldFont.GetSize();
                fonts[font.GetId()] = font;
            }
            // The entry date only moves forward: it keeps the largest create time seen, even when a font
            // is replaced.
            if (createDateTime < font.GetCreateTime())
                createDateTime = font.GetCreateTime();
            totalSize += font.GetSize();
            if (font.GetStatus() == CacheState.FINISHED)
                finishedSize += font.GetSize();
        }

        public String FontFamily
        {
            get { return fonFamily; }
            set { this.fonFamily = value; }
        }

        public Dictionary<string, ICacheEntry> Fonts
        {
            get { return fonts; }
            set { this.fonts = value; }
        }

        public String Id
        {
            get { return id; }
            set { this.id = value; }
        }

        public Icon Icon
        {
            get { return icon; }
            set { this.icon = value; }
        }

        public long CreateDateTime
        {
            get { return createDateTime; }
            set { this.createDateTime = value; }
        }

        public int UploadState
        {
            // Whole percent of bytes finished, truncated: 30 of 120 bytes gives 3000 / 120 = 25.
            get { return (int)(((double)finishedSize * 100) / totalSize); }
            set { this.uploadState = value; }
        }

        public long FinishedSize
        {
            get { return finishedSize; }
            set { this.finishedSize = value; }
        }

        public long TotalSize
        {
            get { return totalSize; }
            set { this.totalSize = value; }
        }

        public string getKey()
        {
            return fonFamily;
        }

        public ListItemType getListItemType()
        {
            return listItemType;
        }

        public void setListItemType(ListItemType type)
        {
            listItemType = type;
        }

        public void compose(IListItemData data)
        {
            if (this.Equals(data))
            {
                return;
            }
            // fonFamily must be set before this call. The cast assumes any item with the same key
            // and item type is a FontEntry.
            if (fonFamily.Equals(data.getKey()) && (listItemType == data.getListItemType()))
            {
                FontEntry fontEntry = (FontEntry)data;
                Dictionary<String, ICacheEntry> fonts = fontEntry.Fonts;
                foreach (KeyValuePair<String, ICacheEntry> pair in fonts)
                {
                    // Fonts whose id is already present replace the local copy, so their sizes are
                    // not counted twice.
                    AddFont(pair.Value);
                }
            }
        }

        public string toString()
        {
            // Two lines per font, name then file path; an empty entry gives "".
            string result = "";
            foreach (KeyValuePair<String, ICacheEntry> pair in fonts)
            {
                result += pair.Value.GetName() + "\n" + pair.Value.GetFilePath() + "\n";
            }
            return result;
        }

        /// <summary>
        /// True when every font of the second entry is in the first and finished there. Extra
        /// fonts in the first are ignored, and an empty second entry gives true.
        /// </summary>
        public static bool CheckUploadedState(IListItemData listItemData1, IListItemData listItemData2)
        {
            FontEntry fontEntry1 = (FontEntry)listItemData1;
            FontEntry fontEntry2 = (FontEntry)listItemData2;
            foreach (string fontName2 in fontEntry2.Fonts.Keys)
            {
                if (!fontEntry1.Fonts.Keys.Contains(fontName2))
                    return false;
                else if (fontEntry1.Fonts[fontName2].GetStatus() != CacheState.FINISHED)
                {
                    return false;
                }
            }
            return true;
        }
        public static bool IsUploaded(IListItemData listItemData)
        {
            FontEntry fontEntry = (FontEntry)listItemData;
            // Also true for an entry with no fonts, where both counts are 0.
            if (fontEntry.FinishedSize == fontEntry.TotalSize)
                return true;
            return false;
        }
        public static int CompareContent(IListItemData listItemData1, IListItemData listItemData2)
        {
            FontEntry fontEntry1 = (FontEntry)listItemData1;
            FontEntry fontEntry2 = (FontEntry)listItemData2;
            // The first check wins: first {a}, second {b} returns -1 because b is missing from the
            // first, and the reverse check is never reached. Equal key sets give 0.
            foreach (string fontName2 in fontEntry2.Fonts.Keys)
            {
                if (!fontEntry1.Fonts.Keys.Contains(fontName2))
                    return -1;
            }
            foreach (string fontName1 in fontEntry1.Fonts.Keys)
            {
                if (!fontEntry2.Fonts.Keys.Contains(fontName1))
                    return 1;
            }
            return 0;
        }
    }
}
