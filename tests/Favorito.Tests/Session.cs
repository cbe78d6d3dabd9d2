using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Favorito.Tests
{
	/// <summary>
	/// Runs Favorito in a temporary working folder and registry, on a thread of its own, and answers
	/// the dialogs it opens: a FavoritoMessage or message box is read and closed with OK unless the
	/// test has put an answer for that dialog's type in Answers.
	/// </summary>
	public class Session
	{
		public const string KeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\LansaTix\Favorito";
		public const string Msf = @"C:\Program Files (x86)\LansaTix\Favorito\msf\";
		public const string StorePage = "http://shop.lansatix.example/Favorito-Bookmarks-Favorites-Organizer-0000009.htm";
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		public readonly string Work = Path.Combine(Path.GetTempPath(), "favorito-" + Guid.NewGuid());
		public readonly string Favorites;
		public readonly List<string> Messages = new List<string>();
		public readonly Dictionary<string, Action<Form>> Answers = new Dictionary<string, Action<Form>>();
		public Form1 Form;

		static Session()
		{
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "favorito-registry-" + Guid.NewGuid()));
			string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs"));
			Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
		}

		/// <summary>A favorites folder holding Amazon.url, BBC-News.url, BBC-Sport.url and Example.url, and the subfolders News and Tech.</summary>
		public Session()
		{
			this.Favorites = Path.Combine(this.Work, "fav");
			foreach (string folder in new[] { "News", "Tech" })
			{
				Directory.CreateDirectory(Path.Combine(this.Favorites, folder));
			}
			foreach (string name in new[] { "Amazon", "BBC-News", "BBC-Sport", "Example" })
			{
				File.WriteAllText(Path.Combine(this.Favorites, name + ".url"), "[InternetShortcut]\r\nURL=http://" + name.ToLower() + ".example/\r\n");
			}
			Directory.SetCurrentDirectory(this.Work);
			File.WriteAllText(Msf + "appfolders.txt", this.Favorites + "\n");
			Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\LansaTix", false);
		}

		public static string Value(string name)
		{
			return Convert.ToString(Registry.GetValue(KeyName, name, null));
		}

		/// <summary>Runs the body on a thread of its own, with the dialogs answered, and rethrows what it threw.</summary>
		public void Run(Action body)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += (sender, e) => this.AnswerDialogs();
				timer.Start();
				try
				{
					body();
				}
				catch (Exception e)
				{
					failure = e;
				}
				timer.Dispose();
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					form.Dispose();
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(TimeSpan.FromSeconds(60)))
			{
				throw new TimeoutException("Favorito did not finish; messages: " + string.Join(" | ", this.Messages));
			}
			if (failure != null)
			{
				ExceptionDispatchInfo.Capture(failure).Throw();
			}
		}

		/// <summary>Opens the main window as Main does, with its start-up dialogs answered.</summary>
		public void Start()
		{
			this.Form = new Form1();
			this.Form.Show();
			Application.DoEvents();
		}

		public T Get<T>(string field)
		{
			return (T)typeof(Form1).GetField(field, Private).GetValue(this.Form);
		}

		public void Click(string button)
		{
			this.Get<Button>(button).PerformClick();
		}

		public void DoubleClick(string list, int index)
		{
			ListBox listBox = this.Get<ListBox>(list);
			listBox.SelectedIndex = index;
			typeof(Control).GetMethod("OnDoubleClick", Private).Invoke(listBox, new object[] { EventArgs.Empty });
		}

		public string[] Items(string list)
		{
			return this.Get<ListBox>(list).Items.Cast<object>().Select(item => item.ToString()).ToArray();
		}

		public void Select(string list, string item)
		{
			ListBox listBox = this.Get<ListBox>(list);
			listBox.SelectedIndex = listBox.Items.IndexOf(item);
		}

		/// <summary>What the browser and file manager stand-ins were asked to open, once count lines are there.</summary>
		public string[] Opened(int count)
		{
			string[] lines = new string[0];
			for (int i = 0; i < 100 && lines.Length < count; i++)
			{
				Thread.Sleep(100);
				lines = File.Exists("opened.txt") ? File.ReadAllLines("opened.txt") : lines;
			}
			return lines;
		}

		/// <summary>Types into the dialog's first text box, when typed is given, and presses the button.</summary>
		public static void Press(Form dialog, string button, string typed = null)
		{
			if (typed != null)
			{
				All(dialog).OfType<TextBox>().First().Text = typed;
			}
			All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
		}

		private static IEnumerable<Control> All(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		private void AnswerDialogs()
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
			{
				if (dialog is Form1 || !dialog.Visible)
				{
					continue;
				}
				Action<Form> answer;
				if (this.Answers.TryGetValue(dialog.GetType().Name, out answer))
				{
					answer(dialog);
					continue;
				}
				FavoritoMessage message = dialog as FavoritoMessage;
				// Mono's message box keeps its text in this field.
				FieldInfo text = dialog.GetType().GetField("msgbox_text", Private);
				this.Messages.Add(message != null ? message.MyMessage : Convert.ToString(text?.GetValue(dialog)));
				Press(dialog, "OK");
			}
		}
	}
}
