/*
 * Connects MyDevicePanel to the back end. Info events become calls on the panel's setters and are
 * then also passed to the base handler. The panel's buttons send action requests and query a
 * service's type through this class. Function calls and service-type queries wait for the reply,
 * while service start/stop is sent without waiting.
 */
using System;
using GUILibraryInterfaces;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.CommonObjects;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces;

namespace HMIDeviceLibrary.MyDevice
{
	public class MyDevicePresenter : HMIPresenter
	{
		readonly MyDevicePanel panel;

		public MyDevicePresenter(string panelId, PanelContainer panelContainer) : base(panelId, panelContainer)
		{
			// Null unless the container is a MyDevicePanel; SetHMIInfo calls it without a check.
			panel = panelContainer as MyDevicePanel;
		}
		
		protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
		{
		}

		public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
		{
			UiEventMessage eventMessage;
			for (ushort i = 0; i < eventMessages.Length; i++)
			{
				eventMessage = eventMessages[i];

				if (eventMessage is UIMessagesLibrary.UISpecificMessages.EventInfo)
				{
					var eventInfo = (UIMessagesLibrary.UISpecificMessages.EventInfo) eventMessage;
					var infoId = eventInfo.InfoId;
					var newValue = eventInfo.Value;
					SetHMIInfo(infoId, newValue);
				}
			}
			
			base.SetMessagesFromExternal(eventMessages);
		}

		/// <summary>
		/// Null values are dropped and unknown ids ignored. The bitmap and label cases pass the
		/// value on as a string, a file path for the bitmaps, while DataVisualizationService needs
		/// a boxed bool.
		/// </summary>
		public void SetHMIInfo(System.String infoId, Object newValue)
		{
			switch (infoId)
			{
				case "DeviceBitmap":
					if (newValue != null)
						panel.SetDeviceBitmap(newValue.ToString());
					break;
				case "Product_Range_Bitmap":
					if (newValue != null)
						panel.SetDeviceBitmap2(newValue.ToString());
					break;
				case "Product_Range_Name":
					if (newValue != null)
						panel.SetLabelText(newValue.ToString());
					break;
				case "DataVisualizationService":
					if (newValue != null)
						panel.SetLocateDeviceButtonState((bool) newValue);
					break;
			}
		}

		internal void ExecuteFunctionId(string functionId)
		{
			var request = new PerformActionRqst(panelId)
			              	{
			              		ActionId = "ExecuteFunction",
			              		Arguments = functionId
			              	};
			SendRequestsSync(new UiRequestMessage[] { request });
		}

		internal void ExecuteService(string serviceId, bool startService)
		{
			var request = new PerformActionRqst(panelId)
			              	{
			              		ActionId = "ExecuteService",
			              		Arguments = new object[] { serviceId, startService }
			              	};
			// Sent asynchronously; its replies reach the empty NotifyAsyncRequestFinish and are
			// not used.
			SendRequestAsync(new UiRequestMessage[] { request });
		}

		internal ServiceType GetServiceType(string serviceId)
		{
			// Stays Disabled when no reply comes back or the first one isn't a GetInfoRsp, and
			// Disabled hides the panel's toggle.
			ServiceType serviceType = ServiceType.Disabled;
			var request = new GetInfoRqst(panelId)
			              	{
			              		InfoId = "GetServiceType",
			              		arguments = new object[] { serviceId }
			              	};

			var responses = SendRequestsSync(new UiRequestMessage[] { request });
			if (responses != null && responses.Length > 0)
			{
				var response = responses[0] as GetInfoRsp;
				if (response != null)
					serviceType = (ServiceType)response.Value;
			}
			return serviceType;
		}
	}
}
