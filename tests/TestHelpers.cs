using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	internal static class TestHelpers
	{
		/// <summary>The folder holding Sankey.sln, above the test assembly.</summary>
		internal static string RepoRoot()
		{
			string root = Path.GetDirectoryName(typeof(TestHelpers).Assembly.Location);
			while (!File.Exists(Path.Combine(root, "Sankey.sln")))
				root = Path.GetDirectoryName(root);
			return root;
		}

		/// <summary>A private field of the object's class or of a class it derives from.</summary>
		internal static object Field(object target, string name)
		{
			Type type = target.GetType();
			while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
				type = type.BaseType;
			return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		internal static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}

		/// <summary>Runs an event handler as a click runs it.</summary>
		internal static void Click(object target, string handler)
		{
			Call(target, handler, null, EventArgs.Empty);
		}
	}

	internal delegate void FormAction(Form form);

	/// <summary>
	/// Works the modal dialogs that the code under test opens: a timer, which ticks inside the modal
	/// loop, finds a shown form by its class name and runs the action on it. A driver from OnShown
	/// stops after that one dialog; one from Answering keeps on until it is disposed, and takes the
	/// text of every other modal form, a message box, to Messages and answers it Yes. An exception
	/// in the action closes the form and is thrown again by Done.
	/// </summary>
	internal class DialogDriver : IDisposable
	{
		internal ArrayList Messages = new ArrayList();
		private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		private string formName;
		private FormAction action;
		private bool answering;
		private bool ran;
		private Exception error;

		internal static DialogDriver OnShown(string formName, FormAction action)
		{
			DialogDriver driver = new DialogDriver();
			driver.formName = formName;
			driver.action = action;
			driver.timer.Interval = 50;
			driver.timer.Tick += new EventHandler(driver.timer_Tick);
			driver.timer.Start();
			return driver;
		}

		/// <summary>A driver for message boxes and, if a form name is given, for that dialog.</summary>
		internal static DialogDriver Answering(string formName, FormAction action)
		{
			DialogDriver driver = OnShown(formName, action);
			driver.answering = true;
			return driver;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (!form.Visible || form.DialogResult != DialogResult.None)
					continue;
				if (form.GetType().Name == formName)
				{
					if (!answering)
						timer.Stop();
					ran = true;
					try
					{
						action(form);
					}
					catch (Exception ex)
					{
						error = ex;
						form.Close();
					}
					return;
				}
				if (answering && form.Modal)
				{
					// Mono's message box keeps its text in this field.
					Messages.Add(TestHelpers.Field(form, "msgbox_text"));
					form.DialogResult = DialogResult.Yes;
					return;
				}
			}
		}

		public void Dispose()
		{
			timer.Dispose();
		}

		internal void Done()
		{
			timer.Dispose();
			if (error != null)
				throw new Exception(formName + ": " + error.Message, error);
			Assert.True(ran, formName + " was not shown");
		}

		internal static void ClickButton(Form form, string button)
		{
			((Button)TestHelpers.Field(form, button)).PerformClick();
		}
	}
}
