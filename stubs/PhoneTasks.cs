// Stand-in for the Windows Phone launchers (Microsoft.Phone.Tasks) and for the
// Microsoft.Phone.Controls namespace: Show prints what the phone would open.
using System;

namespace Microsoft.Phone.Tasks
{
	public class EmailComposeTask
	{
		public string To { get; set; }
		public string Subject { get; set; }

		public void Show()
		{
			Console.WriteLine("[phone] e-mail compose: to " + To + ", subject " + Subject);
			Console.Out.Flush();
		}
	}

	public class MarketplaceReviewTask
	{
		public void Show()
		{
			Console.WriteLine("[phone] marketplace review page for this game");
			Console.Out.Flush();
		}
	}
}

namespace Microsoft.Phone.Controls
{
	// Only makes the namespace exist: an empty namespace declares nothing in C#.
	internal static class NamespacePlaceholder
	{
	}
}
