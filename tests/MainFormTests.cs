using System.Windows.Forms;
using Caps.SubmitAPlan;
using Xunit;

public class MainFormTests
{
	private static Control Find(Form form, string text)
	{
		foreach (Control control in form.Controls)
		{
			if (control.Text.StartsWith(text))
			{
				return control;
			}
		}
		return null;
	}

	[Fact]
	public void SavesTheSettingsAndStartsAndStopsTheListener()
	{
		using (MainForm form = new MainForm())
		{
			form.Show();
			string[] settings = { "UNISAP", "unisap", "unisap", "127.0.0.1", "planning@localhost", "unisap@localhost" };
			int field = 0;
			foreach (Control control in form.Controls)
			{
				if (control is TextBox)
				{
					control.Text = settings[field++];
				}
			}
			((Button)Find(form, "Save")).PerformClick();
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
}
