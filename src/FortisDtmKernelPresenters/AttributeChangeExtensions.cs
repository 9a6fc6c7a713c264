namespace FortisDtmKernelPresenters
{
    using ParametersManager.Valorizations.Attributes;

    /// <summary>ChangeFrom(source, value, update) as the presenters name its third argument (autoCommit).</summary>
    public static class AttributeChangeExtensions
    {
        public static bool ChangeFrom(this IAttribute attribute, object source, object newValue, bool autoCommit)
        {
            return attribute.ChangeFrom(source, newValue, autoCommit);
        }
    }
}
