// Stand-in for the Windows Phone Guide (Microsoft.Xna.Framework.GamerServices): the trial state,
// the store and the system dialogs. Dialogs are printed on standard output and answered on
// standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
	/// <summary>
	/// Each Begin call blocks until a line is read and runs its callback before returning, whereas
	/// the phone's Guide returns at once and calls back later, once the dialog is answered.
	/// </summary>
	public enum MessageBoxIcon
	{
		None,
		Alert,
		Error,
		Warning
	}

	public static class Guide
	{
		public static bool IsScreenSaverEnabled { get; set; }

		// The store always answers that the game has not been bought.
		public static bool IsTrialMode
		{
			get
			{
				return true;
			}
		}

		public static void ShowMarketplace(PlayerIndex player)
		{
			Console.WriteLine("[phone] marketplace: the store is not reachable here; nothing changes.");
			Console.Out.Flush();
		}

		public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
		{
			List<string> labels = buttons.ToList();
			Console.WriteLine("[phone] message box: " + title);
			Console.WriteLine(text);
			for (int i = 0; i < labels.Count; i++)
			{
				Console.WriteLine("  " + i + ": " + labels[i]);
			}
			Console.WriteLine("button number (blank dismisses):");
			Console.Out.Flush();

			string line = Console.In.ReadLine();
			int number;
			int? button = null;
			if (line != null && int.TryParse(line.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out number) && number < labels.Count)
			{
				button = number;
			}
			return Answer(new DialogResult(state, line, button), callback);
		}

		public static int? EndShowMessageBox(IAsyncResult result)
		{
			return ((DialogResult)result).Button;
		}

		public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
		{
			Console.WriteLine("[phone] keyboard input: " + title);
			Console.WriteLine(description);
			Console.WriteLine("default: " + defaultText);
			Console.WriteLine("text:");
			Console.Out.Flush();

			return Answer(new DialogResult(state, Console.In.ReadLine(), null), callback);
		}

		public static string EndShowKeyboardInput(IAsyncResult result)
		{
			return ((DialogResult)result).Line;
		}

		private static IAsyncResult Answer(DialogResult result, AsyncCallback callback)
		{
			if (callback != null)
			{
				callback(result);
			}
			return result;
		}

		// A dialog that has already been answered: the typed line and, for a message box, the button.
		private class DialogResult : IAsyncResult
		{
			public readonly string Line;
			public readonly int? Button;

			public DialogResult(object state, string line, int? button)
			{
				AsyncState = state;
				Line = line;
				Button = button;
			}

			public object AsyncState { get; }
			public WaitHandle AsyncWaitHandle { get; } = new ManualResetEvent(true);
			public bool CompletedSynchronously { get; } = true;
			public bool IsCompleted { get; } = true;
		}
	}
}
