/*
 * Answers two PerformActionRqst actions with motor formulas: "CalculateMotorPower" derives NPR
 * from NCR, UNS and CosinePhi, and "CalculateCosinePhi" derives cosine phi from NCR, UNS and NPR.
 * Both read the strings of a MotorPowerFormulaParameters argument and parse them with the current
 * culture. The result goes as a string into a PerformActionRspExt, and other requests go to the
 * base presenter.
 */
using System;
using CommonDtmPresenter.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using CalveRen;
using Utilities = CommonDtmShared.Common.Utilities;
using System.Globalization;

namespace EvlaFen.Hoisting
{
    public class MotorCharsAdvBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            if (request is PerformActionRqst)
            {
                var req = request as PerformActionRqst;
                switch (req.ActionId)
                {
                    case "CalculateMotorPower":
                        response = GetNpr(req.ActionId, req.Arguments);
                        break;
                    case "CalculateCosinePhi":
                        response = GetCosinePhi(req.ActionId, req.Arguments);
                        break;
                    default:
                        // Unknown action ids fall back to the base presenter.
                        response = base.TreatCurrentRequest(request);
                        break;
                }
                return response;
            }
            response = base.TreatCurrentRequest(request);
            return response;
        }

        /// <summary>
        /// Returns null when args is null or a needed string is empty. It returns a response
        /// without Result when args has another type or any parse fails.
        /// </summary>
        private UiResponseMessage GetNpr(string actionId, object args)
        {
            if (args == null)
            {
                return null;
            }
            PerformActionRspExt response;
            response = new PerformActionRspExt(panelId);
            response.ActionId = actionId;

            if (args is MotorPowerFormulaParameters)
            {
                MotorPowerFormulaParameters motorParam = args as MotorPowerFormulaParameters;
                string cosinePhi = motorParam.CosinePhi;
                // NCR and UNS pass through Utilities.GetValueWithoutUnit before parsing, while
                // CosinePhi is parsed as given.
                string ncr = Utilities.GetValueWithoutUnit(motorParam.NCR);
                string uns = Utilities.GetValueWithoutUnit(motorParam.UNS);

                if (string.IsNullOrEmpty(ncr) || string.IsNullOrEmpty(uns) || string.IsNullOrEmpty(motorParam.CosinePhi))
                {
                    return null;
                }
                float ncrValue;
                float UnsValue;
                float cosinePhiValue;

                // Parsing follows the current culture without thousands separators, so under a
                // comma-decimal culture "0,85" parses, while "0.85" fails and leaves Result unset.
                if (float.TryParse(ncr, NumberStyles.Float, CultureInfo.CurrentCulture, out ncrValue) && float.TryParse(uns, NumberStyles.Float, CultureInfo.CurrentCulture, out UnsValue) && float.TryParse(cosinePhi, NumberStyles.Float, CultureInfo.CurrentCulture, out cosinePhiValue))
                {
                    // UNS and NCR enter the formula only as a product, so their order here does
                    // not change the result; ToString formats with the current culture.
                    response.Result = CalculateNpr(UnsValue, ncrValue, cosinePhiValue).ToString();
                }
            }
            return response;
        }
        private UiResponseMessage GetCosinePhi(string actionId, object args)
        {
            if (args == null)
            {
                return null;
            }
            PerformActionRspExt response;
            response = new PerformActionRspExt(panelId);
            response.ActionId = actionId;

            if (args is MotorPowerFormulaParameters)
            {
                MotorPowerFormulaParameters motorParam = args as MotorPowerFormulaParameters;
                string ncr = Utilities.GetValueWithoutUnit(motorParam.NCR);
                string uns = Utilities.GetValueWithoutUnit(motorParam.UNS);
                string npr = Utilities.GetValueWithoutUnit(motorParam.NPR);
                if (string.IsNullOrEmpty(ncr) || string.IsNullOrEmpty(uns) || string.IsNullOrEmpty(npr))
                {
                    return null;
                }
                float ncrValue;
                float UnsValue;
                float nprValue;

                if (float.TryParse(ncr, NumberStyles.Float, CultureInfo.CurrentCulture, out ncrValue) && float.TryParse(uns, NumberStyles.Float, CultureInfo.CurrentCulture, out UnsValue) && float.TryParse(npr, NumberStyles.Float, CultureInfo.CurrentCulture, out nprValue))
                {
                    // The first two arguments appear only as a product in the denominator, so
                    // their order has no effect.
                    response.Result = CalculateCosinePhi(UnsValue, ncrValue, nprValue).ToString();
                }
            }
            return response;
        }

        /// <summary>
        /// npr·1000 / (uns·ncr·√3·0.85). Example: ncr 10, uns 400, npr 5 gives 5000 / 5888.97 ≈
        /// 0.849. A zero ncr or uns yields infinity or NaN rather than an exception, since the
        /// arithmetic is floating point.
        /// </summary>
        private float CalculateCosinePhi(float ncr, float uns, float npr)
        {
            return (float)((npr * 1000) / (uns * ncr * Math.Sqrt(3) * 0.85));
        }

        /// <summary>
        /// ncr·uns·√3·0.85·cosinePhi / 1000, the inverse of CalculateCosinePhi. Example: 10, 400
        /// and 0.85 give 5888.97 · 0.85 / 1000 ≈ 5.006.
        /// </summary>
        private float CalculateNpr(float ncr, float uns, float cosinePhi)
        {
            return (float)((ncr * uns * Math.Sqrt(3) * 0.85 * cosinePhi) / 1000);
        }
    }
}
