/*
 * Builds a fixed-layout window that edits the six settings held in ConfigurationRegistry and
 * drives one DataGateListener. On load, the settings are read into the text boxes, and Save copies
 * them back and writes them. Test connection tries the typed values without saving them. Start
 * tests the shared connection and starts the listener only if that connection opens. After load,
 * start and stop, the status label and the enabled state of the two listener buttons are refreshed
 * from the listener's status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// The program's window: the six settings, and the buttons that test the database and start
	/// and stop the DataGate listener.
	/// </summary>
	public class MainForm : Form
	{
		private TextBox mDatabaseService = new TextBox();
		private TextBox mDatabaseUser = new TextBox();
		private TextBox mDatabasePassword = new TextBox();
		private TextBox mSmtpServer = new TextBox();
		private TextBox mNotifyAddresses = new TextBox();
		private TextBox mAdministratorAddress = new TextBox();
		private Button mSave = new Button();
		private Button mTestConnection = new Button();
		private Button mStart = new Button();
		private Button mStop = new Button();
		private Label mStatus = new Label();
		/// <summary>
		/// One listener lives as long as the form. Start and Stop act on this same instance, and
		/// its status drives the buttons.
		/// </summary>
		private DataGateListener mListener = new DataGateListener();

		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}

		public MainForm()
		{
			Text = "UNI-form Submit a Plan interface";
			ClientSize = new Size(420, 290);
			// Only masks what is displayed.
			mDatabasePassword.PasswordChar = '*';
			// Rows are added in this order, so Controls holds the six text boxes in it too. The
			// form's tests fill the boxes by that position.
			AddField("Database service", mDatabaseService, 0);
			AddField("Database user", mDatabaseUser, 1);
			AddField("Database password", mDatabasePassword, 2);
			AddField("SMTP server", mSmtpServer, 3);
			AddField("Notify addresses", mNotifyAddresses, 4);
			AddField("Administrator address", mAdministratorAddress, 5);
			AddButton("Save", mSave, 10, new EventHandler(SaveClick));
			AddButton("Test connection", mTestConnection, 110, new EventHandler(TestConnectionClick));
			AddButton("Start listener", mStart, 210, new EventHandler(StartClick));
			AddButton("Stop listener", mStop, 310, new EventHandler(StopClick));
			mStatus.SetBounds(10, 260, 400, 20);
			Controls.Add(mStatus);
			// Settings are read on Load rather than in the constructor, so they are read when the
			// form is first shown.
			Load += new EventHandler(MainFormLoad);
		}

		private void AddField(string caption, TextBox field, int row)
		{
			Label label = new Label();
			label.Text = caption;
			// Each row is 30 pixels lower, and the label sits 3 pixels below its box's top. For
			// row 2, the label is at 73 and the box at 70.
			label.SetBounds(10, 13 + row * 30, 140, 20);
			field.SetBounds(150, 10 + row * 30, 260, 20);
			Controls.Add(label);
			Controls.Add(field);
		}

		private void AddButton(string caption, Button button, int left, EventHandler click)
		{
			button.Text = caption;
			// All buttons share the row at 220 and are 100 wide, with lefts of 10, 110, 210 and
			// 310, so neighbours touch without a gap.
			button.SetBounds(left, 220, 100, 28);
			button.Click += click;
			Controls.Add(button);
		}

		private void MainFormLoad(object sender, EventArgs e)
		{
			// ReadConfig must fill ConfigurationRegistry's static fields before the boxes are
			// loaded from them.
			ConfigurationRegistry.ReadConfig();
			mDatabaseService.Text = ConfigurationRegistry.dbServiceName;
			mDatabaseUser.Text = ConfigurationRegistry.dbUsername;
			mDatabasePassword.Text = ConfigurationRegistry.dbPassword;
			mSmtpServer.Text = ConfigurationRegistry.smtpServer;
			mNotifyAddresses.Text = ConfigurationRegistry.notifyEmailAddresses;
			mAdministratorAddress.Text = ConfigurationRegistry.administratorEmailAddress;
			ShowStatus();
		}

		private void SaveClick(object sender, EventArgs e)
		{
			ConfigurationRegistry.dbServiceName = mDatabaseService.Text;
			ConfigurationRegistry.dbUsername = mDatabaseUser.Text;
			ConfigurationRegistry.dbPassword = mDatabasePassword.Text;
			ConfigurationRegistry.smtpServer = mSmtpServer.Text;
			ConfigurationRegistry.notifyEmailAddresses = mNotifyAddresses.Text;
			ConfigurationRegistry.administratorEmailAddress = mAdministratorAddress.Text;
			// The fields are copied first because WriteConfig writes what the static fields hold.
			// A running listener is not restarted here.
			ConfigurationRegistry.WriteConfig();
		}

		private void TestConnectionClick(object sender, EventArgs e)
		{
			// Builds a connection string from the typed values, so a setting can be tried before
			// Save; nothing here stores those values.
			if (DBConnectionManager.TestDatabaseConnection(DBConnectionManager.BuildConnectionString(mDatabaseService.Text, mDatabaseUser.Text, mDatabasePassword.Text)))
			{
				MessageBox.Show(this, "The database connection succeeded.");
			}
			else
			{
				// On failure, the message shown is whatever GetLastConnectionError reports after
				// the test call.
				MessageBox.Show(this, DBConnectionManager.GetLastConnectionError());
			}
		}

		/// <summary>
		/// The startlistener method: nothing starts unless the shared connection opens; one that
		/// does not open is cleared, so the next Start builds it from the saved settings.
		/// </summary>
		private void StartClick(object sender, EventArgs e)
		{
			if (DBConnectionManager.TestDatabaseConnection())
			{
				mListener.StartListener();
			}
			else
			{
				DBConnectionManager.closeConnections();
				MessageBox.Show(this, DBConnectionManager.GetLastConnectionError());
			}
			// Runs on both branches, so after a failed start, Start stays enabled and Stop
			// disabled.
			ShowStatus();
		}

		private void StopClick(object sender, EventArgs e)
		{
			mListener.StopListener();
			ShowStatus();
		}

		private void ShowStatus()
		{
			// Only LISTENER_RUNNING counts as running; any other status enables Start and disables
			// Stop.
			bool running = mListener.ListenerStatus == DataGateListener.ListenerStatusCode.LISTENER_RUNNING;
			// Concatenating the enum gives its name, for example "Listener status:
			// LISTENER_STOPPED", which is the text the form's tests compare.
			mStatus.Text = "Listener status: " + mListener.ListenerStatus;
			mStart.Enabled = !running;
			mStop.Enabled = running;
		}
	}
}
