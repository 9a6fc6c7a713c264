/*
 * Converts a parameter value between edit, display and raw forms by handing each request to the
 * presenter under a fixed action name. Every method first writes its input into the single
 * ParamControlInfo given at construction, as Value or RawValue, and then sends that object.
 * Replies come back through an as cast, which yields null when the reply is not of the expected
 * type.
 */
#region Using Directives

using ScopeCommon;
using ScopePanel.Widgets.Trigger;

#endregion

namespace ScopePanel.CommonControls
{
    public class ParameterDisplayService : IParamterDisplay
    {
        
        /// <summary>
        /// This object is shared by every call. Each method overwrites Value or RawValue before
        /// sending, and the other field keeps whatever an earlier call left there.
        /// </summary>
        private readonly ParamControlInfo controlInfo;
        private readonly ScopePresenter presenter;

        public ParameterDisplayService(ScopePresenter presenter, ParamControlInfo controlInfo)
        {
            this.presenter = presenter;
            this.controlInfo = controlInfo;
        }

        #region IParamterDisplay Members

        public string GetEditModeIncDecrementedValue(string oldValue, bool increment)
        {
            // The flag only picks the action name; the same object carries the old value either
            // way.
            controlInfo.Value = oldValue;

            if (increment)
                return presenter.SendPerformActionRequest("GetIncrementedEditModeValue_Trigger", controlInfo) as string;
            
            return presenter.SendPerformActionRequest("GetDecrementedEditModeValue_Trigger", controlInfo) as string;
        }

        public string GetRawValueFromDisplayModeValue(string text)
        {
            controlInfo.Value = text;

            return presenter.SendPerformActionRequest("GetRawValueFromDisplayModeValue_Trigger", controlInfo) as string;
        }

        public string GetEditModeValueFromRawValue(string rawValue)
        {
            controlInfo.RawValue = rawValue;

            return presenter.SendPerformActionRequest("GetEditModeValueFromRawValue_Trigger", controlInfo) as string;
        }

        public string GetDisplayModeFromRawValue(string rawValue)
        {
            controlInfo.RawValue = rawValue;

            return presenter.SendPerformActionRequest("GetDisplayModeFromRawValue_Trigger", controlInfo) as string;
        }

        public object[] OnControlValidate(string editValue)
        {
            controlInfo.Value = editValue;

            return presenter.SendPerformActionRequest("OnControlValidate_Trigger", controlInfo) as object[];
        }
        #endregion
    }
}
