/*
 * Passes attribute updates to the base encoder, except for parameters whose id matches the pattern
 * under a Custom/Conf0 configuration path, which are dropped.
 */
using System;
using FortisFilesEncoders;
using ParametersManager.Valorizations;
using System.Text.RegularExpressions;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Objects;
using ParametersManager.Valorizations.Attributes;

namespace FortisFilesEncoders
{
  public class CfgNetPrmFileEncoder : FortisFileEncoder
  {
    /// <summary>
    /// The pattern is not anchored, so any id containing P followed by three digits from 000 to 199
    /// matches, such as "XP123".
    /// </summary>
    private Regex regularExpression = new Regex("[P][0-1][0-9][0-9]");

    protected override void UpdateAttribute(IAttribute attribute, object attributeValue, string confName, string currentUsecase)
    {
      string[] confSplitted = confName.Split('/');
      // A null attribute, or one whose parent is not an IParameter, is skipped without calling the
      // base.
      if (attribute != null)
      {
        IParameter parameter = attribute.Parent as IParameter;
        if (parameter != null)
        {
          string paramId = parameter.Id;
          bool isMatch = regularExpression.IsMatch(paramId);
          if (confSplitted[0] == "Custom" && confSplitted[1] == "Conf0" && isMatch)
            return;
          base.UpdateAttribute(attribute, attributeValue, confName, currentUsecase);
        }
      }
    }
  }
}
