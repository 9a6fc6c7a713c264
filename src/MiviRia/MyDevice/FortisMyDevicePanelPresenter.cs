using HMIDeviceLibrary.MyDevice;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;


namespace MiviRia.MyDevice
{
	/// <summary>
	/// Class FortisMyDevicePanelPresenter
	/// </summary>
	public class FortisMyDevicePanelPresenter : MyDevicePresenter
	{
		/// <summary>
		/// Typed reference to the panel, so export replies can be routed back to it.
		/// </summary>
		private readonly FortisMyDevicePanel panel;

		public FortisMyDevicePanelPresenter(string panelId, FortisMyDevicePanel panelContainer)
			: base(panelId, panelContainer)
		{
			this.panel = panelContainer;
		}

		public void PerformAction(string actionId, object args)
		{
			PerformActionRqst request = new PerformActionRqst(this.panelId) { ActionId = actionId, Arguments = args };
			// Returns without waiting; the reply comes back through NotifyAsyncRequestFinish.
			this.SendRequestAsync(new UiRequestMessage[] { request });
		}

		protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
		{
			// Only the first message is checked; empty or null batches, and other perform-action
			// replies, are dropped without reaching the base class.
			if ((responseMessages != null) && (responseMessages.Length > 0))
			{
				PerformActionRspExt result = responseMessages[0] as PerformActionRspExt;
				if (result != null)
				{
					string actionId = result.ActionId;
					switch (actionId)
					{
						case ("ExportTopology"):
							this.panel.ShowPerformActionResponse(result);
							break;
						// Other action replies are handed to the base presenter unchanged.
						default:
							base.NotifyAsyncRequestFinish(responseMessages);
							break;
					}
				}
				else if (!(responseMessages[0] is PerformActionRsp))
				{
					// A failed request (no perform-action reply) ends the pending export as failed.
					this.panel.ShowPerformActionResponse(new PerformActionRspExt(this.panelId) { ActionId = "ExportTopology" });
				}
			}
		}
	}
}
