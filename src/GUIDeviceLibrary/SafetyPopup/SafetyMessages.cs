using System.Collections.Generic;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Safety messages of the parameters whose edition must be confirmed, read from a parameter model:
    /// configuration "SafetyCategories" (one parameter a category: Type, Title, StatementOfConsequence) and
    /// configuration "SafetyParameters" (one parameter a parameter code: Category, StatementOfHazard, StatementOfAvoidance).
    /// </summary>
    public class SafetyMessages
    {
        public class SafetyCategory
        {
            public string Type { get; set; }
            public string Title { get; set; }
            public string StatementOfConsequence { get; set; }
        }

        public class SafetyParameter
        {
            public SafetyCategory Category { get; set; }
            public string StatementOfHazard { get; set; }
            public string StatementOfAvoidance { get; set; }
        }

        private readonly Dictionary<string, SafetyCategory> safetyCategories = new Dictionary<string, SafetyCategory>();
        private readonly Dictionary<string, SafetyParameter> safetyParameters = new Dictionary<string, SafetyParameter>();

        public Dictionary<string, SafetyParameter> SafetyParameters
        {
            get { return safetyParameters; }
        }

        /// <summary>Reads the categories and the safety parameters of the model (none when the model has none).</summary>
        public void FillSafetyDictionaries(IModel model)
        {
            safetyCategories.Clear();
            safetyParameters.Clear();
            IConfiguration categories = model == null ? null : model.GetConfiguration("SafetyCategories");
            IConfiguration parameters = model == null ? null : model.GetConfiguration("SafetyParameters");
            if (categories == null || parameters == null)
            {
                return;
            }
            foreach (IParameter category in categories.GetParameters())
            {
                safetyCategories[category.Id] = new SafetyCategory { Type = category.GetAttributeValue("Type"), Title = category.GetAttributeValue("Title"), StatementOfConsequence = category.GetAttributeValue("StatementOfConsequence") };
            }
            foreach (IParameter parameter in parameters.GetParameters())
            {
                SafetyCategory category;
                safetyCategories.TryGetValue(parameter.GetAttributeValue("Category") ?? "", out category);
                safetyParameters[parameter.Id] = category == null ? null : new SafetyParameter { Category = category, StatementOfHazard = parameter.GetAttributeValue("StatementOfHazard"), StatementOfAvoidance = parameter.GetAttributeValue("StatementOfAvoidance") };
            }
        }
    }
}
