/*
 * Shows a modal editor for one event rule: the window to match, the orientation and stylus
 * conditions, the actions to run, and the sound file. The constructor turns the incoming masks
 * into checkbox states. After Apply returns DialogResult.OK, the caller reads the application and
 * sound text fields directly and rebuilds the masks with getOrientationMask and getEventMask.
 * Choosing the learn row starts a learning mode through DeviceEventProcessor.learning and a
 * SensorInfo.stylusChanged subscription. While it runs, the tabs and Apply are disabled, and the
 * next stylus insertion copies the foreground window's class name into the application field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LorvoRix
{
	/// <summary>
	/// Configuration_Events_Modify の概要の説明です。
	/// </summary>
	internal class Configuration_Events_Modify : System.Windows.Forms.Form
	{
		/// <summary>
		///  必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem cancelButton;
		private System.Windows.Forms.MenuItem applyButton;
		internal System.Windows.Forms.CheckBox option_Rotate;
		internal System.Windows.Forms.CheckBox option_Sound;
		internal System.Windows.Forms.CheckBox option_Vibrate;
		internal System.Windows.Forms.CheckBox option_Suspend;
		internal System.Windows.Forms.CheckBox option_ScreenOff;
		internal System.Windows.Forms.CheckBox option_Lock;
		/// <summary>
		/// Disabled as a whole while learning, so no tab can be edited until the stylus is inserted
		/// or Cancel is pressed.
		/// </summary>
		private System.Windows.Forms.TabControl eventConfiguration;
		private System.Windows.Forms.TabPage applicationChooser;
		private System.Windows.Forms.TabPage orientationChooser;
		internal System.Windows.Forms.CheckBox orientation_ReverseLandscape;
		internal System.Windows.Forms.CheckBox orientation_Landscape;
		internal System.Windows.Forms.CheckBox orientation_Portrait;
		private System.Windows.Forms.TabPage eventsChooser;
		internal System.Windows.Forms.CheckBox orientation_ReversePortrait;
		internal System.Windows.Forms.CheckBox orientation_FaceUp;
		internal System.Windows.Forms.CheckBox orientation_FaceDown;
		internal System.Windows.Forms.TextBox application;
		private System.Windows.Forms.ListView ApplicationChoiceList;
		private System.Windows.Forms.ColumnHeader applicationName;
		private System.Windows.Forms.ColumnHeader applicationClass;
		private System.Windows.Forms.TabPage stylusChooser;
		internal System.Windows.Forms.CheckBox option_StylusOut;
		internal System.Windows.Forms.CheckBox option_StylusIn;
		private System.Windows.Forms.Label orientation_Label;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label stylus_Label;

		private System.Windows.Forms.Label events_Label;
		internal System.Windows.Forms.CheckBox orientation_Any;
		/// <summary>
		/// Enabled only while option_Sound is checked; it starts disabled in the designer.
		/// </summary>
		private System.Windows.Forms.TabPage soundChooser;
		private System.Windows.Forms.Label soundFile_Label;
		private System.Windows.Forms.Label sound_Label;
		private System.Windows.Forms.Button soundFile_SetDefault;
		private System.Windows.Forms.Button soundFile_FindButton;
		internal System.Windows.Forms.TextBox soundFile;
		/// <summary>
		/// Keeps the exact delegate added to SensorInfo.stylusChanged, so the same instance can be
		/// removed when learning ends.
		/// </summary>
		private SensorInfo.StylusChanged learningDetector;
		
		
		/// <summary>
		/// 使用されているリソースに後始末をします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディットで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.cancelButton = new System.Windows.Forms.MenuItem();
			this.applyButton = new System.Windows.Forms.MenuItem();
			this.option_Rotate = new System.Windows.Forms.CheckBox();
			this.option_Sound = new System.Windows.Forms.CheckBox();
			this.option_Vibrate = new System.Windows.Forms.CheckBox();
			this.option_Suspend = new System.Windows.Forms.CheckBox();
			this.option_ScreenOff = new System.Windows.Forms.CheckBox();
			this.option_Lock = new System.Windows.Forms.CheckBox();
			this.application = new System.Windows.Forms.TextBox();
			this.eventConfiguration = new System.Windows.Forms.TabControl();
			this.applicationChooser = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.ApplicationChoiceList = new System.Windows.Forms.ListView();
			this.applicationName = new System.Windows.Forms.ColumnHeader();
			this.applicationClass = new System.Windows.Forms.ColumnHeader();
			this.orientationChooser = new System.Windows.Forms.TabPage();
			this.orientation_Any = new System.Windows.Forms.CheckBox();
			this.orientation_Label = new System.Windows.Forms.Label();
			this.orientation_ReversePortrait = new System.Windows.Forms.CheckBox();
			this.orientation_FaceUp = new System.Windows.Forms.CheckBox();
			this.orientation_FaceDown = new System.Windows.Forms.CheckBox();
			this.orientation_ReverseLandscape = new System.Windows.Forms.CheckBox();
			this.orientation_Landscape = new System.Windows.Forms.CheckBox();
			this.orientation_Portrait = new System.Windows.Forms.CheckBox();
			this.stylusChooser = new System.Windows.Forms.TabPage();
			this.stylus_Label = new System.Windows.Forms.Label();
			this.option_StylusOut = new System.Windows.Forms.CheckBox();
			this.option_StylusIn = new System.Windows.Forms.CheckBox();
			this.eventsChooser = new System.Windows.Forms.TabPage();
			this.events_Label = new System.Windows.Forms.Label();
			this.soundChooser = new System.Windows.Forms.TabPage();
			this.soundFile_SetDefault = new System.Windows.Forms.Button();
			this.soundFile_FindButton = new System.Windows.Forms.Button();
			this.soundFile_Label = new System.Windows.Forms.Label();
			this.sound_Label = new System.Windows.Forms.Label();
			this.soundFile = new System.Windows.Forms.TextBox();
			this.eventConfiguration.SuspendLayout();
			this.applicationChooser.SuspendLayout();
			this.orientationChooser.SuspendLayout();
			this.stylusChooser.SuspendLayout();
			this.eventsChooser.SuspendLayout();
			this.soundChooser.SuspendLayout();

			this.SuspendLayout();

			// Menu
			this.mainMenu1.MenuItems.Add(this.cancelButton);
			this.mainMenu1.MenuItems.Add(this.applyButton);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			this.applyButton.Text = "Apply";
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// option_Rotate
			// 
			this.option_Rotate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_Rotate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_Rotate.Location = new System.Drawing.Point(7, 37);
			this.option_Rotate.Name = "option_Rotate";
			this.option_Rotate.Size = new System.Drawing.Size(466, 32);
			this.option_Rotate.TabIndex = 12;
			this.option_Rotate.Tag = "1";
			this.option_Rotate.Text = "Rotate Screen";

			// 
			// option_Sound
			// 
			this.option_Sound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_Sound.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_Sound.Location = new System.Drawing.Point(7, 75);
			this.option_Sound.Name = "option_Sound";
			this.option_Sound.Size = new System.Drawing.Size(466, 32);
			this.option_Sound.TabIndex = 13;
			this.option_Sound.Tag = "2";
			this.option_Sound.Text = "Play Alert Sound";
			this.option_Sound.CheckStateChanged += new System.EventHandler(this.option_Sound_CheckStateChanged);
			// 
			// option_Vibrate
			// 
			this.option_Vibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_Vibrate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_Vibrate.Location = new System.Drawing.Point(7, 113);
			this.option_Vibrate.Name = "option_Vibrate";
			this.option_Vibrate.Size = new System.Drawing.Size(466, 32);
			this.option_Vibrate.TabIndex = 14;
			this.option_Vibrate.Tag = "4";
			this.option_Vibrate.Text = "Vibrate";
			// 
			// option_Suspend
			// 
			this.option_Suspend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_Suspend.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_Suspend.Location = new System.Drawing.Point(7, 227);
			this.option_Suspend.Name = "option_Suspend";
			this.option_Suspend.Size = new System.Drawing.Size(466, 32);
			this.option_Suspend.TabIndex = 17;
			this.option_Suspend.Tag = "8";
			this.option_Suspend.Text = "Suspend Device";
			// 
			// option_ScreenOff
			// 
			this.option_ScreenOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_ScreenOff.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_ScreenOff.Location = new System.Drawing.Point(7, 189);
			this.option_ScreenOff.Name = "option_ScreenOff";
			this.option_ScreenOff.Size = new System.Drawing.Size(466, 32);
			this.option_ScreenOff.TabIndex = 16;
			this.option_ScreenOff.Tag = "16";
			this.option_ScreenOff.Text = "Turn Screen Off";
			// 
			// option_Lock
			// 
			this.option_Lock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_Lock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_Lock.Location = new System.Drawing.Point(7, 151);
			this.option_Lock.Name = "option_Lock";
			this.option_Lock.Size = new System.Drawing.Size(466, 32);
			this.option_Lock.TabIndex = 15;
			this.option_Lock.Tag = "32";
			this.option_Lock.Text = "Activate Key Lock";
			// 
			// application
			// 
			this.application.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.application.BackColor = System.Drawing.SystemColors.ControlLight;
			this.application.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.application.ForeColor = System.Drawing.SystemColors.ControlText;
			this.application.Location = new System.Drawing.Point(7, 37);
			this.application.Name = "application";
			this.application.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.application.Size = new System.Drawing.Size(466, 38);
			this.application.TabIndex = 1;
			// 
			// eventConfiguration
			// 
			this.eventConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.eventConfiguration.Controls.Add(this.applicationChooser);
			this.eventConfiguration.Controls.Add(this.orientationChooser);
			this.eventConfiguration.Controls.Add(this.stylusChooser);
			this.eventConfiguration.Controls.Add(this.eventsChooser);
			this.eventConfiguration.Controls.Add(this.soundChooser);
			this.eventConfiguration.Dock = System.Windows.Forms.DockStyle.None;
			this.eventConfiguration.Location = new System.Drawing.Point(0, 0);
			this.eventConfiguration.Name = "eventConfiguration";
			this.eventConfiguration.SelectedIndex = 0;
			this.eventConfiguration.Size = new System.Drawing.Size(480, 538);
			this.eventConfiguration.TabIndex = 0;
			// 
			// applicationChooser
			// 
			this.applicationChooser.Controls.Add(this.label1);
			this.applicationChooser.Controls.Add(this.application);
			this.applicationChooser.Controls.Add(this.ApplicationChoiceList);
			this.applicationChooser.Location = new System.Drawing.Point(0, 0);
			this.applicationChooser.Name = "applicationChooser";
			this.applicationChooser.Size = new System.Drawing.Size(480, 494);
			this.applicationChooser.Text = "Application";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(7, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(466, 30);
			this.label1.Text = "When the following is focused...";
			// 
			// ApplicationChoiceList
			// 
			this.ApplicationChoiceList.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.ApplicationChoiceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.ApplicationChoiceList.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ApplicationChoiceList.Columns.Add(this.applicationName);
			this.ApplicationChoiceList.Columns.Add(this.applicationClass);
			this.ApplicationChoiceList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.ApplicationChoiceList.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ApplicationChoiceList.FullRowSelect = true;
			this.ApplicationChoiceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			System.Windows.Forms.ListViewItem listItem1 = new System.Windows.Forms.ListViewItem();
			listItem1.ForeColor = System.Drawing.SystemColors.Highlight;
			listItem1.Text = "> Learn Window Class";
			listItem1.SubItems.Add("<learn>");
			System.Windows.Forms.ListViewItem listItem2 = new System.Windows.Forms.ListViewItem();
			listItem2.ForeColor = System.Drawing.SystemColors.Highlight;
			listItem2.Text = "> Any Window Class";
			listItem2.SubItems.Add("<any>");
			this.ApplicationChoiceList.Items.Add(listItem1);
			this.ApplicationChoiceList.Items.Add(listItem2);
			this.ApplicationChoiceList.Location = new System.Drawing.Point(7, 81);
			this.ApplicationChoiceList.Name = "ApplicationChoiceList";
			this.ApplicationChoiceList.Size = new System.Drawing.Size(466, 406);
			this.ApplicationChoiceList.TabIndex = 2;
			this.ApplicationChoiceList.View = System.Windows.Forms.View.Details;
			this.ApplicationChoiceList.ItemActivate += new System.EventHandler(this.ApplicationChoiceList_ItemActivate);
			// 
			// applicationName
			// 
			this.applicationName.Text = "Name";
			this.applicationName.Width = 300;
			// 
			// applicationClass
			// 
			this.applicationClass.Text = "Class";
			this.applicationClass.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.applicationClass.Width = 0;
			// 
			// orientationChooser
			// 
			this.orientationChooser.Controls.Add(this.orientation_Any);
			this.orientationChooser.Controls.Add(this.orientation_Label);
			this.orientationChooser.Controls.Add(this.orientation_ReversePortrait);
			this.orientationChooser.Controls.Add(this.orientation_FaceUp);
			this.orientationChooser.Controls.Add(this.orientation_FaceDown);
			this.orientationChooser.Controls.Add(this.orientation_ReverseLandscape);
			this.orientationChooser.Controls.Add(this.orientation_Landscape);
			this.orientationChooser.Controls.Add(this.orientation_Portrait);
			this.orientationChooser.Location = new System.Drawing.Point(0, 0);
			this.orientationChooser.Name = "orientationChooser";
			this.orientationChooser.Size = new System.Drawing.Size(472, 500);
			this.orientationChooser.Text = "Orientation";
			// 
			// orientation_Any
			// 
			this.orientation_Any.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_Any.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_Any.Location = new System.Drawing.Point(7, 37);
			this.orientation_Any.Name = "orientation_Any";
			this.orientation_Any.Size = new System.Drawing.Size(458, 32);
			this.orientation_Any.TabIndex = 3;
			this.orientation_Any.Tag = "16";
			this.orientation_Any.Text = "Anything";
			this.orientation_Any.CheckStateChanged += new System.EventHandler(this.orientation_Any_CheckStateChanged);
			// 
			// orientation_Label
			// 
			this.orientation_Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.orientation_Label.Location = new System.Drawing.Point(7, 4);
			this.orientation_Label.Name = "orientation_Label";
			this.orientation_Label.Size = new System.Drawing.Size(466, 30);
			this.orientation_Label.Text = "And the device orientation is...";
			// 
			// orientation_ReversePortrait
			// 
			this.orientation_ReversePortrait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_ReversePortrait.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_ReversePortrait.Location = new System.Drawing.Point(7, 189);
			this.orientation_ReversePortrait.Name = "orientation_ReversePortrait";
			this.orientation_ReversePortrait.Size = new System.Drawing.Size(458, 32);
			this.orientation_ReversePortrait.TabIndex = 7;
			this.orientation_ReversePortrait.Tag = "4";
			this.orientation_ReversePortrait.Text = "Reverse-Portrait";
			// 
			// orientation_FaceUp
			// 
			this.orientation_FaceUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_FaceUp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_FaceUp.Location = new System.Drawing.Point(7, 265);
			this.orientation_FaceUp.Name = "orientation_FaceUp";
			this.orientation_FaceUp.Size = new System.Drawing.Size(458, 32);
			this.orientation_FaceUp.TabIndex = 9;
			this.orientation_FaceUp.Tag = "16";
			this.orientation_FaceUp.Text = "Face-Up";
			// 
			// orientation_FaceDown
			// 
			this.orientation_FaceDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_FaceDown.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_FaceDown.Location = new System.Drawing.Point(7, 227);
			this.orientation_FaceDown.Name = "orientation_FaceDown";
			this.orientation_FaceDown.Size = new System.Drawing.Size(458, 32);
			this.orientation_FaceDown.TabIndex = 8;
			this.orientation_FaceDown.Tag = "32";
			this.orientation_FaceDown.Text = "Face-Down";
			// 
			// orientation_ReverseLandscape
			// 
			this.orientation_ReverseLandscape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_ReverseLandscape.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_ReverseLandscape.Location = new System.Drawing.Point(7, 151);
			this.orientation_ReverseLandscape.Name = "orientation_ReverseLandscape";
			this.orientation_ReverseLandscape.Size = new System.Drawing.Size(458, 32);
			this.orientation_ReverseLandscape.TabIndex = 6;
			this.orientation_ReverseLandscape.Tag = "8";
			this.orientation_ReverseLandscape.Text = "Reverse-Landscape";
			// 
			// orientation_Landscape
			// 
			this.orientation_Landscape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_Landscape.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_Landscape.Location = new System.Drawing.Point(7, 113);
			this.orientation_Landscape.Name = "orientation_Landscape";
			this.orientation_Landscape.Size = new System.Drawing.Size(458, 32);
			this.orientation_Landscape.TabIndex = 5;
			this.orientation_Landscape.Tag = "16";
			this.orientation_Landscape.Text = "Landscape";
			// 
			// orientation_Portrait
			// 
			this.orientation_Portrait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.orientation_Portrait.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.orientation_Portrait.Location = new System.Drawing.Point(7, 75);
			this.orientation_Portrait.Name = "orientation_Portrait";
			this.orientation_Portrait.Size = new System.Drawing.Size(458, 32);
			this.orientation_Portrait.TabIndex = 4;
			this.orientation_Portrait.Tag = "32";
			this.orientation_Portrait.Text = "Portrait";
			// 
			// stylusChooser
			// 
			this.stylusChooser.Controls.Add(this.stylus_Label);
			this.stylusChooser.Controls.Add(this.option_StylusOut);
			this.stylusChooser.Controls.Add(this.option_StylusIn);
			this.stylusChooser.Location = new System.Drawing.Point(0, 0);
			this.stylusChooser.Name = "stylusChooser";
			this.stylusChooser.Size = new System.Drawing.Size(472, 500);
			this.stylusChooser.Text = "Stylus";
			// 
			// stylus_Label
			// 
			this.stylus_Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.stylus_Label.Location = new System.Drawing.Point(7, 4);
			this.stylus_Label.Name = "stylus_Label";
			this.stylus_Label.Size = new System.Drawing.Size(466, 30);
			this.stylus_Label.Text = "And the stylus is...";
			// 
			// option_StylusOut
			// 
			this.option_StylusOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_StylusOut.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_StylusOut.Location = new System.Drawing.Point(7, 75);
			this.option_StylusOut.Name = "option_StylusOut";
			this.option_StylusOut.Size = new System.Drawing.Size(458, 32);
			this.option_StylusOut.TabIndex = 11;
			this.option_StylusOut.Tag = "2048";
			this.option_StylusOut.Text = "Removed from the device";
			// 
			// option_StylusIn
			// 
			this.option_StylusIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.option_StylusIn.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.option_StylusIn.Location = new System.Drawing.Point(7, 37);
			this.option_StylusIn.Name = "option_StylusIn";
			this.option_StylusIn.Size = new System.Drawing.Size(458, 32);
			this.option_StylusIn.TabIndex = 10;
			this.option_StylusIn.Tag = "1024";
			this.option_StylusIn.Text = "Inserted in the device";
			// 
			// eventsChooser
			// 
			this.eventsChooser.Controls.Add(this.events_Label);
			this.eventsChooser.Controls.Add(this.option_Rotate);
			this.eventsChooser.Controls.Add(this.option_Sound);
			this.eventsChooser.Controls.Add(this.option_Vibrate);
			this.eventsChooser.Controls.Add(this.option_Suspend);
			this.eventsChooser.Controls.Add(this.option_ScreenOff);
			this.eventsChooser.Controls.Add(this.option_Lock);
			this.eventsChooser.Location = new System.Drawing.Point(0, 0);
			this.eventsChooser.Name = "eventsChooser";
			this.eventsChooser.Size = new System.Drawing.Size(480, 494);
			this.eventsChooser.Text = "Events";
			// 
			// events_Label
			// 
			this.events_Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.events_Label.Location = new System.Drawing.Point(7, 4);
			this.events_Label.Name = "events_Label";
			this.events_Label.Size = new System.Drawing.Size(466, 30);
			this.events_Label.Text = "Then...";
			// 
			// soundChooser
			// 
			this.soundChooser.Controls.Add(this.soundFile_SetDefault);
			this.soundChooser.Controls.Add(this.soundFile_FindButton);
			this.soundChooser.Controls.Add(this.soundFile_Label);
			this.soundChooser.Controls.Add(this.sound_Label);
			this.soundChooser.Controls.Add(this.soundFile);
			this.soundChooser.Enabled = false;
			this.soundChooser.Location = new System.Drawing.Point(0, 0);
			this.soundChooser.Name = "soundChooser";
			this.soundChooser.Size = new System.Drawing.Size(472, 500);
			this.soundChooser.Text = "Sound";
			// 
			// soundFile_SetDefault
			// 
			this.soundFile_SetDefault.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.soundFile_SetDefault.Location = new System.Drawing.Point(329, 120);
			this.soundFile_SetDefault.Name = "soundFile_SetDefault";
			this.soundFile_SetDefault.Size = new System.Drawing.Size(144, 38);
			this.soundFile_SetDefault.TabIndex = 5;
			this.soundFile_SetDefault.Text = "Default";
			this.soundFile_SetDefault.Click += new System.EventHandler(this.soundFile_SetDefault_Click);
			// 
			// soundFile_FindButton
			// 
			this.soundFile_FindButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.soundFile_FindButton.Location = new System.Drawing.Point(7, 120);
			this.soundFile_FindButton.Name = "soundFile_FindButton";
			this.soundFile_FindButton.Size = new System.Drawing.Size(144, 38);
			this.soundFile_FindButton.TabIndex = 4;
			this.soundFile_FindButton.Text = "Find...";
			this.soundFile_FindButton.Click += new System.EventHandler(this.soundFile_FindButton_Click);
			// 
			// soundFile_Label
			// 
			this.soundFile_Label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.soundFile_Label.Location = new System.Drawing.Point(7, 43);
			this.soundFile_Label.Name = "soundFile_Label";
			this.soundFile_Label.Size = new System.Drawing.Size(466, 30);
			this.soundFile_Label.Text = "Play the following sound...";
			// 
			// sound_Label
			// 
			this.sound_Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.sound_Label.Location = new System.Drawing.Point(7, 4);
			this.sound_Label.Name = "sound_Label";
			this.sound_Label.Size = new System.Drawing.Size(466, 30);
			this.sound_Label.Text = "If a sound should be played...";
			// 
			// soundFile
			// 
			this.soundFile.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.soundFile.Location = new System.Drawing.Point(7, 76);
			this.soundFile.Name = "soundFile";
			this.soundFile.Size = new System.Drawing.Size(466, 38);
			this.soundFile.TabIndex = 0;
			// 
			// Configuration_Events_Modify
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.ControlBox = false;
			this.Controls.Add(this.eventConfiguration);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Configuration_Events_Modify";
			this.Text = "Modify Event";
			this.Resize += new System.EventHandler(this.Options_ModifyEvent_Resize);
			
			this.eventConfiguration.ResumeLayout(false);
			this.applicationChooser.ResumeLayout(false);
			this.orientationChooser.ResumeLayout(false);
			this.stylusChooser.ResumeLayout(false);
			this.eventsChooser.ResumeLayout(false);
			this.soundChooser.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stylus states arrive in OrientationMask alongside the orientations and are decoded from
		/// it too. orientation_Any is never restored from the mask, and setting the individual
		/// boxes does not change it. Checking option_Sound here raises its handler, which enables
		/// the Sound tab without touching the file text set just before.
		/// </summary>
		internal Configuration_Events_Modify(string Application, int OrientationMask, int EventMask, string SoundFile)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.application.Text = Application;
			this.soundFile.Text = SoundFile;

	 		if ((OrientationMask & (int)SensorInfo.Orientations.Portrait) > 0)
				this.orientation_Portrait.Checked = true;
			if ((OrientationMask & (int)SensorInfo.Orientations.Landscape) > 0)
				this.orientation_Landscape.Checked = true;
			if ((OrientationMask & (int)SensorInfo.Orientations.Reverse_Portrait) > 0)
				this.orientation_ReversePortrait.Checked = true;
			if ((OrientationMask & (int)SensorInfo.Orientations.Reverse_Landscape) > 0)
				this.orientation_ReverseLandscape.Checked = true;
			if ((OrientationMask & (int)SensorInfo.Orientations.Face_Down) > 0)
				this.orientation_FaceDown.Checked = true;
			if ((OrientationMask & (int)SensorInfo.Orientations.Face_Up) > 0)
				this.orientation_FaceUp.Checked = true;

			if ((OrientationMask & (int)SensorInfo.StylusStates.Stylus_In) > 0)
				this.option_StylusIn.Checked = true;
			if ((OrientationMask & (int)SensorInfo.StylusStates.Stylus_Out) > 0)
				this.option_StylusOut.Checked = true;

			if ((EventMask & (int)DeviceEventProcessor.PossibleEvents.Rotate) > 0)
				this.option_Rotate.Checked = true;
			if ((EventMask & (int)DeviceEventProcessor.PossibleEvents.Sound) > 0)
				this.option_Sound.Checked = true;
			if ((EventMask & (int)DeviceEventProcessor.PossibleEvents.Vibrate) > 0)
				this.option_Vibrate.Checked = true;
			if ((EventMask & (int)DeviceEventProcessor.PossibleEvents.Suspend) > 0)
				this.option_Suspend.Checked = true;
			if ((EventMask & (int)DeviceEventProcessor.PossibleEvents.ScreenOff) > 0)
				this.option_ScreenOff.Checked = true;
			if ((EventMask & (int)DeviceEventProcessor.PossibleEvents.Lock) > 0)
				this.option_Lock.Checked = true;

			// Application rows are appended after the two designer rows, so the learn and any
			// entries stay at the top.
			loadApplicationList();
		} //end


		/// <summary>
		/// Each row shows the Title, and its Detail goes into the zero-width second column.
		/// ApplicationChoiceList_ItemActivate copies that Detail into the application field.
		/// </summary>
		private void loadApplicationList()
		{
			foreach (Applications.Application item in Applications.ApplicationList)
			{	
				string[] subitem = new String[2];
				subitem[0] = item.Title;
				subitem[1] = item.Detail;
				ListViewItem itemEntry = new ListViewItem(subitem);
				this.ApplicationChoiceList.Items.Add(itemEntry);
			}
		}// end

		
		/// <summary>
		/// Addition acts as a bitwise OR only while every PossibleEvents value has its own bit. For
		/// example, if Rotate and Vibrate are checked, the result is Rotate + Vibrate. If nothing
		/// is checked, the result is 0.
		/// </summary>
		internal int getEventMask()
		{
			int mask = 0;
			mask = mask + (this.option_Rotate.Checked ? (int)DeviceEventProcessor.PossibleEvents.Rotate : 0);
			mask = mask + (this.option_Sound.Checked ? (int)DeviceEventProcessor.PossibleEvents.Sound : 0);
			mask = mask + (this.option_Vibrate.Checked ? (int)DeviceEventProcessor.PossibleEvents.Vibrate : 0);
			mask = mask + (this.option_Suspend.Checked ? (int)DeviceEventProcessor.PossibleEvents.Suspend : 0);
			mask = mask + (this.option_ScreenOff.Checked ? (int)DeviceEventProcessor.PossibleEvents.ScreenOff : 0);
			mask = mask + (this.option_Lock.Checked ? (int)DeviceEventProcessor.PossibleEvents.Lock : 0);

			return mask;
		} //end

		/// <summary>
		/// Builds the same combined mask the constructor reads, with the stylus flags added to the
		/// orientation flags. orientation_Any adds nothing itself, only through the six boxes it
		/// sets.
		/// </summary>
		internal int getOrientationMask()
		{
			int orientation = 0;
			
			// Portrait Orientation
			orientation = orientation + (this.orientation_Portrait.Checked ? (int)SensorInfo.Orientations.Portrait : 0);
			// Landscape Orientation
			orientation = orientation + (this.orientation_Landscape.Checked ? (int)SensorInfo.Orientations.Landscape : 0);
			// Reverse-Portrait Orientation
			orientation = orientation + (this.orientation_ReversePortrait.Checked ? (int)SensorInfo.Orientations.Reverse_Portrait : 0);
			// Reverse-Landscape Orientation
			orientation = orientation + (this.orientation_ReverseLandscape.Checked ? (int)SensorInfo.Orientations.Reverse_Landscape : 0);
			// Face-Down Orientation
			orientation = orientation + (this.orientation_FaceDown.Checked ? (int)SensorInfo.Orientations.Face_Down : 0);
			// Face-Up Orientation
			orientation = orientation + (this.orientation_FaceUp.Checked ? (int)SensorInfo.Orientations.Face_Up : 0);
			// Stylus In
			orientation = orientation + (this.option_StylusIn.Checked ? (int)SensorInfo.StylusStates.Stylus_In : 0);
			// Stylus Out
			orientation = orientation + (this.option_StylusOut.Checked ? (int)SensorInfo.StylusStates.Stylus_Out : 0);

			return orientation;
		} //end
		
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// During learning, the first Cancel only ends learning and restores the controls. A
			// second Cancel closes the dialog.
			if (DeviceEventProcessor.learning)
			  toggleControlAvailability(DeviceEventProcessor.learning = false);
			else
			  this.DialogResult = DialogResult.Cancel;
		} //end
		
		private void applyButton_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form; the caller then reads the fields and
			// mask getters.
			this.DialogResult = DialogResult.OK;
		} //end
		
		private void ApplicationChoiceList_ItemActivate(object sender, System.EventArgs e)
		{
			if (this.ApplicationChoiceList.SelectedIndices.Count > 0)
			{
				// The decision uses the second column, not the visible title. An application whose
				// Detail equals one of the two markers would be handled as that marker.
				string item = ApplicationChoiceList.Items[ApplicationChoiceList.SelectedIndices[0]].SubItems[1].Text;

				switch (item)
				{
					case "<any>":
						// A single asterisk is what the application field holds for the any-window
						// choice.
						this.application.Text = "*";
						break;
				  case "<learn>":
						toggleControlAvailability(DeviceEventProcessor.learning = true);
						break;
					default:
						this.application.Text = item;
						break;
				}
			}
		}//end
		
		private void SensorInfo_stylusChanged(object sender, SensorInfo.StylusStates state)
		{
			// Only insertion ends learning; a Stylus_Out notification is ignored, and the form
			// keeps waiting.
			if (state == SensorInfo.StylusStates.Stylus_In)
				try 
				{
					// If reading the class name throws, the exception is swallowed, the field
					// keeps its old text, and learning still ends in finally.
					this.application.Text = Applications.getForegroundWindowClassName();
				}
				catch {}
				finally
				{
					toggleControlAvailability(DeviceEventProcessor.learning = false);
				}
		}//end
		
		private void Options_ModifyEvent_Resize(object sender, System.EventArgs e)
		{
			// Fills the remaining width with the name column. For example, with a 480-pixel screen
			// and the hidden class column at 0, the width is 480 - 2 - 16 - 0 - 26 = 436.
			ApplicationChoiceList.Columns[0].Width = Screen.PrimaryScreen.Bounds.Width - 2 - 16 - ApplicationChoiceList.Columns[1].Width - 26;
		}
		
		private void orientation_Any_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The six orientation boxes copy the state of Anything, so unchecking it clears all of
			// them. The stylus boxes are not touched.
			orientation_FaceDown.Checked =
				orientation_FaceUp.Checked =
				orientation_Landscape.Checked =
				orientation_Portrait.Checked =
				orientation_ReverseLandscape.Checked =
				orientation_ReversePortrait.Checked =
				this.orientation_Any.Checked;
		}
		
		/// <summary>
		/// Pass true to enter learning and false to leave it. Callers assign
		/// DeviceEventProcessor.learning inside the argument, so the flag and the controls change
		/// together.
		/// </summary>
		private void toggleControlAvailability(bool setting)
		{
			this.eventConfiguration.Enabled =
				this.applyButton.Enabled = !setting;
			
			if (!setting)
			{
				// This removes the same delegate added on entry. The form is then shown again.
				SensorInfo.stylusChanged -= learningDetector;
				this.Show();
			}
			else
			{
				// A fresh delegate is created on each entry and stored, so the matching removal
				// can find it.
				learningDetector = new SensorInfo.StylusChanged(SensorInfo_stylusChanged);
				SensorInfo.stylusChanged += learningDetector;
			}
		}
		
		private void soundFile_SetDefault_Click(object sender, System.EventArgs e)
		{
			this.soundFile.Text = "\\windows\\default.wav";
		}
		
		private void soundFile_FindButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog browser = new OpenFileDialog ();
			
			// Only .wav files are offered. If the dialog is cancelled, the current text is left
			// unchanged.
			browser.Filter = "Sound Files|*.wav";
			
			if (browser.ShowDialog() == DialogResult.OK)
				this.soundFile.Text = browser.FileName;

			browser.Dispose();
		}
		
		private void option_Sound_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The assignment inside the condition sets the Sound tab's Enabled to the checkbox
			// state. The file path is cleared only when sound is turned off.
			if (!(soundChooser.Enabled = option_Sound.Checked))
				this.soundFile.Text = "";
		}
	}
}
