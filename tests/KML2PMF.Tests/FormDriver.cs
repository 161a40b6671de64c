using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Interop;
using Xunit;

namespace KML2PMF.Tests
{
	/// <summary>
	/// Starts MainForm as Program does, in a temporary working folder, and reaches its handlers.
	/// </summary>
	public sealed class FormDriver : IDisposable
	{
		public readonly string Folder;
		public readonly MainForm Form;
		private readonly string previousFolder;

		public FormDriver(string folder = null)
		{
			previousFolder = Environment.CurrentDirectory;
			Folder = folder ?? Path.Combine(Path.GetTempPath(), "kml2pmf-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			Environment.CurrentDirectory = Folder;
			Form = new MainForm();
			Form.Show();
			Application.DoEvents();
		}

		public T Get<T>(string field)
		{
			return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		public object Call(string method, params object[] args)
		{
			return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);
		}

		/// <summary>Runs a menu item's click handler as the user's click does.</summary>
		public void Click(string menuItem)
		{
			Get<ToolStripMenuItem>(menuItem).PerformClick();
			Application.DoEvents();
		}

		public void Drop(params string[] files)
		{
			DataObject data = new DataObject(DataFormats.FileDrop, files);
			Call("Form_DragDrop", Form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		public DataGridView Grid
		{
			get { return Get<DataGridView>("dataGridViewPMF"); }
		}

		public ListView List
		{
			get { return Get<ListView>("listViewKML"); }
		}

		public string Label(string name)
		{
			return Get<ToolStripStatusLabel>(name).Text;
		}

		public string File(string name, string text)
		{
			string path = Path.Combine(Folder, name);
			System.IO.File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// Hands the next modal window that the action opens (a message box or a dialog) to handle,
		/// which must close it, and tells whether one opened.
		/// </summary>
		public static bool OnModal(Action<Form> handle, Action action)
		{
			return OnEachModal(action, handle) == 1;
		}

		/// <summary>Answers the next message box that the action opens.</summary>
		public static bool Answer(DialogResult answer, Action action)
		{
			return OnModal(box => box.DialogResult = answer, action);
		}

		/// <summary>Answers the modal windows that the action opens, one answer each, in order.</summary>
		public static int AnswerEach(Action action, params DialogResult[] answers)
		{
			return OnEachModal(action, Array.ConvertAll(answers, answer => (Action<Form>)(box => box.DialogResult = answer)));
		}

		/// <summary>
		/// Hands each modal window that the action opens to the next handler, which must close it,
		/// and tells how many were handled.
		/// </summary>
		private static int OnEachModal(Action action, params Action<Form>[] handlers)
		{
			int handled = 0;
			Form last = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open.Modal && open.Visible && open != last)
					{
						last = open;
						if (++handled == handlers.Length)
						{
							timer.Stop();
						}
						handlers[handled - 1](open);
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return handled;
		}

		public void Dispose()
		{
			if (!Form.IsDisposed)
			{
				// Closing asks first when the grid is marked as changed.
				Answer(DialogResult.OK, Form.Close);
				Form.Dispose();
			}
			Environment.CurrentDirectory = previousFolder;
			try
			{
				Directory.Delete(Folder, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
