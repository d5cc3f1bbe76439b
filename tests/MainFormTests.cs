/*
 * Drives MainForm through its controls, found by the start of their text. The tests check that
 * Save persists the settings and that Start and Stop switch the listener and the buttons. They
 * include a start that fails with a wrong saved password and succeeds once the password is
 * corrected.
 */
using System.Windows.Forms;
using Caps.SubmitAPlan;
using Xunit;

public class MainFormTests
{
	private static Control Find(Form form, string text)
	{
		foreach (Control control in form.Controls)
		{
			// The first control whose text starts with the prefix is returned; null means none
			// matched.
			if (control.Text.StartsWith(text))
			{
				return control;
			}
		}
		return null;
	}

	private static void Save(Form form, string password)
	{
		string[] settings = { "UNISAP", "unisap", password, "127.0.0.1", "planning@localhost", "unisap@localhost" };
		int field = 0;
		foreach (Control control in form.Controls)
		{
			if (control is TextBox)
			{
				// Fills the text boxes in Controls order, which follows the form's rows: service,
				// user, password, SMTP server, notify addresses, administrator address.
				control.Text = settings[field++];
			}
		}
		((Button)Find(form, "Save")).PerformClick();
	}

	[Fact]
	public void SavesTheSettingsAndStartsAndStopsTheListener()
	{
		using (MainForm form = new MainForm())
		{
			form.Show();
			Save(form, "unisap");
			// Blanked so the assertion shows that ReadConfig reloaded the saved password.
			ConfigurationRegistry.dbPassword = "";
			ConfigurationRegistry.ReadConfig();
			Assert.Equal("unisap", ConfigurationRegistry.dbPassword);

			Button start = (Button)Find(form, "Start");
			Button stop = (Button)Find(form, "Stop");
			start.PerformClick();
			Assert.Equal("Listener status: LISTENER_RUNNING", Find(form, "Listener status").Text);
			Assert.False(start.Enabled);
			stop.PerformClick();
			Assert.Equal("Listener status: LISTENER_STOPPED", Find(form, "Listener status").Text);
			Assert.True(start.Enabled);
			Assert.False(stop.Enabled);
		}
	}

	[Fact]
	public void StartsTheListenerOnceTheSavedPasswordIsCorrected()
	{
		using (MainForm form = new MainForm())
		using (Timer closer = new Timer())
		{
			form.Show();
			// Starts with no shared connection, so the first Start works from the wrong saved
			// password.
			DBConnectionManager.closeConnections();
			closer.Interval = 100;
			// Every 100 ms, every open form but this one is closed, so a window opened after a
			// failed start does not keep the click from returning.
			closer.Tick += delegate
			{
				// Iterates over a copy because closing a form changes OpenForms.
				foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (open != form)
					{
						open.Close();
					}
				}
			};
			closer.Start();
			Button start = (Button)Find(form, "Start");
			Save(form, "wrong");
			start.PerformClick();
			Assert.Equal("Listener status: LISTENER_STOPPED", Find(form, "Listener status").Text);
			Save(form, "unisap");
			start.PerformClick();
			Assert.Equal("Listener status: LISTENER_RUNNING", Find(form, "Listener status").Text);
			((Button)Find(form, "Stop")).PerformClick();
		}
	}
}
