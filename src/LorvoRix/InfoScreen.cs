/*
 * Shows the live orientation and stylus state and holds the main menu. The constructor subscribes
 * to SensorInfo's static vectorsChanged and stylusChanged events. Each handler writes the new
 * value to its label and then has DeviceEventProcessor process the matching events. The Options
 * items open the events and general configuration forms modally and dispose them afterwards. When
 * Options.hideOnLoad is set, a one-shot Paint handler minimises the window. Dispose puts the
 * screen back to Angle0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation;

namespace LorvoRix
{
	public class InfoScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu_Container;
		private System.Windows.Forms.MenuItem minimise_MenuItem;
		private System.Windows.Forms.MenuItem mainMenu;
		private System.Windows.Forms.MenuItem options_Menu;
		private System.Windows.Forms.MenuItem about_MenuItem;
		private System.Windows.Forms.MenuItem seperator1;
		private System.Windows.Forms.MenuItem exit_MenuItem;
		private System.Windows.Forms.Label orientation_Title;
		private System.Windows.Forms.Label orientation_Display;
		private System.Windows.Forms.MenuItem options_General_MenuItem;
		private System.Windows.Forms.MenuItem options_Events_MenuItem;
		private System.Windows.Forms.Label stylus_Display;
		private System.Windows.Forms.Label stylus_Title;
		private System.Windows.Forms.Label information_Display;
		private System.Windows.Forms.Label information_Title;
		/// <summary>
		/// Kept in a field so the same delegate instance can be removed from Paint after its first
		/// run.
		/// </summary>
		private System.Windows.Forms.PaintEventHandler hideOnLoad;
		public InfoScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SensorInfo.vectorsChanged += new SensorInfo.VectorsChanged (SensorInfo_vectorsChanged);
			SensorInfo.stylusChanged += new SensorInfo.StylusChanged (SensorInfo_stylusChanged);

			if ( Options.hideOnLoad )
			{
				hideOnLoad = new PaintEventHandler( hideOnLoad_Handler );
				this.Paint += hideOnLoad;
			}
		}

		#region Hide On Load
		/// <summary>
		/// Native ShowWindow, where the value 6 passed below is the Windows SW_MINIMIZE command.
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

		private void hideOnLoad_Handler(object sender, PaintEventArgs e)
		{
			// Unhooking before the call makes this run only on the first paint, once the window
			// exists and has a handle.
			this.Paint -= hideOnLoad;
			ShowWindow( this.Handle, 6 );
		}
		#endregion
	
		private void SensorInfo_stylusChanged (object sender, SensorInfo.StylusStates state) 
		{		
			stylus_Display.Text = state.ToString();

			// Only the stylus events are processed here, while orientation changes go through the
			// handler below.
			DeviceEventProcessor.ProcessStylusEvents();
		}
		private void SensorInfo_vectorsChanged (object sender, SensorInfo.Orientations newOrientation) 
		{
			orientation_Display.Text = newOrientation.ToString();
			
			DeviceEventProcessor.ProcessOrientationEvents();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Returns the display to the default orientation on the way out. Any failure is
				// swallowed so that base disposal still runs.
				SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;
			}
			catch
			{}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu_Container = new System.Windows.Forms.MainMenu();
			this.minimise_MenuItem = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MenuItem();
			this.options_Menu = new System.Windows.Forms.MenuItem();
			this.options_Events_MenuItem = new System.Windows.Forms.MenuItem();
			this.options_General_MenuItem = new System.Windows.Forms.MenuItem();
			this.about_MenuItem = new System.Windows.Forms.MenuItem();
			this.seperator1 = new System.Windows.Forms.MenuItem();
			this.exit_MenuItem = new System.Windows.Forms.MenuItem();
			this.orientation_Title = new System.Windows.Forms.Label();
			this.orientation_Display = new System.Windows.Forms.Label();
			this.stylus_Display = new System.Windows.Forms.Label();
			this.stylus_Title = new System.Windows.Forms.Label();
			this.information_Display = new System.Windows.Forms.Label();
			this.information_Title = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu_Container
			// 
			this.mainMenu_Container.MenuItems.Add(this.minimise_MenuItem);
			this.mainMenu_Container.MenuItems.Add(this.mainMenu);
			// 
			// minimise_MenuItem
			// 
			this.minimise_MenuItem.Text = "Minimise";
			this.minimise_MenuItem.Click += new System.EventHandler(this.minimise_MenuItem_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.options_Menu);
			this.mainMenu.MenuItems.Add(this.about_MenuItem);
			this.mainMenu.MenuItems.Add(this.seperator1);
			this.mainMenu.MenuItems.Add(this.exit_MenuItem);
			this.mainMenu.Text = "Menu";
			// 
			// options_Menu
			// 
			this.options_Menu.MenuItems.Add(this.options_Events_MenuItem);
			this.options_Menu.MenuItems.Add(this.options_General_MenuItem);
			this.options_Menu.Text = "Options";
			// 
			// options_Events_MenuItem
			// 
			this.options_Events_MenuItem.Text = "Events";
			this.options_Events_MenuItem.Click += new System.EventHandler(this.options_Events_MenuItem_Click);
			// 
			// options_General_MenuItem
			// 
			this.options_General_MenuItem.Text = "General";
			this.options_General_MenuItem.Click += new System.EventHandler(this.options_General_MenuItem_Click);
			// 
			// about_MenuItem
			// 
			this.about_MenuItem.Text = "About";
			this.about_MenuItem.Click += new System.EventHandler(this.about_MenuItem_Click);
			// 
			// seperator1
			// 
			this.seperator1.Text = "-";
			// 
			// exit_MenuItem
			// 
			this.exit_MenuItem.Text = "Exit";
			this.exit_MenuItem.Click += new System.EventHandler(this.exit_MenuItem_Click);
			// 
			// orientation_Title
			// 
			this.orientation_Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.orientation_Title.ForeColor = System.Drawing.SystemColors.Highlight;
			this.orientation_Title.Location = new System.Drawing.Point(3, 3);
			this.orientation_Title.Name = "orientation_Title";
			this.orientation_Title.Size = new System.Drawing.Size(75, 15);
			this.orientation_Title.Text = "Orientation";
			// 
			// orientation_Display
			// 
			this.orientation_Display.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.orientation_Display.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.orientation_Display.Location = new System.Drawing.Point(84, 3);
			this.orientation_Display.Name = "orientation_Display";
			this.orientation_Display.Size = new System.Drawing.Size(153, 15);
			this.orientation_Display.Text = "<orientation>";
			this.orientation_Display.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// stylus_Display
			// 
			this.stylus_Display.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stylus_Display.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.stylus_Display.Location = new System.Drawing.Point(84, 18);
			this.stylus_Display.Name = "stylus_Display";
			this.stylus_Display.Size = new System.Drawing.Size(153, 15);
			this.stylus_Display.Text = "<stylus>";
			this.stylus_Display.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// stylus_Title
			// 
			this.stylus_Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.stylus_Title.ForeColor = System.Drawing.SystemColors.Highlight;
			this.stylus_Title.Location = new System.Drawing.Point(3, 18);
			this.stylus_Title.Name = "stylus_Title";
			this.stylus_Title.Size = new System.Drawing.Size(75, 15);
			this.stylus_Title.Text = "Stylus";
			// 
			// information_Display
			// 
			this.information_Display.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.information_Display.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.information_Display.Location = new System.Drawing.Point(84, 250);
			this.information_Display.Name = "information_Display";
			this.information_Display.Size = new System.Drawing.Size(153, 15);
			this.information_Display.Text = "gyrator@mail.example";
			this.information_Display.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// information_Title
			// 
			this.information_Title.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.information_Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.information_Title.ForeColor = System.Drawing.SystemColors.Highlight;
			this.information_Title.Location = new System.Drawing.Point(3, 250);
			this.information_Title.Name = "information_Title";
			this.information_Title.Size = new System.Drawing.Size(75, 15);
			this.information_Title.Text = "Contact";
			// 
			// InfoScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Desktop;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.information_Display);
			this.Controls.Add(this.information_Title);
			this.Controls.Add(this.stylus_Display);
			this.Controls.Add(this.stylus_Title);
			this.Controls.Add(this.orientation_Display);
			this.Controls.Add(this.orientation_Title);
			this.Menu = this.mainMenu_Container;
			this.Name = "InfoScreen";
			this.Text = "Gyrator 2";
			this.ResumeLayout(false);
		}
		#endregion
			
		private void minimise_MenuItem_Click(object sender, System.EventArgs e) 
		{
			ShowWindow( this.Handle, 6 );
		}

		private void exit_MenuItem_Click(object sender, System.EventArgs e) 
		{
			Application.Exit();
		}

		private void about_MenuItem_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Gyrator 2\r\n\r\nThe only screen rotation tool you need, now for ALL devices!\r\n\r\nVersion: "+Assembly.GetExecutingAssembly().GetName().Version, "About");
		}

		private void options_Events_MenuItem_Click(object sender, System.EventArgs e) 
		{
			Configuration_Events eventsOptions = new Configuration_Events();
			eventsOptions.ShowDialog();
			// Show brings this window back after the modal form closes. Dispose is called because
			// closing after ShowDialog does not dispose the form.
			this.Show();
			eventsOptions.Dispose();
		}

		private void options_General_MenuItem_Click(object sender, System.EventArgs e) 
		{
			Configuration_General generalOptions = new Configuration_General();
			generalOptions.ShowDialog();
			this.Show();
			generalOptions.Dispose();
		}
	}
}
