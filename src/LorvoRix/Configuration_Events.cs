/*
 * Edits the shared list of device events in a modal dialog. The constructor copies
 * DeviceEventProcessor.EventsList into ListView rows, and every later edit changes only those
 * rows' text. Apply turns the rows back into DeviceEvent objects, replaces EventsList and saves
 * it, while Cancel leaves the shared list untouched. The context menu's Popup handler sets enabled
 * and checked states from the current selection, and the handlers that read SelectedIndices[0]
 * depend on that.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorvoRix
{
	public class Configuration_Events : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ListView eventsList;
		private System.Windows.Forms.MenuItem cancelButton;
		private System.Windows.Forms.MenuItem applyButton;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem addEvent_MenuItem;
		private System.Windows.Forms.MenuItem editEvent_MenuItem;
		private System.Windows.Forms.MenuItem removeEvent_MenuItem;
		private System.Windows.Forms.ColumnHeader orientationMask;
		private System.Windows.Forms.ColumnHeader eventMask;
		private System.Windows.Forms.ColumnHeader applicationName;
		private System.Windows.Forms.MenuItem promote_MenuItem;
		private System.Windows.Forms.MenuItem demote_MenuItem;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ColumnHeader eventActivation;
		private System.Windows.Forms.MenuItem activationOrientation;
		private System.Windows.Forms.MenuItem activationStylus;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label instructions_Label;
		private System.Windows.Forms.ColumnHeader soundFile;

		public Configuration_Events()
		{			
			InitializeComponent();

			loadEvents();
		}
		
		private void loadEvents()
		{
			foreach ( DeviceEventProcessor.DeviceEvent dEvent in DeviceEventProcessor.EventsList )
			{
				// The column order here sets the index every other method uses: 0 application, 1
				// activation, 2 detection mask, 3 option mask, 4 sound file, with the masks held
				// as decimal text.
				string[] sEvent = {dEvent.Application, dEvent.Activation.ToString(), dEvent.DetectionMask.ToString(), dEvent.OptionMask.ToString(), dEvent.SoundFile};

				ListViewItem mainEvent = new ListViewItem(sEvent);

				eventsList.Items.Add( mainEvent );
			}
		}

		private void saveEvents()
		{
			ArrayList allEvents = new ArrayList();

			foreach ( ListViewItem listEvent in eventsList.Items )
			{
				// The constructor takes activation before application, so subitems 1 and 0 are
				// passed in swapped order. Mask text that is not an integer makes int.Parse throw
				// before EventsList is replaced.
				DeviceEventProcessor.DeviceEvent deviceEvent = new DeviceEventProcessor.DeviceEvent(int.Parse(listEvent.SubItems[1].Text), listEvent.SubItems[0].Text, int.Parse(listEvent.SubItems[2].Text), int.Parse(listEvent.SubItems[3].Text), listEvent.SubItems[4].Text);
				allEvents.Add( deviceEvent );
			}

			// The whole list is replaced, so the row order in the view becomes the stored event
			// order.
			DeviceEventProcessor.EventsList = allEvents;
			DeviceEventProcessor.saveEvents();

		}
		
		private void addEvent_MenuItem_Click(object sender, System.EventArgs e)
		{
			// When a row is selected, the new row is inserted at its index, which places it above
			// the selected row. All three masks start at "0".
			if ( eventsList.SelectedIndices.Count > 0 )
				eventsList.Items.Insert( eventsList.SelectedIndices[0], new ListViewItem( new string[] {"<NEW EVENT>", "0", "0", "0", ""} ) );
			else
				eventsList.Items.Add( new ListViewItem( new string[] {"<NEW EVENT>", "0", "0", "0", ""} ) );

		}

		private void editEvent_MenuItem_Click(object sender, System.EventArgs e)
		{
			// Only the application, the two masks and the sound file go to the edit dialog, so the
			// activation column keeps its value.
			Configuration_Events_Modify modifyEvent = new Configuration_Events_Modify( eventsList.Items[eventsList.SelectedIndices[0]].SubItems[0].Text, int.Parse(eventsList.Items[eventsList.SelectedIndices[0]].SubItems[2].Text), int.Parse(eventsList.Items[eventsList.SelectedIndices[0]].SubItems[3].Text), eventsList.Items[eventsList.SelectedIndices[0]].SubItems[4].Text );
			if ( modifyEvent.ShowDialog() == DialogResult.OK )
			{
				eventsList.Items[eventsList.SelectedIndices[0]].SubItems[0].Text = modifyEvent.application.Text;
				eventsList.Items[eventsList.SelectedIndices[0]].SubItems[2].Text = modifyEvent.getOrientationMask().ToString();
				eventsList.Items[eventsList.SelectedIndices[0]].SubItems[3].Text = modifyEvent.getEventMask().ToString();
				eventsList.Items[eventsList.SelectedIndices[0]].SubItems[4].Text = modifyEvent.soundFile.Text;
			}

			this.Show();
			// A form closed after ShowDialog is hidden, not disposed, so it is disposed here.
			modifyEvent.Dispose();
		}

		private void removeEvent_MenuItem_Click(object sender, System.EventArgs e)
		{
			// The Popup handler disables this item when no row is selected.
			eventsList.Items.RemoveAt( eventsList.SelectedIndices[0] );
		}

		private void applyButton_Click(object sender, System.EventArgs e)
		{
			saveEvents();
			this.DialogResult = DialogResult.OK;
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void Options_Events_Resize(object sender, System.EventArgs e)
		{
			// Sizes the application column to fill the space the other columns leave. With the
			// designer widths 25, 38 and 25, plus 16, on a 240-pixel screen it gets 240 - 104 =
			// 136. The sound column has width 0.
			eventsList.Columns[0].Width = Screen.PrimaryScreen.Bounds.Width - ( eventsList.Columns[1].Width + eventsList.Columns[2].Width + eventsList.Columns[3].Width + 16) ;
		}

		private void contextMenu_Popup(object sender, System.EventArgs e)
		{
			editEvent_MenuItem.Enabled = eventsList.SelectedIndices.Count > 0;
			removeEvent_MenuItem.Enabled = eventsList.SelectedIndices.Count > 0;
			// Promote needs a row above the selection and demote needs a row below it. The &&
			// keeps SelectedIndices[0] from being read when nothing is selected.
			promote_MenuItem.Enabled = eventsList.SelectedIndices.Count > 0 && eventsList.SelectedIndices[0] > 0;
			demote_MenuItem.Enabled = eventsList.SelectedIndices.Count > 0 && eventsList.SelectedIndices[0] < eventsList.Items.Count - 1;

			activationStylus.Enabled = eventsList.SelectedIndices.Count > 0;
			activationOrientation.Enabled = eventsList.SelectedIndices.Count > 0;
			
			// Each check mirrors one flag of the activation column. When Enabled is false, the &&
			// skips the parse.
			activationStylus.Checked = activationStylus.Enabled && (int.Parse(eventsList.Items[eventsList.SelectedIndices[0]].SubItems[1].Text) & (int)DeviceEventProcessor.Activation.Stylus) > 0;
			activationOrientation.Checked = activationOrientation.Enabled && (int.Parse(eventsList.Items[eventsList.SelectedIndices[0]].SubItems[1].Text) & (int)DeviceEventProcessor.Activation.Orientation) > 0;
		}

		private void promote_MenuItem_Click(object sender, System.EventArgs e)
		{
			MoveEventUp( eventsList.Items[eventsList.SelectedIndices[0]] );
		}

		private void demote_MenuItem_Click(object sender, System.EventArgs e)
		{
			MoveEventDown( eventsList.Items[eventsList.SelectedIndices[0]] );
		}
		
		private void MoveEventUp ( ListViewItem item )
		{
			// The index is read before the row is removed, so a row at 2 is reinserted at 1.
			// Selecting it again lets a repeated promote move the same row.
			int itemIndex = eventsList.Items.IndexOf( item );
			eventsList.Items.Remove( item );
			eventsList.Items.Insert( itemIndex - 1, item );
			item.Selected = true;
		}
		
		private void MoveEventDown ( ListViewItem item )
		{
			// After the removal the later rows shift up, so inserting at index + 1 moves a row
			// from 2 to 3, past its old neighbour.
			int itemIndex = eventsList.Items.IndexOf( item );
			eventsList.Items.Remove( item );
			eventsList.Items.Insert( itemIndex + 1, item );
			item.Selected = true;
		}

		private void activationStylus_Click(object sender, System.EventArgs e)
		{
			// The check is flipped by hand here. The mask is then rebuilt from both items, and
			// Popup set the other item's check from this row.
			activationStylus.Checked = !activationStylus.Checked;
			eventsList.Items[eventsList.SelectedIndices[0]].SubItems[1].Text = getActivationMask().ToString();
		}

		private void activationOrientation_Click(object sender, System.EventArgs e)
		{
			activationOrientation.Checked = !activationOrientation.Checked;
			eventsList.Items[eventsList.SelectedIndices[0]].SubItems[1].Text = getActivationMask().ToString();
		}

		private int getActivationMask()
		{
			// Adds the Activation value of each checked item, so with neither checked the mask is
			// 0.
			int mask = 0;

			mask += activationStylus.Checked ? (int)DeviceEventProcessor.Activation.Stylus : 0;
			mask += activationOrientation.Checked ? (int)DeviceEventProcessor.Activation.Orientation : 0;

			return mask;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.cancelButton = new System.Windows.Forms.MenuItem();
			this.applyButton = new System.Windows.Forms.MenuItem();
			this.eventsList = new System.Windows.Forms.ListView();
			this.applicationName = new System.Windows.Forms.ColumnHeader();
			this.eventActivation = new System.Windows.Forms.ColumnHeader();
			this.orientationMask = new System.Windows.Forms.ColumnHeader();
			this.eventMask = new System.Windows.Forms.ColumnHeader();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.activationOrientation = new System.Windows.Forms.MenuItem();
			this.activationStylus = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.promote_MenuItem = new System.Windows.Forms.MenuItem();
			this.demote_MenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.addEvent_MenuItem = new System.Windows.Forms.MenuItem();
			this.editEvent_MenuItem = new System.Windows.Forms.MenuItem();
			this.removeEvent_MenuItem = new System.Windows.Forms.MenuItem();
			this.instructions_Label = new System.Windows.Forms.Label();
			this.soundFile = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.cancelButton);
			this.mainMenu.MenuItems.Add(this.applyButton);
			// 
			// cancelButton
			// 
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// applyButton
			// 
			this.applyButton.Text = "Apply";
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// eventsList
			// 
			this.eventsList.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.eventsList.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.eventsList.Columns.Add(this.applicationName);
			this.eventsList.Columns.Add(this.eventActivation);
			this.eventsList.Columns.Add(this.orientationMask);
			this.eventsList.Columns.Add(this.eventMask);
			this.eventsList.Columns.Add(this.soundFile);
			this.eventsList.ContextMenu = this.contextMenu;
			this.eventsList.ForeColor = System.Drawing.SystemColors.ControlText;
			this.eventsList.FullRowSelect = true;
			this.eventsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.eventsList.Location = new System.Drawing.Point(3, 3);
			this.eventsList.Name = "eventsList";
			this.eventsList.Size = new System.Drawing.Size(234, 241);
			this.eventsList.TabIndex = 0;
			this.eventsList.View = System.Windows.Forms.View.Details;
			// 
			// applicationName
			// 
			this.applicationName.Text = "Application";
			this.applicationName.Width = 100;
			// 
			// eventActivation
			// 
			this.eventActivation.Text = "Activation";
			this.eventActivation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.eventActivation.Width = 25;
			// 
			// orientationMask
			// 
			this.orientationMask.Text = "Orientation";
			this.orientationMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.orientationMask.Width = 38;
			// 
			// eventMask
			// 
			this.eventMask.Text = "Mask";
			this.eventMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.eventMask.Width = 25;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.Add(this.activationOrientation);
			this.contextMenu.MenuItems.Add(this.activationStylus);
			this.contextMenu.MenuItems.Add(this.menuItem2);
			this.contextMenu.MenuItems.Add(this.promote_MenuItem);
			this.contextMenu.MenuItems.Add(this.demote_MenuItem);
			this.contextMenu.MenuItems.Add(this.menuItem1);
			this.contextMenu.MenuItems.Add(this.addEvent_MenuItem);
			this.contextMenu.MenuItems.Add(this.editEvent_MenuItem);
			this.contextMenu.MenuItems.Add(this.removeEvent_MenuItem);
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// activationOrientation
			// 
			this.activationOrientation.Text = "Orientation";
			this.activationOrientation.Click += new System.EventHandler(this.activationOrientation_Click);
			// 
			// activationStylus
			// 
			this.activationStylus.Text = "Stylus";
			this.activationStylus.Click += new System.EventHandler(this.activationStylus_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = false;
			this.menuItem2.Text = "-";
			// 
			// promote_MenuItem
			// 
			this.promote_MenuItem.Text = "Promote";
			this.promote_MenuItem.Click += new System.EventHandler(this.promote_MenuItem_Click);
			// 
			// demote_MenuItem
			// 
			this.demote_MenuItem.Text = "Demote";
			this.demote_MenuItem.Click += new System.EventHandler(this.demote_MenuItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = false;
			this.menuItem1.Text = "-";
			// 
			// addEvent_MenuItem
			// 
			this.addEvent_MenuItem.Text = "Add Event";
			this.addEvent_MenuItem.Click += new System.EventHandler(this.addEvent_MenuItem_Click);
			// 
			// editEvent_MenuItem
			// 
			this.editEvent_MenuItem.Text = "Edit Event";
			this.editEvent_MenuItem.Click += new System.EventHandler(this.editEvent_MenuItem_Click);
			// 
			// removeEvent_MenuItem
			// 
			this.removeEvent_MenuItem.Text = "Remove Event";
			this.removeEvent_MenuItem.Click += new System.EventHandler(this.removeEvent_MenuItem_Click);
			// 
			// instructions_Label
			// 
			this.instructions_Label.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.instructions_Label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.instructions_Label.Location = new System.Drawing.Point(3, 250);
			this.instructions_Label.Name = "instructions_Label";
			this.instructions_Label.Size = new System.Drawing.Size(234, 15);
			this.instructions_Label.Text = "Tap and hold on the list above for options...";
			// 
			// soundFile
			// 
			this.soundFile.Text = "Sound";
			this.soundFile.Width = 0;
			// 
			// Configuration_Events
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.instructions_Label);
			this.Controls.Add(this.eventsList);
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "Configuration_Events";
			this.Text = "Event Configuration";
			this.Resize += new System.EventHandler(this.Options_Events_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
