/*
 * Loads one named trigger group for a slow or fast scope. The constructor stores its inputs and
 * calls LoadModel, which reads the group's two trigger sub-configurations into TriggerData objects
 * and resolves the selected mode from the group's "SelectedMode" attribute. Setting Mode writes
 * the new mode's Id back to that attribute. All accessors and LoadModel share one lock object.
 */
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
	public class StandardExpertTrigger
	{
		private readonly ScopeType scopeType;
		private readonly IConfiguration triggerConfiguration;
		private readonly object loadingLocker = new object ();

		private EnumDataObject mode;

		private StringAttribute modelMode;
		private List<TriggerData> triggerList = new List<TriggerData> (2);
		private string type;
		private readonly ServiceManager serviceManager;

		public StandardExpertTrigger (ScopeType scopeType, string type, IConfiguration triggerConfiguration, 
			ServiceManager serviceManager)
		{
			this.scopeType = scopeType;
			this.triggerConfiguration = triggerConfiguration;
			this.type = type;
			this.serviceManager = serviceManager;
			// LoadModel reads Type to build configuration names, so type must be assigned before
			// this call.
			LoadModel ();
		}

		public EnumDataObject Mode {
			get {
				lock (loadingLocker) {
					return mode;
				}
			}
			set {
				lock (loadingLocker) {
					// Null and the same instance are ignored. Otherwise the field is updated and
					// the mode's Id is written to the SelectedMode attribute, with this object as
					// the change source.
					if (value != null && mode != value) {
						mode = value;
						modelMode.ChangeFrom (this, mode.Id, true);
					}
				}
			}
		}

		public string Type {
			get {
				lock (loadingLocker) {
					return type;
				}
			}
			// Changing Type after construction does not reload the trigger configurations.
			set {
				lock (loadingLocker) {
					type = value;
				}
			}
		}

		/// <summary>
		/// The lock only guards reading the reference; callers get the list itself and use it
		/// outside the lock.
		/// </summary>
		public List<TriggerData> TriggerList {
			get {
				lock (loadingLocker) {
					return triggerList;
				}
			}
			set {
				lock (loadingLocker) {
					triggerList = value;
				}
			}
		}

		private void LoadModel ()
		{
			// LoadModel calls the Type and TriggerList getters while holding this lock, which
			// works because a C# lock can be re-entered by the thread that holds it.
			lock (loadingLocker) {
				var scopeConfiguration = serviceManager.GetService<IScopeConfiguration> ();
				IConfiguration trigger1, trigger2, triggers;

				if (scopeType == ScopeType.Slow) {
					// For a slow scope with Type "A", this reads "SlowATriggers", which holds
					// "SlowATrigger1" and "SlowATrigger2".
					triggers = triggerConfiguration.GetSubConfiguration ("Slow" + Type + "Triggers");
					trigger1 = triggers.GetSubConfiguration ("Slow" + Type + "Trigger1");
					trigger2 = triggers.GetSubConfiguration ("Slow" + Type + "Trigger2");
				} else {
					triggers = triggerConfiguration.GetSubConfiguration ("Fast" + Type + "Triggers");
					trigger1 = triggers.GetSubConfiguration ("Fast" + Type + "Trigger1");
					trigger2 = triggers.GetSubConfiguration ("Fast" + Type + "Trigger2");
				}

				modelMode = (StringAttribute)triggers.GetAttribute ("SelectedMode");
				// The loop variable shadows the field, hence this.modelMode. An empty SelectedMode
				// picks the list's first entry; otherwise the first entry with a matching Id wins;
				// with no match, mode stays null.
				foreach (EnumDataObject modelMode in scopeConfiguration.FmkTriggerModeList) {
					if (string.IsNullOrEmpty (this.modelMode.Value)) {
						mode = modelMode;
						break;
					}
					if (modelMode.Id.Equals (this.modelMode.Value)) {
						mode = modelMode;
						break;
					}
				}

				var trigger1Data = new TriggerData (trigger1, serviceManager, scopeType);
				var trigger2Data = new TriggerData (trigger2, serviceManager, scopeType);
				// Trigger1 is added first, so it sits at index 0 and Trigger2 at index 1.
				TriggerList.Add (trigger1Data);
				TriggerList.Add (trigger2Data);
			}
		}
	}
}
