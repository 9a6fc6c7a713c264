// Stand-in for the missing dependencies engine: DependencyRulesEvaluator, applies the rules of the loaded dependency groups when the attributes they watch change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace DependenciesEngine
{
    /// <summary>
    /// Evaluates dependency rules. A rule watches attributes and, each time one of them changes
    /// (and once when its group is attached or enabled), applies its Then actions when its
    /// conditions hold and its Else actions otherwise:
    /// <code>
    /// &lt;Rule match="All|Any"&gt;
    ///   &lt;Condition attribute="REF" operator="Equals" value="YES"/&gt;
    ///   &lt;Then&gt;
    ///     &lt;SetValue attribute="REF" value="text"/&gt;            (or valueFrom="REF")
    ///     &lt;SetProperty attribute="REF" property="Label" value="text"/&gt;
    ///     &lt;Enable attribute="REF"/&gt; &lt;Disable attribute="REF"/&gt;   (property Enabled)
    ///     &lt;Show attribute="REF"/&gt; &lt;Hide attribute="REF"/&gt;         (property Visible)
    ///   &lt;/Then&gt;
    ///   &lt;Else&gt; ... &lt;/Else&gt;
    /// &lt;/Rule&gt;
    /// </code>
    /// Action elements placed directly under Rule count as Then actions. REF is
    /// "PMId|MDL#..|..|ATB#.." (a PMId starting with '#' is taken after the kernel's domain id)
    /// or a bare "MDL#.." path of the group's default parameters manager (attribute pm of the
    /// Group or Rule element). Operators: Equals, NotEquals, GreaterThan, GreaterOrEqual,
    /// LessThan, LessOrEqual (numbers compared as numbers, texts ordinally, ignoring case for
    /// booleans), In (value is a ';' list), IsTrue, IsFalse. A rule without conditions always
    /// applies its Then actions. A condition whose attribute is not found is false.
    /// </summary>
    public class DependencyRulesEvaluator
    {
        /// <summary>Deepest cascade of rules (a rule changing an attribute another rule watches).</summary>
        public const int MaximumCascadeDepth = 16;

        private readonly object sync = new object();
        private readonly Func<string, IAttribute> resolver;
        private readonly Dictionary<string, GroupState> groups = new Dictionary<string, GroupState>(StringComparer.Ordinal);

        [ThreadStatic]
        private static int cascadeDepth;

        /// <summary>Rules whose attributes are looked up through the kernel's parameters managers.</summary>
        public DependencyRulesEvaluator(IKernel kernel)
            : this(KernelResolver(kernel))
        {
        }

        /// <summary>Rules whose attributes are looked up by the given function (full reference in, attribute or null out).</summary>
        public DependencyRulesEvaluator(Func<string, IAttribute> resolver)
        {
            if (resolver == null)
            {
                throw new ArgumentNullException("resolver");
            }
            this.resolver = resolver;
        }

        /// <summary>
        /// Looks up "PMId|path" through the kernel: the parameters manager registered under PMId
        /// (with the domain id put in front of a PMId that starts with '#'), then the attribute at
        /// path in it.
        /// </summary>
        public static Func<string, IAttribute> KernelResolver(IKernel kernel)
        {
            return delegate(string reference)
            {
                if (kernel == null || string.IsNullOrEmpty(reference))
                {
                    return null;
                }
                int modelStart = reference.IndexOf("|MDL#", StringComparison.Ordinal);
                if (modelStart <= 0)
                {
                    return null;
                }
                string pmId = reference.Substring(0, modelStart);
                string path = reference.Substring(modelStart + 1);
                if (pmId.StartsWith("#", StringComparison.Ordinal))
                {
                    pmId = kernel.DomainId + pmId;
                }
                if (kernel.ElementsProvider == null || !kernel.ElementsProvider.ContainsElement(pmId))
                {
                    return null;
                }
                ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(pmId) as ParametersManagerBrick;
                return brick != null ? brick.GetElement(path) as IAttribute : null;
            };
        }

        /// <summary>
        /// Attaches the rules of a group (replacing those attached under the same id), subscribes
        /// to the attributes they watch and, when enabled, applies them once.
        /// </summary>
        public void Attach(string groupId, string defaultPmId, IEnumerable<XmlElement> ruleElements, bool enabled)
        {
            if (groupId == null)
            {
                groupId = string.Empty;
            }
            GroupState state = new GroupState(groupId, enabled);
            if (ruleElements != null)
            {
                foreach (XmlElement element in ruleElements)
                {
                    if (element != null && element.LocalName == "Rule")
                    {
                        state.Rules.Add(ParseRule(element, defaultPmId));
                    }
                }
            }

            Detach(groupId);
            lock (sync)
            {
                groups[groupId] = state;
                foreach (Rule rule in state.Rules)
                {
                    Subscribe(state, rule);
                }
            }
            if (enabled)
            {
                ApplyGroup(state);
            }
        }

        /// <summary>Detaches the rules of a group and stops watching their attributes.</summary>
        public void Detach(string groupId)
        {
            GroupState state;
            lock (sync)
            {
                if (groupId == null || !groups.TryGetValue(groupId, out state))
                {
                    return;
                }
                groups.Remove(groupId);
            }
            foreach (KeyValuePair<IAttribute, IAttributeValueChangedHandler> subscription in state.Subscriptions)
            {
                subscription.Key.ValueChanged -= subscription.Value;
            }
            state.Subscriptions.Clear();
        }

        /// <summary>Switches a group on (its rules are applied at once) or off (its rules are ignored).</summary>
        public void SetEnabled(string groupId, bool enabled)
        {
            GroupState state;
            lock (sync)
            {
                if (groupId == null || !groups.TryGetValue(groupId, out state))
                {
                    return;
                }
                bool wasEnabled = state.Enabled;
                state.Enabled = enabled;
                if (!enabled || wasEnabled)
                {
                    return;
                }
            }
            ApplyGroup(state);
        }

        private void ApplyGroup(GroupState state)
        {
            foreach (Rule rule in state.Rules)
            {
                ApplyRule(state, rule);
            }
        }

        private void Subscribe(GroupState state, Rule rule)
        {
            List<string> watched = new List<string>();
            foreach (Condition condition in rule.Conditions)
            {
                watched.Add(condition.AttributeReference);
            }
            foreach (RuleAction action in rule.ThenActions)
            {
                if (action.ValueFromReference != null)
                {
                    watched.Add(action.ValueFromReference);
                }
            }
            foreach (RuleAction action in rule.ElseActions)
            {
                if (action.ValueFromReference != null)
                {
                    watched.Add(action.ValueFromReference);
                }
            }
            foreach (string reference in watched)
            {
                IAttribute attribute = resolver(reference);
                if (attribute == null)
                {
                    continue;
                }
                Rule watchingRule = rule;
                IAttributeValueChangedHandler handler = delegate(object sender, IAttribute changed)
                {
                    if (state.Enabled)
                    {
                        ApplyRule(state, watchingRule);
                    }
                };
                attribute.ValueChanged += handler;
                state.Subscriptions.Add(new KeyValuePair<IAttribute, IAttributeValueChangedHandler>(attribute, handler));
            }
        }

        private void ApplyRule(GroupState state, Rule rule)
        {
            if (cascadeDepth >= MaximumCascadeDepth)
            {
                return;
            }
            cascadeDepth++;
            try
            {
                bool holds = Evaluate(rule);
                foreach (RuleAction action in holds ? rule.ThenActions : rule.ElseActions)
                {
                    Apply(action);
                }
            }
            finally
            {
                cascadeDepth--;
            }
        }

        private bool Evaluate(Rule rule)
        {
            if (rule.Conditions.Count == 0)
            {
                return true;
            }
            bool any = false;
            bool all = true;
            foreach (Condition condition in rule.Conditions)
            {
                IAttribute attribute = resolver(condition.AttributeReference);
                bool holds = attribute != null && Holds(condition, attribute.AsString());
                any |= holds;
                all &= holds;
            }
            return rule.MatchAny ? any : all;
        }

        /// <summary>True when the value satisfies the condition (exposed for the rules' tests).</summary>
        public static bool Holds(string operatorName, string expected, string actual)
        {
            return Holds(new Condition(null, operatorName, expected), actual);
        }

        private static bool Holds(Condition condition, string actual)
        {
            string expected = condition.Value ?? string.Empty;
            actual = actual ?? string.Empty;
            switch (condition.Operator)
            {
                case "NotEquals":
                    return Compare(actual, expected) != 0;
                case "GreaterThan":
                    return Compare(actual, expected) > 0;
                case "GreaterOrEqual":
                    return Compare(actual, expected) >= 0;
                case "LessThan":
                    return Compare(actual, expected) < 0;
                case "LessOrEqual":
                    return Compare(actual, expected) <= 0;
                case "In":
                    foreach (string item in expected.Split(';'))
                    {
                        if (Compare(actual, item.Trim()) == 0)
                        {
                            return true;
                        }
                    }
                    return false;
                case "IsTrue":
                    return IsTrue(actual);
                case "IsFalse":
                    return !IsTrue(actual);
                default:
                    return Compare(actual, expected) == 0;
            }
        }

        private static bool IsTrue(string text)
        {
            string value = text.Trim();
            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase)
                || string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase)
                || value == "1";
        }

        private static int Compare(string actual, string expected)
        {
            double left;
            double right;
            if (double.TryParse(actual, NumberStyles.Float, CultureInfo.InvariantCulture, out left)
                && double.TryParse(expected, NumberStyles.Float, CultureInfo.InvariantCulture, out right))
            {
                return left.CompareTo(right);
            }
            bool leftBool;
            bool rightBool;
            if (bool.TryParse(actual, out leftBool) && bool.TryParse(expected, out rightBool))
            {
                return leftBool.CompareTo(rightBool);
            }
            return string.CompareOrdinal(actual, expected);
        }

        private void Apply(RuleAction action)
        {
            IAttribute target = resolver(action.AttributeReference);
            if (target == null)
            {
                return;
            }
            switch (action.Kind)
            {
                case "SetValue":
                    string value = action.Value;
                    if (action.ValueFromReference != null)
                    {
                        IAttribute source = resolver(action.ValueFromReference);
                        if (source == null)
                        {
                            return;
                        }
                        value = source.AsString();
                    }
                    if (!string.Equals(target.AsString(), value, StringComparison.Ordinal))
                    {
                        target.ChangeFromString(this, value ?? string.Empty, true);
                    }
                    break;
                case "SetProperty":
                    SetProperty(target, action.Property, action.Value);
                    break;
                case "Enable":
                    SetProperty(target, "Enabled", "True");
                    break;
                case "Disable":
                    SetProperty(target, "Enabled", "False");
                    break;
                case "Show":
                    SetProperty(target, "Visible", "True");
                    break;
                case "Hide":
                    SetProperty(target, "Visible", "False");
                    break;
            }
        }

        private void SetProperty(IAttribute target, string propertyId, string value)
        {
            if (string.IsNullOrEmpty(propertyId))
            {
                return;
            }
            IAttribute property = target.GetProperty(propertyId);
            if (property == null)
            {
                IExtendedAttribute extended = target as IExtendedAttribute;
                if (extended == null)
                {
                    return;
                }
                property = extended.AddProperty(new StringAttribute(propertyId, target, value ?? string.Empty));
                return;
            }
            if (!string.Equals(property.AsString(), value, StringComparison.OrdinalIgnoreCase))
            {
                property.ChangeFromString(this, value ?? string.Empty, true);
            }
        }

        private static Rule ParseRule(XmlElement element, string defaultPmId)
        {
            string pmId = element.HasAttribute("pm") ? element.GetAttribute("pm") : defaultPmId;
            Rule rule = new Rule();
            rule.MatchAny = string.Equals(element.GetAttribute("match"), "Any", StringComparison.OrdinalIgnoreCase);
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                {
                    continue;
                }
                switch (child.LocalName)
                {
                    case "Condition":
                        rule.Conditions.Add(new Condition(
                            FullReference(child.GetAttribute("attribute"), pmId),
                            child.HasAttribute("operator") ? child.GetAttribute("operator") : "Equals",
                            child.GetAttribute("value")));
                        break;
                    case "Then":
                        AddActions(child, pmId, rule.ThenActions);
                        break;
                    case "Else":
                        AddActions(child, pmId, rule.ElseActions);
                        break;
                    default:
                        RuleAction action = ParseAction(child, pmId);
                        if (action != null)
                        {
                            rule.ThenActions.Add(action);
                        }
                        break;
                }
            }
            return rule;
        }

        private static void AddActions(XmlElement parent, string pmId, List<RuleAction> actions)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                RuleAction action = child != null ? ParseAction(child, pmId) : null;
                if (action != null)
                {
                    actions.Add(action);
                }
            }
        }

        private static RuleAction ParseAction(XmlElement element, string pmId)
        {
            switch (element.LocalName)
            {
                case "SetValue":
                case "SetProperty":
                case "Enable":
                case "Disable":
                case "Show":
                case "Hide":
                    RuleAction action = new RuleAction();
                    action.Kind = element.LocalName;
                    action.AttributeReference = FullReference(element.GetAttribute("attribute"), pmId);
                    action.Property = element.GetAttribute("property");
                    action.Value = element.GetAttribute("value");
                    if (element.HasAttribute("valueFrom"))
                    {
                        action.ValueFromReference = FullReference(element.GetAttribute("valueFrom"), pmId);
                    }
                    return action;
                default:
                    return null;
            }
        }

        private static string FullReference(string reference, string pmId)
        {
            if (string.IsNullOrEmpty(reference))
            {
                return reference;
            }
            if (reference.StartsWith("MDL#", StringComparison.Ordinal) && !string.IsNullOrEmpty(pmId))
            {
                return pmId + "|" + reference;
            }
            return reference;
        }

        private sealed class GroupState
        {
            public GroupState(string id, bool enabled)
            {
                Id = id;
                Enabled = enabled;
                Rules = new List<Rule>();
                Subscriptions = new List<KeyValuePair<IAttribute, IAttributeValueChangedHandler>>();
            }

            public string Id { get; private set; }

            public volatile bool EnabledFlag;

            public bool Enabled
            {
                get { return EnabledFlag; }
                set { EnabledFlag = value; }
            }

            public List<Rule> Rules { get; private set; }

            public List<KeyValuePair<IAttribute, IAttributeValueChangedHandler>> Subscriptions { get; private set; }
        }

        private sealed class Rule
        {
            public Rule()
            {
                Conditions = new List<Condition>();
                ThenActions = new List<RuleAction>();
                ElseActions = new List<RuleAction>();
            }

            public bool MatchAny { get; set; }

            public List<Condition> Conditions { get; private set; }

            public List<RuleAction> ThenActions { get; private set; }

            public List<RuleAction> ElseActions { get; private set; }
        }

        private sealed class Condition
        {
            public Condition(string attributeReference, string operatorName, string value)
            {
                AttributeReference = attributeReference;
                Operator = string.IsNullOrEmpty(operatorName) ? "Equals" : operatorName;
                Value = value;
            }

            public string AttributeReference { get; private set; }

            public string Operator { get; private set; }

            public string Value { get; private set; }
        }

        private sealed class RuleAction
        {
            public string Kind { get; set; }

            public string AttributeReference { get; set; }

            public string Property { get; set; }

            public string Value { get; set; }

            public string ValueFromReference { get; set; }
        }
    }
}
