/*
 * Shows up to nine clip panels, keeps them in step with a clip service, and sends or receives
 * clips on worker threads. InitializeCustom must run first, once the form sits inside its
 * FrmCloudApp parent, because it creates the service and the panel list that InitializeListener's
 * disk load fills. Every change to the panel list ends in LoadCacheClips, which trims and redraws
 * it. Worker-thread results reach the UI through BeginInvoke, and the detail and help windows are
 * created on demand and torn down when they hide or lose focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using CloudClipApplication.Clip;
using BaseUI;
using Base;

using CloudClip.Saas;
using CloudClip.Saas.Internal;
using OffieService.Saas;
using OffieService.Exceptions;
using CloudClipApplication.Res;
using CloudClipApplication.Res.Delegates;
using System.ComponentModel;
using CloudClipApplication.Home;

namespace CloudClipApplication.EmbedForm
{
	public class FrmClips : System.Windows.Forms.Form ,IClipPullListener
	{
		private const int MAX_CLIP_COUNT = 9;
		
		/// <summary>
		/// Status codes understood by ShowSendTip; any other value shows nothing.
		/// </summary>
		public const int Sending = 0;
		public const int Success = 1;
		public const int Failed = 2;
		public const int Exceed = 3;
		
		Tools.Toast.ToastAnchor toastAnchor = new Tools.Toast.ToastAnchor(AnchorStyles.Top,new Point(0,20));
		
		List<MyComponent.PanelClip> kPanels;
		List<string> idSelected;
		KClipService clipService;//to operate the panels data
		
		IClip mSystemClip;//IClip type of the text get from the clipboard
		
		IClip mSendingClip;//IClip type of the text to be send
		
		bool isSending;
		
		FrmCloudApp pFrm;
		
		SimpleSetClipAction copyClick;
		Thread threadLoadDisk;
		
		public FrmClips()
		{
			// After the designer layout, DoubleBuffered is set on flpClips through reflection
			// because the property is protected, which reduces flicker when the list is rebuilt.
			InitializeComponent();
			(flpClips.GetType().GetProperty("DoubleBuffered",System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
			    .SetValue(flpClips,true,null);
		}
		public void InitializeCustom(){

			btnClose.setBitmaps(Res.R.Image_Tooltip_Close);
			btnClose.setLeftClickHandler(ToolTipCloseHandler);
			
			btnTip.setBitmaps(Res.R.Image_Help_Button_Icon);
			btnTip.setMouseClickHandler(TipWindowShowHandler);
			
			translucentLayer.MouseClick += translucentLayer_MouseClick;

			// ParentForm must already be a FrmCloudApp here, so this runs only after the form is
			// embedded; the connection and settings come from it.
			pFrm = ((FrmCloudApp)this.ParentForm);
			
			clipService = new KClipService(pFrm.getConnection());
			clipService.registerPullListener(this);
			
			kPanels = new List<MyComponent.PanelClip>();
			
			idSelected = new List<string>();
			
			updateToolTip();
		}
		
		public void InitializeListener(Res.Delegates.SimpleSetClipAction action){
			copyClick = action;
			// The disk load needs clipService and kPanels, which InitializeCustom creates.
			BeginLoadDisk();
		}
		
		private void BeginLoadDisk(){
			if (threadLoadDisk == null) {
				threadLoadDisk = new Thread(LoadAllClips);
			}
			threadLoadDisk.Start();
		}
		
		public void LoadAllClips(){
				
			// Runs on the load thread: up to MAX_CLIP_COUNT ids come from the service, and ids
			// whose lookup returns null are dropped.
			string[] result = clipService.list(MAX_CLIP_COUNT);
				foreach (string id in result) {
					IClip clip = clipService.get(id);
					if(clip != null) {
						kPanels.Add(new MyComponent.PanelClip(this, clip));
					}
				}

			AfterLoadDisk();
		}
		
		public void AfterLoadDisk(){
			// Called from the load thread, so it re-posts itself to the UI thread and returns; the
			// second call, now on the UI thread, builds the list.
			if(this.InvokeRequired){
				SimpleAction action = new SimpleAction(AfterLoadDisk);
				this.BeginInvoke(action);
				return ;
			}
			
			LoadCacheClips();
		}
		
		private string getFormatedText(string text){
			int lineCount = 0;
			String result  = "";
			
			int i = 0;
			for(; i<text.Length; i++){
				if(text[i] == '\n'){
					lineCount ++ ;
					if(lineCount == 2){
						break;
					}
				}
				
				result += text[i];
				
				if((i+1) % 15 == 0){
					result += '\n';
					lineCount++;
					if(lineCount == 2){
						break;
					}
				}
			}
			
			if(i < text.Length){
				result += "...";
			}
			
			return result;
		}
		
		public void AddClip(IClip clip){
			if(clip == null){
				return ;
			}
			//保存到数据列表的同时加入字典
			if(clipService.add(clip)){
				// Reached only when the service accepts the clip; a false result from add leaves
				// the panel list unchanged.
				Log.WriteLine(clip.getId());
				kPanels.Add(new MyComponent.PanelClip(this, clip));
				LoadCacheClips();
			}
		}
		
		public void RemoveAll(){
			kPanels.Clear();
			
			clipService.clear();
			
			LoadCacheClips();
		}
		
		public void removeClip(MyComponent.PanelClip panel){
			
			kPanels.Remove(panel);
			
			clipService.remove(panel.getId());
			
			LoadCacheClips();
		}
		
		private void LoadCacheClips(){
			
			//最多保存9条数据
			while(kPanels.Count > FrmClips.MAX_CLIP_COUNT){
				// Index 0 is the oldest panel, so with ten panels the first one added is dropped.
				// The keep-nine notice shows once per form, since hasNotify9Record is only ever
				// set to true.
				kPanels.RemoveAt(0);
				
				if(!hasNotify9Record){
					pnlToolTip.Visible = true;
					lttClipTip.notifyText(Properties.Resources.Keep_Last_9_Record);
					hasNotify9Record = true;
				}
			}
			
			int length = kPanels.Count;
			// With no panels, the list, tip bar and help button hide, leaving clipsEmptyView
			// visible underneath flpClips.
			if(length == 0){
				pnlToolTip.Visible = false;
				flpClips.Visible = false;
				btnTip.Visible = false;
				return ;
			}
			
			pnlToolTip.Visible = true;
			flpClips.Visible = true;
			btnTip.Visible = true;
			
			flpClips.Controls.Clear();
			
			// Panels are re-added newest first, so the last entry in kPanels appears at the top of
			// the flow.
			for (int i = length - 1; i >= 0; i-- ) {
				flpClips.Controls.Add(kPanels.ElementAt(i));
			}
			
			// The detail window may refer to a panel just removed, so it is hidden, which also
			// runs its teardown in clipWindow_VisibleChanged.
			if(clipWindow!=null){
				clipWindow.Hide();
			}
		}
		
		public void SaveToDisk(){
			clipService.saveAllToDisk();
		}
		
		public void updateToolTip(){
			pnlToolTip.Visible = true;
			
			string text = pFrm.getSetting().ClipSetting_clipOpen ?
				Properties.Resources.Start_Clip_Listener: Properties.Resources.Had_Stop_Clip_Listener;

			lttClipTip.notifyText(text);
		}
		
		public void SetSystemClip(IClip clip,bool isFisrtLoad){
			if(clip == null){
				return ;
			}
			
			// Only when isFisrtLoad is false is the clip written to the system clipboard through
			// the parent. Either way it becomes mSystemClip and its name shows in the tip bar.
			if(!isFisrtLoad){
				pFrm.setClipboard(clip);
			}
			
			mSystemClip = clip;
			
			pnlToolTip.Visible = true;
			
			lttClipTip.notifyClipText(clip.getName());
		}
		
		//IClipPullListener
		public void onPullClip(CloudClip.Saas.IClip clip, bool returnDirect)
		{
			// Posts to the UI thread without waiting, so the service's calling thread does not
			// block on UI work.
			BeginInvoke(new SimplePullClipAction(this._onPullClip),new Object[]{clip,returnDirect});
		}
		
		private void _onPullClip(IClip clip,bool returnDirect){
			
			//pull to my clipboard and notify the new-pulled clip
			if(!returnDirect && pFrm!=null){
				pFrm.ShowNews2NotifyIcon(clip);
			}
			
			// 过滤掉重复的回推
			if(!containsClip(clip.getId())){
				AddClip(clip);	
			}
			
			// Runs for duplicates too, so a pulled clip already in the list still reaches the
			// system clipboard.
			SetSystemClip(clip,false);
		}
		private bool containsClip(string id){
			int length = kPanels.Count;
			for (int i = 0; i < length; i++) {
				if(kPanels.ElementAt(i).getId().Equals(id)){
					return true;
				}
			}
			return false;
		}
		public void BeginSendClip(IClip clip){
			if(clip == null){
				return ;
			}
			
			// A second request while a send is in flight only shows a wait toast; the flag is
			// cleared in AfterSendClip.
			if(isSending){
				Tools.Toast.Show(this,Properties.Resources.Please_Send_Later,true,null,null);
			}else{
				// Setting the property, not the field, also refreshes each panel's send button.
				IsSending = true;
				
				ShowSendTip(Sending);
				
				mSendingClip = clip;
				
				Thread thread = new Thread(new ThreadStart(SendClip));
				thread.Start();
			}
		}
		
		public void BeginReSendClip(object sender,EventArgs e){
			ShowSendTip(Sending);
			
			// Resends the clip stored in mSendingClip by the last BeginSendClip call.
			Thread thread = new Thread(new ThreadStart(SendClip));
			thread.Start();
		}
		//发送给服务器----- 请在线程中调用此方法
		public void SendClip(){
			if(mSendingClip != null){
				SendClip(mSendingClip);
			}else{
				Log.WriteLine("mSendingClip == null;\r\n");
			}
		}

		public void SendClip(IClip mClip){
			// A ServiceException is handed on with a null result, so AfterSendClip decides the
			// outcome from whichever of the two is set.
			PushClipResult result = null;
			ServiceException exp = null;
			try {
				result = clipService.pushClip(mClip);
			}catch(ServiceException e){
				exp = e;
			}
			
			AfterSendClip(mClip,result,exp);
		}
		
		private void refleshClip(){
			clipService.reflesh();
		}
		public void AfterSendClip(IClip clip,PushClipResult result,ServiceException e){
			// The worker thread reaches here first and re-posts the call, with its three
			// arguments, to the UI thread.
			if(this.InvokeRequired){
				AfterPushClip action = new AfterPushClip(AfterSendClip);
				this.BeginInvoke(action,new object[]{clip,result,e});
				return ;
			}
			
			// Cleared before any branch, so every outcome, success or error, re-enables sending.
			IsSending = false;
			//正常情况下
			if(result != null){
				if(clip.isExceed()){
					ShowSendTip(Exceed);
				}else{
					ShowSendTip(Success);
				}
				//发送成功以后：显示成功发送剩余次数
				String notice = String.Format(Properties.Resources.Send_Clip_Count_Of_Month,result.getPushCountOfMonth());

				lttClipTip.notifyText(notice);
				
				return ;
			}
			
			//非正常情况
			if(e != null){
				// Codes are found by substring search in the message text, tested in the order
				// 401, 413, 402, so a message holding several codes takes the first match.
				if(e.Message.Contains("401")){//服务器认证失败，重新登录
					pFrm.getConnection().disconnect();
					return ;
				}else if(e.Message.Contains("413")){//剪贴板文本过大,不能在服务器上保存
					ShowSendTip(Exceed);
					return ;
				}else if(e.Message.Contains("402")){
					Tools.Toast.ShowError(this,Properties.Resources.Send_Clip_Count_Of_Month_Empty,true,Properties.Resources.message_box_error,null);
					return ;
				}else{
					ShowSendTip(Failed);
					return ;
				}
			}  
			//网络异常
			ShowSendTip(Failed);
		}
		
		public void ShowSendTip(int p)
		{
			switch (p) {
				case Sending:
					Tools.Toast.Show(this,Properties.Resources.Sending_2_Other_Devices,false,Properties.Resources.message_box_sending,null);
					break;
				case Success:
					Tools.Toast.Show(this,Properties.Resources.Send_Success,true,Properties.Resources.message_box_success,null);
					break;
				case Failed:
					Tools.Toast.ShowError(this,Properties.Resources.Send_Failed,true,Properties.Resources.message_box_error,null);
					break;
				case Exceed:
					Tools.Toast.ShowError(this,Properties.Resources.More_Than_140,true,Properties.Resources.message_box_warning,null);
					break;
			}
		}
		
		private bool hasNotify9Record = false;
		public bool IsSending
		{
			get { return isSending; }
			// Every assignment, even of the same value, refreshes the send buttons of all panels.
			set { 
				isSending = value; 
				updateSendButtonsState();
			}
		}
		
		public bool IsShowingWindow{
			get{
				// True from the first help-button click until the help window deactivates and is
				// disposed.
				return homeTabWindow != null;
			}
		}
		
		HomeTabWindow homeTabWindow;
		ClipWindow clipWindow;
		
		internal void showClipWindow(MyComponent.PanelClip clip){
			btnTip.Visible = false;
			
			translucentLayer.Visible = true;
			
			int count = kPanels.Count;
			for (int i = 0; i < count; i++)
			{
				MyComponent.PanelClip panel = kPanels.ElementAt(i);
				panel.showOpaqueLayer();
			}
			
			// A window disposed by its own teardown is recreated here, and VisibleChanged is
			// attached again each time.
			if(clipWindow == null || clipWindow.IsDisposed){
				clipWindow = new ClipWindow();
				clipWindow.VisibleChanged += clipWindow_VisibleChanged;
			}
			
			clipWindow.init(this,clip.getClip());
			
			// Panels show newest first, so the last three entries of kPanels are the top three on
			// screen and get the window at the panel's own position. Others are raised by half the
			// height difference; for example, a 200-pixel window over a 100-pixel panel moves up
			// 50 pixels.
			if(kPanels.IndexOf(clip) > kPanels.Count - 1 - 3){//菜单在列表上方
				clipWindow.Location = new Point(clip.Location.X,
				                                           clip.Location.Y);
			}else{//菜单在列表下方
				clipWindow.Location = new Point(clip.Location.X,
				                                           clip.Location.Y - (clipWindow.Height - clip.Height)/2);
			}
			
			this.Controls.Add(clipWindow);
			clipWindow.Visible = true;
			clipWindow.Show();
			
			// Lifts the window above translucentLayer, which InitializeComponent adds first and so
			// starts on top.
			clipWindow.BringToFront();
		}
		
		private void ToolTipCloseHandler(object sender, MouseEventArgs e){
			pnlToolTip.Visible = false;
		}
		
		private void TipWindowShowHandler(object sender, MouseEventArgs e){
			if(homeTabWindow == null){
				homeTabWindow = new HomeTabWindow();
				
				homeTabWindow.StartPosition = FormStartPosition.Manual;
				homeTabWindow.Deactivate += homeTabWindow_Deactivate;
			}
			
			// Puts the help window's bottom-right corner at the help button's bottom-right corner,
			// in screen coordinates.
			Point pos = btnTip.PointToScreen(new Point(btnTip.Width,btnTip.Height));
			pos.Offset(-homeTabWindow.Width, -homeTabWindow.Height);
			
			homeTabWindow.Location = pos;
			
			
			homeTabWindow.Show();
		}
		
		void homeTabWindow_Deactivate(object sender, EventArgs e)
		{
			if(homeTabWindow != null){
				homeTabWindow.Close();
				homeTabWindow.Dispose();
				homeTabWindow = null;
			}
			updateSendButtonsState();
		}
		
		void updateSendButtonsState(){
			int length = kPanels.Count;
			for (int i = 0; i < length; i++) {
				MyComponent.PanelClip panel = kPanels.ElementAt(i);
			    panel.updateSendButtonState();
			}
		}
		

		void translucentLayer_MouseClick(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && clipWindow != null){
				// Hiding is the single exit path: clipWindow_VisibleChanged does the teardown.
				clipWindow.Hide();
			}
		}
		
		void clipWindow_VisibleChanged (object sender, EventArgs e)
		{
			// Restores the state set up by showClipWindow, then detaches, disposes and forgets the
			// window, so the next show builds a new one.
			if(!clipWindow.Visible){
				
				btnTip.Visible = true;

				translucentLayer.Visible = false;
				
				int count = kPanels.Count;
				for (int i = 0; i < count; i++)
				{
					MyComponent.PanelClip panel = kPanels.ElementAt(i);
					panel.hideOpaqueLayer();
				}
				
				this.Controls.Remove(clipWindow);
				clipWindow.VisibleChanged -= clipWindow_VisibleChanged;
				clipWindow.Dispose();
				clipWindow = null;
			}
		}

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlToolTip;
		private System.Windows.Forms.FlowLayoutPanel flpClips;
		private CloudClipApplication.Clip.ClipToolBar lttClipTip;
		private System.Windows.Forms.Label divide;
		private System.Windows.Forms.PictureBox pictureBox1;
		private BaseUI.StatesButton btnClose;
		private ClipsEmptyView clipsEmptyView;
		private BaseUI.KImageButton btnTip;
		private BaseUI.TranslucentLayer translucentLayer;
		/// <summary>
		/// Controls added earlier sit higher in z-order, so translucentLayer covers everything and
		/// clipsEmptyView lies beneath flpClips.
		/// </summary>
		private void InitializeComponent() {
			this.pnlToolTip = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnClose = new BaseUI.StatesButton();
			this.divide = new System.Windows.Forms.Label();
			this.lttClipTip = new CloudClipApplication.Clip.ClipToolBar();
			this.flpClips = new System.Windows.Forms.FlowLayoutPanel();
			this.translucentLayer = new BaseUI.TranslucentLayer();
			this.btnTip = new BaseUI.KImageButton();
			this.clipsEmptyView = new CloudClipApplication.Clip.ClipsEmptyView();
			this.pnlToolTip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlToolTip
			// 
			this.pnlToolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(219)))));
			this.pnlToolTip.Controls.Add(this.pictureBox1);
			this.pnlToolTip.Controls.Add(this.btnClose);
			this.pnlToolTip.Controls.Add(this.divide);
			this.pnlToolTip.Controls.Add(this.lttClipTip);
			this.pnlToolTip.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlToolTip.Location = new System.Drawing.Point(0, 0);
			this.pnlToolTip.Name = "pnlToolTip";
			this.pnlToolTip.Size = new System.Drawing.Size(848, 28);
			this.pnlToolTip.TabIndex = 4;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.AliceBlue;
			this.pictureBox1.Image = CloudClipApplication.Properties.Resources.tooltip_triangle;
			this.pictureBox1.Location = new System.Drawing.Point(842, 22);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(7, 6);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnClose.Location = new System.Drawing.Point(807, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(42, 24);
			this.btnClose.TabIndex = 6;
			// 
			// divide
			// 
			this.divide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(223)))), ((int)(((byte)(172)))));
			this.divide.Location = new System.Drawing.Point(0, 27);
			this.divide.Name = "divide";
			this.divide.Size = new System.Drawing.Size(850, 1);
			this.divide.TabIndex = 0;
			this.divide.Text = "label1";
			// 
			// lttClipTip
			// 
			this.lttClipTip.BackColor = System.Drawing.Color.Transparent;
			this.lttClipTip.Location = new System.Drawing.Point(175, 0);
			this.lttClipTip.Name = "lttClipTip";
			this.lttClipTip.Size = new System.Drawing.Size(500, 28);
			this.lttClipTip.TabIndex = 4;
			// 
			// flpClips
			// 
			this.flpClips.AutoScroll = true;
			this.flpClips.BackColor = System.Drawing.Color.Transparent;
			this.flpClips.Location = new System.Drawing.Point(0, 0);
			this.flpClips.Name = "flpClips";
			this.flpClips.Padding = new System.Windows.Forms.Padding(10, 36, 10, 6);
			this.flpClips.Size = new System.Drawing.Size(848, 470);
			this.flpClips.TabIndex = 5;
			// 
			// translucentLayer
			// 
			this.translucentLayer.BackColor = System.Drawing.Color.Gray;
			this.translucentLayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.translucentLayer.Location = new System.Drawing.Point(0, 28);
			this.translucentLayer.Name = "translucentLayer";
			this.translucentLayer.Size = new System.Drawing.Size(848, 442);
			this.translucentLayer.TabIndex = 6;
			this.translucentLayer.Visible = false;
			// 
			// btnTip
			// 
			this.btnTip.BackColor = System.Drawing.Color.Transparent;
			this.btnTip.BackgroundImage = CloudClipApplication.Properties.Resources.hlep_button_icon;
			this.btnTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnTip.Location = new System.Drawing.Point(800, 420);
			this.btnTip.Name = "btnTip";
			this.btnTip.Size = new System.Drawing.Size(40, 40);
			this.btnTip.TabIndex = 0;
			this.btnTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// clipsEmptyView
			// 
			this.clipsEmptyView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clipsEmptyView.BackColor = System.Drawing.Color.Transparent;
			this.clipsEmptyView.Location = new System.Drawing.Point(0, 0);
			this.clipsEmptyView.Name = "clipsEmptyView";
			this.clipsEmptyView.Size = new System.Drawing.Size(848, 470);
			this.clipsEmptyView.TabIndex = 0;
			// 
			// FrmClips
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
			this.ClientSize = new System.Drawing.Size(848, 470);
			this.Controls.Add(this.translucentLayer);
			this.Controls.Add(this.btnTip);
			this.Controls.Add(this.pnlToolTip);
			this.Controls.Add(this.flpClips);
			this.Controls.Add(this.clipsEmptyView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(1, 0);
			this.Name = "FrmClips";
			this.Text = "frmClip";
			this.pnlToolTip.ResumeLayout(false);
			this.pnlToolTip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
