using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CommonDtmShared.PanelBuilder
{
    /// <summary>
    /// Rating data of one BUO power brick reference: the values the rating service writes into
    /// the brick (and checks after a read), as the texts of numbers.
    /// </summary>
    [Serializable]
    public class BUOMappingInfo
    {
        /// <summary>Reference of the brick this entry is for.</summary>
        public string BUOReference { get; set; }

        /// <summary>Value of the brick parameter NCV.</summary>
        public string NCV { get; set; }

        /// <summary>Value of the brick parameter VCAL.</summary>
        public string VCAL { get; set; }

        /// <summary>Value of the brick parameter WCAL.</summary>
        public string WCAL { get; set; }

        /// <summary>Value of the brick parameter PWRC.</summary>
        public string PWRC { get; set; }

        /// <summary>Value of the brick parameter PWIC.</summary>
        public string PWIC { get; set; }

        /// <summary>Value of the brick parameter BAFC.</summary>
        public string BAFC { get; set; }
    }

    public partial class BrickReferenceMappingInfoCollection
    {
        [OptionalField]
        private List<BUOMappingInfo> buoReferenceMappings;

        /// <summary>
        /// Rating data of the BUO bricks, one entry per brick reference. Never null: a collection
        /// read from a file written without this list gives an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlArray("BUOReferenceMappings")]
        [System.Xml.Serialization.XmlArrayItem("BUOReferenceMapping")]
        public List<BUOMappingInfo> BUOReferenceMappings
        {
            get
            {
                if (this.buoReferenceMappings == null)
                {
                    this.buoReferenceMappings = new List<BUOMappingInfo>();
                }

                return this.buoReferenceMappings;
            }

            set
            {
                this.buoReferenceMappings = value;
            }
        }
    }
}
