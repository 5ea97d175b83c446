/*
 * Shows history records as a scrollable flow of HistoryRecordItem controls that are reused from
 * one search to the next. A caller first calls ClearDataSource, which suspends layout, and then
 * AddDataSource, which resumes it. When there are no records, a centred notice label is shown in
 * place of the items. When the pointer enters the panel itself, selection is cleared on every
 * item.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CloudClipApplication.HistoryRecord.src.entity;
using System.ComponentModel;
using System.Drawing;
using BaseUI;


namespace CloudClipApplication.HistoryRecord
{
	public class HistoryRecordListView : FlowLayoutPanel
	{
		public HistoryRecordListView()
		{
			this.InitializeComponent();
			// DoubleBuffered is protected on Control, so it is set through reflection to reduce
			// flicker while items are shown and hidden.
			base.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, true, null);
			this.initial();
		}

		private void initial()
		{
			this.noItemLabel.Text = Properties.Resources.history_record_tips_no_search_record;
		}

		private void addNoItem()
		{
			base.Controls.Add(this.noItemLabel);
			this.noItemLabel.BringToFront();
		}

		public void refresh()
		{
			base.SuspendLayout();
			foreach (HistoryRecordItem historyRecordItem in this.mItemList)
			{
				historyRecordItem.initialView();
			}
			base.ResumeLayout();
		}

		/// <summary>
		/// Item controls are reused by index, and new ones are created only when the list is too
		/// short. With five existing items and three records, items 0 to 2 are filled and shown and
		/// items 3 to 4 are hidden. Hidden items are still added to Controls.
		/// </summary>
		public void AddDataSource(List<IDocumentSummary> dataSourceList)
		{
			int i;
			for (i = 0; i < dataSourceList.Count; i++)
			{
				if (this.mItemList.Count < i + 1)
				{
					this.mItemList.Add(new HistoryRecordItem());
				}
				this.mItemList[i].initial(dataSourceList[i]);
				this.mItemList[i].Visible = true;
			}
			if (i < this.mItemList.Count)
			{
				while (i < this.mItemList.Count)
				{
					this.mItemList[i].Visible = false;
					i++;
				}
			}
			if (dataSourceList.Count > 0)
			{
				base.Controls.AddRange(this.mItemList.ToArray());
			}
			else
			{
				this.addNoItem();
			}
			// This call pairs with the SuspendLayout in ClearDataSource.
			base.ResumeLayout();
		}

		public void ClearDataSource()
		{
			base.SuspendLayout();
			base.Controls.Clear();
		}

		/// <summary>
		/// A null exceptItem clears selection on every item; otherwise every item except that one
		/// is cleared.
		/// </summary>
		public void dismissSelectedItems(HistoryRecordItem exceptItem)
		{
			foreach (HistoryRecordItem historyRecordItem in this.mItemList)
			{
				if (exceptItem == null || !historyRecordItem.Equals(exceptItem))
				{
					historyRecordItem.dismissSelected();
				}
			}
		}

		private void HistoryRecordListView_MouseEnter(object sender, EventArgs e)
		{
			this.dismissSelectedItems(null);
		}

		private void HistoryRecordListView_Click(object sender, EventArgs e)
		{
			this.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.noItemLabel = new KLabel();
			base.SuspendLayout();
			this.noItemLabel.BackColor = Color.Transparent;
			this.noItemLabel.Font = new Font("微软雅黑", 14f);
			this.noItemLabel.ForeColor = Color.FromArgb(180, 180, 180);
			this.noItemLabel.Location = new Point(0, 0);
			this.noItemLabel.Name = "noItemLabel";
			this.noItemLabel.Size = new Size(841, 362);
			this.noItemLabel.TabIndex = 0;
			this.noItemLabel.Text = "没有找到任何记录";
			this.noItemLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.noItemLabel.TextStyle = BaseUI.TextStyle.AntiAliasGridFit;
			this.AutoScroll = true;
			this.BackColor = Color.Transparent;
			base.Size = new Size(848, 417);
			base.Click += new EventHandler(this.HistoryRecordListView_Click);
			base.MouseEnter += new EventHandler(this.HistoryRecordListView_MouseEnter);
			base.ResumeLayout(false);
		}

		private const string TAG = "HistoryRecordListView";

		private IContainer components;

		private KLabel noItemLabel;

		private List<HistoryRecordItem> mItemList = new List<HistoryRecordItem>();
	}
}
