// Stand-in for the missing usage-telemetry library: GroupSelector (the product group a usage statistic belongs to).
using System;

namespace JaldeMex.SutContracts
{
    /// <summary>
    /// Identifies the product group of a statistic: the product's Guid, its name and its version.
    /// Two selectors with the same three values are equal.
    /// </summary>
    [Serializable]
    public sealed class GroupSelector : IEquatable<GroupSelector>
    {
        public GroupSelector(Guid productId, string productName, string productVersion)
        {
            ProductId = productId;
            ProductName = productName ?? string.Empty;
            ProductVersion = productVersion ?? string.Empty;
        }

        public Guid ProductId { get; private set; }

        public string ProductName { get; private set; }

        public string ProductVersion { get; private set; }

        public bool Equals(GroupSelector other)
        {
            return other != null
                && ProductId == other.ProductId
                && string.Equals(ProductName, other.ProductName, StringComparison.Ordinal)
                && string.Equals(ProductVersion, other.ProductVersion, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GroupSelector);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = ProductId.GetHashCode();
                hash = (hash * 397) ^ StringComparer.Ordinal.GetHashCode(ProductName);
                hash = (hash * 397) ^ StringComparer.Ordinal.GetHashCode(ProductVersion);
                return hash;
            }
        }

        public override string ToString()
        {
            return ProductName + " " + ProductVersion + " {" + ProductId + "}";
        }
    }
}
